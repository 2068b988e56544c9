/*
 * Runs one pooled laser missile, fired either as a homing laser or as a ground-level torpedo. fire
 * picks a target by scanning objects tagged "enemy". When the shot is a kill shot, it hides the
 * HUD, enables a camera and slows time. It then starts the matching movement coroutine by name.
 * explode stops movement and starts explodeRoutine. That routine enables the collider for the
 * blast window, restores time scale, blastTime and camera, and recycles the missile. hasExploded
 * and tempBlastTime carry state from fire to the blast.
 */
using UnityEngine;
using System.Collections;

using System.Linq;

public class LaserMissile 
	: MonoBehaviour 
{
	protected GameObject target;
	public float rotationSpeed;
	public float laserSpeed;
	public float torpedoSpeed;
	public float blastTime;
	public MeshRenderer meshRenderer;
	public BoxCollider collider;
	public GameObject cam;
	/// <summary>
	/// Name of the running movement coroutine, so explodeRoutine can stop it by name.
	/// </summary>
	string fireRoutineName = string.Empty;
	public ParticleSystem blast;
	public ParticleSystem Thrust;
	private int mLaserLevel;
	private EnemyScript enemyScript;
	/// <summary>
	/// Keeps the configured blastTime, because a kill shot lowers blastTime to 0.5 and
	/// explodeRoutine restores it.
	/// </summary>
	private float tempBlastTime;
	private bool isTorpedo;
	/// <summary>
	/// Set by explode, so that repeated calls start the blast only once per launch.
	/// </summary>
	private bool hasExploded;

	void OnEnable()
	{
		this.blast.Stop();
		this.Thrust.Play();
		
	}

	public void fire( bool pTorpedo )
	{
		this.isTorpedo = pTorpedo;
		this.hasExploded = false;

		this.blast.Stop();		
		// Must be saved before the kill-shot branch lowers blastTime.
		this.tempBlastTime = blastTime;
		this.Thrust.Play();
		cam.SetActive(false);

		this.meshRenderer.enabled = true;
		// Recomputes the global LASER_DAMAGE first, because the kill-shot test below reads it.
		setValueDetails();
		this.target = this.getTarget();
		if( this.target != null  &&  this.target.activeSelf)
		{
			enemyScript = this.target.GetComponent<EnemyScript>();
			// A kill shot needs the flag set, the target's health below the laser damage, and a
			// level number that is not a multiple of 5. Level 7 qualifies, levels 5 and 10 do not.
			if(Constants.isKillShot && enemyScript.health < Constants.LASER_DAMAGE && PreferenceManager.getLevelNumber()%5!=0)
			{
				// HUD elements are hidden only if a Hud-tagged object with a HudScript exists.
				HudScript hud = GameObject.FindGameObjectWithTag ("Hud").GetComponent<HudScript>();
				if(hud != null)
				{
					hud.hudItems.SetActive(false);
					hud.gameItems.SetActive(false);
					hud.aim.SetActive(false);
					hud.crossHair.SetActive(false);
				}
				cam.SetActive(true);
				blastTime = 0.5f;
				// Slow motion lasts until explodeRoutine sets timeScale back to 1.
				Time.timeScale = Constants.SLOW_MO_SCALE;
			}
			
			this.fireRoutineName = this.isTorpedo ? "torpedoRoutine" : "fireRoutine";
			Debug.Log ("FireRoutine : "+fireRoutineName);
			this.StartCoroutine( this.fireRoutineName );
		}
		else
		{
			// With no active target, the missile goes straight to the blast at its spawn point.
			this.explode();
		}
	}

	private GameObject getTarget()
	{
		// Sorting by name makes the choice repeatable for the same set of enemies.
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy").OrderBy(go=>go.name).ToArray();
		
		for(int i=enemies.Length,j = 0; j <i; j++)
		{
				Debug.Log ("Name:::"+enemies[j].name);
		}
		
		// An empty result returns null, so fire explodes at once.
		if ( enemies.Length == 0 )
		{
			return null;
		}

		// Before the game tutorial is shown, a fixed pick is used: the second enemy if there is one
		// and it is visible, otherwise the first.
		if(PreferenceManager.getGameTutorialShowin())
		{
			if ( !isTorpedo )
				return getTargetVisible(enemies);
			else
				return getTargetTorpedoVisible(enemies);
		}
		else
		{
			// Checks visibility through the HealthScript render object of the second enemy in name
			// order.
			if(enemies.Length > 1 && enemies[1].GetComponent<HealthScript>().renderObject.renderer.isVisible)
			{
				return enemies[1];
			}
			else
			{
				return enemies[0];
			}
		}
	}

	/// <summary>
	/// Scans from the last name to the first and returns the first visible enemy. If none is
	/// visible, it falls back to enemies[0].
	/// </summary>
	private GameObject getTargetVisible(GameObject [] enemies)
	{
		for ( int i = enemies.Length - 1; i > -1; i-- )
		{
			Debug.Log("Temp name : "+enemies[i]);
			if(enemies[i].GetComponent<HealthScript>().renderObject.renderer.isVisible)
			{
				Debug.Log ("target name : "+enemies[i].name );
				return enemies[i];
			}		
			else
			{
				if ( i == 0 )
				{
					return enemies[0];
				}
			}
		}
		
		// Reached only for an empty array, which getTarget has already ruled out.
		return null;
	}

	/// <summary>
	/// Uses the same back-to-front scan, but skips names containing "Air" or "Soldier". It returns
	/// null when no other enemy is visible, so the torpedo explodes at once.
	/// </summary>
	private GameObject getTargetTorpedoVisible(GameObject [] enemies)
	{
		for ( int i = enemies.Length - 1; i > -1; i-- )
		{
			if ( enemies[i].name.Contains("Air") || enemies[i].name.Contains ("Soldier") )
			{
				continue;
			}
			else if( enemies[i].GetComponent<HealthScript>().renderObject.renderer.isVisible )
			{
				Debug.Log ("target name : "+enemies[i].name );
				return enemies[i];
			}
		}
		return null;
	}

	private void setValueDetails()
	{
		this.mLaserLevel = PreferenceManager.getLaserLevel();
		// Damage grows linearly with laser level. For example, a base of 100, level 3 and a
		// per-level upgrade of 20 gives 100 + 3 × 20 = 160.
		Constants.LASER_DAMAGE = (Constants.LASER_ATTACK_BASE_DAMAGE + (mLaserLevel * Constants.SPECIAL_POWER_DAMAGE_UPGRADE));
		Debug.Log("LASER_DAMAGE"+Constants.LASER_DAMAGE);
	}

	IEnumerator explodeRoutine()
	{
		Methods.playSound(audio);
		this.StopCoroutine(this.fireRoutineName);
		this.meshRenderer.enabled = false;
		
		// The collider is on only while the blast plays, so contacts register only during the
		// blast window.
		this.collider.enabled = true;
		this.Thrust.Stop();
		this.blast.Play();
		yield return new WaitForSeconds(this.blastTime);
		this.collider.enabled = false;
		// Resets time scale whether or not a kill shot slowed it.
		Time.timeScale = 1.0f;
		this.blastTime = this.tempBlastTime;
		this.cam.SetActive(false);
		this.Recycle();
	}

	public void explode()
	{
		// Guards against the per-frame distance checks calling explode again after the first hit.
		if ( this.hasExploded )
		{
			return;
		}
		this.hasExploded = true;

		if ( this.isTorpedo )
		{
			this.StopCoroutine("torpedoRoutine");
		}
		else
		{
			this.StopCoroutine("fireRoutine");
		}
		this.StartCoroutine("explodeRoutine");
	}

	IEnumerator fireRoutine()
	{
		while ( true )
		{

			yield return new WaitForEndOfFrame();
			// A target that is destroyed or deactivated in mid-flight sets the missile off where
			// it is.
			if ( this.target == null || !this.target.activeSelf )
			{
				this.explode();
				yield break;
			}

			Vector3 targetPos = this.target.transform.position;


			Vector3 newRotation = Quaternion.LookRotation(targetPos - this.transform.position).eulerAngles;
			// Homing turns toward the target by rotationSpeed times deltaTime per frame.
			this.transform.rotation = Quaternion.Slerp(this.transform.rotation,Quaternion.Euler(newRotation),this.rotationSpeed * Time.deltaTime);
			
			this.transform.position += this.transform.forward * this.laserSpeed * Time.deltaTime;


			if ( Vector3.Distance( this.transform.position , targetPos ) <= 1 )
			{
				this.explode();
			}

			yield return Methods._sync(this);
		}
	}


	IEnumerator torpedoRoutine()
	{
		// Aims at the target once, then keeps only the yaw, so the torpedo travels level and does
		// not steer afterwards.
		this.transform.LookAt(this.target.transform.position);
		this.transform.eulerAngles = new Vector3(0,this.transform.eulerAngles.y,0);

		while ( true )
		{
			yield return new WaitForEndOfFrame();
			if ( this.target == null || !this.target.activeSelf )
			{
				this.explode();
				yield break;
			}

			Vector3 targetPos = this.target.transform.position;
			
			this.transform.position += this.transform.forward * Time.deltaTime * this.torpedoSpeed;


			// A torpedo triggers within 2 units, while a homing laser needs to be within 1 unit.
			if ( Vector3.Distance( this.transform.position , targetPos ) <= 2 )
			{
				this.explode();
			}

			yield return Methods._sync(this);
		}
	}
}
