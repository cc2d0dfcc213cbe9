using UnityEngine;

/// <summary>
/// Per-object lifecycle for the shooter: disables this object when it leaves the play area, on the
/// global destroy event, when health runs out, or on collision, with effects chosen by
/// gameObjectType. Objects are switched off with SetActive(false), never destroyed, so pooled
/// objects can be reused.
/// </summary>
public class DisableController : MonoBehaviour
{
    /// <summary>
    /// Selects the branch taken in every switch below. A type with no case in a given method makes
    /// that method do nothing for it; for example, a tentacle never leaves by the border check, and
    /// a coin does nothing in DestroyOutOfHealth.
    /// </summary>
    public GameObjectType gameObjectType;


    /// <summary>
    /// The subscription follows the active state. Each time a pooled object is re-enabled it
    /// subscribes again, and OnDisable removes it, so an object never has two handlers attached.
    /// </summary>
    protected void OnEnable ()
    {
        EventManager.OnDestroyEvent += HandleOnDestroyEvent;
    }

    /// <summary>
    /// Must stay paired with OnEnable. Without the unsubscribe, an inactive pooled object would
    /// still receive the destroy event, and re-enabling it would attach a second handler.
    /// </summary>
    protected void OnDisable ()
    {
        EventManager.OnDestroyEvent -= HandleOnDestroyEvent;
    }

    /// <summary>
    /// Raised for a global clear-out. Disabling here also runs OnDisable, which unsubscribes this
    /// handler.
    /// </summary>
    private void HandleOnDestroyEvent ()
    {
        gameObject.SetActive (false);
    }

    // Use this for initialization
    void Start ()
    {
    
    }

    // Update is called once per frame
    void Update ()
    {
        // Runs every frame while the object is active. Once an object is disabled, Update stops,
        // so the check does not repeat after it leaves.
        DestroyBeyondBorderLimit ();
    }

    /// <summary>
    /// Each type has its own margin past the screen edge. Global.SCREEN_SIZE is used as a
    /// half-extent, so the visible range is -SCREEN_SIZE to +SCREEN_SIZE on each axis. Sprite-based
    /// types wait until their top edge has passed the bottom. For example, with y = -12, scale 1,
    /// sprite height 4 and SCREEN_SIZE.y = 10, the top edge is -12 + 2 = -10, which is at or below
    /// -10, so the object is disabled.
    /// </summary>
    void DestroyBeyondBorderLimit ()
    {
        switch (this.gameObjectType) {
            case GameObjectType.rock:
                //Destroy if lower border is reached
                if ((transform.position.y + (transform.localScale.y * SpriteManager.GetSpriteSize (this.gameObject).y) / 2) <= -Global.SCREEN_SIZE.y)
                    gameObject.SetActive (false);                
                break;
            // Player bullets only travel upward, so only the top edge is tested, with no margin. A
            // bullet that drifts sideways or downward is never disabled by this check.
            case GameObjectType.bulletPlayer:
                //Destroy if upper border is reached
                if (transform.position.y > Global.SCREEN_SIZE.y)
                    gameObject.SetActive (false);
                break;
            // Uses a fixed 5-unit margin instead of the sprite size, so a meteorite is disabled
            // once its centre is more than 5 units below the bottom edge.
            case GameObjectType.meteorite:
                //Destroy if lower border is reached
                if ((transform.position.y + 5) < -Global.SCREEN_SIZE.y)
                    gameObject.SetActive (false); 
                break;
            case GameObjectType.shadedBg:
                //Destroy if lower border is reached
                if ((transform.position.y + (transform.localScale.y * SpriteManager.GetSpriteSize (this.gameObject).y) / 2) <= -Global.SCREEN_SIZE.y)
                    gameObject.SetActive (false); 
                break;
            case GameObjectType.dottedBg:
                //Destroy if lower border is reached
                if ((transform.position.y + (transform.localScale.y * SpriteManager.GetSpriteSize (this.gameObject).y) / 2) <= -Global.SCREEN_SIZE.y)
                    gameObject.SetActive (false); 
                break;
            case GameObjectType.mainBg:
                //Destroy if lower border is reached
                if ((transform.position.y + (transform.localScale.y * SpriteManager.GetSpriteSize (this.gameObject).y) / 2) <= -Global.SCREEN_SIZE.y)
                    gameObject.SetActive (false); 
                break;
            // Enemies can move in any direction, so all four edges are tested with a 3-unit
            // margin. An enemy that spawns more than 3 units outside the screen is disabled on its
            // first frame.
            case GameObjectType.enemy:
                if ((transform.position.y + 3) <= -Global.SCREEN_SIZE.y ||
                    (transform.position.y - 3) >= Global.SCREEN_SIZE.y ||
                    (transform.position.x + 3) <= -Global.SCREEN_SIZE.x ||
                    (transform.position.x - 3) >= Global.SCREEN_SIZE.x)
                    gameObject.SetActive (false); 
                break;
            // Uses the same four-edge, 3-unit margin as enemies, because bullets that were
            // detached from a dead enemy keep moving on their own.
            case GameObjectType.bulletEnemy:
                if ((transform.position.y + 3) <= -Global.SCREEN_SIZE.y ||
                    (transform.position.y - 3) >= Global.SCREEN_SIZE.y ||
                    (transform.position.x + 3) <= -Global.SCREEN_SIZE.x ||
                    (transform.position.x - 3) >= Global.SCREEN_SIZE.x)
                    gameObject.SetActive (false); 
                break;
            case GameObjectType.mount1:
                //Destroy if lower border is reached
                if ((transform.position.y + (transform.localScale.y * SpriteManager.GetSpriteSize (this.gameObject).y) / 2) <= -Global.SCREEN_SIZE.y)
                    gameObject.SetActive (false); 
                break;
            case GameObjectType.mount2:
                //Destroy if lower border is reached
                if ((transform.position.y + (transform.localScale.y * SpriteManager.GetSpriteSize (this.gameObject).y) / 2) <= -Global.SCREEN_SIZE.y)
                    gameObject.SetActive (false); 
                break;
            // The tentacle is unparented before the mount is disabled. Because it is disabled
            // separately, it returns to its pool as a root object rather than staying attached to
            // an inactive mount.
            case GameObjectType.mount3:
                //Destroy if lower border is reached
                if ((transform.position.y + (transform.localScale.y * SpriteManager.GetSpriteSize (this.gameObject).y) / 2) <= -Global.SCREEN_SIZE.y) {
                    //Tentacle will be removed from mount3
                    if (transform.GetChild (0) != null) {
                        // GetChild(0) requires at least one child; a mount3 with no children will
                        // fail here, because the null test that guards this call cannot catch that
                        // case.
                        GameObject tentacle = transform.GetChild (0).gameObject;
                        tentacle.transform.parent = null;
                        tentacle.SetActive (false);   
                    }

                    gameObject.SetActive (false); 
                }
                break;
            case GameObjectType.tentacleCut:
                //Destroy if lower border is reached
                if ((transform.position.y + (transform.localScale.y * SpriteManager.GetSpriteSize (this.gameObject).y) / 2) <= -Global.SCREEN_SIZE.y)
                    gameObject.SetActive (false); 
                break;
            case GameObjectType.coin:
                //Destroy if lower border is reached
                if ((transform.position.y + (transform.localScale.y * SpriteManager.GetSpriteSize (this.gameObject).y) / 2) <= -Global.SCREEN_SIZE.y)
                    gameObject.SetActive (false);
                break;
            case GameObjectType.gem:
                //Destroy if lower border is reached
                if ((transform.position.y + (transform.localScale.y * SpriteManager.GetSpriteSize (this.gameObject).y) / 2) <= -Global.SCREEN_SIZE.y)
                    gameObject.SetActive (false);
                break;
            case GameObjectType.boss1:
                //Destroy if lower border is reached
                if ((transform.position.y + (transform.localScale.y * SpriteManager.GetSpriteSize (this.gameObject).y) / 2) <= -Global.SCREEN_SIZE.y)
                    gameObject.SetActive (false);
                break;
            case GameObjectType.boss2:
                //Destroy if lower border is reached
                if ((transform.position.y + (transform.localScale.y * SpriteManager.GetSpriteSize (this.gameObject).y) / 2) <= -Global.SCREEN_SIZE.y)
                    gameObject.SetActive (false);
                break;
            case GameObjectType.boss3:
                //Destroy if lower border is reached
                if ((transform.position.y + (transform.localScale.y * SpriteManager.GetSpriteSize (this.gameObject).y) / 2) <= -Global.SCREEN_SIZE.y)
                    gameObject.SetActive (false);
                break;
            case GameObjectType.wormHoleBg:
                //Destroy if lower border is reached
                if ((transform.position.y + (transform.localScale.y * SpriteManager.GetSpriteSize (this.gameObject).y) / 2) <= -Global.SCREEN_SIZE.y)
                    gameObject.SetActive (false);
                break;
            // Homing or angled projectiles can leave by any edge. The margin is 2 units for
            // missiles and 1 unit for discs and missile balls.
            case GameObjectType.missilePlayer:
                //if upper/lower, left/right border is crossed
                if ((transform.position.y + 2) <= -Global.SCREEN_SIZE.y ||
                    (transform.position.y - 2) >= Global.SCREEN_SIZE.y ||
                    (transform.position.x + 2) <= -Global.SCREEN_SIZE.x ||
                    (transform.position.x - 2) >= Global.SCREEN_SIZE.x)
                    gameObject.SetActive (false);
                break;
            case GameObjectType.disc:
                //if upper/lower, left/right border is crossed
                if ((transform.position.y + 1f) <= -Global.SCREEN_SIZE.y ||
                    (transform.position.y - 1f) >= Global.SCREEN_SIZE.y ||
                    (transform.position.x + 1f) <= -Global.SCREEN_SIZE.x ||
                    (transform.position.x - 1f) >= Global.SCREEN_SIZE.x)
                    gameObject.SetActive (false);
                break;
            case GameObjectType.specialPowerMissileBalls:
                //if upper/lower, left/right border is crossed
                if ((transform.position.y + 1f) <= -Global.SCREEN_SIZE.y ||
                    (transform.position.y - 1f) >= Global.SCREEN_SIZE.y ||
                    (transform.position.x + 1f) <= -Global.SCREEN_SIZE.x ||
                    (transform.position.x - 1f) >= Global.SCREEN_SIZE.x)
                    gameObject.SetActive (false);
                break;
            case GameObjectType.enemyMissile1:
                //if upper/lower, left/right border is crossed
                if ((transform.position.y + 2f) <= -Global.SCREEN_SIZE.y ||
                    (transform.position.y - 2f) >= Global.SCREEN_SIZE.y ||
                    (transform.position.x + 2f) <= -Global.SCREEN_SIZE.x ||
                    (transform.position.x - 2f) >= Global.SCREEN_SIZE.x)
                    gameObject.SetActive (false);
                break;
            case GameObjectType.enemyMissile2:
                //if upper/lower, left/right border is crossed
                if ((transform.position.y + 2f) <= -Global.SCREEN_SIZE.y ||
                    (transform.position.y - 2f) >= Global.SCREEN_SIZE.y ||
                    (transform.position.x + 2f) <= -Global.SCREEN_SIZE.x ||
                    (transform.position.x - 2f) >= Global.SCREEN_SIZE.x)
                    gameObject.SetActive (false);
                break;
        }
    }

    //Destroy Gameobject if health completely depletes
    public void DestroyOutOfHealth ()
    {
        // Called when health reaches zero. Types with no case here, such as coin or bulletPlayer,
        // are left active by this method.
        switch (this.gameObjectType) {
            case GameObjectType.rock:
                //Play explosion audio
                EventManager.CallPlayAudioSourceEvent (Resources.Load<AudioClip> ("Audio/Common_Explosion"), false);

                //Get rock explosion from pool
                GameObject rockexplosion = ObjectPool.GetRockExplosion ();
                //if reference is not null, set position and make it active
                if (rockexplosion != null) {
                    rockexplosion.transform.position = transform.position;
                    rockexplosion.SetActive (true);
                }
                //Play common explosion audio
                AudioController.Play (ObjectPool.GetCommonExplosionAudio ());
                //Give user reward
                CoinController.CreateCoins (gameObject.transform.position, 1);
                //Disable gameobject
                gameObject.SetActive (false); 
                break;
            // Uses the same effects and single-coin reward as a rock; it reuses the rockexplosion
            // local declared in the rock case, which is allowed because switch cases share one
            // scope.
            case GameObjectType.rockCluster:
                //Play explosion audio
                EventManager.CallPlayAudioSourceEvent (Resources.Load<AudioClip> ("Audio/Common_Explosion"), false);

                //Get rock explosion from pool
                rockexplosion = ObjectPool.GetRockExplosion ();
                //if reference is not null, set position and make it active
                if (rockexplosion != null) {
                    rockexplosion.transform.position = transform.position;
                    rockexplosion.SetActive (true);
                }
                //Play common explosion audio
                AudioController.Play (ObjectPool.GetCommonExplosionAudio ());
                //Give user reward
                CoinController.CreateCoins (gameObject.transform.position, 1);
                //Disable gameobject
                gameObject.SetActive (false);
                break;
            case GameObjectType.meteorite:
                //Play explosion audio
                EventManager.CallPlayAudioSourceEvent (Resources.Load<AudioClip> ("Audio/Common_Explosion"), false);

                //Get meteorite explosion from pool
                GameObject meteoriteExplosion = ObjectPool.GetMeteoriteExplosion ();
                //if reference is not null, set position and make it active
                if (meteoriteExplosion != null) {
                    meteoriteExplosion.transform.position = transform.position;
                    meteoriteExplosion.SetActive (true);
                }
                //Play common explosion audio
                AudioController.Play (ObjectPool.GetCommonExplosionAudio ());
                //Give user reward
                CoinController.CreateCoins (transform.position, Random.Range (10, 25), 2f);
                //Disable gameobject
                gameObject.SetActive (false);
                break;
            case GameObjectType.enemy:
                //Play explosion audio
                EventManager.CallPlayAudioSourceEvent (Resources.Load<AudioClip> ("Audio/Common_Explosion"), false);

                //Get enemy explosion from pool
                GameObject enemyExplosion = ObjectPool.GetEnemyExplosion ();
                //if reference is not null, set position and make it active
                if (enemyExplosion != null) {
                    enemyExplosion.transform.position = transform.position;
                    enemyExplosion.SetActive (true);
                }

                //Play common explosion audio
                AudioController.Play (ObjectPool.GetCommonExplosionAudio ());

                //Bullets don't get destroyed if it comes from enemies, so that it can move when enemy is died.
                if (gameObject.transform.childCount > 0) {
                    gameObject.transform.GetChild (0).gameObject.transform.parent = null; 
                }   

                //Give user reward
                CoinController.CreateCoins (transform.position, 1);

                //Increment total number of enemies killed. Just to check achievements and stats
                Global.TOTAL_ENEMY_KILLED++;

                //Disable gameobject
                gameObject.SetActive (false); 
                break;
            case GameObjectType.tentacle:
                //Play tentacle explosion
                EventManager.CallPlayAudioSourceEvent (Resources.Load<AudioClip> ("Audio/Tentacles_Explosion"), false);
                // Unlike the other cases, the pooled objects here are used without a null test, so
                // an empty pool will throw.
                GameObject tentacleExpl = ObjectPool.GetTentacleExplosion ();
                // The explosion is placed one unit below the tentacle.
                tentacleExpl.transform.position = transform.position + Vector3.up * -1;

                // Enable tentacle hit after destroy
                GameObject tentacleHit = ObjectPool.GetTentacleHit ();
                // The object is parented to the mount before the local scale is copied, so the
                // tentacle's local scale means the same thing in the mount's space. The tentacle
                // hit stays attached to the mount.
                tentacleHit.transform.parent = transform.parent;
                tentacleHit.transform.localScale = transform.localScale;
                tentacleHit.transform.position = transform.position;

                // Enable tentacle cut after destroy
                GameObject tentacleCut = ObjectPool.GetTentacleCut ();
                tentacleCut.transform.parent = transform.parent;
                tentacleCut.transform.localScale = transform.localScale;
                tentacleCut.transform.position = transform.position;
                // The tentacle cut is unparented after being placed, so it keeps its world
                // position and scrolls independently of the mount.
                tentacleCut.transform.parent = null;

                //Enable gameobject 
                tentacleCut.SetActive (true);
                tentacleExpl.SetActive (true);
                tentacleHit.SetActive (true);

                //Enable movement of mount
                transform.parent.gameObject.GetComponent<Mount3> ().EnableMove ();
                transform.parent = null;

                //Play tentacle explosion audio 
                AudioController.Play (ObjectPool.GetTentacleExplosionAudio ());

                //Give user reward
                CoinController.CreateCoins (transform.position, Random.Range (15, 30), 3f);

                //Disable main tentacle
                gameObject.SetActive (false);
                break;
            case GameObjectType.mount2:
                EventManager.CallPlayAudioSourceEvent (Resources.Load<AudioClip> ("Audio/Common_Explosion"), false);

                //Get mount explosion
                GameObject mountExplosion = ObjectPool.GetMountExplosion ();
                //if reference is not null, set position and make it active
                if (mountExplosion != null) {
                    mountExplosion.transform.position = transform.position;
                    mountExplosion.SetActive (true);
                }

                // Destroying a mount2 replaces it with a mount3 at the same position and scale.
                // That mount3 later carries the tentacle handled in the tentacle case. The pooled
                // object is used without a null test.
                GameObject m3 = ObjectPool.GetMount (3);
                m3.transform.localScale = transform.localScale;
                m3.transform.position = transform.position;
                m3.SetActive (true);

                //Play common explosion audio
                AudioController.Play (ObjectPool.GetCommonExplosionAudio ());

                //Give user reward
                CoinController.CreateCoins (transform.position, Random.Range (15, 30), 3f);

                //Disable gameobject
                gameObject.SetActive (false); 
                break;
            // Boss1 gives no coins, does not count toward TOTAL_BOSSES_KILLED and does not open
            // the pre worm hole, unlike boss2 and boss3.
            case GameObjectType.boss1:
                EventManager.CallPlayAudioSourceEvent (Resources.Load<AudioClip> ("Audio/Enemy_MotherShip_Explosion"), false);

                GameObject bossexplosion = ObjectPool.GetBossExplosion ();
                //if reference is not null, set position and make it active
                if (bossexplosion != null) {
                    bossexplosion.transform.position = transform.position;
                    bossexplosion.SetActive (true);
                }

                //Play boss explosion audio
                AudioController.Play (ObjectPool.GetBossExplosionAudio ());

                //Disable gameobject
                gameObject.SetActive (false);
                break;
            case GameObjectType.boss2:
                EventManager.CallPlayAudioSourceEvent (Resources.Load<AudioClip> ("Audio/Enemy_MotherShip_Explosion"), false);

                GameObject bossexplosion1 = ObjectPool.GetBossExplosion ();
                //if reference is not null, set position and make it active
                if (bossexplosion1 != null) {
                    bossexplosion1.transform.position = transform.position;
                    bossexplosion1.SetActive (true);
                }

                //Enable pre worm hole
                EnemyController.CreatePreWormHole ();

                //Increment total number of boss killed. Just to check achievements and stats
                Global.TOTAL_BOSSES_KILLED++;

                //Give user reward
                CoinController.CreateCoins (transform.position, Random.Range (15, 30), 3f);

                //Play boss explosion audio
                AudioController.Play (ObjectPool.GetBossExplosionAudio ());

                //Disable gameobject
                gameObject.SetActive (false);
                break;
            case GameObjectType.boss3:
                EventManager.CallPlayAudioSourceEvent (Resources.Load<AudioClip> ("Audio/Enemy_MotherShip_Explosion"), false);

                GameObject bossexplosion2 = ObjectPool.GetBossExplosion ();
                //if reference is not null, set position and make it active
                if (bossexplosion2 != null) {
                    bossexplosion2.transform.position = transform.position;
                    bossexplosion2.SetActive (true);
                }

                //Enable pre worm hole
                EnemyController.CreatePreWormHole ();

                //Increment total number of boss killed. Just to check achievements and stats
                Global.TOTAL_BOSSES_KILLED++;

                //Play boss explosion audio
                AudioController.Play (ObjectPool.GetBossExplosionAudio ());

                //Give user reward
                CoinController.CreateCoins (transform.position, Random.Range (15, 30), 3f);

                //Disable gameobject
                gameObject.SetActive (false);
                break;
            // A disc disappears silently, with no effects.
            case GameObjectType.disc:
                //Disable gameobject
                gameObject.SetActive (false);
                break;
            case GameObjectType.player:
                GameObject bullet = ObjectPool.GetBulletExplosion ();
                //if reference is not null, set position and make it active
                if (bullet != null) {
                    bullet.transform.position = transform.position;
                    bullet.SetActive (true);
                }

                //Disable gameobject
                gameObject.SetActive (false); 
                break;
            case GameObjectType.enemyMissile2:
                //Disable gameobject
                gameObject.SetActive (false); 
                break;
        }
    }

    //Destroy gameobject if it collides with other objects
    public void DestroyOnCollision ()
    {
        // Called when the object collides. Unlike DestroyOutOfHealth, nothing here gives coins or
        // counts kills, and only the rock, rockCluster, meteorite and enemy cases play audio.
        switch (this.gameObjectType) {
            case GameObjectType.bulletPlayer:
                GameObject bulletexplosion = ObjectPool.GetBulletExplosion ();
                //if reference is not null, set position and make it active
                if (bulletexplosion != null) {
                    bulletexplosion.transform.position = transform.position;
                    bulletexplosion.SetActive (true);
                }
                gameObject.SetActive (false);
                break;
            case GameObjectType.rock:
                GameObject rockexplosion = ObjectPool.GetRockExplosion ();
                //if reference is not null, set position and make it active
                if (rockexplosion != null) {
                    rockexplosion.transform.position = transform.position;
                    rockexplosion.SetActive (true);
                }

                //Play common explosion audio
                AudioController.Play (ObjectPool.GetCommonExplosionAudio ());

                gameObject.SetActive (false);
                break;
            case GameObjectType.rockCluster:
                rockexplosion = ObjectPool.GetRockExplosion ();
                //if reference is not null, set position and make it active
                if (rockexplosion != null) {
                    rockexplosion.transform.position = transform.position;
                    rockexplosion.SetActive (true);
                }

                //Play common explosion audio
                AudioController.Play (ObjectPool.GetCommonExplosionAudio ());

                gameObject.SetActive (false);
                break;
            case GameObjectType.meteorite:
                GameObject meteoriteExplosion = ObjectPool.GetMeteoriteExplosion ();
                //if reference is not null, set position and make it active
                if (meteoriteExplosion != null) {
                    meteoriteExplosion.transform.position = transform.position;
                    meteoriteExplosion.SetActive (true);
                }
                //Play common explosion audio
                AudioController.Play (ObjectPool.GetCommonExplosionAudio ());
                gameObject.SetActive (false);
                break;
            case GameObjectType.enemy:
                GameObject enemyexplosion = ObjectPool.GetEnemyExplosion ();
                //if reference is not null, set position and make it active
                if (enemyexplosion != null) {
                    enemyexplosion.transform.position = transform.position;
                    enemyexplosion.SetActive (true);
                }
                //Play common explosion audio
                AudioController.Play (ObjectPool.GetCommonExplosionAudio ());
                gameObject.SetActive (false);
                break;
            case GameObjectType.bulletEnemy:
                GameObject bulletexplosion1 = ObjectPool.GetBulletExplosion ();
                //if reference is not null, set position and make it active
                if (bulletexplosion1 != null) {
                    bulletexplosion1.transform.position = transform.position;
                    bulletexplosion1.SetActive (true);
                }
                gameObject.SetActive (false);
                break;
            // Picking up a coin checks the active power-up before the coin is disabled.
            case GameObjectType.coin:
                GameObject coinexplosion = ObjectPool.GetCoinExplosion ();
                //if reference is not null, set position and make it active
                if (coinexplosion != null) {
                    coinexplosion.transform.position = transform.position;
                    coinexplosion.SetActive (true);
                }

                //Check active power up
                GamePlayController.CheckActivePowerUp ();

                gameObject.SetActive (false);
                break;
            case GameObjectType.gem:
                GameObject gemexplosion = ObjectPool.GetGemExplosion ();
                //if reference is not null, set position and make it active
                if (gemexplosion != null) {
                    gemexplosion.transform.position = transform.position;
                    gemexplosion.SetActive (true);
                }
                gameObject.SetActive (false);
                break;
            // All power-up pickups reuse the coin explosion effect.
            case GameObjectType.powerUpLaser:
                GameObject coinexplosion1 = ObjectPool.GetCoinExplosion ();
                //if reference is not null, set position and make it active
                if (coinexplosion1 != null) {
                    coinexplosion1.transform.position = transform.position;
                    coinexplosion1.SetActive (true);
                }
                gameObject.SetActive (false);
                break;
            case GameObjectType.powerUpMissile:
                GameObject coinexplosion2 = ObjectPool.GetCoinExplosion ();
                //if reference is not null, set position and make it active
                if (coinexplosion2 != null) {
                    coinexplosion2.transform.position = transform.position;
                    coinexplosion2.SetActive (true);
                }
                gameObject.SetActive (false);
                break;
            case GameObjectType.powerUpShotGun:
                GameObject coinexplosion3 = ObjectPool.GetCoinExplosion ();
                //if reference is not null, set position and make it active
                if (coinexplosion3 != null) {
                    coinexplosion3.transform.position = transform.position;
                    coinexplosion3.SetActive (true);
                }
                gameObject.SetActive (false);
                break;
            case GameObjectType.powerUpHealth:
                GameObject coinexplosion4 = ObjectPool.GetCoinExplosion ();
                //if reference is not null, set position and make it active
                if (coinexplosion4 != null) {
                    coinexplosion4.transform.position = transform.position;
                    coinexplosion4.SetActive (true);
                }
                gameObject.SetActive (false);
                break;
            case GameObjectType.missilePlayer:
                GameObject missileexplosion = ObjectPool.GetBulletExplosion ();
                //if reference is not null, set position and make it active
                if (missileexplosion != null) {
                    missileexplosion.transform.position = transform.position;
                    missileexplosion.SetActive (true);
                }
                gameObject.SetActive (false);
                break;
            case GameObjectType.disc:
                //Disable gameObject
                gameObject.SetActive (false);
                break;
            // The icon's parent is disabled first, which also deactivates the icon in the
            // hierarchy. The icon is then disabled itself, so its own active flag is off when the
            // parent is reused.
            case GameObjectType.wormHoleIcon:
                //Disable wormhole
                if (gameObject.transform.parent != null)
                    gameObject.transform.parent.gameObject.SetActive (false);

                //Disable gameobject
                gameObject.SetActive (false);
                break;
            case GameObjectType.enemyMissile1:
                GameObject bulletexplosion2 = ObjectPool.GetBulletExplosion ();
                //if reference is not null, set position and make it active
                if (bulletexplosion2 != null) {
                    bulletexplosion2.transform.position = transform.position;
                    bulletexplosion2.SetActive (true);
                }
                gameObject.SetActive (false);
                break;
            case GameObjectType.enemyMissile2:
                GameObject bulletexplosion3 = ObjectPool.GetBulletExplosion ();
                //if reference is not null, set position and make it active
                if (bulletexplosion3 != null) {
                    bulletexplosion3.transform.position = transform.position;
                    bulletexplosion3.SetActive (true);
                }

                //Disable gameobject
                gameObject.SetActive (false); 
                break;
        }
    }
}
