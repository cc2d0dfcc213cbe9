/*
 * Player machine gun fired through Shoot at most every 0.15 scaled seconds, spawning one, two or
 * three pooled bullets around the ship and playing a shot sound on every tick.
 */
using UnityEngine;

public class PlayerMechineGun : IWeapon {

	GameObject player;
	Timer timer;
	bool isSingleShootEnabled;
	bool isDoubleShootEnabled;
	bool isTripleShootEnable;

	public PlayerMechineGun(GameObject player,bool isSingleShootEnabled,bool isDoubleShootEnabled,bool isTripleShootEnable)
	{
		this.player = player;
		timer = new Timer (0.15f, true);
		this.isSingleShootEnabled = isSingleShootEnabled;
		this.isDoubleShootEnabled = isDoubleShootEnabled;
		this.isTripleShootEnable = isTripleShootEnable;
	}

	public void Shoot(){

		// The timer only advances when polled, so the firing rate depends on Shoot being called
		// every frame.
		if (timer.isTimerLimitReached ()) {
			GameObject bullet;
			// Only the first enabled flag counts, in the order single, double, triple; with none
			// set no bullet spawns but the sound still plays.
			if(isSingleShootEnabled){
				bullet = ObjectPool.GetPlayerBullet ();
				if (bullet!=null) {
					bullet.transform.localScale = player.transform.localScale;
					bullet.transform.position = player.transform.position;
					bullet.SetActive (true);
				}
			}else if(isDoubleShootEnabled){
				bullet = ObjectPool.GetPlayerBullet ();
				if(bullet!=null){
					bullet.transform.localScale = player.transform.localScale;
					// Offset sideways by 0.3 of the half scaled sprite width and back by 0.2 of
					// the scaled height; e.g. scale 1 and a 2 by 2 sprite give 0.3 left and 0.4
					// down along the ship's axes.
					bullet.transform.position = player.transform.position - player.transform.right * (player.transform.localScale.x * SpriteManager.GetSpriteSize (player).x / 2) * 0.3f - player.transform.up * (player.transform.localScale.y * SpriteManager.GetSpriteSize (player).y) * 0.2f;
					bullet.SetActive (true);
				}
				bullet = ObjectPool.GetPlayerBullet ();
				if(bullet!=null){
					bullet.transform.localScale = player.transform.localScale ;
					bullet.transform.position = player.transform.position + player.transform.right * (player.transform.localScale.x * SpriteManager.GetSpriteSize (player).x / 2) * 0.3f - player.transform.up * (player.transform.localScale.y * SpriteManager.GetSpriteSize (player).y) * 0.2f;
					bullet.SetActive (true);
				}
			}else if(isTripleShootEnable){
				bullet = ObjectPool.GetPlayerBullet ();
				if(bullet!=null){
					bullet.transform.localScale = player.transform.localScale;
					// Same pattern as the double shot but wider, at 0.8 of the half width; the
					// third bullet fires from the centre.
					bullet.transform.position = player.transform.position - player.transform.right * (player.transform.localScale.x * SpriteManager.GetSpriteSize (player).x / 2) * 0.8f - player.transform.up * (player.transform.localScale.y * SpriteManager.GetSpriteSize (player).y) * 0.2f;
					bullet.SetActive (true);
				}
				bullet = ObjectPool.GetPlayerBullet ();
				if(bullet!=null){
					bullet.transform.localScale = player.transform.localScale ;
					bullet.transform.position = player.transform.position + player.transform.right * (player.transform.localScale.x * SpriteManager.GetSpriteSize (player).x / 2) * 0.8f - player.transform.up * (player.transform.localScale.y * SpriteManager.GetSpriteSize (player).y) * 0.2f;
					bullet.SetActive (true);;
				}
				bullet = ObjectPool.GetPlayerBullet ();
				if(bullet!=null){
					bullet.transform.localScale = player.transform.localScale;
					bullet.transform.position = player.transform.position;
					bullet.SetActive (true);;
				}
			}
			// The clip is loaded from Resources at each firing, whether or not the pool supplied
			// bullets.
			EventManager.CallPlayAudioSourceEvent (Resources.Load<AudioClip> ("Audio/SingleLaser_Shot"), false);
		}
	}
}
