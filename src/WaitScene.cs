using UnityEngine;

public class WaitScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Shows this scene for one second, then loads the menu.
		Invoke("loadPlayScene", 1.0f);   
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void loadPlayScene() {      
		Application.LoadLevel("Menus");
	}
}
