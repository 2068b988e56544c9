/*
 * Persistent startup object: Awake sets up input, analytics and ads, survives scene loads, and
 * loads the menu scene shortly after. Later it reacts to app resumes by showing content and
 * pausing gameplay. It also maps the back or space key to a per-scene action chosen from
 * Constants.Current_Scene.
 */
using UnityEngine;
using System.Collections;

public class GameState : MonoBehaviour
{
		private const float INIT_TIME = 25;
		private bool doneInit = false;
		private bool shownOnce = false;
		private HudScript hud;
		private GameObject Pause;
		void Awake() {

				Input.multiTouchEnabled = true;
				AdManager.ShowPHContent("game_launch");

				Constants.EventStringGamePlay = "Splash";
				SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventStringGamePlay);

				// Kept across scene loads so the pause and back-key handling below keeps running
				// in every scene.
				DontDestroyOnLoad(this.gameObject);    
				Input.multiTouchEnabled = true;

				// Invoke finds the method by name, so renaming loadGameplayScene breaks the
				// delayed load of the Menus scene.
				Invoke("loadGameplayScene", 0.1f);
				AdManager.RequestAdmobBanner();
				AdManager.RequestAdMobInterstitial();       

							
		MoPubAndroid.reportApplicationOpen();
		
		MoPubAndroid.initAppLovinSDK();
		}
	

	/// <summary>
	/// Waits 3 seconds, then authenticates only if not yet signed in; on success it records the
	/// login and loads achievements.
	/// </summary>
	IEnumerator LoginPlayServices() {
		yield return new WaitForSeconds(3);
		if (!Social.localUser.authenticated) {
			Social.localUser.Authenticate((bool success) => {
				if (success) {
					Debug.Log("Log In successfull with google play games");
					PreferenceManager.HasLogIn = true;
					Social.LoadAchievements(OnLoadAC);
					
				} else {
					Debug.Log("Failed to sign in with Google Play Games.");
				}   
			});
		}
	}
	
	public void OnLoadAC(UnityEngine.SocialPlatforms.IAchievement[]  achievements){
		Debug.Log("GPGUI: Loaded Achievements: " + achievements.Length);
	}
		private void OnEnable() {
				MoPubAndroidManager.onInterstitialFailedEvent += onInterstitialFailedEvent;
				
		}
		
		private void OnDisable() {
				MoPubAndroidManager.onInterstitialFailedEvent -= onInterstitialFailedEvent;
				
		}

		/// <summary>
		/// Answers each failed interstitial by requesting another one.
		/// </summary>
		private void onInterstitialFailedEvent() {
				Debug.Log("onInterstitialFailedEvent");
				
				AdManager.RequestAdMobInterstitial();
		}
		
		private void onAdLoaded(object sender, System.EventArgs args) {
				print("HandleAdLoaded event received.");
		}
		
		private void loadGameplayScene() {      
				Application.LoadLevel("Menus");
		}
		
		/// <summary>
		/// Nothing happens in the first 25 seconds of real time, and the first event after that
		/// only sets doneInit. Later, a pause clears shownOnce and a resume shows content once, so
		/// repeated resume events without a pause between show it only once.
		/// </summary>
		void OnApplicationPause(bool pauseStatus) {
				if (Time.realtimeSinceStartup < INIT_TIME) {
						return;
				}
				
				if (!doneInit) {
						doneInit = true;
				} else {
						if (!pauseStatus) {//resumed
								if (!shownOnce) {
										shownOnce = true;
										AdManager.ShowPHContent("game_resume");

								if (Constants.Current_Scene == Constants.Android_Scene.GAMEPLAY) {
								hud = Constants.getHud();
								Pause = hud.pausePanel;
								// The pause panel opens only while gameplay is running (timeScale
								// not 0) and after the game tutorial has been shown.
								if (Pause != null && PreferenceManager.getGameTutorialShowin() && Time.timeScale != 0) {
									hud.onBackPause ();
									Pause.SetActive (true);
									Debug.Log ("PauseName" + Pause.name);
								} else {
									Debug.Log ("No Pause");
								
								}
								}
								} else {
										shownOnce = false;
								}
						}
				}
		}
		
		/// <summary>
		/// Escape, which Android's back button also sends, or Space triggers a scene-dependent
		/// action. It does nothing before the store tutorial is shown, while the player moves, or
		/// while loading.
		/// </summary>
		void Update () {
			if(!PreferenceManager.getStoreTutorialShown())
				return;
		if(Input.GetKeyUp(KeyCode.Escape) 
		|| Input.GetKeyUp (KeyCode.Space)){
			
			if(Constants.isPlayerMoving)
				return;
			
			if(Constants.Current_Scene == Constants.Android_Scene.LOADING)
				return;
			
			Debug.Log("Current Scene : "+Constants.Current_Scene);
			switch (Constants.Current_Scene) {
				case  Constants.Android_Scene.SPLASH:
				
					break;
				case Constants.Android_Scene.MENU:
					
					Application.Quit();
					break;
				case Constants.Android_Scene.STORE:
					if(PreferenceManager.getStoreTutorialShown()) {
						// Closing the store returns to level select when it was opened from the
						// menu; otherwise it tells the HUD the store closed.
						if(Constants.StoreFromMenu) {
							Constants.Current_Scene = Constants.Android_Scene.LEVELSELECT;
							Constants.getStore().gameObject.SetActive(false);
						} else {
							Constants.getHud().onStoreClosed();
							Constants.getStore().gameObject.SetActive(false);
						}
					}
					break;
				case Constants.Android_Scene.LOADING:
							break;
				case Constants.Android_Scene.GAMEPLAY:
					
					if(PreferenceManager.getGameTutorialShowin() && !Methods.isPaused()) {
						Methods.pauseGame();
						Constants.getHud().onBackPause();
					}
					break;
				case Constants.Android_Scene.LEVELFAILCOMPLETE:
					Constants.Current_Scene = Constants.Android_Scene.MENU;
					Application.LoadLevel("Menus");
					break;
				default:
					if(PreferenceManager.getStoreTutorialShown())
						Constants.Current_Scene = Constants.Android_Scene.MENU;
					
					Application.LoadLevel("Menus");
					break;
			}
			
		}
	}
}
