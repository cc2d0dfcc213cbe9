/*
 * Holds mutable static values shared across gameplay scripts: screen size, speed factors and run
 * counters. Nothing here sets or resets them.
 */
using UnityEngine;

public class Global
{
		//=======================================================================
		//Global Vars
		//=======================================================================
		public static Vector3 SCREEN_SIZE;
		public static float DIVISION_FACTOR;
		public static float GAME_SPEED;
		public static float BG_SPEED;
		/// <summary>
		/// Movement scripts multiply by this value along with BG_SPEED, so changing it scales their
		/// speed.
		/// </summary>
		public static float TIME_SCALE;
		public static float bulletHitPoint;
		public static int TOTAL_ENEMY_KILLED;
		public static int TOTAL_BOSSES_KILLED;
		public static int TOTAL_CRYSTAL_COLLECTED;
		public static int TOTAL_GEM_COLLECTED;

}
