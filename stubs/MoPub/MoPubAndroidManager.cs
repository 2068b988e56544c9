// Stand-in for the MoPub Android plug-in's event manager (MoPubAndroidManager). A hidden object
// reports each interstitial request as failed (no fill) a while after the request, as a request
// without network would.
using System;
using UnityEngine;

public class MoPubAndroidManager : MonoBehaviour
{
	public enum INTERSTITIAL_STATES
	{
		NONE,
		LOADING,
		LOADED,
		FAILED
	}

	public static INTERSTITIAL_STATES INTERSTITIAL_AD_STATE;

	public static event Action onInterstitialFailedEvent;

	// Unscaled seconds from a request to its failure report.
	private const float FAIL_DELAY = 2f;
	private static MoPubAndroidManager instance;
	private float failAt = -1f;

	internal static void failInterstitialLater()
	{
		if (instance == null)
		{
			GameObject holder = new GameObject("~MoPubAndroidManager");
			DontDestroyOnLoad(holder);
			instance = holder.AddComponent<MoPubAndroidManager>();
		}
		instance.failAt = Time.unscaledTime + FAIL_DELAY;
	}

	void Update()
	{
		if (failAt < 0f || Time.unscaledTime < failAt)
		{
			return;
		}
		failAt = -1f;
		INTERSTITIAL_AD_STATE = INTERSTITIAL_STATES.FAILED;
		if (onInterstitialFailedEvent != null)
		{
			onInterstitialFailedEvent();
		}
	}
}
