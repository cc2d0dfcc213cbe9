/*
 * Boss weapon that fires one pooled enemy bullet at a given position and angle, sized 2.5 times
 * the boss scale.
 */
using UnityEngine;

public class BossMachineGun : IBossWeapon {

	GameObject boss;

	public BossMachineGun(GameObject boss){
		this.boss = boss;
	}

	public void Shoot(Vector3 position,float angle){
		GameObject bullet = ObjectPool.GetEnemyBullet ();
		// If the pool returns null, nothing fires.
		if (bullet != null) {
			bullet.transform.localScale = boss.transform.localScale * 2.5f;
			bullet.transform.position = new Vector3(position.x,position.y,0);
			bullet.transform.eulerAngles = new Vector3(0,0,-angle);
			bullet.SetActive (true);
		}
	}
}
