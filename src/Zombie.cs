using UnityEngine;
using System.Collections;

/// <summary>
/// Chases the object tagged Player and switches between walk and attack at 2 units of remaining
/// distance.
/// </summary>
public class Zombie : MonoBehaviour {

	public NavMeshAgent navAgent;
	public ZombieAnimationHandler animHandler;

	public bool isReached = false;

	// Use this for initialization
	void Start () {	
		navAgent.destination = GameObject.FindGameObjectWithTag("Player").transform.position;
		animHandler.playAnimation(ZombieAnimationHandler.AnimState.Walk);


	}
	
	// Update is called once per frame
	void Update () {
		// Looked up by tag every frame; if no Player exists this throws.
		navAgent.destination = GameObject.FindGameObjectWithTag("Player").transform.position;
		
		// The isReached flag makes each transition fire once, so attack and walk are not restarted
		// every frame.
		if(!isReached && navAgent.remainingDistance <= 2f) {
			OnDestinationReached();
			isReached = true;
		}

		if(isReached && navAgent.remainingDistance > 2f) {
			isReached = false;
			animHandler.playAnimation(ZombieAnimationHandler.AnimState.Walk);
		}
	}

	void OnDestinationReached() {
		Debug.LogError(" Reached ");
		animHandler.playAnimation(ZombieAnimationHandler.AnimState.Attack);
	}

	public void OnHit() {
		StartCoroutine(HitAnimationWithRecover());
	}

	/// <summary>
	/// Once 0.5 s have passed, goes back to the walk or the attack that the reached flag calls for
	/// then, so a second hit cannot leave the zombie in the hit, nor undo a reach during the hit.
	/// </summary>
	IEnumerator HitAnimationWithRecover() {
		animHandler.playAnimation (ZombieAnimationHandler.AnimState.Hit);
		yield return new WaitForSeconds(0.5f);
		animHandler.playAnimation(isReached ? ZombieAnimationHandler.AnimState.Attack : ZombieAnimationHandler.AnimState.Walk);
	}
}
