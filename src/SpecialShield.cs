/*
 * A shield that damages other health-bearing objects it touches and switches itself off once its
 * timer reports that the limit has been reached. OnEnable builds a new Timer every time the object
 * is enabled, so reactivating it restarts its lifetime. Update polls that timer, detaches the
 * shield from its parent and then deactivates it. OnDisable drops the timer, so Update does
 * nothing until the next enable.
 */
using UnityEngine;

public class SpecialShield : MonoBehaviour
{
		//=======================================================================
		//Private Members
		//=======================================================================
		private Timer destroyTimer;
		
		
		//=======================================================================
		//InBuilt Methods
		//=======================================================================
		protected void OnEnable()
		{
			// Creating the timer here, rather than once, gives the shield a full lifetime every
			// time it is re-enabled.
			destroyTimer = new Timer(10, false);
		}
		protected void OnDisable()
		{
			if(destroyTimer != null)
			{
				destroyTimer = null;
			}
		}
		protected void Update()
		{			
			if(destroyTimer != null)
			{
				if(destroyTimer.isTimerLimitReached() == true)
				{
					// Unparenting first leaves the shield free of the object it was attached to,
					// so it won't be moved or handled along with that object later.
					if(transform.parent != null)
					{
						transform.parent = null;
					}
					
					gameObject.SetActive(false);
					
				}
			}
			
		}
		
		protected void OnTriggerEnter2D(Collider2D col)
		{				
				if(col.gameObject.GetComponent<HealthController>() != null)
				{
					// The player and the player's bullets, missiles and lasers are skipped, so the
					// shield damages only enemy-side objects.
					if(col.gameObject.GetComponent<DisableController>().gameObjectType != GameObjectType.player && col.gameObject.GetComponent<DisableController>().gameObjectType != GameObjectType.bulletPlayer && col.gameObject.GetComponent<DisableController>().gameObjectType != GameObjectType.missilePlayer && col.gameObject.GetComponent<DisableController>().gameObjectType != GameObjectType.laserPlayer)
					{
						// Damage is applied once per trigger entry. An object staying inside is
						// not hit again, because only the enter callback is handled.
						col.gameObject.GetComponent<HealthController>().DecreaseHealth(150);
					}
				}
			
			
		}
		
}
