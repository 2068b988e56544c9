/*
 * Maps a requested zombie state to a legacy Animation clip named after the AvailableAnimations
 * values. It cross-fades to that clip unless the clip is already playing, so calling it every
 * frame does not restart the clip. currAnim records the last request whatever was played.
 */
using UnityEngine;

public class ZombieAnimationHandler : MonoBehaviour {

	private enum AvailableAnimations {
		idle, shamble, walk, fallToFace, beginToCrawl, crawl, standUp, fallBack, hit1, hit2, attack1, attack2, run, refpose, zombieRun
	}

	public enum AnimState {
		Walk, Running, Attack, Hit, Die, Idle, Shamble, FallToFace, Crawl, Stand
	}

	public AnimState currAnim;

	private string prevState = "idle";

	public void playAnimation(AnimState anim) {
		currAnim = anim;
		switch(anim) {

		// Idle, locomotion and stand fade over 0.3 s; attack, hit, falls and crawl fade over 0.1
		// s.
		case AnimState.Idle:
				if(!animation.IsPlaying("idle")) {
					animation.CrossFade(AvailableAnimations.idle.ToString(), 0.3f);
				}
			break;
		case AnimState.Running:
				if(!animation.IsPlaying("run")) {
					animation.CrossFade(AvailableAnimations.run.ToString(), 0.3f);
				}
			break;
		case AnimState.Shamble:
				if(!animation.IsPlaying("shamble")) {
					animation.CrossFade(AvailableAnimations.shamble.ToString(), 0.3f);
				}
			break;
		case AnimState.Walk:
				if(!animation.IsPlaying("walk")) {
					animation.CrossFade(AvailableAnimations.walk.ToString(), 0.3f);
				}
			break;
		case AnimState.Attack:
				// Range(0,100) gives 0–99: 51–99 picks attack1 (49 values) and 0–50 picks attack2
				// (51 values).
				int id = UnityEngine.Random.Range(0,100) > 50 ? 1 : 2;
				string atkAnim = "attack"+ id;
				if(!animation.IsPlaying(atkAnim)) {
					animation.CrossFade(atkAnim, 0.1f);
				}
			break;
		case AnimState.Hit:
			// A hit while hit1 plays goes to hit2; with both playing, nothing changes.
			if(!animation.IsPlaying(AvailableAnimations.hit1.ToString())) {
				animation.CrossFade(AvailableAnimations.hit1.ToString(), 0.1f);
			} else if(!animation.IsPlaying(AvailableAnimations.hit2.ToString())) {
				animation.CrossFade(AvailableAnimations.hit2.ToString(), 0.1f);
			}
			break;
		case AnimState.Die:
			if(!animation.IsPlaying(AvailableAnimations.fallBack.ToString())) {
				animation.CrossFade (AvailableAnimations.fallBack.ToString (), 0.1f);
			}
			break;
		case AnimState.FallToFace:
			if(!animation.IsPlaying(AvailableAnimations.fallToFace.ToString())) {
				animation.CrossFade (AvailableAnimations.fallToFace.ToString (), 0.1f);
			}
			break;
		case AnimState.Crawl:
			if(!animation.IsPlaying(AvailableAnimations.crawl.ToString())) {
				animation.CrossFade (AvailableAnimations.crawl.ToString(), 0.1f);
			}
			break;
		case AnimState.Stand:
			if(!animation.IsPlaying(AvailableAnimations.standUp.ToString())) {
				animation.CrossFade (AvailableAnimations.standUp.ToString (), 0.3f);
			}
			break;
		}
	}

	/// <summary>
	/// Plays the clip named by prevState and logs the name of the component's default clip.
	/// </summary>
	private void recoverHit() {
		animation.Play (prevState);
		Debug.Log("After Hit Animation is" +animation.clip.name);
	}
}
