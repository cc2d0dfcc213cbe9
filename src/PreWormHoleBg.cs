/*
 * Scrolls this background straight down in world space each frame at BG_SPEED times TIME_SCALE;
 * enabling does nothing.
 */
using UnityEngine;

public class PreWormHoleBg : MonoBehaviour {
    
    protected void OnEnable() {
        
        
        
    }
    
    protected void OnDisable() {
		
		
		
	}
	
	protected void Update() {
		
		Move();
		
	}
	
	private void Move() {
		
		this.transform.Translate(-Vector3.up * Global.BG_SPEED * Global.TIME_SCALE * Time.deltaTime, Space.World);
		
	}
	
}
