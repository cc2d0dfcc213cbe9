/*
 * Player weapon that, at most every 0.9 scaled seconds, places a pooled missile at the player with
 * the player's scale and rotation, without parenting it.
 */
using UnityEngine;

public class PlayerMissileBase : IWeapon {

	GameObject player;
	Timer shootTimer;

	public PlayerMissileBase(GameObject player){
		this.player = player;
		// Starts ready, so the first call fires.
		shootTimer = new Timer (0.9f,true);
	}

	public void Shoot(){

		if (shootTimer != null) {
			if(shootTimer.isTimerLimitReached()){
				GameObject missileBase = ObjectPool.GetPlayerMissile();
				if(missileBase != null){
					missileBase.transform.localScale = player.transform.localScale;
					missileBase.transform.position = player.transform.position;
					missileBase.transform.rotation = player.transform.rotation;
					missileBase.SetActive(true);
				}
			}
		}
	}
}
