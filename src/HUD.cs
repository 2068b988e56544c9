/*
 * Forwards UI button presses to the player; the aim button also toggles the FireItems object on
 * and off.
 */
using UnityEngine;

public class HUD : MonoBehaviour {

	public PlayerControl2 player;
	public GameObject FireItems;
	private bool isFire;
	public void AimPressed()
	{
		player.Aim();
		if (FireItems.activeSelf) {
			FireItems.SetActive(false);
		} else {
			FireItems.SetActive(true);
		}
	}
	public void FirePressed()
	{
		player.Fire();
	}
	public void FireUp()
	{
		isFire = false;
	}
}
