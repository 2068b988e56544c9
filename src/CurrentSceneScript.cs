using UnityEngine;

public class CurrentSceneScript : MonoBehaviour {

	/// <summary>
	/// Set in the Inspector; the screen's scene value while it is shown.
	/// </summary>
	public Constants.Android_Scene Scene;
	// Use this for initialization

	void OnEnable() {
		Constants.Current_Scene = Scene;
		Debug.Log ("Scene Set");	
	}
}
