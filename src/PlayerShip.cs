/*
 * Drives the player's ship: each frame it fires its active weapons and eases toward the held
 * pointer, clamped to the screen. Trigger contacts apply damage, collect pickups or grant
 * power-ups. A static instance field points at the enabled ship, and weapon calls and power-up
 * changes go through it. OnEnable must run before Update, since it creates the machine gun and
 * sets the shared bullet hit point; OnDisable drops every weapon reference and the static
 * instance.
 */
using UnityEngine;

public class PlayerShip : MonoBehaviour {
	
	/// <summary>
	/// Set by Initialize and cleared by Deallocate; with several ships enabled, the last one
	/// initialized wins.
	/// </summary>
	private static PlayerShip instance;
	
	private IWeapon machineGun;
	
	private IWeapon shotGun;
	
	private IWeapon missile;
	
	private IWeapon laser;
	
	private Vector3 position;
	
	/// <summary>
	/// These three flags are the machine gun's spread level; Initialize and each PowerUp branch
	/// leave exactly one of them true.
	/// </summary>
	private bool isSingleShootEnable;
	
	private bool isDoubleShootEnable;
	
	private bool isTripleShootEnable;
	
	protected void OnEnable() {
		
		Initialize();
		
	}
	
	protected void OnDisable() {
		
		Deallocate();
		
	}
	
	protected void Update() {
		
		Shoot();
		
		Move();
		
	}
	
	private void Initialize() {
		
		instance = this;
		
		position = this.transform.position;
		
		isSingleShootEnable = true; 
		isDoubleShootEnable = false; 
		isTripleShootEnable = false;
		
		// Reads the selected ship index (0 when none was stored) and sets the shared bullet damage
		// from that ship's properties; the shotgun upgrades later subtract from this same base.
		Global.bulletHitPoint = ShipProperties.GetProperty(PlayerPrefs.GetInt("Active_Ship_Key",0), Properties.bulletHitPoint);
		
		// A ship starts with a single-shot machine gun only; shotgun, missile and laser stay null
		// until picked up.
		instance.machineGun = new PlayerMechineGun(this.gameObject, isSingleShootEnable, isDoubleShootEnable, isTripleShootEnable);
		
	}
	
	private void Deallocate() {
		
		// The instance itself is nulled last, because the checks before it go through it.
		if(instance.machineGun != null) {
			
			instance.machineGun = null;
			
		}
		
		if(instance.shotGun != null) {
			
			instance.shotGun = null;
			
		}
		
		if(instance.missile != null) {
			
			instance.missile = null;
			
		}
		
		if(instance.laser != null) {
			
			instance.laser = null;
			
		}
		
		if(instance != null) {
			
			instance = null;
			
		}
		
	}
	
	private void Shoot() {
		
		// Firing needs the primary button or touch held, no pause screen or dialogue object in the
		// scene (each is looked up by name every frame), and the input controller reporting a
		// drag.
		if(Input.GetMouseButton(0) && GameObject.Find("PauseScreenController") == null && GameObject.Find("Dialogue") == null && InputControllerScript.IsDrag()) {
		
			// A shotgun replaces all other fire: while it exists, the other weapons stay silent.
			// Without it, each of the other three that is non-null fires, so a missile or laser
			// fires alongside the machine gun.
			if(instance.shotGun  != null) {
				
				instance.shotGun.Shoot();
				
			}
			else {	
			
				if(instance.machineGun != null) {
					
					instance.machineGun.Shoot();
					
				}
				
				if(instance.missile != null) {
					
					instance.missile.Shoot();
					
				}
				
				if(instance.laser != null) {
					
					instance.laser.Shoot();
					
				}
			
			}
			
		}
		
	}
	
	private void Move() {
		
		// Unlike Shoot, moving also needs a time scale above 0.1, so in a slowed game the ship can
		// still fire but its target stays put.
		if(Input.GetMouseButton(0) && Global.TIME_SCALE > 0.1f && GameObject.Find("PauseScreenController") == null && GameObject.Find("Dialogue") == null && InputControllerScript.IsDrag()) {
			
			position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			
			position.z = 0f;
			
			// Lifts the target by one full sprite height so the ship sits above the finger instead
			// of under it.
			position.y += this.transform.localScale.y * SpriteManager.GetSpriteSize(this.gameObject).y;
			
			// left
			if(position.x - this.transform.localScale.x * SpriteManager.GetSpriteSize(this.gameObject).x / 2f < -Global.SCREEN_SIZE.x) {
				
				// Keeps the left edge (centre minus half the scaled width) at or right of
				// -SCREEN_SIZE.x; with SCREEN_SIZE.x 3 and a ship 1 unit wide, a target at -2.8 is
				// pulled back to -2.5.
				position.x = -Global.SCREEN_SIZE.x + this.transform.localScale.x * SpriteManager.GetSpriteSize(this.gameObject).x / 2f;
				
			}
			
			//right 
			if(position.x + this.transform.localScale.x * SpriteManager.GetSpriteSize(this.gameObject).x / 2f > Global.SCREEN_SIZE.x) {
				
				position.x = Global.SCREEN_SIZE.x - this.transform.localScale.x * SpriteManager.GetSpriteSize(this.gameObject).x / 2f;
				
			}
			
			// down
			if(position.y - this.transform.localScale.y * SpriteManager.GetSpriteSize(this.gameObject).y < -Global.SCREEN_SIZE.y) {
				
				// Because the target is the pointer plus one height, this test stops the pointer
				// at the bottom edge, leaving the ship's centre one full height above it.
				position.y = -Global.SCREEN_SIZE.y + this.transform.localScale.y * SpriteManager.GetSpriteSize(this.gameObject).y;
				
			}
			
			//up
			if(position.y > Global.SCREEN_SIZE.y) {
				
				// Only the centre is capped at the top, so up to half the ship can pass the upper
				// edge.
				position.y = Global.SCREEN_SIZE.y;
				
			}
			
		}
		
		// Runs every frame even without input, so the ship keeps easing toward the last target.
		// With GAME_SPEED 1, TIME_SCALE 1 and a 0.02 s frame, t is 0.06, closing 6% of the gap per
		// frame; a TIME_SCALE of 0 freezes it.
		this.transform.position = Vector3.Lerp(this.transform.position, position, Global.GAME_SPEED * Global.TIME_SCALE * 3f * Time.deltaTime);
		
	}
	
	public void PowerUp(GameObjectType powerUpType) {
		
		switch(powerUpType) {
			
		case GameObjectType.powerUpHealth:
			
			GetComponent<PlayerHealthController>().IncreasePlayerLife(150f);
			
			break;
			
		case GameObjectType.powerUpShotGun: 
			
			// Each shotgun pickup moves up one level: single to double (base minus 15), double to
			// triple (minus 20), and at triple a shotgun is created (minus 25). With a base of 100
			// that gives 85, 80, then 75. The flags stay at triple, so later pickups rebuild the
			// shotgun and reapply the same damage.
			if(!instance.isSingleShootEnable && !instance.isDoubleShootEnable && !instance.isTripleShootEnable) {
				
				instance.isSingleShootEnable = true;
				
				instance.isDoubleShootEnable = false;
				
				instance.isTripleShootEnable = false;
				
				Global.bulletHitPoint = ShipProperties.GetProperty(PlayerPrefs.GetInt("Active_Ship_Key",0), Properties.bulletHitPoint); 
				
				instance.machineGun = new PlayerMechineGun(this.gameObject, isSingleShootEnable, isDoubleShootEnable, isTripleShootEnable);
				
			}
			else if(instance.isSingleShootEnable && !instance.isDoubleShootEnable && !instance.isTripleShootEnable) {
				
				instance.isSingleShootEnable = false;
				
				instance.isDoubleShootEnable = true;
				
				instance.isTripleShootEnable = false;
				
				Global.bulletHitPoint = ShipProperties.GetProperty(PlayerPrefs.GetInt("Active_Ship_Key",0), Properties.bulletHitPoint) - 15f; 
				
				instance.machineGun = new PlayerMechineGun(this.gameObject, isSingleShootEnable, isDoubleShootEnable, isTripleShootEnable);
				
			}
			else if(!instance.isSingleShootEnable && instance.isDoubleShootEnable && !instance.isTripleShootEnable) {
				
				instance.isSingleShootEnable = false;
				
				instance.isDoubleShootEnable = false;
				
				instance.isTripleShootEnable = true;
				
				Global.bulletHitPoint = ShipProperties.GetProperty(PlayerPrefs.GetInt("Active_Ship_Key",0), Properties.bulletHitPoint) - 20f; 
				
				instance.machineGun = new PlayerMechineGun(this.gameObject, isSingleShootEnable, isDoubleShootEnable, isTripleShootEnable);
				
			}
			else if(!instance.isSingleShootEnable && !instance.isDoubleShootEnable && instance.isTripleShootEnable) {
			
				Global.bulletHitPoint = ShipProperties.GetProperty(PlayerPrefs.GetInt("Active_Ship_Key",0), Properties.bulletHitPoint) - 25f; 
			
				instance.shotGun = new PlayerShotGun(instance.gameObject);
			
			}
		
			break;
			
		case GameObjectType.powerUpMissile:
			
			// A missile drops the shotgun and laser but keeps the machine gun, so both fire
			// together; the laser case mirrors this.
			if(instance.shotGun != null) {
				
				instance.shotGun = null;
				
			}
			
			if(instance.laser != null) {
				
				instance.laser = null;
				
			}
			
			instance.missile = new PlayerMissileBase(instance.gameObject);
			
			break;
		
		case GameObjectType.powerUpLaser:
			
			if(instance.shotGun != null) {
				
				instance.shotGun = null;
				
			}
			
			if(instance.missile != null) {
				
				instance.missile = null;
				
			}
			
			instance.laser = new PlayerLaserBase(instance.gameObject);
			
			break;
			
		}
		
	}
	
	protected void OnTriggerEnter2D(Collider2D col) {
		
		// Colliders without a DisableController are ignored; that component's type field chooses
		// the handling.
		if(col.gameObject.GetComponent<DisableController>() != null) {
			
			switch(col.gameObject.GetComponent<DisableController>().gameObjectType) {
				
			// Rock, meteorite and enemy contacts deal 75, 100 and 50 damage and destroy the other
			// object, without the hit sound.
			case GameObjectType.rock:
				
				// decrease health
				gameObject.GetComponent<PlayerHealthController>().DecreaseHealth(75f);
			
				// destroy
				col.gameObject.GetComponent<DisableController>().DestroyOnCollision();
				
				break;
			
			case GameObjectType.meteorite:
				
				// decrease health
				gameObject.GetComponent<PlayerHealthController>().DecreaseHealth(100f);
			
				// destroy
				col.gameObject.GetComponent<DisableController>().DestroyOnCollision();
				
				break;
			
			case GameObjectType.enemy:
				
				// decrease health
				gameObject.GetComponent<PlayerHealthController>().DecreaseHealth(50f);
				
				// destroy
				col.gameObject.GetComponent<DisableController>().DestroyOnCollision();
				
				break;
			
			// Mount, tentacle and boss contacts deal damage but leave the other object alive, so
			// each new trigger entry hits again; mount3 has no effect.
			case GameObjectType.mount1:
				
				AudioController.Play(ObjectPool.GetTakingHitPlayerAudio());
				
				gameObject.GetComponent<PlayerHealthController>().DecreaseHealth(150f);
				
				break;
			
			case GameObjectType.mount2:
				
				AudioController.Play(ObjectPool.GetTakingHitPlayerAudio());
				
				gameObject.GetComponent<PlayerHealthController>().DecreaseHealth(500f);
				
				break;
			
			case GameObjectType.mount3:
				
				break;
			
			case GameObjectType.tentacle:
				
				AudioController.Play(ObjectPool.GetTakingHitPlayerAudio());
				
				gameObject.GetComponent<PlayerHealthController>().DecreaseHealth(500f);
				
				break;
			
			case GameObjectType.disc:
				
				AudioController.Play(ObjectPool.GetTakingHitPlayerAudio());
				
				gameObject.GetComponent<PlayerHealthController>().DecreaseHealth(25f);
				
				col.gameObject.GetComponent<DisableController>().DestroyOnCollision();
				
				break;
			
			case GameObjectType.boss1:
				
				AudioController.Play(ObjectPool.GetTakingHitPlayerAudio());
				
				gameObject.GetComponent<PlayerHealthController>().DecreaseHealth(500f);
				
				break;
			
			case GameObjectType.boss2:
				
				AudioController.Play(ObjectPool.GetTakingHitPlayerAudio());
				
				gameObject.GetComponent<PlayerHealthController>().DecreaseHealth(500f);
				
				break;
			
			case GameObjectType.boss3:
				
				AudioController.Play(ObjectPool.GetTakingHitPlayerAudio());
				
				gameObject.GetComponent<PlayerHealthController>().DecreaseHealth(500f);
				
				break;
			
			case GameObjectType.wormHoleIcon:
				
				EnemyController.CreateWormHole();
				
				col.gameObject.GetComponent<DisableController>().DestroyOnCollision();
				
				break;
			
			case GameObjectType.bulletEnemy:
				
				AudioController.Play(ObjectPool.GetTakingHitPlayerAudio());
				
				gameObject.GetComponent<PlayerHealthController>().DecreaseHealth(25f);
				
				col.gameObject.GetComponent<DisableController>().DestroyOnCollision();
				
				break;
			
			case GameObjectType.enemyMissile1:
				
				AudioController.Play(ObjectPool.GetTakingHitPlayerAudio());
				
				gameObject.GetComponent<PlayerHealthController>().DecreaseHealth(75f);
				
				col.gameObject.GetComponent<DisableController>().DestroyOnCollision();
				
				break;
			
			case GameObjectType.enemyMissile2:
				
				AudioController.Play(ObjectPool.GetTakingHitPlayerAudio());
				
				gameObject.GetComponent<PlayerHealthController>().DecreaseHealth(75f);
				
				col.gameObject.GetComponent<DisableController>().DestroyOnCollision();
				
				break;
				
			case GameObjectType.coin:
				
				// Coins raise the crystal total and gems the gem total, by one per pickup.
				Global.TOTAL_CRYSTAL_COLLECTED += 1;
				
				col.gameObject.GetComponent<DisableController>().DestroyOnCollision();
				
				break;
				
			case GameObjectType.gem:
				
				Global.TOTAL_GEM_COLLECTED += 1;
				
				col.gameObject.GetComponent<DisableController>().DestroyOnCollision();
				
				break;
				
			case GameObjectType.powerUpMissile:
				
				// Each power-up pickup plays its sound, applies PowerUp, then removes the pickup
				// object.
				AudioController.Play(ObjectPool.GetPowerUpAudio());
				
				PowerUp(GameObjectType.powerUpMissile);
				
				col.gameObject.GetComponent<DisableController>().DestroyOnCollision();
				
				break;
				
			case GameObjectType.powerUpLaser:
				
				AudioController.Play(ObjectPool.GetPowerUpAudio());
				
				PowerUp(GameObjectType.powerUpLaser);
				
				col.gameObject.GetComponent<DisableController>().DestroyOnCollision();
				
				break;
				
			case GameObjectType.powerUpShotGun:
				
				AudioController.Play(ObjectPool.GetPowerUpAudio());
				
				PowerUp(GameObjectType.powerUpShotGun);
				
				col.gameObject.GetComponent<DisableController>().DestroyOnCollision();
				
				break;
				
			case GameObjectType.powerUpHealth:
				
				AudioController.Play(ObjectPool.GetPowerUpAudio());
				
				PowerUp(GameObjectType.powerUpHealth);
				
				col.gameObject.GetComponent<DisableController>().DestroyOnCollision();
				
				break;
				
			}
			
		}
		
	}
	
}
