/*
 * Static tables for three power-ups, kept as parallel arrays indexed by power-up id 0 to 2, with
 * lookups keyed by Properties.
 */
using UnityEngine;

public class PowerUpProperties{

	public static string[] powerUpname = new string[]{
		"Bubble shield",
		"Space Mine",
		"Nova Bomb"
	};

	public static string[] description = new string[]{
		"Made up of tessellating hexagons, this\nshield protects against enemy bullets,\nexplosions, meteorites and other projectiles.\nEnemy ships however are still able to pass\nthrough it. The shield collapses after\n10 seconds.",
		"Space mine is an anti-ship weapon, which\non deployment releases large numbers of\nunguided bombs that destroy anything that\ncomes in contact with them.",
		"A bomb with Unconventional payload, which\nwhen detonated creates a huge shockwave\nwhich is capable of destroying anything in\nits way. Quite possibly the most destructive\nweapon ever created."
	};

	public static float[] hitPoint = new float[]{10,10,0.25f};
	
	/// <summary>
	/// Costs pair with isCoin by index.
	/// </summary>
	public static float[] cost = new float[]{5000,7000,100};
	
	/// <summary>
	/// Read by neither lookup method here.
	/// </summary>
	public static bool[] isCoin = new bool[]{true,true,false};

	/// <summary>
	/// Properties.health reads hitPoint; any other numeric property except cost returns 0, and an
	/// id outside 0 to 2 throws IndexOutOfRangeException.
	/// </summary>
	public static float GetProperty(int powerUpId,Properties property){
		switch(property){
			case Properties.health:
				return hitPoint[powerUpId];
			case Properties.cost:
				return cost[powerUpId];
			default:
				return 0;
		}
	}
	
	/// <summary>
	/// Returns null for any property other than name or description.
	/// </summary>
	public static string GetStringProperty(int powerUpId,Properties property){
		switch(property){
		case Properties.name:
			return powerUpname[powerUpId];
		case Properties.description:
			return description[powerUpId];
		default:
			return null;
		}
	}
}
