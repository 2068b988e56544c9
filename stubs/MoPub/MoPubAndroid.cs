// Stand-in for the MoPub Android plug-in (MoPubAndroid). There is no ad network: each call is
// logged, and an interstitial request is answered with no fill.
using UnityEngine;

public static class MoPubAndroid
{
	public static void createBanner(string adUnitId, MoPubAdPlacement position)
	{
		Debug.Log("MoPub: createBanner(" + adUnitId + ", " + position + ")");
	}

	public static void hideBanner(bool shouldHide)
	{
		Debug.Log("MoPub: hideBanner(" + shouldHide + ")");
	}

	public static void initAppLovinSDK()
	{
		Debug.Log("MoPub: initAppLovinSDK()");
	}

	public static void reportApplicationOpen()
	{
		Debug.Log("MoPub: reportApplicationOpen()");
	}

	public static void requestInterstitalAd(string adUnitId)
	{
		Debug.Log("MoPub: requestInterstitalAd(" + adUnitId + ")");
		MoPubAndroidManager.failInterstitialLater();
	}

	public static void showInterstitalAd()
	{
		Debug.Log("MoPub: showInterstitalAd()");
	}
}
