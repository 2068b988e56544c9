using UnityEngine;

public class OpenMouthLowerJaw : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Ping-pongs local Z to -70 degrees and back, one second per leg, forever.
		LeanTween.rotateLocal(gameObject,Vector3.forward * -70.0f,1.0f).setLoopPingPong();
	
	}
	
	public void openJaw()
	{
		LeanTween.rotateLocal(gameObject,Vector3.forward * -15.0f,1.0f).setLoopClamp().setRepeat(2);
	}
	
	public void closeJaw()
	{
		// Vector3.back * -15 is (0,0,15). setRepeat(2) plays the tween twice.
		LeanTween.rotateLocal(gameObject,Vector3.back * -15.0f,1.0f).setLoopClamp().setRepeat(2);	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
