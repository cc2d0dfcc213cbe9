/*
 * Makes its object fire a spread of discs toward the player whenever its Timer reports that the
 * limit is reached. OnEnable creates the timer only if none exists, and OnDisable clears it, so
 * each enable after a disable starts with a new timer. In Shoot, each disc is taken from
 * ObjectPool, sized relative to the screen width, placed randomly near the tentacle, rotated
 * relative to a point near the player, and then activated.
 */
using UnityEngine;

public class Tentacle : MonoBehaviour
{
		//=======================================================================
		//Private Members
		//=======================================================================
		private Timer shootTimer;
		
		//=======================================================================
		//InBuilt Methods
		//=======================================================================
		protected void OnEnable()
		{
			if(shootTimer == null)
			{
				shootTimer = new Timer(3, false);
			}
		}
		protected void OnDisable()
		{
			if(shootTimer != null)
			{
				shootTimer = null;
			}
		}
		protected void Update()
		{
			if(shootTimer != null)
			{
				if(shootTimer.isTimerLimitReached() == true)
				{
					Shoot();
				}
			}
		}
		
		//=======================================================================
		//Private Methods
		//=======================================================================
		private void Shoot()
		{
			float dx = 0;
			float dy = 0;
			
			// The integer Random.Range excludes its upper bound, so each volley fires 2, 3 or 4
			// discs.
			int maxBullet = Random.Range(2,5);
			for(int counter = 0 ; counter < maxBullet; counter++)
			{
				GameObject bullet = ObjectPool.GetDisc();
			
				// The pool may return null, and that iteration is then skipped without firing a
				// replacement.
				if(bullet != null)
				{
					// Sets the disc width to one tenth of 2 × SCREEN_SIZE.x. For example, with
					// SCREEN_SIZE.x = 5 and a sprite 0.5 units wide, the scale is 10 × 0.1 / 0.5 =
					// 2.
					bullet.transform.localScale = new Vector3(Global.SCREEN_SIZE.x * 2 * 0.1f / SpriteManager.GetSpriteSize(bullet).x, Global.SCREEN_SIZE.x * 2 * 0.1f / SpriteManager.GetSpriteSize(bullet).x, 1);
				
					
					
					Vector2 initialPosition = new Vector2(transform.position.x, transform.position.y);
					// Moves the spawn point to a random spot within 2 units of the tentacle.
					initialPosition = Random.insideUnitCircle * 2 + initialPosition;
					
					bullet.transform.position = new Vector3(initialPosition.x, initialPosition.y,0);
					
					if(GameObject.Find("Player") != null)
					{
						// The target is a random point within ±1 of the player on each axis. dx
						// and dy run from that target to the disc.
						dx = bullet.transform.position.x - Random.Range(GameObject.Find("Player").transform.position.x -1, GameObject.Find("Player").transform.position.x +1);
						dy = bullet.transform.position.y - Random.Range(GameObject.Find("Player").transform.position.y -1, GameObject.Find("Player").transform.position.y +1);
					}
					// Atan2 takes (dx, dy), not (dy, dx), and gives the angle from the y axis in
					// degrees. Example: a disc at (2,0) with the target at the origin gives
					// Atan2(2,0) = 90, so z becomes -90 and the disc's up axis points from the
					// target toward the disc. With no player found, dx and dy stay 0 and the angle
					// is 0.
					float angle = Mathf.Atan2(dx, dy) * 180 / Mathf.PI;
					
					bullet.transform.eulerAngles = new Vector3(0,
															0,
															-angle);
					
					bullet.SetActive(true);
				}
			}
		}
}
