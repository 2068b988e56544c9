using UnityEngine;

/// <summary>
/// A manager for showing the Upsight ad unit. Attach this script to a GameObject in the first scene of your game.
/// </summary>
public class UpsightAdmanager : MonoBehaviour
{	
    // The token and secret for your Android App.
    public string androidAppToken;
    public string androidAppSecret;

    // The token and secret for your iOS App.
    public string iosAppToken;
    public string iosAppSecret;

    /// <summary>
    /// Persists across scene loads, so placements can be requested from later scenes.
    /// </summary>
    void Start() {

        DontDestroyOnLoad(gameObject);

		// Initialised with the Android token and secret only. The iOS fields are not passed here.
		Upsight.init(androidAppToken, androidAppSecret, null);

        // Make an app open request once Upsight is initialized.
        Upsight.requestAppOpen();

    }

    /// <summary>
    /// The two true arguments and the null are passed straight to Upsight.sendContentRequest.
    /// </summary>
    public void SendContentRequest(string placement) {
       
		Upsight.sendContentRequest(placement, true, true, null);

		Debug.Log("+++++++++++++++++++++++++++++++++++++ showing UpSight Placement : " + placement);
	}	

    void OnApplicationPause(bool pauseStatus) {

        // Make an app open request every time the game is opened.
        if (!pauseStatus)
            Upsight.requestAppOpen();
    }

    // Update is called once per frame
    void Update() {}
}
