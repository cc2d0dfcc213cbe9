/*
 * Static stats for five ships in parallel arrays indexed by ship id 0 to 4; GetProperty and
 * GetStringProperty pick the array by Properties value.
 */
using UnityEngine;

public class ShipProperties{

	public static string[] shipName = new string[]{
		"Zues",
		"Backoo",
		"Hugag",
		"Zej",
		"Xag"
	};

	public static string[] description = new string[]{
		"Destroyer",
		"Celestial Traveller",
		"Wanderer",
		"Renegade Watcher",
		"Planet Hunter"
	};

	public static float[] health = new float[]{500,750,450,1000,700};

	public static float[] bulletHitPoint = new float[]{50,65,75,85,100};

	public static float[] missileHitPoint = new float[]{150,145,160,75,180};

	public static float[] laserHitPoint = new float[]{125,100,150,175,145};

	public static float[] cost = new float[]{0,5000,7000,10000,200};

	/// <summary>
	/// Same index order as cost; neither lookup reads it.
	/// </summary>
	public static bool[] isCoin = new bool[]{true,true,true,true,false};

	/// <summary>
	/// Example: ship 3 with Properties.health returns 1000; name or description return 0 here, and
	/// ids outside 0 to 4 throw IndexOutOfRangeException.
	/// </summary>
	public static float GetProperty(int shipId,Properties property){
		switch(property){
		case Properties.health:
			return health[shipId];
		case Properties.bulletHitPoint:
			return bulletHitPoint[shipId];
		case Properties.missileHitPoint:
			return missileHitPoint[shipId];
		case Properties.laserHitPoint:
			return laserHitPoint[shipId];
		case Properties.cost:
			return cost[shipId];
		default:
			return 0;
		}
	}

	/// <summary>
	/// Any property other than name or description returns null.
	/// </summary>
	public static string GetStringProperty(int shipId,Properties property){
		switch(property){
		case Properties.name:
			return shipName[shipId];
		case Properties.description:
			return description[shipId];
		default:
			return null;
		}
	}
}
