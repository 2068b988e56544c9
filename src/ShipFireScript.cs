/*
 * Plays a ship gun's muzzle flash and fire sound every fireRate seconds between startFiring and
 * stopFiring, and stops on its own once the player is dead.
 */
using UnityEngine;
using System.Collections;

public class ShipFireScript : MonoBehaviour 
{
	public GameObject Muzzle;
	
	private PlayerScript player;
	
	public float fireRate;
	
	public int damage;
	
	public AudioSource fireSound;
	
	private Vector3 MuzzleScale;
	void Awake()
	{
		player = Methods.getPlayer().GetComponent<PlayerScript>();
		
		MuzzleScale = Muzzle.transform.localScale;
	}
	
	public void startFiring()
	{
		StartCoroutine("fireRoutine");
	}
	
	public void stopFiring()
	{
		StopCoroutine("fireRoutine");	
	}
	
	IEnumerator fireRoutine()
	{
		// The death check runs before each shot, so a death during the wait ends the loop before
		// the next shot.
		while(!player.isPlayerDead())
		{
			animateMuzzle();
			Methods.playSound(fireSound);
			yield return new WaitForSeconds(fireRate);			
		}
	}
	
	
	void animateMuzzle()
	{
		Muzzle.SetActive(true);
		Muzzle.transform.localScale = MuzzleScale;	
		// Shrinks the flash to zero over one second, then hides it; a shot still shrinking is cut off.
		LeanTween.cancel(Muzzle);
		LeanTween.scale(Muzzle,Vector3.zero,1).setOnComplete(onMuzzleComplete);			
	}
	
	void onMuzzleComplete()
	{
		Muzzle.SetActive(false);
	}
}
