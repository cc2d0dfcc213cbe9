using System.Collections;
using UnityEngine;

/// <summary>
/// Controller for Boss 1 enemy
/// </summary>
public class Boss1 : MonoBehaviour
{
    #region Private Variables
    /// <summary>
    /// Position of the boss
    /// </summary>
    private Vector3 position = new Vector3();

    /// <summary>
    /// Enables movement of boss
    /// </summary>
    private bool isMoveEnabled = false;

    /// <summary>
    /// Timer that disables movement on timeout
    /// </summary>
    private Timer moveDisableTimer;

    /// <summary>
    /// Timer that destroys the boss on timeout
    /// </summary>
    private Timer destroyTimer;

    /// <summary>
    /// Timer that delays the shooting
    /// </summary>
    private Timer shootTimer;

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
        isMoveEnabled = true;
        // The target height is 0.8 of Global.SCREEN_SIZE.y. For example, SCREEN_SIZE.y 5 gives a
        // target y of 4.
        position = new Vector3(0.0f, Global.SCREEN_SIZE.y * 0.8f, 0.0f);
        // Once this limit is reached, the boss stops tracking the player and leaves.
        moveDisableTimer = new Timer(20.0f);
        shootTimer = new Timer(0.5f);
        weapon = new BossMachineGun(this.gameObject);
    }


    /// <summary>
    /// This function is called when the behaviour becomes disabled or inactive.
    /// </summary>
    protected void OnDisable()
    {
        // Every timer must be null after disabling, because OnEnable never clears destroyTimer. A
        // stale one would deactivate a reused boss as soon as it is reached.
        if (moveDisableTimer != null)
        {
            moveDisableTimer = null;
        }

        if (shootTimer != null)
        {
            shootTimer = null;
        }

        if (weapon != null)
        {
            weapon = null;
        }

        if (destroyTimer != null)
        {
            destroyTimer = null;
        }
    }


    /// <summary>
    /// Update is called every frame, if the MonoBehaviour is enabled.
    /// </summary>
    protected void Update()
    {
        // Move runs before the timer check, so on the frame the limit is reached the boss still
        // aims and may shoot once more.
        Move();

        //When move disable timer limit is reached,move out of screen and destroy
        if (moveDisableTimer != null && moveDisableTimer.isTimerLimitReached())
        {
            isMoveEnabled = false;
            // Move stops writing position once isMoveEnabled is false, so the lerp carries the
            // boss 10 units above SCREEN_SIZE.y and off screen.
            position = new Vector3(0.0f, Global.SCREEN_SIZE.y + 10f, 0.0f);
            if (moveDisableTimer != null)
            {
                // Clearing the timer makes this branch run only once per enable.
                moveDisableTimer = null;
            }

            if (destroyTimer == null)
            {
                destroyTimer = new Timer(3.0f);
            }
        }

        //When destroy timer limit is reached, destroy
        if (destroyTimer != null && destroyTimer.isTimerLimitReached())
        {
           // The boss is deactivated, not destroyed, so it can be reused. OnDisable then clears
           // its timers.
           this.gameObject.SetActive(false);
        }

    }
    #endregion



    #region Private Methods
    /// <summary>
    /// Moves the boss towards position with delay
    /// </summary>
    private void Move()
    {
        // While no object named "Player" exists, nothing moves or rotates.
        if (GameObject.Find("Player") != null)
        {
            if (isMoveEnabled)
            {
                //Translate only when movement is enabled
                //Always aim for player
                position.x = -GameObject.Find("Player").transform.position.x;
                position.y = Global.SCREEN_SIZE.y * 0.8f;
                position.z = 0.0f;
                //Shoot this gun
                if (shootTimer != null && shootTimer.isTimerLimitReached())
                {
                    // Each time the limit is reached, a separate Shoot coroutine starts. Nothing
                    // here waits for an earlier one to finish.
                    StartCoroutine(Shoot());
                }
               
            }

            //Rotate this boss towards player
            float dx = this.transform.position.x - GameObject.Find("Player").transform.position.x;
            float dy = this.transform.position.y - GameObject.Find("Player").transform.position.y;
            // Because the arguments are swapped, the angle is measured from the y axis. With the
            // player straight below, dx is 0 and the angle is 0.
            float angle = Mathf.Atan2(dx, dy) * 180.0f / Mathf.PI;
            // The factor is frame-rate based. With TIME_SCALE 1 and deltaTime 0.02 it is 0.01, so
            // each frame closes 1% of the remaining turn.
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0, 0, -angle)), 0.5f * Global.TIME_SCALE * Time.deltaTime);

            //Translate
            transform.position = Vector3.Lerp(this.transform.position, position, 0.5f * Global.TIME_SCALE * Time.deltaTime);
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
            // With no player, dx and dy stay 0, Atan2(0, 0) gives 0, and the bullet fires at angle
            // 0.
            float dy = 0.0f;

            //Add little spread to the bullet every yield
            Vector2 position = UnityEngine.Random.insideUnitCircle * 0.3f + new Vector2(this.transform.position.x, this.transform.position.y);

            //When player is found, aim for the player
            if (GameObject.Find("Player") != null)
            {
                //Add random distance to this target
                dx = this.transform.position.x - UnityEngine.Random.Range(GameObject.Find("Player").transform.position.x - 2, GameObject.Find("Player").transform.position.x + 2);
                // Each axis gets an independent float offset within plus or minus 2 units of the
                // player.
                dy = this.transform.position.y - UnityEngine.Random.Range(GameObject.Find("Player").transform.position.y - 2, GameObject.Find("Player").transform.position.y + 2);
            }
           
            //Calculate bullet angle
            float angle = Mathf.Atan2(dx, dy) * 180.0f / Mathf.PI;

            //Fire this gun
            weapon.Shoot(position, angle);
            // Yielding null gives one bullet per frame, so the 15 bullets span 15 frames.
            yield return null;
        }

        //Wait for some time before firing again
        yield return new WaitForSeconds(0.05f);
    }

    #endregion
}
