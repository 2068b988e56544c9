using UnityEngine;

public class OpenMouthUpperJaw : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Ping-pongs local Z to 40 degrees and back, one second per leg.
		LeanTween.rotateLocal(gameObject,Vector3.forward * 40.0f,1.0f).setLoopPingPong();

	}
	
	public void openJaw()
	{
		LeanTween.rotateLocal(gameObject,Vector3.forward * 15.0f,1.0f).setLoopClamp().setRepeat(2);
	}
	
	public void closeJaw()
	{
		// Plays once toward local Z -15 degrees, while openJaw repeats twice.
		LeanTween.rotateLocal(gameObject,Vector3.back * 15.0f,1.0f);	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
}
