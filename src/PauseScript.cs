using UnityEngine;

public class PauseScript : MonoBehaviour {

	public GameObject Root;
	// Use this for initialization
	void Start () {	
	}

	/// <summary>
	/// Estimated time keeps these tweens running while timeScale is 0.
	/// </summary>
	void OnEnable() {
		LeanTween.moveLocalY (Root, 0, 0.7f).setUseEstimatedTime(true);	
	}

	// Update is called once per frame
	void Update () {	
	}

	void OnDisable() {
		LeanTween.moveLocalY (Root, 370, 0.1f).setUseEstimatedTime(true);	
	}
}
