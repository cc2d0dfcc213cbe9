/*
 * Directions a swipe can be classified into, one per screen direction.
 */
using UnityEngine;

public enum SwipeEvent
{
	up,
	down,
	right,
	left
}
