using UnityEngine;

public class TailOscillation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Ping-pongs local rotation to 30 degrees about Y, two seconds per leg.
		LeanTween.rotateLocal(gameObject, new Vector3(0,30,0), 2f).setLoopPingPong();
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
