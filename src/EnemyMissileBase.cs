/*
 * IWeapon for an enemy, built from the enemy and a directional flag.
 */
using UnityEngine;

public class EnemyMissileBase :IWeapon{

	public EnemyMissileBase(GameObject enemy,bool isDirectional){

	}

	public void Shoot(){

	}
}
