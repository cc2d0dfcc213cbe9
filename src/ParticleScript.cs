/*
 * Sets the particle start size to 0.12 times the parent's x scale.
 */
using UnityEngine;

public class ParticleScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		ParticleSystem ps = GetComponent<ParticleSystem>();
		ps.startSize = transform.parent.gameObject.transform.localScale.x * 0.12f;
	}

}
