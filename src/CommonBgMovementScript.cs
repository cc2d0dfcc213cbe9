/*
 * Scrolls the object straight down in world space at speedFactor times the global background speed
 * and time scale, independent of frame rate.
 */
using UnityEngine;

public class CommonBgMovementScript : MonoBehaviour {

	public float speedFactor;

	protected void Update() {
		this.transform.Translate(-Vector3.up * speedFactor * Global.BG_SPEED * Global.TIME_SCALE * Time.deltaTime,Space.World);
	}
}
