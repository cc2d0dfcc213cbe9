/*
 * Keys selecting a stat or text field in ShipProperties and PowerUpProperties.
 */
using UnityEngine;

public enum Properties{
	health,
	bulletHitPoint,
	missileHitPoint,
	laserHitPoint,
	cost,
	name,
	description
}
