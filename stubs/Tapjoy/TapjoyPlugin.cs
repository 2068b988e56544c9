// Stand-in for the Tapjoy Unity plug-in (TapjoyPlugin). There is no network: each connect is
// logged and reported as failed on the next frame.
using System;
using UnityEngine;

public class TapjoyPlugin : MonoBehaviour
{
	public static event Action connectCallSucceeded;
	public static event Action connectCallFailed;

	public static void RequestTapjoyConnect(string appID, string secretKey)
	{
		Debug.Log("Tapjoy: RequestTapjoyConnect(" + appID + ", " + secretKey + ")");
		GameObject holder = new GameObject("~TapjoyPlugin");
		DontDestroyOnLoad(holder);
		holder.AddComponent<TapjoyPlugin>();
	}

	void Update()
	{
		Destroy(gameObject);
		if (connectCallFailed != null)
		{
			connectCallFailed();
		}
	}
}
