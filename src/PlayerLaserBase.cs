/*
 * Player weapon that, at most every 0.5 scaled seconds, places a pooled laser on the player and
 * parents it so it follows.
 */
using UnityEngine;

public class PlayerLaserBase : IWeapon {

	GameObject player;
	Timer shootTimer;

	public PlayerLaserBase(GameObject player){
		this.player = player;
		// Starting the timer makes the first Shoot fire at once.
		shootTimer = new Timer (0.5f,true);
	}

	public void Shoot(){

		if (shootTimer != null) {
			if(shootTimer.isTimerLimitReached()){
				GameObject laserBase = ObjectPool.GetPlayerLaser();
				if(laserBase != null){
					laserBase.transform.localScale = player.transform.localScale * 0.5f;
					laserBase.transform.position = player.transform.position;
					laserBase.transform.rotation = player.transform.rotation;
					laserBase.transform.parent = player.transform;
					laserBase.SetActive(true);
				}
			}
		}
	}
}
