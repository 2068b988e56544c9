using UnityEngine;

public class RateUsScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Slides to local y -233 each time the panel is enabled.
	/// </summary>
	void OnEnable() {
		LeanTween.moveLocalY (gameObject, -233, 0.7f);
	}

	public void OnYes() {
		Application.OpenURL ("market://details?id=com.example.sniper.warrior.assassin");
		PreferenceManager.HasRatedUs = true;
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Only hides, so the panel can be enabled again later.
	/// </summary>
	public void OnMayBe() {								//show again when required
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Destroyed rather than hidden, so this panel instance cannot reappear.
	/// </summary>
	public void OnDontShow() {							//never show
		PreferenceManager.HasRatedUs = true;
		Destroy (gameObject);
	}
}
