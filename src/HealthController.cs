/*
 * Keeps a working copy of health that every enable resets to full, and calls
 * DisableController.DestroyOutOfHealth whenever a hit leaves it at zero or below.
 */
using UnityEngine;

public class HealthController : MonoBehaviour {
	public float health;

	private float healthTemp;
	
	protected void OnEnable(){
		healthTemp = health;
	}
	
	protected void OnDisable(){
		
	}
	
	public void DecreaseHealth(float decrementValue){
		healthTemp -= decrementValue;

		if (healthTemp <= 0) {
			gameObject.GetComponent<DisableController> ().DestroyOutOfHealth ();
		}
	}
}
