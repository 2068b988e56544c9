/*
 * Tweens its GameObject in local space to a chosen positionTarget entry with iTween, using the
 * shared time and ease, optionally after a delay and optionally deactivating the object afterward.
 * A zero delay on the three-argument overload tweens at once and has iTween call disable by name
 * on completion. Any other call runs a coroutine that waits, tweens, waits the tween's time, then
 * runs the callback.
 */
using UnityEngine;
using System.Collections;
using System;

public class AnimateTweenUsingPositionArray : MonoBehaviour {
	public Vector3[] positionTarget;
	public float  time = 0.7f;
	public iTween.EaseType easetype = iTween.EaseType.linear;

	public void MoveToPostion(int i, bool shouldDisableAfterFinish, float delay){
		// An index at or past the array length is ignored.
		if (i < positionTarget.Length) {
			if(delay == 0){
				startWithoutDelay(i, shouldDisableAfterFinish);
			}else{
				StartCoroutine(startAfterDelay(i, shouldDisableAfterFinish, delay, () => {}));
			}
		}
	}
	public void MoveToPostion(int i, bool shouldDisableAfterFinish, float delay, Action onComplete){
		if (i < positionTarget.Length) {
				StartCoroutine(startAfterDelay(i, shouldDisableAfterFinish, delay, onComplete));

		}
	}
	IEnumerator startAfterDelay(int i, bool shouldDisable, float delay,  Action onComplete){
		yield return new WaitForSeconds (delay);
		// Stopping first keeps an earlier tween on this object from fighting the new one.
		iTween.Stop (this.gameObject);
		iTween.MoveTo(this.gameObject, iTween.Hash("position", positionTarget[i], "time", time,"islocal",true, "easetype", easetype));
		yield return new WaitForSeconds(time);
		onComplete ();
		if(shouldDisable){
			this.gameObject.SetActive(false);
		}
	}
	void startWithoutDelay(int i, bool shouldDisable){
		iTween.Stop(this.gameObject);
		if(shouldDisable){
			iTween.MoveTo(this.gameObject, iTween.Hash("position", positionTarget[i], "time", time,"islocal",true, "easetype", easetype, "oncomplete", "disable"));
		}else{
			iTween.MoveTo(this.gameObject, iTween.Hash("position", positionTarget[i], "time", time,"islocal",true, "easetype", easetype));
		}
	}
	void disable(){
		this.gameObject.SetActive (false);
	}
}
