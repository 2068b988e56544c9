/*
 * Runs the main menu. On Start it resets menu-related fields in Constants, logs an analytics
 * event, requests the "main_menu" placement, and signs in again without prompting if a past
 * sign-in succeeded. Button handlers add segments to Constants.EventStringGamePlay and log it,
 * then open level select or the store, or show the Play Games screens. Both sign-in paths save the
 * login, load achievements and hide the sign-in button on success.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;


public class MainMenu : MonoBehaviour
{
	public GameObject StorePrefab;
	public GameObject SigIn_Btn;
	public GameObject LevelSelectScreen;
	public TopBarScript Bar;
	public GameObject tk2dCam;
	public AnimateTweenUsingPositionArray bottomBar;
	
	// Use this for initialization
	void Start()
	{
		// The event string grows by appending, so each logged event carries the screens visited so
		// far, ending for example in ":MainMenu:Play".
		Constants.EventStringGamePlay+=":MainMenu";
		SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventStringGamePlay);
		Constants.MoveCounter=0;
		tk2dCam.SetActive(true);
		Constants.fromLevelComplete=false;
		Constants.isBoss=false;
		Constants.Current_Scene=Constants.Android_Scene.MENU;
				
		AdManager.ShowPHContent("main_menu");
		// HasLogIn is set only after a successful sign-in, so later launches sign in on their own.
		if(PreferenceManager.HasLogIn)
		{
			Social.localUser.Authenticate(OnAuthCB);
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}

	void onConsume()
	{
		GoogleIAB.consumeProduct("android.test.purchased");
	}
	
	public void OnPlayButtonPressed()
	{
		if(!PreferenceManager.getGameTutorialShowin())
		{
			// When the tutorial hasn't been shown yet, the tutorial event string starts empty.
			Constants.EventStringTutorial=string.Empty;
		}
		Constants.EventStringGamePlay+=":Play";
		SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventStringGamePlay);
		AdManager.ShowAdmobBanner();
		Bar.btnBack.gameObject.SetActive(true);		
		Constants.LevelSwitchFromMenu=true;
		LevelSelectScreen.gameObject.SetActive(true);
	}

	public void OnStoreButtonPressed()
	{
		Constants.StoreFromMenu=true;
		Constants.Current_Scene=Constants.Android_Scene.STORE;
		StorePrefab.SetActive(true);
	}

	public void OnLoginPressed()
	{
		Social.localUser.Authenticate((bool success) => {
			if (success) {
				UnityEngine.Debug.Log("Log In successfull with google play games");

				PreferenceManager.HasLogIn=true;
				// if signed in, we can load the achievements for example
				Social.LoadAchievements(OnLoadAC);
				SigIn_Btn.SetActive(false);
				
			} else {
				UnityEngine.Debug.Log("Failed to sign in with Google Play Games.");
			}
		});



	}

	public void OnLeaderBoardPressed()
	{
		
		Constants.EventStringGamePlay+=":LeaderBoard";
		SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventStringGamePlay);
		PlayServicesManager.ShowLeaderboard();
	}
	
	public void OnAchievementsPressed()
	{

		Constants.EventStringGamePlay+=":Achievements";
		SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventStringGamePlay);
		PlayServicesManager.ShowAchievement();

	}

	private void OnAuthCB(bool result)
	{
		Debug.Log("GPGUI: Got Login Response: " + result);
		
		if(result)
		{
			PreferenceManager.HasLogIn=result;
			Social.LoadAchievements(OnLoadAC);
			SigIn_Btn.SetActive(false);
		}
	}
	public void OnLoadAC( IAchievement[] achievements )
	{
		Debug.Log( "GPGUI: Loaded Achievements: " + achievements.Length );
	}
	
	void OnEnable()
	{
		// OnEnable runs on every activation, including before the first Start, and moves the
		// bottom bar to position 0 over 0.1 seconds.
		bottomBar.MoveToPostion(0,false,0.1f);
		Constants.Current_Scene=Constants.Android_Scene.MENU;
	}
}
