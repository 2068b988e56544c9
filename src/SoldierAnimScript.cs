/*
 * Wraps an Animator whose integer parameter "Anim" picks the run, idle, fire, die or hit state,
 * keeps the last value it set, and forwards FireOver calls to enemy.animateMuzzle.
 */
using UnityEngine;

public class SoldierAnimScript : MonoBehaviour {


	public const int A_RUN =0;
	public const int A_IDLE =1;
	public const int A_FIRE =2;
	public const int A_DIE =3;
	public const int A_HIT =4;



	protected Animator animator;

	protected int lastAnimState;

	public EnemyScript enemy;

	void Start()
	{
		animator = gameObject.GetComponent<Animator>();
	}

	void OnEnable()
	{
		// Resets the soldier to its parent's origin each time it is enabled.
		transform.localPosition = Vector3.zero;
	}


	public void setAnimState(int state)
	{
		animator.SetInteger("Anim", state);
		lastAnimState = state;
	}

	public void FireOver()
	{
		enemy.animateMuzzle();
	}

	/// <summary>
	/// Reads the live parameter, which can differ from LastState if something else sets "Anim".
	/// </summary>
	public int getAnimstate()
	{
		return animator.GetInteger ("Anim");
	}

	public int LastState
	{
		get
		{
			return lastAnimState;
		}
	}
}
