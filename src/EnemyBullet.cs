/*
 * Flies the bullet along its local down direction, so its rotation sets its heading, at 1.5 times
 * game speed and time scale.
 */
using UnityEngine;

public class EnemyBullet : MonoBehaviour {

	protected void Awake() {
	}

	protected void OnEnable() {

	}

	protected void OnDisable() {

	}

	protected void Update() {
		Move();
	}

	private void Move() {
        this.transform.Translate(-Vector3.up * Global.GAME_SPEED * Global.TIME_SCALE * 1.5f * Time.deltaTime, Space.Self);
	}
}
