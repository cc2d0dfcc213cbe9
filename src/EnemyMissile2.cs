/*
 * Steers a homing missile toward the Player, or toward y = -SCREEN_SIZE.y - 10 when no Player
 * exists. It turns gradually while flying along its local up axis, and deactivates itself ten
 * seconds after each enable.
 */
using UnityEngine;

public class EnemyMissile2 : MonoBehaviour {

	private Vector3 position;
	private Timer destroyTimer;
	protected void OnEnable() {
		destroyTimer = new Timer(10.0f,false);
	}
	
	protected void OnDisable() {
		if (destroyTimer != null) {
			destroyTimer = null;
		}
	}
	
	protected void Update() {
		if (destroyTimer != null) {
			if (destroyTimer.isTimerLimitReached()) {
				this.gameObject.SetActive(false);
			}
		}
		Move();
	}
	
	private void Move() {
		if (GameObject.Find("Player") != null) {
			position = GameObject.Find("Player").transform.position;
		}
		else {
			position = new Vector3(0,-Global.SCREEN_SIZE.y-10,0);
		}
		float tempDx = position.x - this.transform.position.x;
		float tempDy = position.y - this.transform.position.y;
		// Atan2 takes dx first, which gives the angle clockwise from +y, and negating it for z
		// points local up at the target. For a target straight to the right, dx=1 and dy=0 give 90
		// degrees and a z of -90, which turns up toward +x.
		float tempAngle = Mathf.Atan2(tempDx,tempDy) * 180 / Mathf.PI;
		// The rotation is lerped at four times game speed rather than set outright, so the missile
		// curves toward its target while moving at plain game speed.
		this.transform.rotation = Quaternion.Lerp(this.transform.rotation, Quaternion.Euler(new Vector3(0,0,-tempAngle)), Global.GAME_SPEED * Global.TIME_SCALE * 4 * Time.deltaTime);
        this.transform.Translate(Vector3.up * Global.GAME_SPEED * Global.TIME_SCALE * Time.deltaTime, Space.Self);
	}
}
