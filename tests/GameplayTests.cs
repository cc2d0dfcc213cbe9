using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Play, fly and shoot, waves and pick-ups. A finger at y = -4 holds the ship at y = -3.14 (the
/// ship rides one ship height above the finger).
/// </summary>
public class GameplayTests : Play
{
	static Vector3 Ship () { return GameObject.Find ("Player").transform.position; }

	/// <summary>
	/// A drag line that takes the finger from under the ship to x in the given seconds.
	/// </summary>
	static string DragTo (float x, float seconds)
	{
		return string.Format (System.Globalization.CultureInfo.InvariantCulture, "drag {0} -4 {1} -4 {2}", Ship ().x, x, seconds);
	}

	/// <summary>
	/// Home screen, Play, and the ship once it has taken over from the home ship, at (0, -3.14),
	/// with its shots gone.
	/// </summary>
	void StartGame ()
	{
		Home ();
		Run ("tap 0 -3.96", "wait 3", "drag 0 -4 0 -4 0.2", "wait 1");
	}

	/// <summary>
	/// The distinct x positions of the active objects of that name.
	/// </summary>
	static float[] Xs (string name)
	{
		return EngineHost.Objects ().Where (g => g.activeInHierarchy && g.name == name).Select (g => (float)System.Math.Round (g.transform.position.x, 2)).Distinct ().OrderBy (x => x).ToArray ();
	}

	[Fact]
	public void PlayButtonTakesOffAndStartsTheGame ()
	{
		Home ();
		float alienX = GameObject.Find ("HomeAlien").transform.position.x;
		Run ("tap 0 -3.96", "wait 0.4");
		Assert.True (GameObject.Find ("HomeAlien").transform.position.x < alienX - 0.2f);
		Run ("wait 0.8");
		Assert.Contains ("OpeningSmokeAnimation", Screen ());
		Assert.DoesNotContain ("HomeAlien", Screen ());
		Run ("wait 2.3");
		string[] screen = Screen ();
		Assert.Contains ("PauseButton", screen);
		Assert.Contains ("Player", screen);
		foreach (string home in new[] { "HomeBg", "GameName", "HomePlayer", "PlayButton", "ShopButton", "OpeningSmokeAnimation" })
			Assert.DoesNotContain (home, screen);
		Run ("wait 1");
		Assert.Contains ("Rock", Screen ());
	}

	[Fact]
	public void DraggingMovesTheShipWhichShootsRocksWhileDragged ()
	{
		Home ();
		Run ("tap 0 -3.96", "wait 3", "drag 0 -4.5 -1 -4 0.5");
		Assert.InRange (Ship ().x, -1.2f, -0.8f);
		Assert.Contains ("PlayerBullet", Screen ());
		Run ("drag -1 -4 -0.2 -4 1");
		Assert.Contains ("RockExplosion", Screen ());
		Run ("drag -0.2 -4 9 -9 1");
		Assert.Equal (2.57f, Ship ().x, 2);
		Assert.Equal (-4.14f, Ship ().y, 2);
		Run ("wait 1");
		Assert.DoesNotContain ("PlayerBullet", Screen ());
	}

	/// <summary>
	/// Wave timing does not depend on the ship, so the ship's health is topped up after each
	/// sweep, as a player dodging everything would keep it.
	/// </summary>
	[Fact]
	public void WavesBringRocksMeteoritesEnemiesThenAMount ()
	{
		Home ();
		Run ("tap 0 -3.96", "wait 3");
		string[] kinds = { "Rock", "Meteorite", "Enemy", "Mount" };
		List<string> order = new List<string> ();
		int mostRocks = 0;
		for (int i = 0; i < 90 && !order.Contains ("Mount"); i++) {
			Run (i % 2 == 0 ? "drag -2 -4 2 -4 1" : "drag 2 -4 -2 -4 1");
			GameObject.Find ("Player").GetComponent<PlayerHealthController> ().healthTemp = 500;
			order = order.Union (Screen ().Where (kinds.Contains)).ToList ();
			mostRocks = System.Math.Max (mostRocks, Screen ().Count (n => n == "Rock"));
		}
		Assert.Equal (kinds, order);
		Assert.True (mostRocks >= 8, "a rock cluster");
		Assert.True (Global.TOTAL_ENEMY_KILLED > 0);
	}

	[Fact]
	public void CrystalsOfAShotMeteoriteFlyToTheShip ()
	{
		StartGame ();
		for (int i = 0; i < 20 && GameObject.Find ("Meteorite") == null; i++)
			Run ("wait 0.5");
		int coins = Global.TOTAL_CRYSTAL_COLLECTED;
		for (GameObject m; (m = GameObject.Find ("Meteorite")) != null && m.transform.position.y > -2;)
			Run (DragTo (m.transform.position.x, 0.25f));
		Assert.Contains ("MeteoriteExplosion", Screen ());
		Run ("wait 0.5");
		Assert.Contains ("CoinExplosion", Screen ());
		Run ("wait 1");
		Assert.True (Global.TOTAL_CRYSTAL_COLLECTED >= coins + 10);
	}

	/// <summary>
	/// A shot-down rock leaves a crystal that flies to the ship; a shot-down enemy (here one with
	/// no flight path, so it stays put) counts as destroyed.
	/// </summary>
	[Fact]
	public void ShotsDestroyARockAndAnEnemyRaisingTheCounters ()
	{
		StartGame ();
		int coins = Global.TOTAL_CRYSTAL_COLLECTED;
		GameObject rock = Place (ObjectPool.GetRock (), 0, 0);
		Run ("drag 0 -4 0 -4 0.3");
		Assert.False (rock.activeInHierarchy);
		Assert.Contains ("RockExplosion", Screen ());
		Run ("wait 1");
		Assert.True (Global.TOTAL_CRYSTAL_COLLECTED > coins);
		GameObject enemy = ObjectPool.GetEnemy ();
		enemy.GetComponent<EnemyShip> ().moveType = (MoveType)99;
		Place (enemy, 1.5f, 1);
		Run ("drag 0 -4 1.5 -4 0.3", "drag 1.5 -4 1.5 -4 0.7");
		Assert.False (enemy.activeInHierarchy);
		Assert.Equal (1, Global.TOTAL_ENEMY_KILLED);
		Assert.Contains ("EnemyExplosion", Screen ());
	}

	[Fact]
	public void CrystalsAndGemsAreCollectedByTheShipOnly ()
	{
		StartGame ();
		int coins = Global.TOTAL_CRYSTAL_COLLECTED;
		GameObject coin = Place (ObjectPool.GetCoin (), 2, 3);
		GameObject gem = Place (ObjectPool.GetGem (), 0, 0);
		GameObject missed = Place (ObjectPool.GetGem (), 2.5f, 0);
		Run ("wait 1.5");
		Assert.False (coin.activeInHierarchy);
		Assert.Equal (coins + 1, Global.TOTAL_CRYSTAL_COLLECTED);
		Assert.False (gem.activeInHierarchy || missed.activeInHierarchy);
		Assert.Equal (1, Global.TOTAL_GEM_COLLECTED);
	}

	/// <summary>
	/// Icons by pool slot: 0 missile, 1 laser, 2 shotgun (single, double, triple shot, then the
	/// shotgun), 3 health.
	/// </summary>
	[Fact]
	public void PowerUpIconsSwitchTheWeaponOrRepair ()
	{
		StartGame ();
		Run ("drag 0 -4 0 -4 0.3");
		Assert.Equal (new[] { 0f }, Xs ("PlayerBullet"));
		Place (ObjectPool.GetPowerUpIcon (2), 0, -3.14f);
		Run ("wait 1", "drag 0 -4 0 -4 0.3");
		Assert.Equal (new[] { -0.13f, 0.13f }, Xs ("PlayerBullet"));
		Place (ObjectPool.GetPowerUpIcon (1), 0, -3.14f);
		Run ("drag 0 -4 0 -4 0.3");
		Assert.Contains ("PlayerLaser", Screen ());
		Place (ObjectPool.GetPowerUpIcon (0), 0, -3.14f);
		Run ("wait 1");
		// Nothing left for the missile to hit at once, so it is still in flight when looked at.
		foreach (GameObject target in EngineHost.Objects ())
			if (target.name == "Rock" || target.name == "Meteorite")
				target.SetActive (false);
		Run ("drag 0 -4 0 -4 0.05");
		Assert.Contains ("PlayerMissile", Screen ());
		Assert.DoesNotContain ("PlayerLaser", Screen ());
		PlayerHealthController health = GameObject.Find ("Player").GetComponent<PlayerHealthController> ();
		Place (ObjectPool.GetRock (), 0, -3.14f);
		Run ("wait 0.1");
		Assert.Equal (425, health.healthTemp);
		Place (ObjectPool.GetPowerUpIcon (3), 0, -3.14f);
		Run ("wait 0.1");
		Assert.Equal (500, health.healthTemp);
	}

	/// <summary>
	/// A turned shot, as the shotgun's fan fires them, and a ball of the missile-ball burst, each
	/// turned at random, fly along their own heading.
	/// </summary>
	[Fact]
	public void TurnedShotsAndMissileBallsFlyAlongTheirHeading ()
	{
		StartGame ();
		GameObject bullet = ObjectPool.GetPlayerBullet (), ball = ObjectPool.GetSpecialPowerMissileBall ();
		bullet.transform.eulerAngles = new Vector3 (0, 0, 5);
		ball.transform.eulerAngles = new Vector3 (0, 0, 90);
		Place (bullet, -2, -2);
		Place (ball, 2, -2);
		Run ("wait 0.2");
		Vector3 shot = bullet.transform.position - new Vector3 (-2, -2, 0);
		Assert.Equal (-System.Math.Tan (5 * System.Math.PI / 180), shot.x / shot.y, 3);
		Assert.InRange (ball.transform.position.x, 0, 1.9f);
		Assert.Equal (-2, ball.transform.position.y, 3);
	}

	/// <summary>
	/// The second boss (its health cut down here) fires at the ship; shot down, it opens the
	/// wormhole stage, whose icon, once the ship flies into it, rains gems.
	/// </summary>
	[Fact]
	public void ABossShotDownOpensTheWormholeStage ()
	{
		StartGame ();
		GameObject boss = ObjectPool.GetBoss (1);
		boss.GetComponent<HealthController> ().health = 100;
		Place (boss, 0, 4);
		Run ("drag 0 -4 0 -4 1");
		Assert.False (boss.activeInHierarchy);
		Assert.Contains ("EnemyBullet", Screen ());
		Assert.Equal (1, Global.TOTAL_BOSSES_KILLED);
		Assert.Contains ("BossExplosion", Screen ());
		Assert.Contains ("PreWormHoleBg", Screen ());
		for (int i = 0; i < 40 && GameObject.Find ("WormHoleBg") == null; i++)
			Run (DragTo (GameObject.Find ("WormHoleIcon").transform.position.x, 0.15f));
		Assert.DoesNotContain ("WormHoleIcon", Screen ());
		Run ("wait 1");
		Assert.Contains ("WormHoleBg", Screen ());
		Assert.Contains ("Gem", Screen ());
	}

	/// <summary>
	/// The wormhole icon, flown into after one boss, comes back the same size after the next.
	/// </summary>
	[Fact]
	public void TheWormholeIconKeepsItsSizeAtTheNextBoss ()
	{
		StartGame ();
		Vector2[] sizes = new Vector2[2];
		for (int i = 0; i < 2; i++) {
			EnemyController.CreatePreWormHole ();
			GameObject icon = GameObject.Find ("WormHoleIcon");
			Vector3 bg = icon.transform.parent.localScale, own = icon.transform.localScale;
			sizes [i] = new Vector2 (bg.x * own.x, bg.y * own.y);
			icon.GetComponent<DisableController> ().DestroyOnCollision ();
		}
		Assert.Equal (sizes [0], sizes [1]);
	}

	/// <summary>
	/// The third mount stops the scrolling while its tentacle throws discs; the laser (the
	/// tentacle's health cut down here) cuts the tentacle and the mount scrolls away.
	/// </summary>
	[Fact]
	public void TheLaserCutsTheMountsTentacleAndTheMountMovesOn ()
	{
		StartGame ();
		ObjectPool.GetTentacle ().GetComponent<HealthController> ().health = 250;
		typeof(EnemyController).GetMethod ("CreateMount", BindingFlags.NonPublic | BindingFlags.Instance).Invoke (Object.FindObjectOfType (typeof(EnemyController)), new object[] { 3 });
		Run ("wait 3.5");
		Assert.Equal (0, Global.BG_SPEED);
		Assert.Contains ("Tentacle", Screen ());
		Assert.Contains ("Disc", Screen ());
		Place (ObjectPool.GetPowerUpIcon (1), 0, -3.14f);
		Run ("drag 0 -4 0 -4 1");
		Assert.DoesNotContain ("Tentacle", Screen ());
		Assert.Contains ("TentacleCut", Screen ());
		Assert.Equal (6, Global.BG_SPEED);
		Run ("wait 3");
		Assert.DoesNotContain ("Mount", Screen ());
	}
}
