/*
 * Glides to x = 0 with its top edge at SCREEN_SIZE.y. It then sets the shared BG_SPEED to 0,
 * halting every scroller using it, itself included; disabling restores 6.
 */
using UnityEngine;

public class Mount2 : MonoBehaviour
{
    private Vector3 position;

    protected void OnEnable()
    {
        position = new Vector3(0f, Global.SCREEN_SIZE.y - (transform.localScale.y * SpriteManager.GetSpriteSize(gameObject).y) / 2, 0f);
    }
    protected void OnDisable()
    {
        Global.BG_SPEED = 6f;
    }
    protected void Update()
    {
        Move();
    }
    private void Move()
    {
        transform.position = Vector3.MoveTowards(transform.position, position, Global.BG_SPEED * Global.TIME_SCALE * Time.deltaTime);

        if (Vector3.Distance(position, transform.position) <= .05f)
        {
            Global.BG_SPEED = 0f;
        }
    }
}
