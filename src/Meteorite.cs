/*
 * On enable it tilts by a random angle up to -5 × x degrees (x = 2 gives 0 to -10), then falls
 * along its own down axis.
 */
using UnityEngine;

public class Meteorite : MonoBehaviour
{
    protected void OnEnable()
    {
        transform.eulerAngles = new Vector3(0f, 0f, Random.Range(0f, -transform.position.x * 5));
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
        transform.Translate(-Vector3.up * Global.TIME_SCALE * Global.GAME_SPEED * 2.5f * Time.deltaTime);
    }
}
