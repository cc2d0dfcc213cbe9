/*
 * Plays the laser sound each time it is enabled and flies straight along its facing. On hitting a
 * non-player object with health, it deals Global.bulletHitPoint damage and removes itself through
 * DisableController.
 */
using UnityEngine;

public class PlayerBullet : MonoBehaviour
{
    protected void OnEnable()
    {
        AudioController.Play(ObjectPool.GetLaserAudio());
    }
    protected void OnDisable()
    {
        // Resets rotation so a reused bullet starts upright.
        transform.eulerAngles = new Vector3(0f, 0f, 0f);
    }
    protected void Update()
    {
        Move();
    }
    private void Move()
    {
        // Moves along its own up axis, given in world space.
        transform.Translate(transform.up * Global.TIME_SCALE * Global.GAME_SPEED * 5f * Time.deltaTime, Space.World);
    }
    protected void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.GetComponent<HealthController>() != null)
        {
            // The hit object must also carry a DisableController, since its type is read without a
            // null check.
            if (col.gameObject.GetComponent<DisableController>().gameObjectType != GameObjectType.player)
            {
                AudioController.Play(ObjectPool.GetBulletHittingEnemyShipAudio());

                col.gameObject.GetComponent<HealthController>().DecreaseHealth(Global.bulletHitPoint);
                gameObject.GetComponent<DisableController>().DestroyOnCollision();
            }
        }
    }
}
