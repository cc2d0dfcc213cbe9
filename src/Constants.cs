/*
 * Holds compile-time string constants shared by the rest of the game. These are the keys under
 * which values are saved in Unity's PlayerPrefs, the text used when sharing the game, store page
 * addresses for each platform, and per-platform ad identifiers.
 */
using UnityEngine;

public class Constants
{
		//=======================================================================
		//PlayerPrefs key declaration
		//=======================================================================
		public const string ACTIVE_SHIP_KEY = "Active_Ship_Key";
		public const string SHIP_STATUS_KEY = "Ship_Status_key";
		public const string POWER_UP_STATUS_KEY = "PowerUp_Status_Key";		
		public const string ACTIVE_POWER_UP_KEY = "Active_Power_Up_Key";	
		public const string TOTAL_COIN_KEY = "Total_Coin_Key";		
		public const string TOTAL_GEM_KEY = "Total_Gem_Key";
		public const string OPEN_FIRST_TIME_KEY = "Open_First_Time_Key";
		public const string BEST_SCORE_KEY = "Best_Score_Key";
		public const string FORTUMO_ONLY_ONCE_KEY = "Fortumo_Only_Once_Key";
		public const string GAME_PLAYED_COUNT_KEY = "Game_Played_Count_Key";
		public const string HELP_SCREEN_STATUS_KEY = "Help_Screen_Status_Key";
		
		//=======================================================================
		//Share Content
		//=======================================================================
		public const string SHARE_SUBJECT = "Scarlet Moon";
		public const string SHARE_TEXT = "The fate of your planet lies in your hands. Blast your way through wave after waves of relentless alien ships!(http://goo.gl/BZhFXh)";
		
		//=======================================================================
		//More Games & Rate Url
		//=======================================================================
		public const string MORE_GAMES_URL_ANDROID = "https://play.google.com/store/search?q=ixravo%20telecom%20solutions&c=apps";
		public const string MORE_GAMES_URL_IOS = "https://itunes.apple.com/pk/developer/ixravo/id626117274";
		public const string RATE_GAME_ANDROID = "market://details?id=in.ixravo.scarlet_moon";
		
		//=======================================================================
		//Unity Ads Declaration
		//=======================================================================
		public const string UNITY_AD_APP_ID_ANDROID = "YOUR_UNITY_ADS_GAME_ID_ANDROID";
		public const string UNITY_AD_APP_ID_IOS = "YOUR_UNITY_ADS_GAME_ID_IOS";
}
