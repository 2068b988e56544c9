/*
 * Forwards damage dealt to one body part on to the enemy script it belongs to.
 */
using UnityEngine;

public class BodyPartScript 
	: MonoBehaviour 
{

	public EnemyScript enemy;

	public void setDamage( float val )
	{
		this.enemy.setDamage(val);
	}
}
