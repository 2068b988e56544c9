/*
 * Gun view object: fire flashes the muzzle and plays this object's sound and the shot clip, while
 * reload plays the reload clip and its sound.
 */
using UnityEngine;
using System.Collections;

public class ObraTiaGunScript : MonoBehaviour {
	
	public enum AnimSates {
		None, shot, reload
	}
	
	private const float MUZZLE_FLASH_TIME = 0.05f;

	public float fireRate;
	public float reloadTime;
	[Range(1,250)]
	public int clipSize;
	[Range(1,50)]
	public float damage;
	public GameObject Muzzle;
	public AudioSource reloadSound;

	public void Activate() {
		this.gameObject.SetActive (true);
	}

	public void Disable() {
		this.gameObject.SetActive (false);
	}

	public void fire()  {		
		animateMuzzle();
		Methods.playSound (this.audio);
		playAnimation (AnimSates.shot);
	}

	public void reload() {
		playAnimation(AnimSates.reload);
		Methods.playSound(reloadSound);
	}

	private void playAnimation(AnimSates state) {
		// Rewinding first restarts a clip that is already playing, so rapid shots each begin from
		// the start; the enum names must match the clip names.
		this.animation.Rewind(state.ToString());
		this.animation.Play(state.ToString());
	}

	private void animateMuzzle() {
		if (Muzzle == null) {
			return;
		}
		StartCoroutine("MuzzleRoutine");
	}
	
	private IEnumerator MuzzleRoutine(){
		Muzzle.SetActive(true);
		yield return new WaitForSeconds(MUZZLE_FLASH_TIME);
		Muzzle.SetActive(false);
	}

}
