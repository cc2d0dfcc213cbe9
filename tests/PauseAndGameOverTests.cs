/*
 * Plays the game through the host's input lines and checks the pause screen, frozen play while
 * paused, the game-over screen's numbers with the best score and totals saved in PlayerPrefs, and
 * where the back key leads. Every test starts from the home screen via Home. UntilDialog and Die
 * step a run forward until the repair dialog opens and then until game over, so a test that calls
 * Die relies on the ship being destroyed within that wait budget.
 */
using UnityEngine;
using Xunit;

public class PauseAndGameOverTests : Play
{
	/// <summary>
	/// Plays on until the ship is destroyed and the repair dialog opens.
	/// </summary>
	void UntilDialog ()
	{
		// Waits at most 90 one-second steps and stops as soon as a Dialogue object exists; it
		// asserts nothing itself, so callers check for the dialog afterwards.
		for (int i = 0; i < 90 && GameObject.Find ("Dialogue") == null; i++)
			Run ("wait 1");
	}

	/// <summary>
	/// Each name must be the first word of some line of the host's screen listing, since Screen
	/// keeps only that word.
	/// </summary>
	static void Shows (params string[] names)
	{
		foreach (string name in names)
			Assert.Contains (name, Screen ());
	}

	/// <summary>
	/// Answers no to the repair dialog and waits for game over.
	/// </summary>
	void Die ()
	{
		UntilDialog ();
		// Checked first so the tap below lands on a dialog that has its no button.
		Assert.Contains ("NoButton", Screen ());
		Run ("tap -2.5 -4", "wait 3");
		Assert.NotNull (GameObject.Find ("GameOverController"));
	}

	[Fact]
	public void PauseButtonAndBackgroundOpenPauseThatResumesShopsAndGoesHome ()
	{
		Home ();
		// The first tap starts a run; after five seconds of play the second tap brings up the
		// pause screen.
		Run ("tap 0 -3.96", "wait 5", "tap 0 -4.71");
		Shows ("ResumeButton", "HomeButton", "ShopButton", "Rock");
		// A text snapshot of the whole screen; being equal after three more seconds shows that
		// nothing moved or changed while paused.
		string still = Host.Show ();
		Run ("wait 3");
		Assert.Equal (still, Host.Show ());
		// Tapping here closes the pause screen, and the scene changes again.
		Run ("tap 0 4", "wait 0.5");
		Assert.DoesNotContain ("ResumeButton", Screen ());
		Assert.NotEqual (still, Host.Show ());

		// The host's pause line reopens the pause screen without a tap.
		Run ("pause");
		Assert.Contains ("ResumeButton", Screen ());
		// Opens the shop over the paused game; the tap at 2.5 -4 then closes it and returns to the
		// pause screen rather than to play.
		Run ("tap 3 -1", "wait 1");
		Assert.Equal ("Ships", Text ("TitleText"));
		Assert.Contains ("Player", Screen ());
		Run ("tap 2.5 -4", "wait 0.5");
		Assert.Null (GameObject.Find ("ShopController"));
		Assert.Contains ("ResumeButton", Screen ());
		Run ("tap -3 -1", "wait 1");
		Shows ("HomeBg", "PlayButton");
		Assert.Null (GameObject.Find ("Player"));
		Assert.Null (GameObject.Find ("PauseScreenController"));
	}

	[Fact]
	public void MissilesAndEnemyWavesStandStillWhilePaused ()
	{
		Home ();
		// The objects are placed only after the pause screen is up, so they are launched into an
		// already paused game.
		Run ("tap 0 -3.96", "wait 3", "tap 0 -4.71", "wait 0.2");
		// Launched while paused: the player's missile, a boss missile aimed away from the ship,
		// and a wave that slides down (group13).
		Place (ObjectPool.GetPlayerMissile (), 0, -2);
		GameObject bossMissile = Place (ObjectPool.GetEnemyMissile2 (), 2, 3);
		for (int i = 0; i < 5; i++) {
			GameObject enemy = ObjectPool.GetEnemy ();
			enemy.GetComponent<EnemyShip> ().moveType = MoveType.group13;
			enemy.GetComponent<EnemyShip> ().enemyCount = i;
			enemy.SetActive (true);
		}
		string still = Host.Show ();
		// The boss missile's rotation is compared on its own, besides the screen snapshot.
		float turn = bossMissile.transform.eulerAngles.z;
		Run ("wait 1");
		Assert.Equal (still, Host.Show ());
		Assert.Equal (turn, bossMissile.transform.eulerAngles.z);
	}

	[Fact]
	public void GameOverShowsScoreSavesBestAndTotalsThenPlaysAgainOrGoesHome ()
	{
		Home ();
		Run ("tap 0 -3.96", "wait 2");
		// Sweeping the ship from side to side along the bottom for about 24 seconds gathers
		// crystals; the test only needs at least one.
		for (int i = 0; i < 8; i++)
			Run ("drag -2 -4 2 -4 1.5", "drag 2 -4 -2 -4 1.5");
		Die ();
		int crystals = Global.TOTAL_CRYSTAL_COLLECTED;
		Assert.True (crystals > 0);
		// With only crystals gathered, the score is twice the crystal count, e.g. 7 crystals give
		// Score 14, which is also the first best score and the value saved.
		Assert.Equal ("Score " + crystals * 2, Text ("Score"));
		Assert.Equal ("BestScore " + crystals * 2, Text ("BestScore"));
		Assert.Equal ("Collected - " + crystals, Text ("CrystalCollected"));
		Assert.Equal (crystals * 2, PlayerPrefs.GetInt ("Best_Score_Key", -1));
		Assert.Equal (crystals, PlayerPrefs.GetInt ("Total_Coin_Key", -1));

		// This tap plays again: the game-over screen goes and a new player appears.
		Run ("tap 0 -1.5", "wait 3");
		Assert.Null (GameObject.Find ("GameOverBg"));
		Assert.Contains ("Player", Screen ());
		Die ();
		// The second run gathers nothing, so the score is 0 while the saved best and coin total
		// keep the first run's values.
		Assert.Equal ("Score 0", Text ("Score"));
		Assert.Equal ("BestScore " + crystals * 2, Text ("BestScore"));
		Assert.Equal (crystals * 2, PlayerPrefs.GetInt ("Best_Score_Key", -1));
		Assert.Equal (crystals, PlayerPrefs.GetInt ("Total_Coin_Key", -1));

		Run ("tap 2.95 -3", "wait 1");
		Assert.Null (GameObject.Find ("GameOverController"));
		Shows ("HomeBg", "PlayButton");
	}

	[Fact]
	public void ScoreWeighsEachCountAndBeatenBestAndTotalsAreSaved ()
	{
		Home ();
		PlayerPrefs.SetInt ("Best_Score_Key", 137);
		PlayerPrefs.SetInt ("Total_Coin_Key", 5);
		PlayerPrefs.SetInt ("Total_Gem_Key", 3);
		Run ("tap 0 -3.96");
		UntilDialog ();
		// Set after the dialog opens, so they replace whatever the run itself counted.
		Global.TOTAL_CRYSTAL_COLLECTED = 10;
		Global.TOTAL_ENEMY_KILLED = 20;
		Global.TOTAL_GEM_COLLECTED = 2;
		Global.TOTAL_BOSSES_KILLED = 1;
		Die ();
		// 138 beats the seeded best of 137 by one, so it becomes the new best; coins go 5 + 10 =
		// 15 and gems 3 + 2 = 5.
		Assert.Equal ("Score 138", Text ("Score"));
		Assert.Equal ("BestScore 138", Text ("BestScore"));
		Assert.Equal ("Destroyed - 20", Text ("EnemyDestroyed"));
		Assert.Equal ("Destroyed - 1", Text ("BossDestroyed"));
		Assert.Equal ("Collected - 2", Text ("GemCollected"));
		Assert.Equal (138, PlayerPrefs.GetInt ("Best_Score_Key", -1));
		Assert.Equal (15, PlayerPrefs.GetInt ("Total_Coin_Key", -1));
		Assert.Equal (5, PlayerPrefs.GetInt ("Total_Gem_Key", -1));
	}

	[Fact]
	public void BackKeyClosesShopOverGameThenPauseIgnoresDialogLeavesGameOverAndQuitsHome ()
	{
		Home ();
		Run ("tap 2.7 -2.12", "wait 1");
		Assert.NotNull (GameObject.Find ("ShopController"));
		Run ("back", "wait 1");
		Assert.Null (GameObject.Find ("ShopController"));
		Assert.Contains ("PlayButton", Screen ());

		// During play the back key opens the pause screen, and back from a shop opened over it
		// returns to that pause screen, not to play.
		Run ("tap 0 -3.96", "wait 5", "back", "wait 0.5");
		Assert.NotNull (GameObject.Find ("PauseScreenController"));
		Run ("tap 3 -1", "wait 1");
		Assert.NotNull (GameObject.Find ("ShopController"));
		Run ("back", "wait 0.5");
		Assert.Null (GameObject.Find ("ShopController"));
		Assert.NotNull (GameObject.Find ("PauseScreenController"));
		Run ("back", "wait 0.5");
		Assert.Null (GameObject.Find ("PauseScreenController"));
		Assert.Contains ("Player", Screen ());

		UntilDialog ();
		// While the repair dialog is up, neither the back key nor the host's pause line opens the
		// pause screen.
		Run ("back", "pause", "wait 0.5");
		Assert.NotNull (GameObject.Find ("Dialogue"));
		Assert.Null (GameObject.Find ("PauseScreenController"));
		Die ();
		// From game over the back key goes home; only a further back on the home screen sets the
		// host's quit flag.
		Run ("back", "wait 1");
		Assert.Null (GameObject.Find ("GameOverController"));
		Assert.Contains ("PlayButton", Screen ());
		Assert.False (EngineHost.quit);
		Run ("back");
		Assert.True (EngineHost.quit);
	}
}
