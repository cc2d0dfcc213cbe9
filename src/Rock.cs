/*
 * Spins a rock and moves it down the screen, drifting it toward x = 0 at a speed drawn on each
 * enable.
 */
using UnityEngine;

public class Rock : MonoBehaviour {

	private Vector2 directionalSpeed;
	
	protected void OnEnable() {
		
		CalculateSpeed();
		
	}
	
	protected void Update() {
	
		Move();
		
	}
	
	private void CalculateSpeed() {
		
		// From x = 4 the draw lies in 0..2.8; Move negates it, which pushes the rock back toward
		// the centre.
		directionalSpeed = new Vector2(Random.Range(0f, this.transform.position.x * .7f), 0f);
		
	}
	
	private void Move() {
		
		this.transform.Rotate(0f, 0f, -10f * Global.GAME_SPEED * Global.TIME_SCALE * Time.deltaTime);
		
		this.transform.Translate(-directionalSpeed.x * .25f * Global.TIME_SCALE * Global.GAME_SPEED * .5f * Time.deltaTime, -Global.GAME_SPEED * Global.TIME_SCALE * 1.5f * Time.deltaTime, 0f, Space.World);
		
	}
	
}
