/*
 * Singleton that survives scene loads and forwards business, design and error events to the GA
 * API. On an Amazon build every call returns before sending anything.
 */
using UnityEngine;

public class GAManager : SingeltonBase<GAManager> {

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (this);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void LogBusinessEvent(string eventName, string currency, int price){
		if (Constants.isAmazonBuild) {
			return;
		}
		GA.API.Business.NewEvent (eventName, currency, price);
	}
	public void LogDesignEvent(string eventName){
		if (Constants.isAmazonBuild) {
			return;
		}
		GA.API.Design.NewEvent (eventName);
	}
	public void LogErrorEvent(GA_Error.SeverityType serverityType, string error){
		if (Constants.isAmazonBuild) {
			return;
		}
		GA.API.Error.NewEvent (serverityType, error);
	}
}
