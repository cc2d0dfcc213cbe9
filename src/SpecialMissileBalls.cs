/*
 * Moves a pooled ball along its local up at twice GAME_SPEED × TIME_SCALE. On touching any object
 * with a HealthController that is not the player or one of its projectiles, it deals 150 damage
 * and deactivates itself. Such targets must also carry a DisableController.
 */
using UnityEngine;

public class SpecialMissileBalls : MonoBehaviour 
{ 
	protected void Update () 
	{ 
		Move();
	}

	void Move () 
	{
		transform.Translate(Vector3.up * Global.GAME_SPEED * Global.TIME_SCALE * 2f * Time.deltaTime); 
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
				col.gameObject.GetComponent<HealthController>().DecreaseHealth(150f); 
				this.gameObject.SetActive(false);
			}
		}
	} 
}
