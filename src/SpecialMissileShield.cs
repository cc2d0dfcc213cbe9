/*
 * Grows a pooled shield wave and damages non-player objects it touches. OnEnable records the
 * starting scale, which SpecialMissileShieldParent sets just before activation, and starts a
 * 0.25-second timer that deactivates the wave.
 */
using UnityEngine;

public class SpecialMissileShield : MonoBehaviour 
{ 
	private Vector3 scale;
	private Timer destroyTimer;

	protected void OnEnable () 
	{ 
		scale = transform.localScale;
		destroyTimer = new Timer(0.25f, false);
	}

	protected void OnDisable () 
	{ 
		if(destroyTimer != null)
		{ 
			destroyTimer = null;
		}	
	}

	protected void Update () 
	{         
		Move (); 
		if(destroyTimer != null && destroyTimer.isTimerLimitReached())
		{ 
			gameObject.SetActive(false);
		}
	}  

	void Move () 
	{              
		// Each axis grows by 3 × TIME_SCALE per second, so at a time scale of 1 the wave is about
		// 0.75 larger when the timer ends.
		scale.x += 3f * Global.TIME_SCALE * Time.deltaTime; 
		scale.y += 3f * Global.TIME_SCALE * Time.deltaTime; 
		transform.localScale = scale; 
	} 

	protected void OnTriggerEnter2D (Collider2D col) 
	{
		if(col.gameObject.GetComponent<HealthController>() != null)
		{ 
			if(col.gameObject.GetComponent<DisableController>().gameObjectType != GameObjectType.player &&
			   col.gameObject.GetComponent<DisableController>().gameObjectType != GameObjectType.bulletPlayer &&
			   col.gameObject.GetComponent<DisableController>().gameObjectType != GameObjectType.missilePlayer &&
			   col.gameObject.GetComponent<DisableController>().gameObjectType != GameObjectType.laserPlayer) 
			{ 
				// The wave stays active after a hit, so every object it touches takes 150 damage
				// on entry.
				col.gameObject.GetComponent<HealthController>().DecreaseHealth(150f); 
			}
		}
	} 
}
