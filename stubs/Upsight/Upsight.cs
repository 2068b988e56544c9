// Stand-in for the Upsight Android SDK. There is no ad service: each call is logged.
using System.Collections.Generic;
using UnityEngine;

public static class Upsight
{
	public static void init(string appToken, string appSecret, string gcmProjectNumber = null)
	{
		Debug.Log("Upsight: init(" + appToken + ", " + appSecret + ", " + gcmProjectNumber + ")");
	}

	public static void requestAppOpen()
	{
		Debug.Log("Upsight: requestAppOpen()");
	}

	public static void sendContentRequest(string placementID, bool showsOverlayImmediately, bool shouldAnimate = true, Dictionary<string, object> dimensions = null)
	{
		Debug.Log("Upsight: sendContentRequest(" + placementID + ", " + showsOverlayImmediately + ", " + shouldAnimate + ", " + (dimensions == null ? "null" : dimensions.Count + " dimensions") + ")");
	}
}
