/*
 * Flies a shield carrier upward, using the same origin-facing steering as the ball carrier. On
 * passing y = 0, it places one pooled shield wave at its own position and scale, then deactivates,
 * even when the pool returned nothing.
 */
using UnityEngine;

public class SpecialMissileShieldParent : MonoBehaviour 
{ 
	protected void Update () 
	{ 
		Move ();
	}

	void Move () 
	{  
		float deltaX = -this.transform.position.x;
		float deltaY = -this.transform.position.y;
		
		float rotationZ =  Mathf.Atan2(deltaX, deltaY) * 180f / Mathf.PI;
		this.transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (new Vector3 (0f, 0f, -rotationZ)), Global.GAME_SPEED * Global.TIME_SCALE * 1.5f * Time.deltaTime);
		
		this.transform.Translate(Vector3.up * Global.GAME_SPEED * Global.TIME_SCALE * 2f * Time.deltaTime, Space.World);  

		if(this.transform.position.y > 0f)
		{
			GameObject shield = ObjectPool.GetSpecialPowerMissileShield();  
			if(shield != null)
			{
				shield.transform.localScale = transform.localScale;
				shield.transform.position = this.transform.position; 
				shield.SetActive(true); 
			}
			gameObject.SetActive(false);
		}
	}
}
