/*
 * Moves a collectable that homes on the Player, or drifts down at background speed when isWormHole
 * is set. It deactivates itself ten seconds after each enable.
 */
using UnityEngine;

public class Coin : MonoBehaviour {

	private Timer destroyTimer;
	public bool isWormHole;
	protected void OnEnable() {
		destroyTimer = new Timer(10.0f,false);
	}

	protected void OnDisable() {
		// Clearing the flag means a reactivated coin homes on the player unless isWormHole is set
		// again.
		isWormHole = false;
	}

	protected void Update() {
		if (destroyTimer != null) {
			if (destroyTimer.isTimerLimitReached()) {
				this.gameObject.SetActive(false);
				destroyTimer = null;
			}
		}
		Move();
	}

	private void Move() {
		if (GameObject.Find("Player") != null && !isWormHole) {
			this.transform.position = Vector3.Lerp(this.transform.position,GameObject.Find("Player").transform.position - GameObject.Find("Player").transform.up * 0.2f,Global.GAME_SPEED * Global.TIME_SCALE * 1.5f * Time.deltaTime);
		}
		else {
			if (isWormHole) {
				this.transform.Translate(-Vector3.up * Global.BG_SPEED * Global.TIME_SCALE * Time.deltaTime,Space.World);
			}
		}
	}
}
