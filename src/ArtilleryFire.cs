/*
 * A pooled homing missile for the artillery power. onSpawn picks an enemy and bumps the shared
 * CURRENT_FIRES counter, so it must run before FireAttillery, which reads that target. The homing
 * loop steers toward the target each frame, retargets when the target is deactivated and explodes
 * within 2 units. explodeRoutine enables the damage collider and blast for two seconds, then
 * recycles the missile.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class ArtilleryFire : MonoBehaviour 
{
    public float speed;
    public float rotationSpeed;
    private float distance;

    protected GameObject target;
    public ParticleSystem blast;
    public BoxCollider collider;
    public bool isProjectile;

    void Awake()
    {
	blast.Stop();
    }
    void Update () {
    }

    public void onSpawn()
    {
        
	blast.Stop();
	blast.gameObject.SetActive(false);
	target =  getTarget();
	if (target != null)
		distance = getDistance();
	// CURRENT_FIRES is shared by all missiles and feeds getTargetVisible, so each spawn shifts
	// which enemy the next missile picks.
	Constants.CURRENT_FIRES++;
	Debug.Log("CurrentFires" + Constants.CURRENT_FIRES);
    }

    public void FireAttillery()
    {
        // Only launches when a live target exists; otherwise the missile explodes in place.
        if (target != null && target.activeSelf)
		StartCoroutine("fireRoutine");
        else
		explode();
    }

    IEnumerator fireRoutine()
    {
        while (true)
        {
                yield return new WaitForEndOfFrame();
			
    		    if(target == null)
    		    {
        		explode();
        		yield break;
    		    }
    
    		    if(!target.activeSelf)
    		    {
				target = getTarget();
				if(target == null)
				{
        			explode();
        			yield break;
				}
    		    }
    
    		    Vector3 targetPos = target.transform.position;
    		    Vector3 newRotation = Quaternion.LookRotation(targetPos - transform.position).eulerAngles;
			
    		    // Slerp by rotationSpeed times frame time turns the missile only part of the way
    		    // toward the target each frame, giving a curved path.
    		    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(newRotation), rotationSpeed * Time.deltaTime);
    		    transform.position += (transform.forward * speed * Time.deltaTime);

    		    // Projectiles also climb while 10 or more units away, making an arc that flattens
    		    // as they close in.
    		    if (Vector3.Distance(transform.position, targetPos) >= 10 && isProjectile)
    		    {
    			transform.position += (transform.up * speed * 1.01f * Time.deltaTime);
    		    }

    		    if (Vector3.Distance(transform.position, targetPos) <= 2f)
    		    {
    			explode();
    		    }
    		    yield return Methods._sync(this);
    		    }
    }

    float getDistance()
    {
        return Vector3.Distance(target.transform.position, gameObject.transform.position);
    }
		
    GameObject getTarget()
    {
		// Sorting by name keeps the index chosen below pointing at the same enemy between calls
		// while the set of enemies is unchanged.
		GameObject[] selectedEnemies = (from go in GameObject.FindGameObjectsWithTag("enemy")
										orderby go.name
										select go).ToArray();
		
		int count = selectedEnemies.Length;
		
		for(int i = 0 ; i < count ; i++)
		{
			Debug.Log("Name:::" + selectedEnemies[i].name);
		}
		
		if(selectedEnemies.Length == 0)
		{
			return null;
		}
		
		// Until the game tutorial has been shown, the first enemy is chosen when it is the only one
		// or its render object is visible, and the second otherwise.
		if(!PreferenceManager.getGameTutorialShowin())
		{
			if(selectedEnemies.Length == 1 || selectedEnemies[0].GetComponent<HealthScript>().renderObject.renderer.isVisible)
				return selectedEnemies[0];
			else
				return selectedEnemies[1];
		}
		else
		{
			return getTargetVisible(selectedEnemies);
		}
    }
	
	GameObject getTargetVisible(GameObject[] enemies)
	{
		Debug.Log("Value" + (enemies.Length - 1 - (Constants.CURRENT_FIRES %enemies.Length)));
		// Picks from the end of the list, one step nearer the front per fire. With 4 enemies and
		// CURRENT_FIRES 5, 5 % 4 = 1 gives index 4 - 1 - 1 = 2. A name containing Soldier sends
		// the missile to index 0 instead.
		if(!enemies[enemies.Length - 1 - (Constants.CURRENT_FIRES %enemies.Length)].name.Contains("Soldier"))
			return enemies[enemies.Length - 1 - (Constants.CURRENT_FIRES %enemies.Length)];
		else
			return enemies[0];
	}
	

    public void explode()
    {
	StartCoroutine("explodeRoutine");
    }

    IEnumerator explodeRoutine()
    {
        StopCoroutine("fireRoutine");
        collider.enabled = true;
        blast.gameObject.SetActive(true);
	blast.Play();
	Methods.playSound(audio);
        yield return new WaitForSeconds(2);
        collider.enabled = false;
        // Restores the global time scale to normal when the blast ends.
        Time.timeScale = 1;
		this.Recycle();
    }
}
