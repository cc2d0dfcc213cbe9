/*
 * IWeapon for an enemy, built from the enemy GameObject.
 */
using UnityEngine;

public class EnemyLaserBase : IWeapon {

	public EnemyLaserBase(GameObject enemy){
	}

	public void Shoot(){

	}
}
