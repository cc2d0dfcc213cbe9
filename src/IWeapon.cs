/*
 * Weapon contract with a parameterless Shoot, implemented by player and enemy weapons.
 */
using UnityEngine;

public interface IWeapon {

	void Shoot();
}
