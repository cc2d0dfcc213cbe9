using UnityEngine;

/// <summary>
/// Pickup that drifts downward at 1.5 times the background speed.
/// </summary>
public class Gem : MonoBehaviour {

	// Update is called once per frame
	protected void Update () {
        // It moves in world space, so any rotation of the gem does not change its drift direction.
        transform.Translate(-Vector3.up * Global.BG_SPEED * 1.5f * Global.TIME_SCALE * Time.deltaTime, Space.World);
	}
}
