/*
 * Moves its object every frame along its negative local up axis, at 1.5 times BG_SPEED scaled by
 * TIME_SCALE and frame time. Its OnEnable and OnDisable do nothing.
 */
using UnityEngine;

public class TentacleCut : MonoBehaviour
{

		//=======================================================================
		//InBuilt Methods
		//=======================================================================
		protected void OnEnable()
		{
		}
		protected void OnDisable()
		{
		}
		protected void Update()
		{
			Move();
		}
		
		//=======================================================================
		//Private Methods
		//=======================================================================
		private void Move()
		{
			// The direction is already in world space, so Space.World is required. Space.Self
			// would apply the object's rotation a second time.
			transform.Translate(-transform.up * Global.BG_SPEED * Global.TIME_SCALE * 1.5f * Time.deltaTime, Space.World);
		}
}
