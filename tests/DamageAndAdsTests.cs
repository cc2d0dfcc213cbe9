using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class DamageAndAdsTests : Play
{
	// The dialog's buttons sit below its patch, at x -3.24 (no) and 3.24 (yes), y -5.4; these
	// points are inside one button's circle only.
	const string Yes = "tap 2.5 -4.5", No = "tap -2.5 -4.5";

	/// <summary>
	/// Home screen of a first run (no saved values yet).
	/// </summary>
	void Fresh (bool ads = true)
	{
		File.Delete (prefs);
		Home (ads);
	}

	/// <summary>
	/// Flies the ship from side to side along the bottom, firing, for 2 s a round.
	/// </summary>
	void Rounds (int n)
	{
		for (int i = 0; i < n; i++)
			Run ("drag -2 -4 2 -4 1", "drag 2 -4 -2 -4 1");
	}

	/// <summary>
	/// Flies rounds until the condition holds, at most max rounds.
	/// </summary>
	bool RoundsUntil (System.Func<bool> condition, int max)
	{
		for (int i = 0; i < max && !condition (); i++)
			Rounds (1);
		return condition ();
	}

	static bool On (string name) { return Screen ().Contains (name); }

	/// <summary>
	/// How many shots each volley on screen has (shots of a volley share their height).
	/// </summary>
	static int[] Volleys ()
	{
		return Host.Show ().Split ('\n').Where (l => l.StartsWith ("PlayerBullet ")).GroupBy (l => l.Split (' ') [2]).Select (g => g.Count ()).Distinct ().ToArray ();
	}

	[Fact]
	public void HitsCrackTheScreenHealthComesBackAndAnAdRepairsTheShipOnce ()
	{
		Home ();
		Run ("tap 0 -3.96", "wait 3");
		// A hit of just over a fifth of the ship's health cracks the screen; five seconds without
		// hits (firing up at what falls) bring health back over that line and the crack goes.
		GameObject.Find ("Player").GetComponent<PlayerHealthController> ().DecreaseHealth (ShipProperties.health [0] / 5 + 1);
		Assert.True (On ("Crack1"));
		Run ("drag 0 -4 0.05 -4 5.2");
		Assert.False (On ("Crack1"));
		for (int i = 0; i < 60 && !On ("DialogueText"); i++)
			Run ("wait 0.5");
		foreach (string crack in new[] { "Crack1", "Crack2", "Crack3", "Crack4", "LowLifePanel" })
			Assert.True (On (crack), crack);
		Assert.Equal ("Watch an Ad\nto Repair Ship", Text ("DialogueText"));
		Run ("tap 0 -4.5");
		Assert.True (On ("DialogueText"));
		Run (Yes, "wait 0.1");
		Assert.False (On ("DialogueText"));
		Assert.False (On ("Crack1"));
		Assert.False (On ("LowLifePanel"));
		Assert.True (On ("Player"));
		Run ("wait 16");
		Assert.False (On ("DialogueText"));
		Assert.False (On ("Player"));
		Assert.True (On ("GameOverBg"));
	}

	[Fact]
	public void NoOrASkippedOrFailedAdEndsTheGame ()
	{
		foreach (string answer in new[] { "no", "Skipped", "Failed" }) {
			Fresh ();
			Run ("tap 0 -3.96", "wait 14");
			Assert.Equal ("Watch an Ad\nto Repair Ship", Text ("DialogueText"));
			if (answer != "no")
				Advertisement.result = answer == "Skipped" ? ShowResult.Skipped : ShowResult.Failed;
			Run (answer == "no" ? No : Yes, "wait 0.1");
			Assert.False (On ("DialogueText"), answer);
			Assert.False (On ("Player"), answer);
			Run ("wait 3");
			Assert.True (On ("GameOverBg"), answer);
		}
	}

	[Fact]
	public void WithoutAnAdFiveGemsRepairTheShip ()
	{
		Home (false);
		PlayerPrefs.SetInt (Constants.TOTAL_GEM_KEY, 7);
		Run ("tap 0 -3.96", "wait 14");
		Assert.Equal ("Pay 5 Gems\nto Repair Ship", Text ("DialogueText"));
		Run (Yes, "wait 0.1");
		Assert.False (On ("DialogueText"));
		Assert.True (On ("Player"));
		Assert.Equal (2, PlayerPrefs.GetInt (Constants.TOTAL_GEM_KEY, -1));
	}

	[Fact]
	public void WithTooFewGemsTheGemOfferComesAndItsNoEndsTheGame ()
	{
		Home (false);
		PlayerPrefs.SetInt (Constants.TOTAL_GEM_KEY, 3);
		Run ("tap 0 -3.96", "wait 14", Yes, "wait 0.1");
		Assert.Equal ("Buy 500 gems\nfor $1 ?", Text ("DialogueText"));
		// Yes asks mp.MpUtils for a payment; off Android the mock bridge bills nothing.
		Run (Yes, "wait 1");
		Assert.Equal ("Buy 500 gems\nfor $1 ?", Text ("DialogueText"));
		Assert.True (On ("Player"));
		Run (No, "wait 3");
		Assert.False (On ("DialogueText"));
		Assert.False (On ("Player"));
		Assert.True (On ("GameOverBg"));
		Assert.Equal (3, PlayerPrefs.GetInt (Constants.TOTAL_GEM_KEY, -1));
	}

	[Fact]
	public void EveryThirdGameOffersDoubleShootAndAFinishedAdGivesIt ()
	{
		Home ();
		Run ("tap 0 -3.96");
		for (int game = 1; game <= 3; game++) {
			Run ("wait 7");
			Assert.Equal (game == 3, On ("DialogueText"));
			Assert.Equal (game % 3, PlayerPrefs.GetInt (Constants.GAME_PLAYED_COUNT_KEY, -1));
			if (game < 3)
				Run ("wait 10", No, "wait 3", "tap 0 -4");
		}
		Assert.Equal ("Watch an ad\nto start with\nDouble Shoot", Text ("DialogueText"));
		Run (Yes, "wait 0.1");
		Assert.False (On ("DialogueText"));
		Run ("drag 0 -3 0.5 -3 0.3");
		Assert.Equal (new[] { 2 }, Volleys ());
	}

	[Fact]
	public void NoOrASkippedAdKeepsTheSingleShot ()
	{
		foreach (bool skip in new[] { false, true }) {
			Fresh ();
			PlayerPrefs.SetInt (Constants.GAME_PLAYED_COUNT_KEY, 2);
			Run ("tap 0 -3.96", "wait 7");
			Assert.Equal ("Watch an ad\nto start with\nDouble Shoot", Text ("DialogueText"));
			Advertisement.result = ShowResult.Skipped;
			Run (skip ? Yes : No, "wait 0.1");
			Assert.False (On ("DialogueText"));
			Run ("drag 0 -3 0.5 -3 0.3");
			Assert.Equal (new[] { 1 }, Volleys ());
		}
	}

	[Fact]
	public void AfterAHundredCrystalsADoubleTapFiresTheActiveSpecialPower ()
	{
		string[] powers = { "SpecialShield", "SpecialMissileBallParent", "SpecialMissileShieldParent" };
		for (int power = 0; power < 3; power++) {
			Fresh ();
			PlayerPrefs.SetInt (Constants.POWER_UP_STATUS_KEY + power, 1);
			PlayerPrefs.SetInt (Constants.ACTIVE_POWER_UP_KEY, power);
			Run ("tap 0 -3.96", "wait 3");
			// As if 99 crystals had been collected in this game already; a double tap before the
			// button shows keeps the count.
			GamePlayController.tempCoin = 99;
			Run ("tap 0 0", "tap 0 0", "wait 0.3", "tap 0 0");
			Assert.Equal (99, GamePlayController.tempCoin);
			for (int i = 0; i < 30 && GamePlayController.tempCoin < 100; i++) {
				Assert.False (On ("PowerButton"));
				Rounds (1);
			}
			Assert.True (On ("PowerButton"));
			Run ("tap 0 0", "wait 1.2", "tap 0 0");
			Assert.False (On (powers [power]));
			Run ("tap 0 0", "wait 0.3", "tap 0 0");
			Assert.True (On (powers [power]), powers [power]);
			Assert.False (On ("PowerButton"));
		}
	}

	[Fact]
	public void WithoutAnActiveSpecialPowerNoButtonComes ()
	{
		Home ();
		Run ("tap 0 -3.96", "wait 3");
		GamePlayController.tempCoin = 99;
		Assert.True (RoundsUntil (() => GamePlayController.tempCoin >= 100, 30));
		Assert.False (On ("PowerButton"));
		Run ("tap 0 0", "wait 0.3", "tap 0 0");
		Assert.False (On ("SpecialShield"));
	}
}
