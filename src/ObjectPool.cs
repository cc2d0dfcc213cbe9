/*
 * Builds pools of inactive GameObjects at startup for the game's ships, projectiles, backgrounds,
 * pickups and effects, loads a set of audio clips, and hands both out through static getters.
 * Awake stores the single instance, fits the splash screen to the camera view and starts a timer
 * for the splash animation. It then calls InitializePool, which sizes every array from the public
 * counts and starts the Load coroutine. Load shows a logo for logoDelay seconds, then fills the
 * arrays one object per frame in a fixed stage order, using the shared index field as its cursor,
 * and then loads the clips. OnLoadComplete adds GameControllerScript and removes the splash
 * objects only after both the timer and Load have set their flags. Pool getters return a slot that
 * is inactive in the hierarchy, so it can be reused, or null when none is free.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Acts as a singleton: every public member is static and goes through instance, so the scene needs
/// one ObjectPool whose Awake has run before any getter is called.
/// </summary>
public class ObjectPool : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake. If a second ObjectPool ran its Awake, it would replace this reference,
	/// and every static member would then read the later one.
	/// </summary>
	static ObjectPool instance;

	/// <summary>
	/// Splash sprite with an Animator. Awake scales it to cover the view, Load activates it after
	/// the logo, and OnLoadComplete destroys it. The name of its animator controller also selects
	/// the clip whose length AnimationComplete waits for.
	/// </summary>
	public GameObject flashScreen;
	/// <summary>
	/// Must carry a TextMesh. Load writes the current stage name into it, and OnLoadComplete
	/// destroys it.
	/// </summary>
	public GameObject loadingTextMeshObject;

	/// <summary>
	/// Pool sizes, read once by InitializePool to allocate the arrays, so changing them later does
	/// not resize any pool. A count of zero gives an empty array: its load stage is skipped and its
	/// getter finds no slot.
	/// </summary>
	public int mainBgCount;
	public int shadedBgCount;
	public int dotedBgCount;

	/// <summary>
	/// playerCount, bossCount, mountCount and powerUpIconCount size pools whose slots are distinct
	/// variants. Load builds slot i through a switch on i, and the matching getters take that slot
	/// number instead of scanning.
	/// </summary>
	public int playerCount;
	public int rockCount;
	public int meteoriteCount;
	public int enemyCount;
	public int bossCount;

	public int playerBulletCount;
	public int enemyBulletCount;

	public int playerMissileCount;
	public int enemyMissile1Count;
	public int enemyMissile2Count;

	public int playerLaserCount;
	public int enemyLaserCount;

	public int coinCount;
	public int gemCount;

	/// <summary>
	/// tentacleCutCount sizes the tentacleHit array, and tentacleCutPieceCount sizes
	/// tentacleCutPiece.
	/// </summary>
	public int tentacleCount;
	public int tentacleCutCount;
	public int tentacleCutPieceCount;

	public int mountCount;
	public int discCount;

	public int preWormHoleBgCount;
	public int wormHoleBgCount;
	public int wormHoleIconCount;

	public int specialShieldCount;
	public int specialMissileBallParentCount;
	public int specialMissileBallCount;
	public int specialMissileShieldParentCount;
	public int specialMissileShieldCount;

	public int rockExplosionCount;
	public int meteoriteExplosionCount;
	public int enemyExplosionCount;
	public int bossExplosionCount;
	public int bulletExplosionCount;
	public int playerMissileExplosionCount;
	public int enemyMissileExplosionCount;
	public int coinExplosionCount;
	public int gemExplosionCount;
	public int tentacleExplosionCount;
	public int mountExplosionCount;

	public int OpeningSmokeAnimationCount;
	public int powerUpIconCount;

	/// <summary>
	/// The pools, allocated in InitializePool and filled slot by slot in Load. A slot stays null
	/// until its stage reaches it. An object counts as free when it is inactive in the hierarchy;
	/// nothing else records whether it is in use.
	/// </summary>
	GameObject[] mainBg;
	GameObject[] shadedBg;
	GameObject[] dotedBg;

	GameObject[] player;
	GameObject[] rock;
	GameObject[] meteorite;
	GameObject[] enemy;
	GameObject[] boss;

	GameObject[] playerBullet;
	GameObject[] enemyBullet;

	GameObject[] playerMissile;
	GameObject[] enemyMissile1;
	GameObject[] enemyMissile2;

	GameObject[] playerLaser;
	GameObject[] enemyLaser;

	GameObject[] coin;
	GameObject[] gem;

	GameObject[] tentacle;
	GameObject[] tentacleHit;
	GameObject[] tentacleCutPiece;

	GameObject[] mount;
	GameObject[] disc;

	GameObject[] preWormHoleBg;
	GameObject[] wormHoleBg;
	GameObject[] wormHoleIcon;

	GameObject[] specialShield;
	GameObject[] specialMissileBallParent;
	GameObject[] specialMissileBall;
	GameObject[] specialMissileShieldParent;
	GameObject[] specialMissileShield;

	GameObject[] rockExplosion;
	GameObject[] meteoriteExplosion;
	GameObject[] enemyExplosion;
	GameObject[] bossExplosion;
	GameObject[] bulletExplosion;
	GameObject[] playerMissileExplosion;
	GameObject[] enemyMissileExplosion;
	GameObject[] coinExplosion;
	GameObject[] gemExplosion;
	GameObject[] tentacleExplosion;
	GameObject[] mountExplosion;

	GameObject[] openingSmokeAnimation;

	GameObject[] powerUpIcon;

	/// <summary>
	/// Loaded near the end of Load and returned unchanged by the static audio getters. Each clip is
	/// null until Load reaches its line.
	/// </summary>
	AudioClip commonExplosion;
	AudioClip meteoriteMovement;
	AudioClip bulletHittingEnemyShip;
	AudioClip takingHitPlayer;
	AudioClip bossExplosionAudio;
	AudioClip gameOver;
	AudioClip glassBreaking;
	AudioClip powerUp;
	AudioClip gameMusicLoop;
	AudioClip laserAudio;
	AudioClip tentacleExplosionAudio;


	/// <summary>
	/// Shared write cursor for every stage in Load. Each iteration fills the slot at index and
	/// increments it, and every stage after the player stage resets it to 0. The player stage
	/// relies on it still holding its default of 0.
	/// </summary>
	int index;
	/// <summary>
	/// The animation timer and Load each set one of these two flags when they finish.
	/// OnLoadComplete acts only when both are true.
	/// </summary>
	bool isAnimationEnd;
	bool isLoadingComplete;
	/// <summary>
	/// Cached in Awake so that Load can change the text at every stage without a component lookup.
	/// </summary>
	TextMesh loadingTextMesh;

	/// <summary>
	/// Seconds the logo is shown. Load destroys the logo object after this delay and waits the same
	/// time before showing the splash screen, so the two happen together.
	/// </summary>
	public float logoDelay;

	/// <summary>
	/// The order of steps matters here. instance is assigned first because InitializePool is static
	/// and reaches every field through it. The splash animation timer starts here, before Load's
	/// logo delay, so the time spent on the logo counts toward the animation length.
	/// </summary>
	protected void Awake ()
	{

		instance = this;

		// World position of the top-right viewport corner at distance 10 from the camera. The code
		// treats its x and y as half the visible width and height, so COORDINATE.x * 2 is the full
		// visible width.
		Vector3 COORDINATE = Camera.main.ViewportToWorldPoint (new Vector3 (1, 1, 10));

		// Ratio is the scale that would make the splash exactly as wide as the view, and Ratio2
		// the scale that would make it exactly as tall. Ratio3 compares the two to choose a
		// branch.
		float Ratio = (COORDINATE.x * 2) / SpriteManager.GetSpriteSize (flashScreen).x;
		float Ratio2 = (COORDINATE.y * 2) / SpriteManager.GetSpriteSize (flashScreen).y;
		float Ratio3 = Ratio / Ratio2;
		
		// Scaling both axes by the larger ratio makes the sprite cover the view, cropping the
		// other axis. Example: a view 10 wide and 20 tall (COORDINATE 5, 10) and a 5 by 5 sprite
		// give Ratio 2, Ratio2 4 and Ratio3 0.5. The scale is therefore 4, and the 20 by 20 sprite
		// fills the height and overhangs the width by 5 on each side.
		if (Ratio3 < 1) {
			flashScreen.transform.localScale = new Vector3 ((COORDINATE.y * 2) / SpriteManager.GetSpriteSize (flashScreen).y, (COORDINATE.y * 2) / SpriteManager.GetSpriteSize (flashScreen).y, 1);
		} else if (Ratio3 > 1) {
			// Ratio3 above 1 means the width ratio is the larger one, so it is used for both axes.
			flashScreen.transform.localScale = new Vector3 ((COORDINATE.x * 2) / SpriteManager.GetSpriteSize (flashScreen).x, (COORDINATE.x * 2) / SpriteManager.GetSpriteSize (flashScreen).x, 1);
		} else {
			// When the ratios are equal, each axis uses its own ratio, which gives the same value
			// on both.
			flashScreen.transform.localScale = new Vector3 ((COORDINATE.x * 2) / SpriteManager.GetSpriteSize (flashScreen).x, (COORDINATE.y * 2) / SpriteManager.GetSpriteSize (flashScreen).y, 1);
		}

		loadingTextMesh = loadingTextMeshObject.GetComponent<TextMesh> ();
		// Puts the loading text 95% of the way from the centre toward the bottom-left corner, at z
		// -1.
		loadingTextMeshObject.transform.position = new Vector3 (-COORDINATE.x * 0.95f, -COORDINATE.y * 0.95f, -1);

		// Loads, under Animation/, the AnimationClip named after the splash's animator controller
		// and waits for its length. If no clip has that name, Resources.Load returns null and
		// reading length throws at this line.
		StartCoroutine (AnimationComplete (Resources.Load<AnimationClip> ("Animation/" + flashScreen.GetComponent<Animator> ().runtimeAnimatorController.name).length));

		// Load, started from here, runs at once up to its first yield. It creates the logo there
		// and only uses loadingTextMesh, cached above, after the logo wait.
		InitializePool ();
	}

	/// <summary>
	/// Allocates every pool array at its configured size, replacing any earlier arrays, then starts
	/// Load. All slots start null, which is what Load's IsGameObjectArrayFull loops rely on to tell
	/// how many objects each stage still has to build.
	/// </summary>
	public static void InitializePool ()
	{
		instance.mainBg = new GameObject[instance.mainBgCount];
		instance.shadedBg = new GameObject[instance.shadedBgCount];
		instance.dotedBg = new GameObject[instance.dotedBgCount];

		instance.player = new GameObject[instance.playerCount];
		instance.rock = new GameObject[instance.rockCount];
		instance.meteorite = new GameObject[instance.meteoriteCount];
		instance.enemy = new GameObject[instance.enemyCount];
		instance.boss = new GameObject[instance.bossCount];

		instance.playerBullet = new GameObject[instance.playerBulletCount];
		instance.enemyBullet = new GameObject[instance.enemyBulletCount];

		instance.playerMissile = new GameObject[instance.playerMissileCount];
		instance.enemyMissile1 = new GameObject[instance.enemyMissile1Count];
		instance.enemyMissile2 = new GameObject[instance.enemyMissile2Count];

		instance.playerLaser = new GameObject[instance.playerLaserCount];
		instance.enemyLaser = new GameObject[instance.enemyLaserCount];

		instance.coin = new GameObject[instance.coinCount];
		instance.gem = new GameObject[instance.gemCount];

		instance.tentacle = new GameObject[instance.tentacleCount];
		instance.tentacleHit = new GameObject[instance.tentacleCutCount];
		instance.tentacleCutPiece = new GameObject[instance.tentacleCutPieceCount];

		instance.mount = new GameObject[instance.mountCount];
		instance.disc = new GameObject[instance.discCount];

		instance.preWormHoleBg = new GameObject[instance.preWormHoleBgCount];
		instance.wormHoleBg = new GameObject[instance.wormHoleBgCount];
		instance.wormHoleIcon = new GameObject[instance.wormHoleIconCount];

		instance.specialShield = new GameObject[instance.specialShieldCount];
		instance.specialMissileBallParent = new GameObject[instance.specialMissileBallParentCount];
		instance.specialMissileBall = new GameObject[instance.specialMissileBallCount];
		instance.specialMissileShieldParent = new GameObject[instance.specialMissileShieldParentCount];
		instance.specialMissileShield = new GameObject[instance.specialMissileShieldCount];

		instance.rockExplosion = new GameObject[instance.rockExplosionCount];
		instance.meteoriteExplosion = new GameObject[instance.meteoriteExplosionCount];
		instance.enemyExplosion = new GameObject[instance.enemyExplosionCount];
		instance.bossExplosion = new GameObject[instance.bossExplosionCount];
		instance.bulletExplosion = new GameObject[instance.bulletExplosionCount];
		instance.playerMissileExplosion = new GameObject[instance.playerMissileExplosionCount];
		instance.enemyMissileExplosion = new GameObject[instance.enemyMissileExplosionCount];
		instance.coinExplosion = new GameObject[instance.coinExplosionCount];
		instance.gemExplosion = new GameObject[instance.gemExplosionCount];
		instance.tentacleExplosion = new GameObject[instance.tentacleExplosionCount];
		instance.mountExplosion = new GameObject[instance.mountExplosionCount];

		instance.openingSmokeAnimation = new GameObject[instance.OpeningSmokeAnimationCount];

		instance.powerUpIcon = new GameObject[instance.powerUpIconCount];

		// The argument 1 makes Load wait one second after loading the last clip before it marks
		// loading complete.
		instance.StartCoroutine (instance.Load (1));
	}

	/// <summary>
	/// Returns the player variant in slot i (Load's switch builds slots 0 to 4) if that slot is
	/// inactive. An active slot, or an i at or past the array length, logs a message and returns
	/// null. Only the upper bound of i is checked.
	/// </summary>
	public static GameObject GetPlayer (int i)
	{
		if (i < instance.player.Length) {
			if (!instance.player [i].activeInHierarchy)
				return instance.player [i];
			else
				Debug.Log ("Selected player is already Alive...!");
			return null;
		} else {
			Debug.Log ("Out of Index");
			return null;
		}
	}

	/// <summary>
	/// Scans from slot 0 for the first inactive rock. It hands back the same object on every call
	/// until the caller activates it, because activation is the only in-use marker. The other
	/// scanning getters follow the same pattern. Each assumes Load has filled its array, since a
	/// null slot throws when activeInHierarchy is read.
	/// </summary>
	public static GameObject GetRock ()
	{
		foreach (GameObject go in instance.rock) {
			if (!go.activeInHierarchy)
				return go;
		}
		// Reached only when every slot is active or the array is empty.
		Debug.Log ("Rock is Empty...!");
		return null;
	}

	public static GameObject GetMeteorite ()
	{
		foreach (GameObject go in instance.meteorite) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("Meteorite is Empty...!");
		return null;
	}

	public static GameObject GetEnemy ()
	{
		foreach (GameObject go in instance.enemy) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("Enemy is Empty...!");
		return null;
	}

	/// <summary>
	/// Slot i selects the boss: slot 0 carries Boss1, slot 1 Boss2 and slot 2 Boss3, as built in
	/// Load. The checks and null returns are the same as in GetPlayer.
	/// </summary>
	public static GameObject GetBoss (int i)
	{
		if (i < instance.boss.Length) {
			if (!instance.boss [i].activeInHierarchy)
				return instance.boss [i];
			else
				Debug.Log ("Selected boss already alive...!");
			return null;
		} else {
			Debug.Log ("Out of Index...!");
			return null;
		}
	}

	/// <summary>
	/// Because the scan starts at slot 0, lower slots are reused first: a freed low slot is handed
	/// out before any higher inactive slot.
	/// </summary>
	public static GameObject GetPlayerBullet ()
	{
		foreach (GameObject go in instance.playerBullet) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("PlayerBullet is Empty...!");
		return null;
	}

	public static GameObject GetEnemyBullet ()
	{
		foreach (GameObject go in instance.enemyBullet) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("EnemyBullet is Empty...!");
		return null;
	}

	public static GameObject GetPlayerMissile ()
	{
		foreach (GameObject go in instance.playerMissile) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("PlayerMissile is Empty...!");
		return null;
	}

	/// <summary>
	/// EnemyMissile1 and EnemyMissile2 are separate pools with separate components, although both
	/// log the same message when all their slots are in use.
	/// </summary>
	public static GameObject GetEnemyMissile1 ()
	{
		foreach (GameObject go in instance.enemyMissile1) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("EnemyMissile is Empty...!");
		return null;
	}

	public static GameObject GetEnemyMissile2 ()
	{
		foreach (GameObject go in instance.enemyMissile2) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("EnemyMissile is Empty...!");
		return null;
	}

	public static GameObject GetPlayerLaser ()
	{
		foreach (GameObject go in instance.playerLaser) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("PlayerLaser is Empty...!");
		return null;
	}

	public static GameObject GetEnemyLaser ()
	{
		foreach (GameObject go in instance.enemyLaser) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("EnemyLaser is Empty...!");
		return null;
	}

	/// <summary>
	/// The explosion getters share this pattern. Their objects are prefab instances carrying the
	/// CommonExplosionScript lifeTime set in Load.
	/// </summary>
	public static GameObject GetRockExplosion ()
	{
		foreach (GameObject go in instance.rockExplosion) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("RockExplosion is Empty...!");
		return null;
	}

	public static GameObject GetMeteoriteExplosion ()
	{
		foreach (GameObject go in instance.meteoriteExplosion) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("MeteoriteExplosion is Empty...!");
		return null;
	}

	public static GameObject GetEnemyExplosion ()
	{
		foreach (GameObject go in instance.enemyExplosion) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("EnemyExplosion is Empty...!");
		return null;
	}

	public static GameObject GetBossExplosion ()
	{
		foreach (GameObject go in instance.bossExplosion) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("BossExplosion is Empty...!");
		return null;
	}

	public static GameObject GetBulletExplosion ()
	{
		foreach (GameObject go in instance.bulletExplosion) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("BulletExplosion is Empty...!");
		return null;
	}

	public static GameObject GetPlayerMissileExplosion ()
	{
		foreach (GameObject go in instance.playerMissileExplosion) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("PlayerMissileExplosion is Empty...!");
		return null;
	}

	public static GameObject GetEnemyMissileExplosion ()
	{
		foreach (GameObject go in instance.enemyMissileExplosion) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("EnemyMissileExplosion is Empty...!");
		return null;
	}

	public static GameObject GetCoinExplosion ()
	{
		foreach (GameObject go in instance.coinExplosion) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("CoinExplosion is Empty...!");
		return null;
	}

	public static GameObject GetGemExplosion ()
	{
		foreach (GameObject go in instance.gemExplosion) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("GemExplosion is Empty...!");
		return null;
	}

	public static GameObject GetTentacleExplosion ()
	{
		foreach (GameObject go in instance.tentacleExplosion) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("TentacleExplosion is Empty...!");
		return null;
	}

	public static GameObject GetMountExplosion ()
	{
		foreach (GameObject go in instance.mountExplosion) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("MountExplosion is Empty...!");
		return null;
	}

	/// <summary>
	/// The three background getters draw from the layers built in Load, which differ in sprite and
	/// in speedFactor (1, 0.6 and 0.4).
	/// </summary>
	public static GameObject GetMainBg ()
	{
		foreach (GameObject go in instance.mainBg) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("MainBg is Empty...!");
		return null;
	}

	public static GameObject GetShadedBg ()
	{
		foreach (GameObject go in instance.shadedBg) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("ShadedBg is Empty...!");
		return null;
	}

	public static GameObject GetDotedBg ()
	{
		foreach (GameObject go in instance.dotedBg) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("DotedBg is Empty...!");
		return null;
	}

	/// <summary>
	/// The shield, the missile-ball parent and balls, and the missile-shield parent and shields are
	/// five independent pools, each handed out separately.
	/// </summary>
	public static GameObject GetSpecialPowerShield ()
	{
		foreach (GameObject go in instance.specialShield) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("SpecialPowerShield is Empty...!");
		return null;
	}

	public static GameObject GetSpecialPowerMissileBallParent ()
	{
		foreach (GameObject go in instance.specialMissileBallParent) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("SpecialPowerMissileBallParent is Empty...!");
		return null;
	}

	public static GameObject GetSpecialPowerMissileBall ()
	{
		foreach (GameObject go in instance.specialMissileBall) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("SpecialPowerMissileBall is Empty...!");
		return null;
	}

	public static GameObject GetSpecialPowerMissileShieldParent ()
	{
		foreach (GameObject go in instance.specialMissileShieldParent) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("SpecialPowerMissileShieldParent is Empty...!");
		return null;
	}

	public static GameObject GetSpecialPowerMissileShield ()
	{
		foreach (GameObject go in instance.specialMissileShield) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("SPecialPowerMissileShield is Empty...!");
		return null;
	}

	public static GameObject GetPreWormHoleBg ()
	{
		foreach (GameObject go in instance.preWormHoleBg) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("PreWormHoleBg is Empty...!");
		return null;
	}

	public static GameObject GetWormHoleBg ()
	{
		foreach (GameObject go in instance.wormHoleBg) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("WormHoleBg is Empty...!");
		return null;
	}

	public static GameObject GetWormHoleIcon ()
	{
		foreach (GameObject go in instance.wormHoleIcon) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("WormHoleIcon is Empty...!");
		return null;
	}

	public static GameObject GetCoin ()
	{
		foreach (GameObject go in instance.coin) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("Coin is Empty...!");
		return null;
	}

	public static GameObject GetGem ()
	{
		foreach (GameObject go in instance.gem) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("Gem is Empty...!");
		return null;
	}

	public static GameObject GetTentacle ()
	{
		foreach (GameObject go in instance.tentacle) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("Tentacle is Empty...!");
		return null;
	}

	/// <summary>
	/// Draws from the pool sized by tentacleCutCount.
	/// </summary>
	public static GameObject GetTentacleHit ()
	{
		foreach (GameObject go in instance.tentacleHit) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("TentacleHit is Empty...!");
		return null;
	}

	/// <summary>
	/// Draws from the tentacleCutPiece pool.
	/// </summary>
	public static GameObject GetTentacleCut ()
	{
		foreach (GameObject go in instance.tentacleCutPiece) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("TentacleCut is Empty...!");
		return null;
	}

	/// <summary>
	/// Slot i maps to the Mount1 to Mount4 components that Load adds to slots 0 to 3. Otherwise it
	/// behaves like GetPlayer.
	/// </summary>
	public static GameObject GetMount (int i)
	{
		if (i < instance.mount.Length) {
			if (!instance.mount [i].activeInHierarchy)
				return instance.mount [i];
			else
				Debug.Log ("Selected Mount Already Alive...!");
			return null;
		} else {
			Debug.Log ("Out of Index...!");
			return null;
		}
	}

	public static GameObject GetDisc ()
	{
		foreach (GameObject go in instance.disc) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("Disc is Empty...!");
		return null;
	}

	/// <summary>
	/// Opening smoke objects have no collider, and their CommonExplosionScript is set not to move.
	/// </summary>
	public static GameObject GetOpeningSmokeAnimation ()
	{
		foreach (GameObject go in instance.openingSmokeAnimation) {
			if (!go.activeInHierarchy)
				return go;
		}
		Debug.Log ("OpeningSmokeAnimation is Empty...!");
		return null;
	}

	/// <summary>
	/// Slot i selects the power-up kind given by Load's switch: slot 0 is powerUpMissile, 1
	/// powerUpLaser, 2 powerUpShotGun and 3 powerUpHealth. Every path except an inactive slot
	/// within range ends at the same log and returns null.
	/// </summary>
	public static GameObject GetPowerUpIcon (int i)
	{
		if (i < instance.powerUpIcon.Length) {
			if (!instance.powerUpIcon [i].activeInHierarchy)
				return instance.powerUpIcon [i];
			else
				Debug.Log ("Selected PowerUpIcon is already Alive...!");
		}
		Debug.Log ("Out of Index...!");
		return null;
	}

	/// <summary>
	/// The audio getters return the clip reference loaded by Load. Each returns null if called
	/// before Load has loaded that clip.
	/// </summary>
	public static AudioClip GetCommonExplosionAudio ()
	{
		return instance.commonExplosion;
	}

	public static AudioClip GetMeteoriteMovementAudio ()
	{
		return instance.meteoriteMovement;
	}

	public static AudioClip GetBulletHittingEnemyShipAudio ()
	{
		return instance.bulletHittingEnemyShip;
	}

	public static AudioClip GetTakingHitPlayerAudio ()
	{
		return instance.takingHitPlayer;
	}

	public static AudioClip GetBossExplosionAudio ()
	{
		return instance.bossExplosionAudio;
	}

	public static AudioClip GetGameOverAudio ()
	{
		return instance.gameOver;
	}

	public static AudioClip GetGlassBreakingAudio ()
	{
		return instance.glassBreaking;
	}

	public static AudioClip GetPowerUpAudio ()
	{
		return instance.powerUp;
	}

	public static AudioClip GetGameMusicLoopAudio ()
	{
		return instance.gameMusicLoop;
	}

	public static AudioClip GetLaserAudio ()
	{
		return instance.laserAudio;
	}

	public static AudioClip GetTentacleExplosionAudio ()
	{
		return instance.tentacleExplosionAudio;
	}

	/// <summary>
	/// Returns false at the first null slot and true otherwise, so an empty array counts as full
	/// straight away. Each call scans from slot 0, and the load loops call it after every object.
	/// Because slots are filled strictly in order from 0, the first null it finds is the slot at
	/// index.
	/// </summary>
	bool IsGameObjectArrayFull (GameObject[] referenceObject)
	{
		for (int i=0; i<referenceObject.Length; i++) {
			if (referenceObject [i] == null)
				return false;
		}
		return true;
	}

	/// <summary>
	/// Runs over many frames: first the logo, then one pooled object per frame, stage by stage.
	/// After that it loads all clips in a single frame, forces a garbage collection, waits t
	/// seconds and sets the completion flag. No stage reads another pool, so the stage order only
	/// affects which pool is ready first and what the loading text shows.
	/// </summary>
	IEnumerator Load (float t)
	{
		// White backdrop for the logo.
		Camera.main.backgroundColor = Color.white;
		GameObject jalleNo = new GameObject ("JalleNo");
		jalleNo.AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Logo/JalleNo/jalleno");
		float screenSizeX = Camera.main.ViewportToWorldPoint (new Vector3 (1, 1, 10)).x;
		// Scales the logo uniformly so its width is 1.6 times the half-width, which is 80% of the
		// visible width. Example: a half-width of 5 and a sprite 2 wide give a scale of 4, so the
		// logo is 8 wide in a view 10 wide.
		jalleNo.transform.localScale = new Vector3 ((screenSizeX * 1.6f) / SpriteManager.GetSpriteSize (jalleNo).x, (screenSizeX * 1.6f) / SpriteManager.GetSpriteSize (jalleNo).x, 1);
		jalleNo.transform.position = new Vector3 (0, 0, 0);
		// The delayed Destroy and the wait below both use logoDelay, so the logo disappears in the
		// same frame that the splash appears.
		Destroy (jalleNo, logoDelay);
		yield return new WaitForSeconds (logoDelay);

		// The splash and the loading text appear only now, but AnimationComplete has been timing
		// the splash animation since Awake.
		flashScreen.SetActive (true);
		loadingTextMeshObject.SetActive (true);
		Debug.Log ("LoadingPlayer");
		loadingTextMesh.text = "Loading : Player";

		//Player Load...
		while (!(IsGameObjectArrayFull (player))) {
			// Player stage: the switch gives slots 0 to 4 their own sprite and animator
			// controller. Only those indices create an object, and the lines after the switch use
			// player[index], so playerCount must stay within 5. index is not reset before this
			// stage.
			switch (index) {
			case 0:
				player [index] = new GameObject ("Player");
				player [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Player/Default/Alien01");
				player [index].AddComponent<Animator> ().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController> ("Animator/PlayerDefault");
				break;
			case 1:
				player [index] = new GameObject ("Player");
				player [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Player/Beetle/beetle0001");
				player [index].AddComponent<Animator> ().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController> ("Animator/PlayerBeetle");
				break;
			case 2:
				player [index] = new GameObject ("Player");
				player [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Player/Scorpion/scorpion0001");
				player [index].AddComponent<Animator> ().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController> ("Animator/PlayerScorpion");
				break;
			case 3:
				player [index] = new GameObject ("Player");
				player [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Player/Triangle/tri0001");
				player [index].AddComponent<Animator> ().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController> ("Animator/PlayerTriangle");
				break;
			case 4:
				player [index] = new GameObject ("Player");
				player [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Player/Sphere/sphere0001");
				player [index].AddComponent<Animator> ().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController> ("Animator/PlayerSphere");
				break;

			}
			// Every player variant gets the same trigger collider, kinematic body and scripts. The
			// object is deactivated only after its scripts are added, so their Awake and OnEnable
			// run now, while it is active. Stages such as the rock stage deactivate first, which
			// delays those calls until the object is taken from the pool and activated.
			player [index].AddComponent<PolygonCollider2D> ().isTrigger = true;
			player [index].AddComponent<Rigidbody2D> ().isKinematic = true;
			player [index].AddComponent<PlayerShip> ();
			player [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.player;
			player [index].AddComponent<PlayerHealthController> ();
			player [index].SetActive (false);
			index++;
			// Building one object per frame keeps each frame short and lets the loading text
			// redraw. The object stages take as many frames as all the pool counts added together.
			yield return null;
		}

		//Rock Load...
		Debug.Log ("LoadingRock");
		loadingTextMesh.text = "Loading : Rock";
		index = 0;
		while (!(IsGameObjectArrayFull (rock))) {
			rock [index] = new GameObject ("Rock");
			// Sprites cycle through ten names by index % 10: slot 13 loads rok-3, the same sprite
			// as slot 3.
			rock [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Rock/rok-" + index % 10);
			rock [index].AddComponent<PolygonCollider2D> ().isTrigger = true;
			rock [index].AddComponent<Rigidbody2D> ().isKinematic = true;
			// Deactivated before Rock, DisableController and HealthController are added, so their
			// Awake and OnEnable wait until activation. The health of 100 is therefore in place
			// before those run.
			rock [index].SetActive (false);
			rock [index].AddComponent<Rock> ();
			rock [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.rock;
			rock [index].AddComponent<HealthController> ().health = 100;
			index++;
			yield return null;
		}

		//Meteorite Load...
		Debug.Log ("LoadingMeteorite");
		loadingTextMesh.text = "Loading : Meteorite";
		index = 0;
		while (!(IsGameObjectArrayFull (meteorite))) {
			// A prefab instance at the origin with this pool object's rotation. The collider, body
			// and scripts are added on top of whatever the prefab already carries.
			meteorite [index] = (GameObject)Instantiate (Resources.Load<GameObject> ("Prefab/Meteorite"), new Vector3 (0, 0, 0), transform.rotation);
			(meteorite [index]).name = "Meteorite";
			meteorite [index].AddComponent<PolygonCollider2D> ().isTrigger = true;
			meteorite [index].AddComponent<Rigidbody2D> ().isKinematic = true;
			meteorite [index].SetActive (false);
			meteorite [index].AddComponent<Meteorite> ();
			meteorite [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.meteorite;
			meteorite [index].AddComponent<HealthController> ().health = 150;
			index++;
			yield return null;
		}

		//Enemy Load....
		Debug.Log ("LoadingEnemy");
		loadingTextMesh.text = "Loading : Enemy";
		index = 0;
		while (!(IsGameObjectArrayFull (enemy))) {
			enemy [index] = new GameObject ("Enemy");
			enemy [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Enemy/enemy-ship0001");
			Vector3 SCREEN_SIZE = Camera.main.ViewportToWorldPoint (new Vector3 (1, 1, 10));
			// Scales the enemy uniformly to 95% of a tenth of the visible width. Example: a
			// half-width of 5 gives a full width of 10 and a tenth of 1. A sprite 2 wide then gets
			// scale 0.5 * 0.95 = 0.475 and ends up 0.95 wide.
			enemy [index].transform.localScale = new Vector3 (SCREEN_SIZE.x * 2 / 10 / SpriteManager.GetSpriteSize (enemy [index]).x, SCREEN_SIZE.x * 2 / 10 / SpriteManager.GetSpriteSize (enemy [index]).x, 1) * 0.95f;
			// Parked 0.5 above the top edge of the view.
			enemy [index].transform.position = new Vector3 (0, SCREEN_SIZE.y + 0.5f, 0);
			enemy [index].AddComponent<Animator> ().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController> ("Animator/Enemy");
			enemy [index].AddComponent<PolygonCollider2D> ().isTrigger = true;
			enemy [index].AddComponent<Rigidbody2D> ().isKinematic = true;
			enemy [index].SetActive (false);
			enemy [index].AddComponent<EnemyShip> ();
			enemy [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.enemy;
			enemy [index].AddComponent<HealthController> ().health = 150;
			index++;
			yield return null;
		}

		//Boss Load...
		Debug.Log ("LoadingBoss");
		loadingTextMesh.text = "Loading : Boss";
		index = 0;
		while (!(IsGameObjectArrayFull (boss))) {
			// Slots 0 and 1 share the first boss sprite and controller but get different boss
			// scripts, GameObjectType values and health. Slot 2 uses the second sprite and
			// controller. Only indices 0 to 2 create an object.
			switch (index) {
			case 0:
				boss [index] = new GameObject ("Boss");
				boss [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Boss1/boss0001");
				boss [index].AddComponent<Animator> ().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController> ("Animator/Boss1");
				boss [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.boss1;
				boss [index].AddComponent<Boss1> ();
				boss [index].AddComponent<HealthController> ().health = 100000;
				break;
			case 1:
				boss [index] = new GameObject ("Boss");
				boss [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Boss1/boss0001");
				boss [index].AddComponent<Animator> ().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController> ("Animator/Boss1");
				boss [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.boss2;
				boss [index].AddComponent<Boss2> ();
				boss [index].AddComponent<HealthController> ().health = 20000;
				break;
			case 2:
				boss [index] = new GameObject ("Boss");
				boss [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Boss2/boss-snake0001");
				boss [index].AddComponent<Animator> ().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController> ("Animator/Boss2");
				boss [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.boss3;
				boss [index].AddComponent<Boss3> ();
				boss [index].AddComponent<HealthController> ().health = 30000;
				break;
			}
			// Added after the switch so every boss variant gets them. The boss scripts above were
			// added while the object was still active.
			boss [index].AddComponent<PolygonCollider2D> ().isTrigger = true;
			boss [index].AddComponent<Rigidbody2D> ().isKinematic = true;
			boss [index].SetActive (false);
			index++;
			yield return null;

		}

		//PlayerBullet Load...
		Debug.Log ("LoadingPlayerBullet");
		loadingTextMesh.text = "Loading : PlayerBullet";
		index = 0;
		while (!(IsGameObjectArrayFull (playerBullet))) {
			playerBullet [index] = new GameObject ("PlayerBullet");
			playerBullet [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Shoot/bullet");
			// Player bullets use a BoxCollider2D, while enemy bullets use a PolygonCollider2D.
			playerBullet [index].AddComponent<BoxCollider2D> ().isTrigger = true;
			playerBullet [index].AddComponent<Rigidbody2D> ().isKinematic = true;
			playerBullet [index].SetActive (false);
			playerBullet [index].AddComponent<PlayerBullet> ();
			playerBullet [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.bulletPlayer;
			index++;
			yield return null;
		}

		//EnemyBullet Load...
		Debug.Log ("LoadingEnemyBullet");
		loadingTextMesh.text = "Loading : EnemyBullet";
		index = 0;
		while (!(IsGameObjectArrayFull (enemyBullet))) {
			enemyBullet [index] = new GameObject ("EnemyBullet");
			enemyBullet [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Shoot/bullet-alien");
			enemyBullet [index].AddComponent<PolygonCollider2D> ().isTrigger = true;
			enemyBullet [index].AddComponent<Rigidbody2D> ().isKinematic = true;
			enemyBullet [index].SetActive (false);
			enemyBullet [index].AddComponent<EnemyBullet> ();
			enemyBullet [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.bulletEnemy;
			index++;
			yield return null;
		}

		//PlayerMissile Load...
		Debug.Log ("LoadingPlayerMissile");
		loadingTextMesh.text = "Loading : PlayerMissile";
		index = 0;
		while (!(IsGameObjectArrayFull (playerMissile))) {
			playerMissile [index] = new GameObject ("PlayerMissile");
			playerMissile [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Missile/missile-blue");
			// The flame is placed against the missile just created, which still sits at the origin
			// with scale 1. The offset along -up is half of half the sprite height: for a sprite 2
			// high, 0.5 below the centre. Parenting the flame keeps that offset as the missile
			// moves.
			GameObject playerFlame = (GameObject)Instantiate (Resources.Load<GameObject> ("Prefab/PlayerFlame"), playerMissile [index].transform.position - playerMissile [index].transform.up * ((playerMissile [index].transform.localScale.y * SpriteManager.GetSpriteSize (playerMissile [index]).y) / 2) * 0.5f, playerMissile [index].transform.rotation);
			playerFlame.gameObject.name = "MissileFlame";
			playerFlame.transform.parent = playerMissile [index].transform;
			playerFlame.AddComponent<ParticleScript> ();
			playerMissile [index].AddComponent<PolygonCollider2D> ().isTrigger = true;
			playerMissile [index].AddComponent<Rigidbody2D> ().isKinematic = true;
			playerMissile [index].SetActive (false);
			playerMissile [index].AddComponent<PlayerMissile> ();
			playerMissile [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.missilePlayer;
			index++;
			yield return null;
		}

		//EnemyMissile1 Load...
		Debug.Log ("LoadingEnemyMissile1");
		loadingTextMesh.text = "Loading : EnemyMissile1";
		index = 0;
		while (!(IsGameObjectArrayFull (enemyMissile1))) {
			enemyMissile1 [index] = new GameObject ("EnemyMissile1");
			enemyMissile1 [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Missile/missile-red");
			// Same placement as the player flame, but 0.6 of half the sprite height down and 0.1
			// along forward. For a sprite 2 high the downward offset is 0.6.
			GameObject EnemyFlame = (GameObject)Instantiate (Resources.Load<GameObject> ("Prefab/EnemyFlame"), enemyMissile1 [index].transform.position + enemyMissile1 [index].transform.forward * 0.1f - enemyMissile1 [index].transform.up * ((enemyMissile1 [index].transform.localScale.y * SpriteManager.GetSpriteSize (enemyMissile1 [index]).y) / 2) * 0.6f, enemyMissile1 [index].transform.rotation);
			EnemyFlame.gameObject.name = "EnemyMissileFlame";
			EnemyFlame.transform.parent = enemyMissile1 [index].transform;
			EnemyFlame.AddComponent<ParticleScript> ();
			enemyMissile1 [index].AddComponent<PolygonCollider2D> ().isTrigger = true;
			enemyMissile1 [index].AddComponent<Rigidbody2D> ().isKinematic = true;
			enemyMissile1 [index].SetActive (false);
			enemyMissile1 [index].AddComponent<EnemyMissile1> ();
			enemyMissile1 [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.enemyMissile1;
			index++;
			yield return null;
		}

		//EnemyMissile2 Load...
		Debug.Log ("LoadingEnemyMissile2");
		loadingTextMesh.text = "Loading : EnemyMissile2";
		index = 0;
		while (!(IsGameObjectArrayFull (enemyMissile2))) {
			enemyMissile2 [index] = new GameObject ("EnemyMissile2");
			enemyMissile2 [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Missile/missile-red");
			GameObject EnemyFlame = (GameObject)Instantiate (Resources.Load<GameObject> ("Prefab/EnemyFlame"), enemyMissile2 [index].transform.position + enemyMissile2 [index].transform.forward * 0.1f - enemyMissile2 [index].transform.up * ((enemyMissile2 [index].transform.localScale.y * SpriteManager.GetSpriteSize (enemyMissile2 [index]).y) / 2) * 0.6f, enemyMissile2 [index].transform.rotation);
			EnemyFlame.gameObject.name = "EnemyMissileFlame";
			EnemyFlame.transform.parent = enemyMissile2 [index].transform;
			EnemyFlame.AddComponent<ParticleScript> ();
			enemyMissile2 [index].AddComponent<PolygonCollider2D> ().isTrigger = true;
			enemyMissile2 [index].AddComponent<Rigidbody2D> ().isKinematic = true;
			enemyMissile2 [index].SetActive (false);
			enemyMissile2 [index].AddComponent<EnemyMissile2> ();
			// Unlike EnemyMissile1, this missile also gets a HealthController with 150 health.
			enemyMissile2 [index].AddComponent<HealthController> ().health = 150;
			enemyMissile2 [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.enemyMissile2;
			index++;
			yield return null;
		}

		//PlayerLaser Load...
		Debug.Log ("LoadingPlayerLaser");
		loadingTextMesh.text = "Loading : PlayerLaser";
		index = 0;
		while (!(IsGameObjectArrayFull (playerLaser))) {
			playerLaser [index] = new GameObject ("PlayerLaser");
			playerLaser [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Laser/laser");
			playerLaser [index].AddComponent<BoxCollider2D> ().isTrigger = true;
			playerLaser [index].AddComponent<Rigidbody2D> ().isKinematic = true;
			playerLaser [index].SetActive (false);
			playerLaser [index].AddComponent<PlayerLaser> ();
			playerLaser [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.laserPlayer;
			index++;
			yield return null;
		}

		//EnemyLaser Load...
		Debug.Log ("LoadingEnemyLaser");
		loadingTextMesh.text = "Loading : EnemyLaser";
		index = 0;
		while (!(IsGameObjectArrayFull (enemyLaser))) {
			enemyLaser [index] = new GameObject ("EnemyLaser");
			enemyLaser [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Laser/laser");
			enemyLaser [index].AddComponent<BoxCollider2D> ().isTrigger = true;
			enemyLaser [index].AddComponent<Rigidbody2D> ().isKinematic = true;
			enemyLaser [index].SetActive (false);
			enemyLaser [index].AddComponent<EnemyLaser> ();
			enemyLaser [index].AddComponent<DisableController> ();
			index++;
			yield return null;
		}

		//MainBg Load...
		Debug.Log ("LoadingMainBg");
		loadingTextMesh.text = "Loading : MainBg";
		index = 0;
		while (!(IsGameObjectArrayFull (mainBg))) {
			mainBg [index] = new GameObject ("MainBg");
			mainBg [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Bg/SideRock");
			// Renderer.material gives this renderer its own material instance, so the 0.7 alpha
			// applies only to this background object.
			Color color = mainBg [index].GetComponent<Renderer> ().material.color;
			color.a = 0.7f;
			mainBg [index].GetComponent<Renderer> ().material.color = color;
			mainBg [index].SetActive (false);
			// The three background layers differ only in sprite, in this speedFactor (1, 0.6, 0.4)
			// and, for this layer, in the alpha.
			mainBg [index].AddComponent<CommonBgMovementScript> ().speedFactor = 1f;
			mainBg [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.mainBg;
			index++;
			yield return null;
		}

		//ShadedBg Load...
		Debug.Log ("LoadingShadedBg");
		loadingTextMesh.text = "Loading : ShadedBg";
		index = 0;
		while (!(IsGameObjectArrayFull (shadedBg))) {
			shadedBg [index] = new GameObject ("ShadedBg");
			shadedBg [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Bg/MountLeft");
			shadedBg [index].SetActive (false);
			shadedBg [index].AddComponent<CommonBgMovementScript> ().speedFactor = 0.6f;
			shadedBg [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.shadedBg;
			index++;
			yield return null;
		}

		//DotedBg Load...
		Debug.Log ("LoadingDotedBg");
		loadingTextMesh.text = "Loading : DottedBg";
		index = 0;
		while (!(IsGameObjectArrayFull (dotedBg))) {
			dotedBg [index] = new GameObject ("DotedBg");
			dotedBg [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Bg/Dots");
			dotedBg [index].SetActive (false);
			dotedBg [index].AddComponent<CommonBgMovementScript> ().speedFactor = 0.4f;
			dotedBg [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.dottedBg;
			index++;
			yield return null;
		}

		//Coin Load...
		Debug.Log ("LoadingCoin");
		loadingTextMesh.text = "Loading : Coin";
		index = 0;
		while (!(IsGameObjectArrayFull (coin))) {
			coin [index] = new GameObject ("Coin");
			coin [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Shop/crystal");
			// Coins and gems are set up the same way apart from their sprite, script and
			// GameObjectType.
			coin [index].AddComponent<PolygonCollider2D> ().isTrigger = true;
			coin [index].AddComponent<Rigidbody2D> ().isKinematic = true;
			coin [index].SetActive (false);
			coin [index].AddComponent<Coin> ();
			coin [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.coin;
			index++;
			yield return null;
		}

		//Gem Load...
		Debug.Log ("LoadingGem");
		loadingTextMesh.text = "Loading : Gem";
		index = 0;
		while (!(IsGameObjectArrayFull (gem))) {
			gem [index] = new GameObject ("Gem");
			gem [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Shop/gem");
			gem [index].AddComponent<PolygonCollider2D> ().isTrigger = true;
			gem [index].AddComponent<Rigidbody2D> ().isKinematic = true;
			gem [index].SetActive (false);
			gem [index].AddComponent<Gem> ();
			gem [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.gem;
			index++;
			yield return null;
		}

		//Disc Load....
		Debug.Log ("LoadingDisc");
		loadingTextMesh.text = "Loading : Disc";
		index = 0;
		while (!(IsGameObjectArrayFull (disc))) {
			disc [index] = new GameObject ("Disc");
			disc [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Disk/octo-disc01");
			disc [index].AddComponent<Animator> ().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController> ("Animator/Disk");
			disc [index].AddComponent<PolygonCollider2D> ().isTrigger = true;
			disc [index].AddComponent<Rigidbody2D> ().isKinematic = true;
			disc [index].SetActive (false);
			disc [index].AddComponent<Disc> ();
			disc [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.disc;
			// Disc health is 25, set before activation like the other components here.
			disc [index].AddComponent<HealthController> ().health = 25;
			index++;
			yield return null;
		}

		//Mount Load...
		Debug.Log ("LoadingMount");
		loadingTextMesh.text = "Loading : Mount";
		index = 0;
		while (!(IsGameObjectArrayFull (mount))) {
			mount [index] = new GameObject ("Mount");
			// The sprite depends on the slot: index 0 loads Mount1 and index 3 loads Mount4. The
			// switch covers slots 0 to 3, adding the Mount script and a DisableController type for
			// each.
			mount [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Mount/Mount" + (index + 1));
			switch (index) {
			case 0:
				mount [index].AddComponent<Mount1> ();
				mount [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.mount1;
				break;
			
			case 1:
				mount [index].AddComponent<Mount2> ();
				mount [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.mount2;
				break;
			
			case 2:
				mount [index].AddComponent<Mount3> ();
				mount [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.mount3;
				break;
			case 3:
				mount [index].AddComponent<Mount4> ();
				mount [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.mount2;
				break;
			}
			mount [index].AddComponent<PolygonCollider2D> ().isTrigger = true;
			mount [index].AddComponent<Rigidbody2D> ().isKinematic = true;
			mount [index].SetActive (false);
			// Every mount gets 10000 health after the switch, whatever its slot.
			mount [index].AddComponent<HealthController> ().health = 10000;
			index++;
			yield return null;
		}

		//Tentacle Load...
		Debug.Log ("LoadingTentacle");
		loadingTextMesh.text = "Loading : Tentacle";
		index = 0;
		while (!(IsGameObjectArrayFull (tentacle))) {
			tentacle [index] = new GameObject ("Tentacle");
			// Of the three tentacle pools, only this main tentacle gets a collider, a body and
			// health; the hit and cut objects have neither.
			tentacle [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("TentacleNormal/Untitled-70000");
			tentacle [index].AddComponent<Animator> ().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController> ("Animator/Tentacle");
			tentacle [index].AddComponent<PolygonCollider2D> ().isTrigger = true;
			tentacle [index].AddComponent<Rigidbody2D> ().isKinematic = true;
			tentacle [index].SetActive (false);
			tentacle [index].AddComponent<Tentacle> ();
			tentacle [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.tentacle;
			tentacle [index].AddComponent<HealthController> ().health = 10000;
			index++;
			yield return null;
		}

		//TentacleHit Load...
		Debug.Log ("LoadingTentacleHit");
		loadingTextMesh.text = "Loading : TentacleHit";
		index = 0;
		while (!(IsGameObjectArrayFull (tentacleHit))) {
			tentacleHit [index] = new GameObject ("TentacleHit");
			tentacleHit [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("TentacleHit/Untitled-80000");
			tentacleHit [index].AddComponent<Animator> ().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController> ("Animator/TentacleHit");
			tentacleHit [index].SetActive (false);
			tentacleHit [index].AddComponent<TentacleHit> ();
			tentacleHit [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.tentacleHit;
			index++;
			yield return null;
		}

		//TentacleCut Load...
		Debug.Log ("LoadingTentacleCut");
		loadingTextMesh.text = "Loading : TentacleCut";
		index = 0;
		while (!(IsGameObjectArrayFull (tentacleCutPiece))) {
			tentacleCutPiece [index] = new GameObject ("TentacleCut");
			tentacleCutPiece [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("TentacleCut/tentacle0000");
			tentacleCutPiece [index].AddComponent<Animator> ().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController> ("Animator/TentacleCut");
			tentacleCutPiece [index].SetActive (false);
			tentacleCutPiece [index].AddComponent<TentacleCut> ();
			tentacleCutPiece [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.tentacleCut;
			index++;
			yield return null;
		}

		//PreWormHoleBg Load...
		Debug.Log ("LoadingPreWormHoleBg");
		loadingTextMesh.text = "Loading : PreWormHoleBg";
		index = 0;
		while (!(IsGameObjectArrayFull (preWormHoleBg))) {
			preWormHoleBg [index] = new GameObject ("PreWormHoleBg");
			preWormHoleBg [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Bg/worm-gradient");
			preWormHoleBg [index].SetActive (false);
			preWormHoleBg [index].AddComponent<PreWormHoleBg> ();
			preWormHoleBg [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.wormHoleBg;
			index++;
			yield return null;
		}

		//WormHoleIcon Load...
		Debug.Log ("LoadingWormHoleIcon");
		loadingTextMesh.text = "Loading : WormHoleIcon";
		index = 0;
		while (!(IsGameObjectArrayFull (wormHoleIcon))) {
			wormHoleIcon [index] = new GameObject ("WormHoleIcon");
			wormHoleIcon [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("WormHoleIcon/wormhole0001");
			wormHoleIcon [index].AddComponent<Animator> ().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController> ("Animator/WormHoleIcon");
			wormHoleIcon [index].AddComponent<PolygonCollider2D> ().isTrigger = true;
			wormHoleIcon [index].AddComponent<Rigidbody2D> ().isKinematic = true;
			wormHoleIcon [index].SetActive (false);
			wormHoleIcon [index].AddComponent<WormHoleIcon> ();
			wormHoleIcon [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.wormHoleIcon;
			index++;
			yield return null;
		}

		//WormHoleBg Load...
		Debug.Log ("LoadingWormHoleBg");
		loadingTextMesh.text = "Loading : WormHoleBg";
		index = 0;
		while (!(IsGameObjectArrayFull (wormHoleBg))) {
			wormHoleBg [index] = new GameObject ("WormHoleBg");
			wormHoleBg [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("WormHoleBg/wormhole-final-small0000");
			wormHoleBg [index].AddComponent<Animator> ().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController> ("Animator/WormHoleBg");
			wormHoleBg [index].SetActive (false);
			wormHoleBg [index].AddComponent<WormHoleBg> ();
			wormHoleBg [index].AddComponent<DisableController> ();
			index++;
			yield return null;
		}

		//SpecialShield Load...
		Debug.Log ("LoadingSpecialShield");
		loadingTextMesh.text = "Loading : SpecialShield";
		index = 0;
		while (!(IsGameObjectArrayFull (specialShield))) {
			specialShield [index] = new GameObject ("SpecialShield");
			specialShield [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Weapons/weapon03");
			// The shield, the missile balls and the missile shields use CircleCollider2D triggers.
			// The two parent objects get no collider or body.
			specialShield [index].AddComponent<CircleCollider2D> ().isTrigger = true;
			specialShield [index].AddComponent<Rigidbody2D> ().isKinematic = true;
			specialShield [index].SetActive (false);
			specialShield [index].AddComponent<SpecialShield> ();
			specialShield [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.bubbleShield;
			index++;
			yield return null;
		}

		//SpecialMissileBallParent Load...
		Debug.Log ("LoadingSpecialMissileBallParent");
		loadingTextMesh.text = "Loading : SpecialMissileBallParent";
		index = 0;
		while (!(IsGameObjectArrayFull (specialMissileBallParent))) {
			specialMissileBallParent [index] = new GameObject ("SpecialMissileBallParent");
			specialMissileBallParent [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Weapons/weapon02");
			specialMissileBallParent [index].SetActive (false);
			specialMissileBallParent [index].AddComponent<SpecialMissileBallsParent> ();
			specialMissileBallParent [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.specialPowerMissileBallsParent;
			index++;
			yield return null;
		}

		//SpecialMissileBall Load...
		Debug.Log ("LoadingSpecialMissileBall");
		loadingTextMesh.text = "Loading : SpecialMissileBall";
		index = 0;
		while (!(IsGameObjectArrayFull (specialMissileBall))) {
			specialMissileBall [index] = new GameObject ("SpecialMissileBall");
			specialMissileBall [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Weapons/tiny-weapon");
			specialMissileBall [index].AddComponent<CircleCollider2D> ().isTrigger = true;
			specialMissileBall [index].AddComponent<Rigidbody2D> ().isKinematic = true;
			specialMissileBall [index].SetActive (false);
			specialMissileBall [index].AddComponent<SpecialMissileBalls> ();
			specialMissileBall [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.specialPowerMissileBalls;
			index++;
			yield return null;
		}

		//SpecialMissileShieldParent Load...
		Debug.Log ("LoadingSpecialMissileShieldParent");
		loadingTextMesh.text = "Loading : SpecialMissileShieldParent";
		index = 0;
		while (!(IsGameObjectArrayFull (specialMissileShieldParent))) {
			specialMissileShieldParent [index] = new GameObject ("SpecialMissileShieldParent");
			specialMissileShieldParent [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Weapons/weapon01");
			specialMissileShieldParent [index].SetActive (false);
			specialMissileShieldParent [index].AddComponent<SpecialMissileShieldParent> ();
			specialMissileShieldParent [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.specialPowerMissileShieldParent;
			index++;
			yield return null;
		}

		//SpecialMissileShield Load...
		Debug.Log ("LoadingSpecialMissileShield");
		loadingTextMesh.text = "Loading : SpecialMissileShield";
		index = 0;
		while (!(IsGameObjectArrayFull (specialMissileShield))) {
			specialMissileShield [index] = new GameObject ("SpecialMissileShield");
			specialMissileShield [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Weapons/shockwave");
			specialMissileShield [index].AddComponent<CircleCollider2D> ().isTrigger = true;
			specialMissileShield [index].AddComponent<Rigidbody2D> ().isKinematic = true;
			specialMissileShield [index].SetActive (false);
			specialMissileShield [index].AddComponent<SpecialMissileShield> ();
			specialMissileShield [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.specialPowerMissileShield;
			index++;
			yield return null;
		}

		//RockExplosion Load...
		Debug.Log ("LoadingRockExplosion");
		loadingTextMesh.text = "Loading : RockExplosion";
		index = 0;
		while (!(IsGameObjectArrayFull (rockExplosion))) {
			// The explosion stages instantiate a prefab for each slot. Some prefabs feed several
			// pools (BulletHit three, CoinParticle two, Particle Explosion two), but every slot is
			// its own instance.
			rockExplosion [index] = (GameObject)Instantiate (Resources.Load<GameObject> ("Prefab/Particle Explosion"), new Vector3 (0, 0, 0), transform.rotation);
			(rockExplosion [index]).name = "RockExplosion";
			rockExplosion [index].SetActive (false);
			// Every explosion pool sets CommonExplosionScript.lifeTime to 1 on an inactive object,
			// so the value is in place before the script's Awake runs.
			rockExplosion [index].AddComponent<CommonExplosionScript> ().lifeTime = 1;
			index++;
			yield return null;
		}

		//MeteoriteExplosion Load...
		Debug.Log ("LoadingMeteoriteExplosion");
		loadingTextMesh.text = "Loading : MeteoriteExplosion";
		index = 0;
		while (!(IsGameObjectArrayFull (meteoriteExplosion))) {
			meteoriteExplosion [index] = (GameObject)Instantiate (Resources.Load<GameObject> ("Prefab/MeteoriteExplosion"), new Vector3 (0, 0, 0), transform.rotation);
			(meteoriteExplosion [index]).name = "MeteoriteExplosion";
			meteoriteExplosion [index].SetActive (false);
			meteoriteExplosion [index].AddComponent<CommonExplosionScript> ().lifeTime = 1;
			index++;
			yield return null;
		}

		//EnemyExplosion Load...
		Debug.Log ("LoadingEnemyExplosion");
		loadingTextMesh.text = "Loading : EnemyExplosion";
		index = 0;
		while (!(IsGameObjectArrayFull (enemyExplosion))) {
			enemyExplosion [index] = (GameObject)Instantiate (Resources.Load<GameObject> ("Prefab/EnemyExplosion"), new Vector3 (0, 0, 0), transform.rotation);
			(enemyExplosion [index]).name = "EnemyExplosion";
			enemyExplosion [index].SetActive (false);
			enemyExplosion [index].AddComponent<CommonExplosionScript> ().lifeTime = 1;
			index++;
			yield return null;
		}

		//BossExplosion Load...
		Debug.Log ("LoadingBossExplosion");
		loadingTextMesh.text = "Loading : BossExplosion";
		index = 0;
		while (!(IsGameObjectArrayFull (bossExplosion))) {
			bossExplosion [index] = (GameObject)Instantiate (Resources.Load<GameObject> ("Prefab/BossExplosion"), new Vector3 (0, 0, 0), transform.rotation);
			(bossExplosion [index]).name = "BossExplosion";
			bossExplosion [index].SetActive (false);
			bossExplosion [index].AddComponent<CommonExplosionScript> ().lifeTime = 1;
			index++;
			yield return null;
		}

		//BulletExplosion Load...
		Debug.Log ("LoadingBulletExplosion");
		loadingTextMesh.text = "Loading : BulletExplosion";
		index = 0;
		while (!(IsGameObjectArrayFull (bulletExplosion))) {
			bulletExplosion [index] = (GameObject)Instantiate (Resources.Load<GameObject> ("Prefab/BulletHit"), new Vector3 (0, 0, 0), transform.rotation);
			(bulletExplosion [index]).name = "BulletExplosion";
			bulletExplosion [index].SetActive (false);
			bulletExplosion [index].AddComponent<CommonExplosionScript> ().lifeTime = 1;
			index++;
			yield return null;
		}

		//PlayerMissileExplosion Load...
		Debug.Log ("LoadingPlayerMissileExplosion");
		loadingTextMesh.text = "Loading : PlayerMissileExplosion";
		index = 0;
		while (!(IsGameObjectArrayFull (playerMissileExplosion))) {
			playerMissileExplosion [index] = (GameObject)Instantiate (Resources.Load<GameObject> ("Prefab/BulletHit"), new Vector3 (0, 0, 0), transform.rotation);
			(playerMissileExplosion [index]).name = "PlayerMissileExplosion";
			playerMissileExplosion [index].SetActive (false);
			playerMissileExplosion [index].AddComponent<CommonExplosionScript> ().lifeTime = 1;
			index++;
			yield return null;
		}

		//EnemyMissileExplosion Load...
		Debug.Log ("LoadingEnemyMissileExplosion");
		loadingTextMesh.text = "Loading : EnemyMissileExplosion";
		index = 0;
		while (!(IsGameObjectArrayFull (enemyMissileExplosion))) {
			enemyMissileExplosion [index] = (GameObject)Instantiate (Resources.Load<GameObject> ("Prefab/BulletHit"), new Vector3 (0, 0, 0), transform.rotation);
			(enemyMissileExplosion [index]).name = "EnemyMissileExplosion";
			enemyMissileExplosion [index].SetActive (false);
			enemyMissileExplosion [index].AddComponent<CommonExplosionScript> ().lifeTime = 1;
			index++;
			yield return null;
		}

		//CoinExplosion Load...
		Debug.Log ("LoadingCoinExplosion");
		loadingTextMesh.text = "Loading : CoinExplosion";
		index = 0;
		while (!(IsGameObjectArrayFull (coinExplosion))) {
			coinExplosion [index] = (GameObject)Instantiate (Resources.Load<GameObject> ("Prefab/CoinParticle"), new Vector3 (0, 0, 0), transform.rotation);
			(coinExplosion [index]).name = "CoinExplosion";
			coinExplosion [index].SetActive (false);
			coinExplosion [index].AddComponent<CommonExplosionScript> ().lifeTime = 1;
			index++;
			yield return null;
		}

		//GemExplosion Load...
		Debug.Log ("LoadingGemExplosion");
		loadingTextMesh.text = "Loading : GemExplosion";
		index = 0;
		while (!(IsGameObjectArrayFull (gemExplosion))) {
			gemExplosion [index] = (GameObject)Instantiate (Resources.Load<GameObject> ("Prefab/CoinParticle"), new Vector3 (0, 0, 0), transform.rotation);
			(gemExplosion [index]).name = "GemExplosion";
			gemExplosion [index].SetActive (false);
			gemExplosion [index].AddComponent<CommonExplosionScript> ().lifeTime = 1;
			index++;
			yield return null;
		}

		//TentacleExplosion Load...
		Debug.Log ("LoadingTentacleExplosion");
		loadingTextMesh.text = "Loading : TentacleExplosion";
		index = 0;
		while (!(IsGameObjectArrayFull (tentacleExplosion))) {
			tentacleExplosion [index] = (GameObject)Instantiate (Resources.Load<GameObject> ("Prefab/CutPiece"), new Vector3 (0, 0, 0), transform.rotation);
			(tentacleExplosion [index]).name = "TentacleExplosion";
			tentacleExplosion [index].SetActive (false);
			tentacleExplosion [index].AddComponent<CommonExplosionScript> ().lifeTime = 1;
			index++;
			yield return null;
		}

		//MountExplosion Load...
		Debug.Log ("LoadingMountExplosion");
		loadingTextMesh.text = "Loading : MountExplosion";
		index = 0;
		while (!(IsGameObjectArrayFull (mountExplosion))) {
			mountExplosion [index] = (GameObject)Instantiate (Resources.Load<GameObject> ("Prefab/Particle Explosion"), new Vector3 (0, 0, 0), transform.rotation);
			(mountExplosion [index]).name = "MountExplosion";
			mountExplosion [index].SetActive (false);
			mountExplosion [index].AddComponent<CommonExplosionScript> ().lifeTime = 1;
			index++;
			yield return null;
		}

		//OpeningSmokeAnimation Load...
		Debug.Log ("LoadingOpeningSmokeAnimation");
		loadingTextMesh.text = "Loading : OpeningSmokeAnimation";
		index = 0;
		while (!(IsGameObjectArrayFull (openingSmokeAnimation))) {
			openingSmokeAnimation [index] = new GameObject ("OpeningSmokeAnimation");
			openingSmokeAnimation [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("TakeOffSmoke/home-alien2-export20000");
			openingSmokeAnimation [index].AddComponent<Animator> ().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController> ("Animator/TakeOffSmoke");
			openingSmokeAnimation [index].SetActive (false);
			// Both values are set just after the component is added to an inactive object, so they
			// are in place before its Awake runs.
			openingSmokeAnimation [index].AddComponent<CommonExplosionScript> ().lifeTime = 0.0533f;
			openingSmokeAnimation [index].GetComponent<CommonExplosionScript> ().isMoveEnabled = false;
			index++;
			yield return null;
		}

		//PowerUpIcon Load...
		Debug.Log ("LoadingPowerUpIcon");
		loadingTextMesh.text = "Loading : PowerUpIcon";
		index = 0;
		while (!(IsGameObjectArrayFull (powerUpIcon))) {
			powerUpIcon [index] = new GameObject ("PowerUpIcon");
			powerUpIcon [index].AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("PowerUp/P-" + (index + 1));
			// Slots 0 to 3 each get a distinct DisableController type, and their sprites P-1 to
			// P-4 follow index + 1.
			switch (index) {
			case 0:
				powerUpIcon [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.powerUpMissile;
				break;

			case 1:
				powerUpIcon [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.powerUpLaser;
				break;

			case 2:
				powerUpIcon [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.powerUpShotGun;
				break;

			case 3:
				powerUpIcon [index].AddComponent<DisableController> ().gameObjectType = GameObjectType.powerUpHealth;
				break;
			}
			// Unlike the explosions, power-up icons get a trigger collider and body. They reuse
			// CommonExplosionScript with lifeTime 5 and movement turned off.
			powerUpIcon [index].AddComponent<PolygonCollider2D> ().isTrigger = true;
			powerUpIcon [index].AddComponent<Rigidbody2D> ().isKinematic = true;
			powerUpIcon [index].SetActive (false);
			powerUpIcon [index].AddComponent<CommonExplosionScript> ().lifeTime = 5;
			powerUpIcon [index].GetComponent<CommonExplosionScript> ().isMoveEnabled = false;
			index++;
			yield return null;
		}

		//CommonExplosion Load...
		Debug.Log ("LoadingCommonExplosionAudio");
		loadingTextMesh.text = "Loading : CommonExplosionAudio";
		// No yield separates the clip loads, so this whole block runs in one frame. Only the last
		// loading text is therefore drawn, and it stays on screen during the wait below.
		commonExplosion = Resources.Load<AudioClip> ("Audio/Common_Explosion");

		//Meteorite Movement Load...
		Debug.Log ("LoadingMeteoriteMovement");
		loadingTextMesh.text = "Loading : MeteoriteMovementAudio";
		meteoriteMovement = Resources.Load<AudioClip> ("Audio/Meteor_Movement");

		//Bullet Hitting Enemy Ship Load...
		Debug.Log ("LoadingBulletHittingEnemyShip");
		loadingTextMesh.text = "Loading : BulletHittingEnemyShipAudio";
		bulletHittingEnemyShip = Resources.Load<AudioClip> ("Audio/BulletHittinhEnemyShip");

		//Taking Hit Load...
		Debug.Log ("LoadingTakingHitPlayer");
		loadingTextMesh.text = "Loading : TakingHitPlayerAudio";
		takingHitPlayer = Resources.Load<AudioClip> ("Audio/TakingHit");

		//Boss Explosion Load...
		Debug.Log ("LoadingBossExplosionAudio");
		loadingTextMesh.text = "Loading : BossExplosionAudio";
		bossExplosionAudio = Resources.Load<AudioClip> ("Audio/Enemy_MotherShip_Explosion");

		//GameOver Load...
		Debug.Log ("LoadingGameOver");
		loadingTextMesh.text = "Loading : GameOverAudio";
		gameOver = Resources.Load<AudioClip> ("Audio/GameOver");

		//Glass Break Load...
		Debug.Log ("LoadingGlassBreak");
		loadingTextMesh.text = "Loading : GlassBreakingAudio";
		glassBreaking = Resources.Load<AudioClip> ("Audio/Glass_Break");

		//PowerUp Load...
		Debug.Log ("LoadingPowerUp");
		loadingTextMesh.text = "Loading : PowerUpAudio";
		powerUp = Resources.Load<AudioClip> ("Audio/PowerUp");

		//GameMusicLoop Load...
		Debug.Log ("LoadingGameMusicLoop");
		loadingTextMesh.text = "Loading : GameMusicLoop";
		gameMusicLoop = Resources.Load<AudioClip> ("Audio/ScarletMoon_MusicLoop");

		//Laser Load...
		Debug.Log ("LoadingLaserAudio");
		loadingTextMesh.text = "Loading : LaserAudio";
		laserAudio = Resources.Load<AudioClip> ("Audio/SingleLaser_Shot");

		//TentacleExplosion Load...
		Debug.Log ("LoadingTentacleExplosion");
		loadingTextMesh.text = "Loading : TentacleExplosionAudio";
		tentacleExplosionAudio = Resources.Load<AudioClip> ("Audio/Tentacles_Explosion");
		//Collecting Garbage...

		System.GC.Collect ();

		// After a forced garbage collection, waits t seconds (1, as passed by InitializePool)
		// before flagging completion.
		yield return new WaitForSeconds (t);

		// Set before OnLoadComplete is called, so if the animation timer has already finished,
		// this call passes the check.
		isLoadingComplete = true;
		Debug.Log ("Loading Completed");
		OnLoadComplete ();
	}


	/// <summary>
	/// Waits the length of the splash clip, counted from Awake, then sets its flag and tries to
	/// finish. Whichever coroutine finishes second makes the OnLoadComplete call that acts.
	/// </summary>
	IEnumerator AnimationComplete (float t)
	{
		yield return new WaitForSeconds (t);
		isAnimationEnd = true;
		OnLoadComplete ();
	}

	/// <summary>
	/// Each coroutine sets its own flag and then calls this once. Once both have run, only the
	/// later call sees both flags true; that call adds GameControllerScript to this object and
	/// removes the splash objects. The flags are never cleared.
	/// </summary>
	private void OnLoadComplete ()
	{
		if (isLoadingComplete && isAnimationEnd) {
			gameObject.AddComponent<GameControllerScript> ();
			// Only the splash objects are destroyed. The pool object stays with its filled arrays,
			// so the getters keep working.
			Destroy (loadingTextMeshObject);
			Destroy (flashScreen);
		}
	}
}
