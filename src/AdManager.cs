/*
 * Wraps ad display behind static calls that the game's menus and screens can use without holding
 * an instance. The banner and interstitial methods go to the MoPubAndroid plugin even though their
 * names say AdMob, and every request or show path checks PreferenceManager.AdsRemoved first.
 * Interstitial requests and shows share MoPubAndroidManager.INTERSTITIAL_AD_STATE: a request marks
 * it LOADING, and a show goes ahead only once it reads LOADED. Placement content goes by tag to an
 * UpsightAdmanager found in the scene. The instance handlers take GoogleMobileAds event arguments
 * and mostly just log.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class AdManager
{
	public const string PACKAGE_NAME="com.example.sniper.warrior.assassin";	
	public const string TAPJOY_APP_SECRET_KEY="TAPJOY_APP_SECRET_KEY_PLACEHOLDER";
	public const string TAPJOY_APP_ID="TAPJOY_APP_ID_PLACEHOLDER";
	public const string FB_LIKE="https://www.facebook.com";
	public const string CB_APPID="CHARTBOOST_APP_ID_PLACEHOLDER";
	public const string CB_APPSIGNATURE="CHARTBOOST_APP_SIGNATURE_PLACEHOLDER";
	public const string HeyzapSDK_PublisherID="HEYZAP_PUBLISHER_ID_PLACEHOLDER";
	
	public const string AdMob_BannerAd="ADMOB_BANNER_AD_UNIT_ID_PLACEHOLDER";
	public const string AdMob_AllInterstitial="ADMOB_INTERSTITIAL_AD_UNIT_ID_PLACEHOLDER";

	public const string _bannerAdUnitId="MOPUB_BANNER_AD_UNIT_ID_PLACEHOLDER";
	public const string _interstitialAdUnitId="MOPUB_INTERSTITIAL_AD_UNIT_ID_PLACEHOLDER";
	
	public static bool isRateUsShowing=false;
	
	/// <summary>
	/// Placement tags for ShowPHContent; MainMenu passes the literal "main_menu", which equals
	/// PH_MAINMENU.
	/// </summary>
	public const string PH_GAMELAUNCH="game_launch";
	public const string PH_GAMERESUME="game_resume";
	public const string PH_LEVELCOMPLETE="level_complete";
	public const string PH_STOREOPEN="store_open";
	public const string PH_MAINMENU="main_menu";
	
	public const int P_ANDROID=0;
	public const int P_AMAZON=1;
	
	/// <summary>
	/// Platform is fixed when compiling, as one of P_ANDROID or P_AMAZON.
	/// </summary>
	public const int PLATFORM=P_ANDROID;

	public const string MP_BannerAd="MOPUB_BANNER_AD_PLACEHOLDER";
	public const string MP_AllInterstitial="MOPUB_INTERSTITIAL_AD_PLACEHOLDER";
	
	public static bool TAPJOY_INIT=false;
	
	public static bool Islaunched=false;
	
    public static BannerView bannerView;
    public static InterstitialAd interstitial;
	public static bool isBannerLoaded=false;

	public static bool areAdsInitialized=false;
	public static bool isExitPressed=false;
	public static bool showInterstatialWhenLoaded;
	/// <summary>
	/// Looks the object up again on every access, with no caching; the scene must contain an object
	/// tagged "UpsightManager" that carries an UpsightAdmanager.
	/// </summary>
	public static UpsightAdmanager upSightAdmanager
	{
		get
		{
			return GameObject.FindGameObjectWithTag("UpsightManager").GetComponent<UpsightAdmanager>();
		}
	}
	public static void RequestAdmobBanner()
	{
		if(!PreferenceManager.AdsRemoved)
		{
			// The banner is created at the bottom centre; ShowAdmobBanner and HideAdmobBanner
			// toggle its visibility afterwards.
			MoPubAndroid.createBanner(_bannerAdUnitId,MoPubAdPlacement.BottomCenter);
			Debug.Log("Mopub: Create Banner");
		}
	}

	public static void ShowAdmobBanner()
	{
		if(!PreferenceManager.AdsRemoved)
		{
			// Passing false to hideBanner makes the banner visible.
			MoPubAndroid.hideBanner(false);
			Debug.Log("Mopub: Show Banner");
		}
		
	}

	public static void HideAdmobBanner()
	{
		// No AdsRemoved check, so a banner can still be hidden after ads were removed.
		MoPubAndroid.hideBanner(true);
	}
	
	public static void RequestAdMobInterstitial()
	{
		if(!PreferenceManager.AdsRemoved)
		{
			// Skips the request while one is loaded or still loading, so repeated calls don't
			// stack requests.
			if(MoPubAndroidManager.INTERSTITIAL_AD_STATE!=MoPubAndroidManager.INTERSTITIAL_STATES.LOADED 
			&& MoPubAndroidManager.INTERSTITIAL_AD_STATE!=MoPubAndroidManager.INTERSTITIAL_STATES.LOADING)
			{
				MoPubAndroid.requestInterstitalAd(_interstitialAdUnitId);
				// Marked LOADING right after the request, so a second call before the load
				// finishes takes the else branch.
				MoPubAndroidManager.INTERSTITIAL_AD_STATE=MoPubAndroidManager.INTERSTITIAL_STATES.LOADING;
			}
			else
			{
				Debug.Log("Interstitial is already loaded/loading");
			}

		}

	}
	
	public static void ShowAdmobInterstitial()
	{
		if(!PreferenceManager.AdsRemoved)
		{
			// When the ad isn't LOADED this only logs; it doesn't start a request, so callers must
			// call RequestAdMobInterstitial beforehand.
			if(MoPubAndroidManager.INTERSTITIAL_AD_STATE==MoPubAndroidManager.INTERSTITIAL_STATES.LOADED)
			{
				MoPubAndroid.showInterstitalAd();
				Debug.Log("Mopub: Show interstital");
			}
			else
			{
				Debug.Log("Mopub:Interstitial is not ready");
			}
		}
	}
	
	public static void cacheChartBoost()
	{
	}
	
	public static void showChartBoost()
	{
	}

	public static void ShowPHContent(string tag)
	{
		if(!PreferenceManager.AdsRemoved)
		{
			// The tag is one of the PH_ placement names, such as PH_MAINMENU.
			upSightAdmanager.SendContentRequest(tag);
			
		}
		else
		{
		}
	}
	
	public static void LoadMopubInterstitial()
	{
		if(!PreferenceManager.AdsRemoved)
		{
			try
			{
			}
			catch
			{
				
			}
		}
	
	
	}
	
	public static void ShowMopubInterstitial()
	{
		if(!PreferenceManager.AdsRemoved)
		{
			try
			{
			}
			catch
			{
				
			}
		}
	}
	
	
	public void HandleAdLoaded (object sender, EventArgs args)
	{
		Debug.Log("HandleAdLoaded event received.");
		// On a banner load event the banner is hidden, so it stays out of view until
		// ShowAdmobBanner is called.
		HideAdmobBanner();
	}
	
	public void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		Debug.Log("HandleFailedToReceiveAd event received with message: "
		          + args.Message);
	}
	
	public void HandleAdOpened (object sender, EventArgs args)
	{
		Debug.Log("HandleAdOpened event received");
	}
	
	void HandleAdClosing (object sender, EventArgs args)
	{
		Debug.Log("HandleAdClosing event received");
	}
	
	public void HandleAdClosed (object sender, EventArgs args)
	{
		Debug.Log("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication (object sender, EventArgs args)
	{
		Debug.Log("HandleAdLeftApplication event received");
	}
	
	//InterstitialAd related event
	public void HandleInterstitialLoaded (object sender, EventArgs args)
	{
		Debug.Log("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		Debug.Log("HandleInterstitialFailedToLoad event received with message: "
		          + args.Message);
	}
	
	public void HandleInterstitialOpened (object sender, EventArgs args)
	{
		Debug.Log("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing (object sender, EventArgs args)
	{
		Debug.Log("HandleInterstitialClosing event received");
		
	}
	
	public void HandleInterstitialClosed (object sender, EventArgs args)
	{
		Debug.Log("HandleInterstitialClosed event received");
	}
	
	public void HandleInterstitialLeftApplication (object sender, EventArgs args)
	{
		Debug.Log("HandleInterstitialLeftApplication event received");
	}
}
