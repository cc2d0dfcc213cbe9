/*
 * Player shotgun that, at most every 0.15 scaled seconds, fires five pooled bullets in a fan
 * across the ship's width; any bullet the pool cannot supply is skipped.
 */
using UnityEngine;

public class PlayerShotGun : IWeapon {

	GameObject player;
	Timer timer;

	public PlayerShotGun(GameObject player)
	{
		this.player = player;
		// Started, so the first poll fires immediately.
		timer = new Timer (0.15f, true);
	}

	public void Shoot(){
		if (timer != null) {
			if(timer.isTimerLimitReached()){
				GameObject bullet;
				
				bullet = ObjectPool.GetPlayerBullet ();
				if(bullet!=null){
					bullet.transform.localScale = player.transform.localScale;
					// Outer left bullet: 0.8 of the half scaled width left and 0.2 of the scaled
					// height back, turned +5 degrees about z; with scale 1 and a 2 by 2 sprite
					// that is 0.8 left and 0.4 back.
					bullet.transform.position = player.transform.position - player.transform.right * (player.transform.localScale.x * SpriteManager.GetSpriteSize (player).x / 2) * 0.8f - player.transform.up * (player.transform.localScale.y * SpriteManager.GetSpriteSize (player).y) * 0.2f;
					bullet.transform.eulerAngles = new Vector3(0,0,5);
					bullet.SetActive (true);
				}
				
				bullet = ObjectPool.GetPlayerBullet ();
				if(bullet!=null){
					bullet.transform.localScale = player.transform.localScale ;
					// Mirror of the left bullet, turned -5 degrees.
					bullet.transform.position = player.transform.position + player.transform.right * (player.transform.localScale.x * SpriteManager.GetSpriteSize (player).x / 2) * 0.8f - player.transform.up * (player.transform.localScale.y * SpriteManager.GetSpriteSize (player).y) * 0.2f;
					bullet.transform.eulerAngles = new Vector3(0,0,-5);
					bullet.SetActive (true);;
				}
				
				bullet = ObjectPool.GetPlayerBullet ();
				if(bullet!=null){
					bullet.transform.localScale = player.transform.localScale;
					// The inner pair sits at 0.4 of the half width and turns 2.5 degrees, giving
					// angles 5, -5, 2.5, -2.5 and the centre across the fan.
					bullet.transform.position = player.transform.position - player.transform.right * (player.transform.localScale.x * SpriteManager.GetSpriteSize (player).x / 2) * 0.4f - player.transform.up * (player.transform.localScale.y * SpriteManager.GetSpriteSize (player).y) * 0.2f;
					bullet.transform.eulerAngles = new Vector3(0,0,2.5f);
					bullet.SetActive (true);
				}
				
				bullet = ObjectPool.GetPlayerBullet ();
				if(bullet!=null){
					bullet.transform.localScale = player.transform.localScale ;
					bullet.transform.position = player.transform.position + player.transform.right * (player.transform.localScale.x * SpriteManager.GetSpriteSize (player).x / 2) * 0.4f - player.transform.up * (player.transform.localScale.y * SpriteManager.GetSpriteSize (player).y) * 0.2f;
					bullet.transform.eulerAngles = new Vector3(0,0,-2.5f);
					bullet.SetActive (true);;
				}
				
				
				// Centre bullet, at the ship position with no offset.
				bullet = ObjectPool.GetPlayerBullet ();
				if(bullet!=null){
					bullet.transform.localScale = player.transform.localScale;
					bullet.transform.position = player.transform.position;
					bullet.SetActive (true);;
				}
			}
		}
	}
}
