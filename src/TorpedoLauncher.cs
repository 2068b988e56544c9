/*
 * Runs a cooldown for a torpedo button, and initTorpedo must run first to set the cooldown length
 * and the button. launchTorpedo then disables the button's collider and fades its sprite from
 * black to white, one step per frame. It re-enables the button once the timer passes the cooldown,
 * and Available reports false until then.
 */
using UnityEngine;
using System.Collections;

public class TorpedoLauncher: MonoBehaviour {
	private float timer ;
	private GameObject btn;
	private float torpedoHeatTime ;
	

	

	private tk2dSprite btnSprite;
	private bool isAvailable = true;
	
	public void initTorpedo (float pTime , GameObject pBtn) {
		torpedoHeatTime = pTime;
		btn = pBtn;
		btnSprite = pBtn.GetComponent<tk2dSprite>();
	}
	
	
	public void launchTorpedo () {
		StartCoroutine(timerRoutine());
	}
	
	IEnumerator timerRoutine () {
		timer = 0f;
		isAvailable = false;
		float percent = 0f;
		
		btn.collider.enabled = false;
		btnSprite.color = Color.black;
		
		// Color.Lerp clamps its fraction, so a last percent just above 1 still gives white.
		while( timer <= torpedoHeatTime){
			timer += Time.deltaTime;
			percent = timer/ torpedoHeatTime;
			
			setOverlayColor(percent);
			yield return null;
		}
		
		isAvailable = true;
		
		btn.collider.enabled = true;
	}
	
	
	void setOverlayColor (float pPercent) {
		btnSprite.color = Color.Lerp(Color.black , Color.white , pPercent);
	}
	
	
	public bool Available {
		get {
			return isAvailable;
		}
	}
	
	
}
