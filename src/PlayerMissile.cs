/*
 * Homing missile: on enable it starts a destroy timer and picks a target. Each frame it turns
 * gradually toward the target and moves along its own up axis. Without a live target, it heads for
 * a point 10 units above the top bound and searches again every frame. On hitting an object with
 * health that is not the player or a player projectile, it deals the active ship's missileHitPoint
 * damage and removes itself.
 */
using UnityEngine;

public class PlayerMissile : MonoBehaviour
{
    /// <summary>
    /// Move checks activeInHierarchy because a target can be deactivated while this reference
    /// remains.
    /// </summary>
    private GameObject target;
    private Vector3 position;

    private Timer destroyTimer;

    protected void OnEnable()
    {
        destroyTimer = new Timer(10f, false);
        FindTarget();
    }
    protected void OnDisable()
    {
        if (destroyTimer != null)
        {
            destroyTimer = null;
        }
    }
    protected void Update()
    {
        Move();

        if (destroyTimer != null && destroyTimer.isTimerLimitReached())
        {
            gameObject.SetActive(false);
        }
    }
    private void Move()
    {
        if (target != null && target.activeInHierarchy)
        {
            position = target.transform.position;
        }
        else
        {
            position = new Vector3(0f, Global.SCREEN_SIZE.y + 10f, 0f);
            FindTarget();
        }

        float dX;
        dX = position.x - transform.position.x;

        float dY;
        dY = position.y - transform.position.y;

        // Atan2(dX, dY) measures the bearing clockwise from +y, and negating it fits Unity's
        // counterclockwise z rotation. For a target straight to the right, dX 1 and dY 0 give
        // angle 90, so rotation z is -90 and the up axis points to +x.
        float angle = Mathf.Atan2(dX, dY) * 180 / Mathf.PI;

        // Lerp with a small per-frame factor turns the missile gradually, so it curves toward the
        // target instead of snapping.
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0f, 0f, -angle)), Global.GAME_SPEED * Global.TIME_SCALE * 2.5f * Time.deltaTime);

        transform.Translate(Vector3.up * Global.GAME_SPEED * Global.TIME_SCALE * 2f * Time.deltaTime, Space.Self);
    }
    /// <summary>
    /// Checks names in a fixed priority: EnemyMissile2, Enemy, Boss, Meteorite, Rock. The first
    /// active match wins, and target is null when none matches.
    /// </summary>
    private void FindTarget()
    {
        if (GameObject.Find("EnemyMissile2") && GameObject.Find("EnemyMissile2").activeInHierarchy)
        {
            target = GameObject.Find("EnemyMissile2");
        }
        else if (GameObject.Find("Enemy") != null && GameObject.Find("Enemy").activeInHierarchy)
        {
            target = GameObject.Find("Enemy");
        }
        else if (GameObject.Find("Boss") != null && GameObject.Find("Boss").activeInHierarchy)
        {
            target = GameObject.Find("Boss");
        }
        else if (GameObject.Find("Meteorite") != null && GameObject.Find("Meteorite").activeInHierarchy)
        {
            target = GameObject.Find("Meteorite");
        }
        else if (GameObject.Find("Rock") != null && GameObject.Find("Rock").activeInHierarchy)
        {
            target = GameObject.Find("Rock");
        }

        else
        {
            target = null;
        }
    }
    protected void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.GetComponent<HealthController>() != null)
        {
            // The missile ignores the player and the player's own bullets, lasers and missiles.
            if (col.gameObject.GetComponent<DisableController>().gameObjectType != GameObjectType.player &&
                col.gameObject.GetComponent<DisableController>().gameObjectType != GameObjectType.bulletPlayer &&
                col.gameObject.GetComponent<DisableController>().gameObjectType != GameObjectType.missilePlayer &&
                col.gameObject.GetComponent<DisableController>().gameObjectType != GameObjectType.laserPlayer)
            {
                col.gameObject.GetComponent<HealthController>().DecreaseHealth(ShipProperties.GetProperty(PlayerPrefs.GetInt("Active_Ship_Key", 0), Properties.missileHitPoint));

                GetComponent<DisableController>().DestroyOnCollision();
            }
        }
    }
}
