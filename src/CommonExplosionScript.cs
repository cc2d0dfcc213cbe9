/*
 * Drifts an effect down with the background unless isMoveEnabled is false. It deactivates the
 * effect once a lifeTime-second timer, started on each enable, runs out; the expiry check runs in
 * FixedUpdate.
 */
using UnityEngine;

public class CommonExplosionScript : MonoBehaviour {

	public float lifeTime;
	private Timer timer;
	public bool isMoveEnabled = true;

	protected void OnEnable() {
		timer = new Timer(lifeTime,false);
	}

	protected void OnDisable() {
		if (timer != null) {
			timer = null;
		}
	}

	protected void Update() {
		Move();
	}

	protected void FixedUpdate() {
		DestroyAfterLifeTime();
	}

	private void Move() {
		if (isMoveEnabled) {
			this.transform.Translate(-Vector3.up * Global.BG_SPEED * Global.TIME_SCALE * Time.deltaTime,Space.World);
		}
	}

	private void DestroyAfterLifeTime(){
		if (timer.isTimerLimitReached()) {
			this.gameObject.SetActive(false);
		}
	}
}
