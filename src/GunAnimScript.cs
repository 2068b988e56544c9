/*
 * Plays a two-step recoil with LeanTween: each call tweens a local z to a kick-back value, and its
 * completion callback tweens it to a rest value.
 */
using UnityEngine;

public class GunAnimScript : MonoBehaviour {
	public GameObject Gun1Parent;
	public GameObject Gun2Parent;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Gun1Call(){
		LeanTween.moveLocalZ(Gun1Parent, -0.03770f, 0.35f).setOnComplete(Gun1Done);
	}
	void Gun1Done(){
		LeanTween.moveLocalZ(Gun1Parent, 0f, 0.15f);
	}

	public void Gun2Call(){
		LeanTween.moveLocalZ(Gun2Parent, 1.85f,0.13f).setOnComplete(Gun2Done);
	}
	void Gun2Done(){
		LeanTween.moveLocalZ(Gun2Parent, 1.9f, 0.15f);
	}
	
	public void Gun4Call(){
		// This gun moves its own GameObject rather than an assigned parent.
		LeanTween.moveLocalZ(this.gameObject, -0.072590f, 0.35f).setOnComplete(Gun4Done);
	}
	void Gun4Done(){
		LeanTween.moveLocalZ(this.gameObject, -0.071190f, 0.15f);
	}
}
