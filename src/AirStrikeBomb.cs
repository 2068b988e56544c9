/*
 * A pooled bomb that falls straight down, explodes near the ground and returns itself to the pool.
 * dropBomb resets the visuals and starts the drop coroutine, which calls playExplosion on landing;
 * recycleBomb then hides the blast after a fixed delay and recycles the bomb.
 */
using UnityEngine;
using System.Collections;

public class AirStrikeBomb : MonoBehaviour 
{
	private const float RECYCLE_TIME = 1.5f;
	
	public ParticleSystem particles;
	public Renderer renderer;

	private float playerY;
	private float diff;
	private float speed = 120;
	
	void Start()
	{
	}
	
	void Update()
	{

	}
	
	void onSpawn () 
	{		
		particles.Stop();
		renderer.enabled = true;
		particles.collider.enabled = false;
	}
	
	public void dropBomb(float pY)
	{
		onSpawn();
		playerY = pY;
		particles.Stop();
		StartCoroutine("drop");
	}
	
	IEnumerator drop()
	{
		while(true)
		{
			yield return new WaitForEndOfFrame();
			diff = Mathf.Abs((transform.position.y - playerY));
			transform.Translate(0,-speed*Time.deltaTime,0);
			// The bomb explodes once its world height is 2 or less; at 120 units per second, a
			// bomb released at height 62 lands after (62 - 2) / 120 = 0.5 seconds.
			if(transform.position.y <= 2)
			{
				StopCoroutine("drop");
				playExplosion();
			}
			yield return Methods._sync(this);
		}
	}
	
	void playExplosion()
	{
		Methods.playSound(audio);
		
		renderer.enabled = false;
		particles.collider.enabled = true;
		particles.Play();
		StartCoroutine("recycleBomb");
	}
	
	IEnumerator recycleBomb()
	{
		yield return new WaitForSeconds(RECYCLE_TIME);
		particles.Stop();
		if(!PreferenceManager.getGameTutorialShowin())
		Constants.KillAllUnits();
		this.Recycle();
	}
	
}
