/*
 * On Android, attaches the main thread to the Java VM and asks TapjoyPlugin to connect. The
 * plugin's success and failure events only log a message, and this component listens to them only
 * while enabled.
 */
using UnityEngine;
using System.Collections.Generic;


public class CustomTapJoyScript : MonoBehaviour
{

	static string ENABLE_LOGGING_ANDROID = "enable_logging";
	// Use this for initialization
	void Start() {
		
		if (Application.platform == RuntimePlatform.Android)
		{
			// Attaching the thread lets the plugin make JNI calls from it.
			AndroidJNI.AttachCurrentThread();
		}
		
		Dictionary<string,object> connectFlags = new Dictionary<string, object>();
		
		if (Application.platform == RuntimePlatform.Android)
		{	
			connectFlags.Add (ENABLE_LOGGING_ANDROID, true);
			
			TapjoyPlugin.RequestTapjoyConnect ("TAPJOY_APP_ID_PLACEHOLDER", "TAPJOY_SECRET_KEY_PLACEHOLDER");
		}
	}	 
	
	void OnEnable()
	{
		/* Tapjoy Connect Notifications */
		TapjoyPlugin.connectCallSucceeded += HandleTapjoyConnectSuccess;
		TapjoyPlugin.connectCallFailed += HandleTapjoyConnectFailed;
	}
	
	void OnDisable()
	{
		// Unsubscribing from the static events keeps them from calling into a disabled or
		// destroyed component.
		TapjoyPlugin.connectCallSucceeded -= HandleTapjoyConnectSuccess;
		TapjoyPlugin.connectCallFailed -= HandleTapjoyConnectFailed;
	}

	public void HandleTapjoyConnectSuccess()
	{
		Debug.Log("C#: HandleTapjoyConnectSuccess");
	}
	
	public void HandleTapjoyConnectFailed()
	{
		Debug.Log("C#: HandleTapjoyConnectFailed");
	}
}
