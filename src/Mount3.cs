/*
 * Glides to rest at x = 0 with its top edge at SCREEN_SIZE.y and sets the shared background speed
 * to 0 on arrival. EnableMove restores speed 6 and switches this object to scrolling down with the
 * rest; disabling restores 6 as well.
 */
using UnityEngine;

public class Mount3 : MonoBehaviour
{
    private Vector3 position;

    private bool isEnableMove;
    protected void OnEnable()
    {
        // Reset on every enable, so a reused object glides to rest again.
        isEnableMove = false;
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
        if (!isEnableMove)
        {
            transform.position = Vector3.MoveTowards(transform.position, position, Global.BG_SPEED * Global.TIME_SCALE * Time.deltaTime);

            if (Vector3.Distance(position, transform.position) <= .05f)
            {
                Global.BG_SPEED = 0f;
            }
        }
        else
        {
            transform.Translate(-transform.up * Global.BG_SPEED * Global.TIME_SCALE * Time.deltaTime, Space.Self);
        }
    }

    public void EnableMove()
    {
        isEnableMove = true;
        Global.BG_SPEED = 6f;
    }
}
