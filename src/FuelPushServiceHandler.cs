/*
 * Keeps one persistent object that reports the remaining energy time to a native Android activity
 * class through JNI. When the app is paused or quit it calls appExit with the remaining time in
 * milliseconds, or a fixed negative value when five seconds or less remain on pause. On resume it
 * calls StopService, and Start also calls appExit once with a fixed negative value.
 */
using UnityEngine;
using System;

public class FuelPushServiceHandler : MonoBehaviour {
	public static AndroidJavaObject fuelPushServiceApi;
	// Use this for initialization
	void Start () {
		// If another object already carries the FuelServiceManager tag, this one is destroyed.
		if (GameObject.FindGameObjectsWithTag ("FuelServiceManager").Length > 1){
			Destroy(this.gameObject);
		}
		DontDestroyOnLoad (this.gameObject);
		AndroidJNI.AttachCurrentThread (); 

		AppExit (-5000);


	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void AppExit(int timeToNotify){ 
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
				AndroidJavaClass c = new AndroidJavaClass("com.velmevo.fuelPushManager.MainActivity");
				c.CallStatic("appExit", new System.Object[]{timeToNotify,86400});//3600 = 1 hr
			} 
		}
	} 
	public void AppResume(){
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
				AndroidJavaClass c = new AndroidJavaClass("com.velmevo.fuelPushManager.MainActivity");
				c.CallStatic("StopService");
			} 
		}
	}

	void OnApplicationPause(bool pauseStatus){

		if (pauseStatus) {
			Debug.Log("EnergyTime"+EnergyHandler.REMAINING_TIME_IN_SECONDS);
			if(EnergyHandler.REMAINING_TIME_IN_SECONDS > 5.0f){
				print ("OnApplicationPAUSE.... Timer"+(EnergyHandler.REMAINING_TIME_IN_SECONDS )); 
				// For example, 12.5 seconds remaining is passed as 12500.
				AppExit ((int)(EnergyHandler.REMAINING_TIME_IN_SECONDS * 1000));
			}else{
				AppExit(-2000);
			}
		} else {
			print ("OnApplicationRESUME.... Timer"+(EnergyHandler.REMAINING_TIME_IN_SECONDS )); 
			print ("OnApplicationResume");
			AppResume();
		}
	} 

	void OnApplicationQuit(){
		AppExit ((int)(EnergyHandler.REMAINING_TIME_IN_SECONDS * 1000));
	}  
}
