/*
 * Thirteen numbered group identifiers used as movement type values.
 */
using UnityEngine;

public enum MoveType
{
	group1,
	group2,
	group3,
	group4,
	group5,
	group6,
	group7,
	group8,
	group9,
	group10,
	group11,
	group12,
	group13
}
