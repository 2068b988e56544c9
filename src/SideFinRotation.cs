using UnityEngine;

public class SideFinRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Swings Y rotation to -5 degrees over two seconds and back, looping.
		LeanTween.rotateY(gameObject,-5.0f,2.0f).setLoopPingPong();
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
