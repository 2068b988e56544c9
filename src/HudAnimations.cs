/*
 * Slides HUD groups through AnimateTweenUsingPositionArray: entry 0 on enable with delays of 0,
 * 0.7 and 1.4 seconds, entry 1 at once on disable. When Constants.isZoom is set, stats and
 * power-up buttons are not moved in on enable.
 */
using UnityEngine;

public class HudAnimations : MonoBehaviour {
	public AnimateTweenUsingPositionArray GameItems;
	public AnimateTweenUsingPositionArray powerUpButtons;
	public AnimateTweenUsingPositionArray stats;
    bool pause = false;
	void OnEnable(){
		if (!Constants.isZoom) {
			stats.MoveToPostion(0, false, 0.0f);
			powerUpButtons.MoveToPostion(0, false, 0.7f);
		}
        if (!Constants.isZoom && GameItems.gameObject.activeSelf)
        {
		GameItems.MoveToPostion (0, false, 1.4f);
		}
		if (!GameItems.gameObject.activeSelf) {
			// Activating first lets the delayed move start its coroutine, which Unity refuses on
			// an inactive object.
			GameItems.gameObject.SetActive(true);
			GameItems.MoveToPostion (0, false, 1.4f);
		}
	}
	public void moveHuditems(){
		if(!Constants.isZoom){
			stats.MoveToPostion(0, false, 0.0f);
			powerUpButtons.MoveToPostion(0, false, 0.7f);
		}
	}
	void OnDisable(){
		stats.MoveToPostion(1, false, 0f);
		powerUpButtons.MoveToPostion(1, false, 0f);
        if (!Constants.isZoom && GameItems.gameObject.activeSelf)
        {
		GameItems.MoveToPostion(1, false, 0.0f);
		}
	}
}
