/*
 * Moves down each frame by the shared background speed scaled by TIME_SCALE; it never stops or
 * removes itself.
 */
using UnityEngine;

public class Mount4 : MonoBehaviour
{
    protected void OnEnable()
    {

    }
    protected void OnDisable()
    {

    }
    protected void Update()
    {
        Move();
    }
    private void Move()
    {
        transform.Translate(-transform.up * Global.BG_SPEED * Global.TIME_SCALE * Time.deltaTime, Space.Self);
    }
}
