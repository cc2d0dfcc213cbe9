/*
 * Flies a carrier missile straight up in world space while turning its facing toward the world
 * origin. Once past y = 0, it releases 30 pooled balls around itself and deactivates.
 */
using UnityEngine;
using System.Collections;

public class SpecialMissileBallsParent : MonoBehaviour 
{ 
	protected void Update () 
	{ 
		Move ();
	}

	void Move () 
	{  
		float deltaX = -this.transform.position.x;
		float deltaY = -this.transform.position.y;
		
		// Atan2(-x, -y) is the angle to the origin measured from +y toward +x. Negating it as z
		// makes local up face the origin, e.g. at (5, 0) z = 90, so up points to -x.
		float rotationZ =  Mathf.Atan2(deltaX, deltaY) * 180f / Mathf.PI;
		this.transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (new Vector3 (0f, 0f, -rotationZ)), Global.GAME_SPEED * Global.TIME_SCALE * 1.5f * Time.deltaTime);
		
		this.transform.Translate(Vector3.up * Global.GAME_SPEED * Global.TIME_SCALE * 2f * Time.deltaTime, Space.World);  

		if(this.transform.position.y > 0f)
		{ 
			StartCoroutine(Shoot ());  
		}
	}

	IEnumerator Shoot () {  
		for(int i = 0; i < 30; i++) 
		{
			GameObject balls = ObjectPool.GetSpecialPowerMissileBall();
			if(balls != null)
			{
				balls.transform.localScale = gameObject.transform.localScale;
				// Scatters each ball within a 0.5-unit radius with a random whole-degree rotation
				// of 0 to 360. Balls the pool cannot supply are skipped.
				Vector2 ballsPosition = Random.insideUnitCircle * 0.5f + new Vector2(this.transform.position.x, this.transform.position.y);				
				balls.transform.position = new Vector3(ballsPosition.x, ballsPosition.y, 0f); 
				balls.transform.eulerAngles = new Vector3 (0f, 0f, Random.Range (0, 361)); 
				balls.SetActive(true); 
			}
		}
		// All 30 spawns and this deactivation run synchronously inside StartCoroutine, before the
		// first yield.
		gameObject.SetActive(false); 
		yield return new WaitForSeconds (0.01f);
	}
}
