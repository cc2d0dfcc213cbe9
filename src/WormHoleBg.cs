/*
 * A timed background effect that drops gems while it is active. OnEnable starts a 5.0 lifetime
 * timer and a 0.2 gem timer. On each frame Update first checks the lifetime timer and then tries
 * to spawn a gem. Gems appear just above the top of the screen at a random x position. Because
 * deactivating the object runs OnDisable at once and clears both timers, GenerateGems does nothing
 * in the frame the object switches itself off.
 */
using UnityEngine;

public class WormHoleBg : MonoBehaviour
{
		//=======================================================================
		//Private Members
		//=======================================================================
		private Timer destroyTimer;
		private Timer gemGenerationTimer;
		private Vector3 gemPosition;
		
		//=======================================================================
		//InBuilt Methods
		//=======================================================================
		protected void OnEnable()
		{
			destroyTimer = new Timer(5.0f, false);
			gemGenerationTimer = new Timer(0.2f,false);
		}
		protected void OnDisable()
		{
			if(destroyTimer != null)
				destroyTimer = null;
			
			if(gemGenerationTimer != null)
				gemGenerationTimer = null;
		}
		protected void Update()
		{
			// SetActive(false) calls OnDisable synchronously, so both timers are null before
			// GenerateGems runs below.
			if(destroyTimer != null && destroyTimer.isTimerLimitReached() == true)
			{
				DestroyObject();
			}
			
			GenerateGems();
		}
		
		//=======================================================================
		//Private Methods
		//=======================================================================
		private void GenerateGems()
		{
			if(gemGenerationTimer != null && gemGenerationTimer.isTimerLimitReached() == true)
			{
				// x is kept 1 unit inside each screen edge. For example, SCREEN_SIZE.x = 3 gives a
				// range of -2 to 2. y is 0.5 above SCREEN_SIZE.y, and z is 0.1 less than this
				// object's z.
				gemPosition = new Vector3(Random.Range(-Global.SCREEN_SIZE.x + 1, Global.SCREEN_SIZE.x - 1),
						Global.SCREEN_SIZE.y + 0.5f,
						transform.position.z - 0.1f);
	
				CoinController.CreateGems(gemPosition);
			}
		}
		private void DestroyObject()
		{
			gameObject.SetActive(false);
		}

		
}
