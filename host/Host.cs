using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Does Unity's part for the game: builds the start-up scene that the Unity scene held, runs frames
/// of 1/60 s, takes the player's actions from standard input, one a line, and prints the screen as
/// text.
/// </summary>
public static class Host
{
	/// <summary>
	/// An empty scene with PlayerPrefs in prefsFile, then the "Main Camera" object as the Unity
	/// scene held it. The object stays inactive while its fields are set, so ObjectPool.Awake sees
	/// them, as in Unity.
	/// </summary>
	public static GameObject Start (string prefsFile, bool ads)
	{
		EngineHost.Reset (prefsFile);
		Advertisement.ready = ads;
		Advertisement.result = ShowResult.Finished;

		GameObject mainCamera = new GameObject ("Main Camera");
		mainCamera.SetActive (false);
		mainCamera.transform.position = new Vector3 (0, 0, -10);
		mainCamera.AddComponent<Camera> ();

		GameObject flashScreen = new GameObject ("FlashScreen");
		flashScreen.SetActive (false);
		flashScreen.AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Splash/splash");
		flashScreen.AddComponent<Animator> ().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController> ("Animator/Splash");
		GameObject loadingText = new GameObject ("LoadingText");
		loadingText.SetActive (false);
		loadingText.AddComponent<TextMesh> ();

		ObjectPool pool = mainCamera.AddComponent<ObjectPool> ();
		pool.flashScreen = flashScreen;
		pool.loadingTextMeshObject = loadingText;
		pool.logoDelay = 2;
		pool.mainBgCount = 6;
		pool.shadedBgCount = 8;
		pool.dotedBgCount = 6;
		pool.playerCount = 5;
		pool.rockCount = 20;
		pool.meteoriteCount = 5;
		pool.enemyCount = 30;
		pool.bossCount = 3;
		pool.playerBulletCount = 40;
		pool.enemyBulletCount = 55;
		pool.playerMissileCount = 10;
		pool.enemyMissile1Count = 10;
		pool.enemyMissile2Count = 10;
		pool.playerLaserCount = 5;
		pool.enemyLaserCount = 5;
		pool.coinCount = 30;
		pool.gemCount = 10;
		pool.tentacleCount = 4;
		pool.tentacleCutCount = 4;
		pool.tentacleCutPieceCount = 8;
		pool.mountCount = 4;
		pool.discCount = 10;
		pool.preWormHoleBgCount = 1;
		pool.wormHoleBgCount = 1;
		pool.wormHoleIconCount = 1;
		pool.specialShieldCount = 1;
		pool.specialMissileBallParentCount = 1;
		pool.specialMissileBallCount = 30;
		pool.specialMissileShieldParentCount = 1;
		pool.specialMissileShieldCount = 10;
		pool.rockExplosionCount = 10;
		pool.meteoriteExplosionCount = 5;
		pool.enemyExplosionCount = 10;
		pool.bossExplosionCount = 3;
		pool.bulletExplosionCount = 50;
		pool.playerMissileExplosionCount = 10;
		pool.enemyMissileExplosionCount = 10;
		pool.coinExplosionCount = 32;
		pool.gemExplosionCount = 5;
		pool.tentacleExplosionCount = 5;
		pool.mountExplosionCount = 4;
		pool.OpeningSmokeAnimationCount = 1;
		pool.powerUpIconCount = 4;

		InAppPurchaseController purchases = mainCamera.AddComponent<InAppPurchaseController> ();
		purchases.gemInAppId = "YOUR_GEM_SERVICE_ID";
		purchases.gemInAppSecret = "YOUR_GEM_APP_SECRET";
		purchases.gemInAppName = "YOUR_GEM_PRODUCT_NAME";
		purchases.crystalInAppId = "YOUR_CRYSTAL_SERVICE_ID";
		purchases.crystalInAppSecret = "YOUR_CRYSTAL_APP_SECRET";
		purchases.crystalInAppName = "YOUR_CRYSTAL_PRODUCT_NAME";

		mainCamera.SetActive (true);
		return mainCamera;
	}

	/// <summary>
	/// Plays the given seconds of game time, or less when the game quits.
	/// </summary>
	public static void Wait (float seconds)
	{
		for (int i = (int)Math.Round (seconds * 60); i > 0 && !EngineHost.quit; i--)
			EngineHost.Step ();
	}

	/// <summary>
	/// One frame with the pointer at world point (x, y), pressed or not.
	/// </summary>
	static void Frame (float x, float y, bool pressed)
	{
		Camera camera = Camera.main;
		Vector3 origin = camera.ScreenToWorldPoint (new Vector3 (0, 0, 0));
		Vector3 pixel = camera.ScreenToWorldPoint (new Vector3 (1, 1, 0)) - origin;
		Input.SetPointer (new Vector3 ((x - origin.x) / pixel.x, (y - origin.y) / pixel.y, 0), pressed);
		EngineHost.Step ();
	}

	public static void Tap (float x, float y)
	{
		Frame (x, y, true);
		Frame (x, y, false);
	}

	public static void Drag (float x1, float y1, float x2, float y2, float seconds)
	{
		int frames = Math.Max (1, (int)Math.Round (seconds * 60));
		for (int i = 0; i <= frames; i++)
			Frame (x1 + (x2 - x1) * i / frames, y1 + (y2 - y1) * i / frames, true);
		Frame (x2, y2, false);
	}

	public static void Back ()
	{
		Input.ReleaseKey (KeyCode.Escape);
		EngineHost.Step ();
	}

	/// <summary>
	/// The app goes to the background and comes back.
	/// </summary>
	public static void Pause ()
	{
		EngineHost.Pause (true);
		EngineHost.Pause (false);
		EngineHost.Step ();
	}

	/// <summary>
	/// One line per active object with a sprite or a text: name, world position, text.
	/// </summary>
	public static string Show ()
	{
		StringBuilder screen = new StringBuilder ();
		foreach (GameObject go in EngineHost.Objects ()) {
			TextMesh text = go.GetComponent<TextMesh> ();
			if (!go.activeInHierarchy || (go.GetComponent<SpriteRenderer> () == null && text == null))
				continue;
			Vector3 p = go.transform.position;
			screen.Append (string.Format (CultureInfo.InvariantCulture, "{0} {1:0.00} {2:0.00} {3:0.00}", go.name, p.x, p.y, p.z));
			if (text != null)
				screen.Append (' ').Append (text.text.Replace ("\n", "\\n"));
			screen.Append ('\n');
		}
		return screen.ToString ();
	}

	/// <summary>
	/// Carries out one line of input; false when the line is not understood.
	/// </summary>
	public static bool Execute (string line, TextWriter output)
	{
		string[] words = line.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
		float[] n = new float[words.Length];
		for (int i = 1; i < words.Length; i++)
			if (!float.TryParse (words [i], NumberStyles.Float, CultureInfo.InvariantCulture, out n [i]))
				return false;
		switch (words.Length == 0 ? "" : words [0] + "/" + (words.Length - 1)) {
		case "wait/1":
			Wait (n [1]);
			return true;
		case "tap/2":
			Tap (n [1], n [2]);
			return true;
		case "drag/5":
			Drag (n [1], n [2], n [3], n [4], n [5]);
			return true;
		case "back/0":
			Back ();
			return true;
		case "pause/0":
			Pause ();
			return true;
		case "show/0":
			output.Write (Show ());
			output.Flush ();
			return true;
		}
		return false;
	}

	static int Main (string[] args)
	{
		string prefs = "PlayerPrefs.txt";
		bool ads = true;
		for (int i = 0; i < args.Length; i++) {
			if (args [i] == "--prefs" && i + 1 < args.Length) {
				prefs = args [++i];
			} else if (args [i] == "--no-ads") {
				ads = false;
			} else {
				Console.Error.WriteLine ("usage: Host [--prefs FILE] [--no-ads]");
				return 2;
			}
		}
		Start (prefs, ads);
		string line;
		while (!EngineHost.quit && (line = Console.ReadLine ()) != null)
			if (line.Trim ().Length > 0 && !Execute (line, Console.Out))
				Console.Error.WriteLine ("unknown input: " + line);
		return 0;
	}
}
