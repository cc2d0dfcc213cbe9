/*
 * Runs a play session. Start schedules Initialize at 0.83 s and CreatePlayer at 1.6 s with Invoke,
 * and counts games in PlayerPrefs so every third game offers an ad after 3 s. CreatePlayer swaps
 * the home-screen ship for a pooled player, adds the enemy and coin controllers, and then starts
 * the rock and meteorite timers that Update polls each frame. Rocks come as single drops and then
 * clusters, and after the third cluster the rock timer is dropped and EnemyController takes over.
 * Static members reach the scene's controller through instance to spawn power-up icons, offer and
 * fire the special power, and mark the game over.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GamePlayController : MonoBehaviour {
    /// <summary>
    /// These are the seconds passed to the rock and meteorite Timers in CreatePlayer.
    /// </summary>
    private float rockSpawnDelay = 1.0f;
    private float meteoriteSpawnDelay = 5.0f;

    /// <summary>
    /// Holds the last special power spawned by CreateSpecialPower. CheckActivePowerUp offers a new
    /// button only while this is unset or inactive in the hierarchy.
    /// </summary>
    private GameObject specialPower;

    // Timer
    private Timer rockTimer;
    private Timer meteoriteTimer;
    private Timer adTimer;
    private Timer helpScreenTimer;

    // Count
    private int rockSpawnCount;
    /// <summary>
    /// Counts clusters of rocks. After three, the next cluster attempt ends the rock phase.
    /// </summary>
    private int clusterRockSpawnCount;
    /// <summary>
    /// Holds the type of the last power-up icon, so CreatePowerUpIcon never gives the same type
    /// twice in a row. Start sets it to 0.
    /// </summary>
    private int previousPowerUp;
    /// <summary>
    /// Values 0 and 1 mark the first and second icons, which get fixed choices. The count stops
    /// rising at 2.
    /// </summary>
    private int powerUpGenerationCount;
    public static int powerUpCount;
    /// <summary>
    /// Counts CheckActivePowerUp calls since the last special power. At least 100 are needed before
    /// the power button appears.
    /// </summary>
    public static int tempCoin;

    // Check game is over or not
    private bool isGameOver;


    /// <summary>
    /// Set in Awake. All four static methods read it, so they need a GamePlayController that has
    /// woken in the scene.
    /// </summary>
    private static GamePlayController instance = null;

    protected void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    protected void Start () {
        Invoke ("Initialize", 0.83f);
        Invoke ("CreatePlayer", 1.6f);

        previousPowerUp = 0;
        tempCoin = 0;

        // Counts games modulo 3: a stored 0 becomes 1, 1 becomes 2, and 2 becomes 3, which resets
        // to 0 and arms the 3-second ad timer. Games 3, 6, 9 and so on offer the ad.
        int playCount = PlayerPrefs.GetInt ("Game_Played_Count_Key", 0);
        playCount++;
        if (playCount >= 3) {
            playCount = 0;
            adTimer = new Timer (3.0f, false);
        } 

        PlayerPrefs.SetInt ("Game_Played_Count_Key", playCount);
        isGameOver = false;
        powerUpGenerationCount = 0;
    }
	
	// Update is called once per frame
	protected void Update () {
		// The timers stay null until CreatePlayer creates them, so these checks keep Update idle
		// for the first 1.6 s.
		if (rockTimer != null && rockTimer.isTimerLimitReached ()) {
			CreateRocks ();
		}
		if (meteoriteTimer != null && meteoriteTimer.isTimerLimitReached ()) {
			CreateMeteorites ();
		}
		// The ad timer is cleared after firing, so the offer is tried once per game, even when the
		// ad was not ready.
		if (adTimer != null && adTimer.isTimerLimitReached ()) {
			ShowAdDialogue ();
			adTimer = null;
		}

		if (helpScreenTimer != null && helpScreenTimer.isTimerLimitReached ()) {
			CreateHelpScreen ();
			helpScreenTimer = null;
		}
	}

	/// <summary>
	/// Intialize scene.
	/// </summary>
	private void Initialize(){
		Global.TIME_SCALE = 1.0f;
		CreatePauseButton ();
	}

	/// <summary>
	/// Creates new help screen.
	/// </summary>
	private void CreateHelpScreen(){
		SpriteManager.CreateHelpScreen ();
	}

	/// <summary>
	/// Creates player ship.
	/// </summary>
	private void CreatePlayer(){
		// Picks the pooled ship by the saved Active_Ship_Key and sizes it to 2 × SCREEN_SIZE.x /
		// DIVISION_FACTOR wide, keeping its aspect.
		GameObject player = ObjectPool.GetPlayer (PlayerPrefs.GetInt ("Active_Ship_Key", 0));
		player.transform.localScale = new Vector3 ((Global.SCREEN_SIZE.x * 2) / Global.DIVISION_FACTOR / SpriteManager.GetSpriteSize (player).x,
			(Global.SCREEN_SIZE.x * 2) / Global.DIVISION_FACTOR / SpriteManager.GetSpriteSize (player).x, 1.0f);
        // The player takes the home-screen ship's place. HomePlayer must still exist at 1.6 s,
        // because its position is read before it is destroyed.
        player.transform.position = GameObject.Find("HomePlayer").transform.position;
		player.SetActive (true);
        Destroy(GameObject.Find("HomePlayer"));

		GameObject gameObject = new GameObject("EnemyController");
		gameObject.AddComponent<EnemyController> ();
		gameObject.AddComponent<DestroyController> ();

		GameObject coinController = new GameObject ("CoinController");
		coinController.AddComponent<CoinController> ();
		coinController.AddComponent<DestroyController> ();

		// The timers start last, so rocks and meteorites only appear after the player and
		// controllers exist.
		rockTimer = new Timer (rockSpawnDelay, false);
		meteoriteTimer = new Timer (meteoriteSpawnDelay, false);
	}

	/// <summary>
	/// Creates pause button.
	/// </summary>
	private void CreatePauseButton(){
		GameObject pauseButtons = new GameObject ("PauseButton");
		pauseButtons.AddComponent<SpriteRenderer> ().sprite = Resources.Load ("Pause/pause", typeof(Sprite)) as Sprite;
		// The button is 8% of the screen width with its aspect kept. Its centre sits 0.6 of its
		// height above the bottom edge, leaving a margin of 0.1 of its height, at z = -0.4.
		pauseButtons.transform.localScale = new Vector3 ((Global.SCREEN_SIZE.x * 2) * 0.08f / SpriteManager.GetSpriteSize (pauseButtons).x,
			(Global.SCREEN_SIZE.x * 2) * 0.08f / SpriteManager.GetSpriteSize (pauseButtons).x, 1.0f);
		pauseButtons.transform.position = new Vector3 (0.0f, (-Global.SCREEN_SIZE.y) + ((pauseButtons.transform.localScale.y * SpriteManager.GetSpriteSize (pauseButtons).y * 1.2f) / 2.0f), -0.4f);
		pauseButtons.AddComponent<CircleCollider2D> ().isTrigger = true;
		pauseButtons.AddComponent<Button> ().buttonType = ButtonTypes.backButton;
		pauseButtons.AddComponent<PauseButton> ();
		pauseButtons.AddComponent<DestroyController> ();
	}

	private void CreateRocks(){
		// While the count is 0 to 6, each tick spawns one rock, giving seven singles. The eighth
		// tick resets the count and spawns a cluster of 10 instead. A null rock from the pool
		// leaves the count unchanged.
		if (rockSpawnCount <= 6) {
			GameObject rock = ObjectPool.GetRock ();
			if (rock != null) {
                if (GameObject.Find("Player") != null)
                {
                    // Rocks copy the scale of the object named Player when one exists; otherwise
                    // they keep their pooled scale.
                    rock.transform.localScale = GameObject.Find("Player").transform.localScale * 1f;
                }
                // x is random within the screen minus half the rock width on each side, so the
                // rock fits horizontally. y puts the rock's bottom edge on the top edge of the
                // screen.
                rock.transform.position = new Vector3 (Random.Range (-Global.SCREEN_SIZE.x + (SpriteManager.GetSpriteSize (rock).x * rock.transform.localScale.x) / 2.0f, Global.SCREEN_SIZE.x - (SpriteManager.GetSpriteSize (rock).x * rock.transform.localScale.x) / 2.0f),
					Global.SCREEN_SIZE.y + (SpriteManager.GetSpriteSize (rock).y * rock.transform.localScale.y) / 2.0f, 0.0f);
				rock.SetActive (true);
				rockSpawnCount++;
			}
		} else {
			rockSpawnCount = 0;
			CreateRocks (10);
		}
	}

	/// <summary>
	/// Spawns count rocks while fewer than three clusters have been made. The fourth call clears
	/// rockTimer, which ends all rock spawning, and starts enemy generation.
	/// </summary>
	private void CreateRocks(int count){
		if (clusterRockSpawnCount < 3) {
			for (int i = 0; i < count; i++) {
				GameObject rock = ObjectPool.GetRock ();
				if (rock != null) {
                    if (GameObject.Find("Player") != null)
                    {
                        rock.transform.localScale = GameObject.Find("Player").transform.localScale * 1f;
                    }
                    // Picks a random point in a circle of radius SCREEN_SIZE.x centred
                    // SCREEN_SIZE.x above the top edge. The circle's lowest point touches the top
                    // edge, so every rock starts at or above it.
                    Vector2 position = Random.insideUnitCircle * Global.SCREEN_SIZE.x + new Vector2 (0.0f, Global.SCREEN_SIZE.y + Global.SCREEN_SIZE.x);

					rock.transform.position = new Vector3 (position.x, position.y, 0.0f);
					rock.SetActive (true);
				}
			}
			clusterRockSpawnCount++;
		} else {
			rockTimer = null;
			EnemyController.StartEnemyGeneration ();
		}
	}

	private void CreateMeteorites(){
		// No meteorite spawns while an object named Mount exists. x spans the full width and y is
		// 0.5 above the top edge.
		if (GameObject.Find ("Mount") == null) {
			GameObject meteorite = ObjectPool.GetMeteorite ();
			if (meteorite != null) {
				meteorite.transform.position = new Vector3 (Random.Range (-Global.SCREEN_SIZE.x, Global.SCREEN_SIZE.x),
					Global.SCREEN_SIZE.y + 0.5f, 0.0f);
				meteorite.SetActive (true);
			}
		}

	}

	public static void CreatePowerUpIcon(Vector3 position){
		GameObject powerUpIcon = null;
		int powerUp = 0;

		// The first icon is always type 2. The second is 0 or 1, because the int Random.Range
		// excludes its maximum. Later icons can be 0 to 3.
		if (instance.powerUpGenerationCount == 0) {
			powerUp = 2;
			instance.powerUpGenerationCount += 1;
		} else if (instance.powerUpGenerationCount == 1) {
			powerUp = UnityEngine.Random.Range (0, 2);
			instance.powerUpGenerationCount+=1;
		} else {
			powerUp = UnityEngine.Random.Range (0, 4);
		}
        // Only later icons can reroll here. The first two choices already differ from
        // previousPowerUp, which is 0 and then 2.
        while (instance.previousPowerUp == powerUp) {
            powerUp = UnityEngine.Random.Range(0, 4);
        }

        instance.previousPowerUp = powerUp;

		// All four cases size the icon to 0.1 × 2 × SCREEN_SIZE.x wide with its aspect kept; only
		// the pool index differs.
		switch (powerUp) {
		case 0: 
			powerUpIcon = ObjectPool.GetPowerUpIcon (0);
			powerUpIcon.transform.localScale = new Vector3 ((Global.SCREEN_SIZE.x * 2 * 0.1f) / SpriteManager.GetSpriteSize (powerUpIcon).x,
				(Global.SCREEN_SIZE.x * 2 * 0.1f) / SpriteManager.GetSpriteSize (powerUpIcon).x, 1.0f);
			break;
		case 1: 
			powerUpIcon = ObjectPool.GetPowerUpIcon (1);
			powerUpIcon.transform.localScale = new Vector3 ((Global.SCREEN_SIZE.x * 2 * 0.1f) / SpriteManager.GetSpriteSize (powerUpIcon).x,
				(Global.SCREEN_SIZE.x * 2 * 0.1f) / SpriteManager.GetSpriteSize (powerUpIcon).x, 1.0f);
			break;
		case 2: 
			powerUpIcon = ObjectPool.GetPowerUpIcon (2);
			powerUpIcon.transform.localScale = new Vector3 ((Global.SCREEN_SIZE.x * 2 * 0.1f) / SpriteManager.GetSpriteSize (powerUpIcon).x,
				(Global.SCREEN_SIZE.x * 2 * 0.1f) / SpriteManager.GetSpriteSize (powerUpIcon).x, 1.0f);
			break;
		case 3: 
			powerUpIcon = ObjectPool.GetPowerUpIcon (3);
			powerUpIcon.transform.localScale = new Vector3 ((Global.SCREEN_SIZE.x * 2 * 0.1f) / SpriteManager.GetSpriteSize (powerUpIcon).x,
				(Global.SCREEN_SIZE.x * 2 * 0.1f) / SpriteManager.GetSpriteSize (powerUpIcon).x, 1.0f);
			break;
		}
		if (powerUpIcon != null) {
			powerUpIcon.transform.position = position;
			powerUpIcon.SetActive (true);
		}
	}

	/// <summary>
	/// Each call adds 1 to tempCoin. A button appears only when the saved Active_Power_Up_Key is
	/// below 3, at least 100 calls have built up, no PowerButton exists and the game is not over.
	/// An unset key reads as 100 here and never qualifies.
	/// </summary>
	public static void CheckActivePowerUp(){
        tempCoin++;
        Debug.Log(tempCoin);
        GameObject switchButton = null;
        if (PlayerPrefs.GetInt("Active_Power_Up_Key", 100) < 3 && tempCoin >= 100 && GameObject.Find("PowerButton") == null && !instance.isGameOver)
        {
            // Both branches build the same bottom-left button. Together they cover an unset
            // special power or one that is no longer active, so no button appears while a power
            // runs.
            if (instance.specialPower == null)
            {
                switchButton = new GameObject("PowerButton");
                switchButton.AddComponent<SpriteRenderer>().sprite = Resources.Load("Weapons/power", typeof(Sprite)) as Sprite;
                switchButton.transform.localScale = new Vector3((Global.SCREEN_SIZE.x * 2 * 0.1f) / SpriteManager.GetSpriteSize(switchButton).x,
                    (Global.SCREEN_SIZE.x * 2 * 0.1f) / SpriteManager.GetSpriteSize(switchButton).x, 1.0f);
                switchButton.transform.position = new Vector3(-Global.SCREEN_SIZE.x + 0.05f, -Global.SCREEN_SIZE.y + 0.05f, -0.5f);
                switchButton.AddComponent<DestroyController>();
            }
            else if (instance.specialPower != null && instance.specialPower.activeInHierarchy == false)
            {
                switchButton = new GameObject("PowerButton");
                switchButton.AddComponent<SpriteRenderer>().sprite = Resources.Load("Weapons/power", typeof(Sprite)) as Sprite;
                switchButton.transform.localScale = new Vector3((Global.SCREEN_SIZE.x * 2 * 0.1f) / SpriteManager.GetSpriteSize(switchButton).x,
                    (Global.SCREEN_SIZE.x * 2 * 0.1f) / SpriteManager.GetSpriteSize(switchButton).x, 1.0f);
                switchButton.transform.position = new Vector3(-Global.SCREEN_SIZE.x + 0.05f, -Global.SCREEN_SIZE.y + 0.05f, -0.5f);
                switchButton.AddComponent<DestroyController>();
            }
		}
	}

	/// <summary>
	/// Removes any pending power button and sets isGameOver so CheckActivePowerUp stops offering
	/// new ones.
	/// </summary>
	public static void GameOver(){
		if (GameObject.Find ("PowerButton") != null) {
			Destroy (GameObject.Find ("PowerButton"));
		}
        instance.isGameOver = true;
	}

	/// <summary>
	/// Runs the saved special power only while its button exists, then removes the button and
	/// restarts tempCoin at zero.
	/// </summary>
	public static void CreateSpecialPower(){
        GameObject special;
		GameObject player = GameObject.Find ("Player");
		if (GameObject.Find ("PowerButton") != null) {
			tempCoin = 0;
			// The key defaults to 0 here. A value outside 0 to 2 spawns nothing but still resets
			// tempCoin and removes the button.
			switch (PlayerPrefs.GetInt ("Active_Power_Up_Key", 0)) {
			case 0:
				// The shield takes the player's scale with its centre on the player's bottom edge.
				// It is parented to Player so it follows the ship.
				special = ObjectPool.GetSpecialPowerShield ();
				special.transform.localScale = player.transform.localScale;
				special.transform.position = new Vector3 (player.transform.position.x, player.transform.position.y - (player.transform.localScale.y * SpriteManager.GetSpriteSize (player).y) / 2.0f, player.transform.position.z);
				special.transform.parent = GameObject.Find ("Player").transform;
				special.SetActive (true);
			instance.specialPower = special;
				break;
			case 1:
				// Missile specials use half the player's scale and start with their bottom edge at
				// the player's centre. They are not parented to the player.
				special = ObjectPool.GetSpecialPowerMissileBallParent ();
				special.transform.localScale = player.transform.localScale * 0.5f;
				special.transform.position = new Vector3 (player.transform.position.x, player.transform.position.y + (special.transform.localScale.y * SpriteManager.GetSpriteSize (special).y) / 2.0f, player.transform.position.z);
				special.SetActive (true);
			instance.specialPower = special;
				break;
			case 2:
				special = ObjectPool.GetSpecialPowerMissileShieldParent ();
				special.transform.localScale = player.transform.localScale * 0.5f;
				special.transform.position = new Vector3 (player.transform.position.x, player.transform.position.y + (special.transform.localScale.y * SpriteManager.GetSpriteSize (special).y) / 2.0f, player.transform.position.z);
				special.SetActive (true);
			instance.specialPower = special;
				break;
			}
			Destroy (GameObject.Find ("PowerButton"));
		}
	}

	/// <summary>
	/// Does nothing when Advertisement.IsReady is false. Otherwise it sets Global.TIME_SCALE to 0,
	/// pauses audio and shows a yes/no dialog whose answer comes back to AdvertisementDialogue.
	/// </summary>
	private void ShowAdDialogue(){
		if (Advertisement.IsReady ()) {
			Global.TIME_SCALE = 0.0f;
			SpriteManager.CreateDialog ("Watch an ad\nto start with\nDouble Shoot", true, AdvertisementDialogue);
			EventManager.CallPauseAudioSourceEvent ();
		}
	}

	/// <summary>
	/// On No, time and audio resume at once. On Yes, the ad's result callback restores them, and
	/// Finished also grants the shotgun power-up to the Player's PlayerShip. When a pause screen is
	/// open, the destroy-pause event is raised instead of setting TIME_SCALE.
	/// </summary>
	public void AdvertisementDialogue(bool isYes){
		if (isYes) {
			Advertisement.Show 
				(string.Empty, new ShowOptions () { resultCallback = (ShowResult result) => {
					switch (result) { 
					case ShowResult.Finished: 
						GameObject.Find ("Player").GetComponent<PlayerShip>().PowerUp (GameObjectType.powerUpShotGun);
						if (GameObject.Find ("PauseScreenController") == null) {
							Global.TIME_SCALE = 1.0f;
							EventManager.CallOnResumeAudioSourceEvent ();
						} else {
							EventManager.CallDestroyPauseEvent ();
						}
						break;
					case ShowResult.Failed:
						if (GameObject.Find ("PauseScreenController") == null) {
							Global.TIME_SCALE = 1.0f;
						} else {
							EventManager.CallDestroyPauseEvent ();

						}
						// Failed and Skipped resume audio in both branches. Finished resumes audio
						// only when no pause screen is open.
						EventManager.CallOnResumeAudioSourceEvent ();
						break;
					case ShowResult.Skipped: 
						if (GameObject.Find ("PauseScreenController") == null) {
							Global.TIME_SCALE = 1.0f;
						} else {
							EventManager.CallDestroyPauseEvent ();
						}
						EventManager.CallOnResumeAudioSourceEvent ();
						break;
					} 
				} 
				}); 
		} else {
			Global.TIME_SCALE = 1.0f;
			EventManager.CallOnResumeAudioSourceEvent ();
		}

		// This runs right after the Show call or the No branch, not inside the result callback. It
		// unsubscribes this handler from OnDialogueEvent and removes the dialog.
		if (GameObject.Find ("Dialogue") != null) {
			EventManager.OnDialogueEvent -= new EventManager.DialogueEvent (AdvertisementDialogue);
			Destroy (GameObject.Find ("Dialogue"));
		}
	}
}
