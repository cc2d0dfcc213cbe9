/*
 * Boss weapon contract whose Shoot takes a world position and an angle.
 */
using UnityEngine;

public interface IBossWeapon{

	void Shoot(Vector3 position,float angle);
}
