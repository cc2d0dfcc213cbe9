/*
 * Grows a beam for a short expand phase, then detaches it and drives it upward, deactivating it
 * when the destroy timer is reached. Hits deal the active ship's laserHitPoint to any non-player
 * object with health. The beam isn't consumed, so it can damage several targets.
 */
using UnityEngine;

public class PlayerLaser : MonoBehaviour
{

    private Vector3 scale;

    private Timer expandTimer;
    private Timer destroyTimer;

    protected void OnEnable()
    {
        scale = transform.localScale;

        expandTimer = new Timer(.1f, false);
        destroyTimer = new Timer(.5f, false);
    }
    protected void OnDisable()
    {
        if (expandTimer != null)
        {
            expandTimer = null;
        }
        if (destroyTimer != null)
        {
            destroyTimer = null;
        }
    }
    protected void Update()
    {
        if (expandTimer != null)
        {
            // Growth of 50 per second: over 0.1 s at TIME_SCALE 1 this adds about 5 to
            // localScale.y.
            scale.y += Global.TIME_SCALE * 50f * Time.deltaTime;

            if (expandTimer.isTimerLimitReached())
            {
                expandTimer = null;

                // Detaching stops the beam from following its parent, so the travel phase moves it
                // freely in world space.
                if (transform.parent != null)
                {
                    transform.parent = null;
                }
            }
        }
        else
        {
            transform.Translate(Vector3.up * 50f * Global.TIME_SCALE * Time.deltaTime, Space.World);
        }
        transform.localScale = scale;

        if (destroyTimer != null && destroyTimer.isTimerLimitReached())
        {
            gameObject.SetActive(false);
        }
    }
    protected void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.GetComponent<HealthController>() != null)
        {
            if (col.gameObject.GetComponent<DisableController>().gameObjectType != GameObjectType.player)
            {
            // The ship index is read from PlayerPrefs key Active_Ship_Key, with 0 when it is
            // unset.
            col.gameObject.GetComponent<HealthController>().DecreaseHealth(ShipProperties.GetProperty(PlayerPrefs.GetInt("Active_Ship_Key", 0), Properties.laserHitPoint));
            }
        }
    }
}
