/*
 * Moves the object along its own negative up axis at 1.5 times the global game speed, scaled by
 * time scale and frame time.
 */
using UnityEngine;

public class Disc : MonoBehaviour {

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
