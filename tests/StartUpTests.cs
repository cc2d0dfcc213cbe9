/*
 * Starts the game on fresh PlayerPrefs and checks its timeline: a logo after one second, a loading
 * screen after three, then the home screen after twelve, with active ship, coin total and best
 * score saved as 0.
 */
using UnityEngine;
using Xunit;

public class StartUpTests : Play
{
	[Fact]
	public void LogoThenSplashThenHomeScreenWithDefaultsSaved ()
	{
		Start ();
		Run ("wait 1");
		Assert.Contains ("JalleNo", Screen ());
		Run ("wait 2");
		Assert.StartsWith ("Loading : ", Text ("LoadingText"));
		Run ("wait 9");
		Assert.Null (GameObject.Find ("LoadingText"));
		foreach (string name in new[] { "HomeBg", "GameName", "HomeRock", "HomePlayer", "PlayButton", "RateButton", "ShareButton", "MoreGamesButton", "ShopButton", "HomeAlien" })
			Assert.Contains (name, Screen ());
		Assert.Equal (0, PlayerPrefs.GetInt (Constants.ACTIVE_SHIP_KEY, -1));
		Assert.Equal (0, PlayerPrefs.GetInt (Constants.TOTAL_COIN_KEY, -1));
		Assert.Equal (0, PlayerPrefs.GetInt (Constants.BEST_SCORE_KEY, -1));
	}
}
