using UnityEngine;

public class CurrentSceneScript : MonoBehaviour {

	/// <summary>
	/// Set in the Inspector; nothing in this script reads it.
	/// </summary>
	public Constants.Android_Scene Scene;
	// Use this for initialization

	void OnEnable() {
		Debug.Log ("Scene Set");	
	}
}
