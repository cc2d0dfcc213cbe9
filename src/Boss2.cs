using System.Collections;
using UnityEngine;

/// <summary>
/// Controller for Boss 2 enemy
/// </summary>
public class Boss2 : MonoBehaviour
{
    #region Private Variables
    /// <summary>
    /// Position of the boss
    /// </summary>
    private Vector3 position = new Vector3();

    /// <summary>
    /// Timer that delays the shooting
    /// </summary>
    private Timer shootTimer;

    /// <summary>
    /// Timer that delays the missile shoot
    /// </summary>
    private Timer missileTimer;

    /// <summary>
    /// Timer that delays guard enemy generation
    /// </summary>
    private Timer guardEnemyGenerationTimer;


    /// <summary>
    /// Boss weapon
    /// </summary>
    private IBossWeapon weapon;
    #endregion



    #region Monobehaviour Callbacks
    /// <summary>
    /// This function is called when the object becomes enabled and active.
    /// </summary>
    protected void OnEnable()
    {
        //Initialize variables
        position = new Vector3(0.0f, Global.SCREEN_SIZE.y * 0.8f, 0.0f);
        // Machine-gun bursts start whenever this limit is reached, until the guard phase clears
        // this timer.
        shootTimer = new Timer(0.5f);
        // Missile volleys keep firing through the guard phase, because nothing clears this timer.
        missileTimer = new Timer(3.0f);
        // When this limit is first reached, the boss switches from machine gun to guard spawning.
        guardEnemyGenerationTimer = new Timer(20.0f);
        weapon = new BossMachineGun(this.gameObject);
    }


    /// <summary>
    /// This function is called when the behaviour becomes disabled or inactive.
    /// </summary>
    protected void OnDisable()
    {
        // OnEnable recreates all three timers and the weapon, so clearing here only matters while
        // disabled.
        if (shootTimer != null)
        {
            shootTimer = null;
        }

        if (weapon != null)
        {
            weapon = null;
        }
    }


    /// <summary>
    /// Update is called every frame, if the MonoBehaviour is enabled.
    /// </summary>
    protected void Update()
    {
        Move();
        // ShootMissile runs even without a player. Missiles are then launched with whatever
        // rotation they already had.
        ShootMissile();
    }
    #endregion



    #region Private Methods
    /// <summary>
    /// Moves the boss towards position with delay
    /// </summary>
    private void Move()
    {
        if (GameObject.Find("Player") != null)
        {      
            //Always aim for player
            position.x = -GameObject.Find("Player").transform.position.x;
            position.y = Global.SCREEN_SIZE.y * 0.8f;
            position.z = 0.0f;

            //Shoot this gun
            if (shootTimer != null && shootTimer.isTimerLimitReached())
            {
                // Each reached limit starts a separate Shoot coroutine, independent of earlier
                // ones.
                StartCoroutine(Shoot());
            }
               
            //Spawn guards when timer is reached
            if (guardEnemyGenerationTimer != null && guardEnemyGenerationTimer.isTimerLimitReached())
            {
                // The first time the limit is reached, shootTimer still exists. The machine gun is
                // then stopped and the guard timer is replaced with a 0.6 limit.
                if (shootTimer != null)
                {
                    shootTimer = null;
                    // The replacement happens only while shootTimer exists, so only once per
                    // enable. After that, guards spawn at every reached limit.
                    guardEnemyGenerationTimer = new Timer(0.6f);
                }    
                // This is also called on the first reached limit, not only on the shorter 0.6
                // cycle.
                EnemyController.CreateGuardEnemies();
            }

            //Rotate this boss towards player
            float dx = this.transform.position.x - GameObject.Find("Player").transform.position.x;
            float dy = this.transform.position.y - GameObject.Find("Player").transform.position.y;
            // With the player straight below, dx is 0, the angle is 0, and the boss turns toward z
            // rotation 0.
            float angle = Mathf.Atan2(dx, dy) * 180.0f / Mathf.PI;
            // With TIME_SCALE 1 and deltaTime 0.02, the factor is 0.01 of the remaining turn per
            // frame.
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0, 0, -angle)), 0.5f * Global.TIME_SCALE * Time.deltaTime);

            //Translate
            transform.position = Vector3.Lerp(this.transform.position, position, 0.5f * Global.TIME_SCALE * Time.deltaTime);
        }
    }


    /// <summary>
    /// Shoots Missile
    /// </summary>
    private void ShootMissile()
    {
        //Add rotation to the prayer and fire
        if (missileTimer != null && missileTimer.isTimerLimitReached())
        {
            //Create random number of missiles
            int randomNumberOfMissiles = Random.Range(2, 6);
            // The integer Random.Range excludes its upper bound, so a volley has 2 to 5 missiles.
            for (int indexI = 0; indexI < randomNumberOfMissiles; indexI++)
            {
                //Fetch and initialize enemy bullet1 object from pool
                GameObject tmpGameObject = ObjectPool.GetEnemyMissile1();

                // The pool can return null. That missile is skipped and the loop continues.
                if (tmpGameObject != null)
                {
                    //Initialize position and rotation
                    tmpGameObject.transform.localScale = this.transform.localScale * 0.8f;
                    // The position must be set before aiming, because dx and dy are taken from the
                    // missile's position.
                    tmpGameObject.transform.position = this.transform.position;

                    //Calculate player dir and aim
                    if (GameObject.Find("Player") != null)
                    {
                        // Here dx is player minus missile, the reverse of Move and Shoot, which is
                        // why the angle is negated below.
                        float dx = GameObject.Find("Player").transform.position.x - tmpGameObject.transform.position.x;
                        float dy = GameObject.Find("Player").transform.position.y - tmpGameObject.transform.position.y;
                        float angle = Mathf.Atan2(dx, dy) * 180.0f / Mathf.PI;
                        // The spread is plus or minus 10 degrees. An angle of 30 gives a z
                        // rotation between -40 and -20.
                        tmpGameObject.transform.eulerAngles = new Vector3(0.0f, 0.0f, UnityEngine.Random.Range(-angle - 10.0f, -angle + 10.0f));
                    }

                    //Activate gameobject
                    tmpGameObject.SetActive(true);
                }
            }
        }
    }


    /// <summary>
    /// Shoots the gun
    /// </summary>
    /// <returns>Co-routine</returns>
    private IEnumerator Shoot()
    {
        //Shoot 15 times
        for (int indexI = 0; indexI < 15; indexI++)
        {
            //Initialize target
            float dx = 0.0f;
            // With no player, dx and dy stay 0 and the bullet fires at angle 0.
            float dy = 0.0f;

            //Add little spread to the bullet every yield
            Vector2 position = UnityEngine.Random.insideUnitCircle * 0.3f + new Vector2(this.transform.position.x, this.transform.position.y);

            //When player is found, aim for the player
            if (GameObject.Find("Player") != null)
            {
                //Add random distance to this target
                dx = this.transform.position.x - UnityEngine.Random.Range(GameObject.Find("Player").transform.position.x - 2, GameObject.Find("Player").transform.position.x + 2);
                // The target is offset randomly within plus or minus 2 units of the player on each
                // axis.
                dy = this.transform.position.y - UnityEngine.Random.Range(GameObject.Find("Player").transform.position.y - 2, GameObject.Find("Player").transform.position.y + 2);
            }

            //Calculate bullet angle
            float angle = Mathf.Atan2(dx, dy) * 180.0f / Mathf.PI;

            //Fire this gun
            weapon.Shoot(position, angle);
            // This fires one bullet per frame, so the burst spans 15 frames.
            yield return null;
        }

        //Wait for some time before firing again
        yield return new WaitForSeconds(0.05f);
    }
    #endregion
}
