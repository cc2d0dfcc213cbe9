/*
 * Enemy weapon that fires one pooled bullet from the enemy toward a random point within one unit
 * of the Player object on each axis.
 */
using UnityEngine;
using System;

public class EnemyMechineGun : IWeapon {

	GameObject enemy;

	public EnemyMechineGun(GameObject enemy){
		this.enemy = enemy;
	}

	public void Shoot(){
		GameObject bullet = ObjectPool.GetEnemyBullet ();
		if (bullet != null) {
			float xChange = 0;
			float yChange = 0;
			bullet.transform.localScale = enemy.transform.localScale * 2;
			bullet.transform.position = enemy.transform.position;
			if(GameObject.Find("Player") != null){
				xChange = bullet.transform.position.x - UnityEngine.Random.Range(GameObject.Find("Player").transform.position.x - 1.0f,GameObject.Find("Player").transform.position.x + 1.0f);
				yChange = bullet.transform.position.y - UnityEngine.Random.Range(GameObject.Find("Player").transform.position.y - 1.0f,GameObject.Find("Player").transform.position.y + 1.0f);
			}
			// Atan2 takes the x change first, so the angle is measured from the y axis; with no
			// Player both changes stay 0 and the rotation is 0.
			float angle = Mathf.Atan2(xChange,yChange)*180 / 3.1415927f;
			bullet.transform.eulerAngles = new Vector3(0,0,-angle);
			bullet.SetActive (true);
		}
	}
}
