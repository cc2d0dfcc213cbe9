/*
 * Fades the button while a drag is held and fades it back when the mouse is released during a
 * drag. Below half opacity its collider is disabled, so a faded button can't be pressed. The alpha
 * lives in a cached color that is copied into the material every frame.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour
{
    private Color color;
    protected void Start()
    {
        color = GetComponent<Renderer>().material.color;
    }
    protected void Update()
    {
        VisibilityControl();
        ColliderControl();
    }
    private void VisibilityControl()
    {
        if (Input.GetMouseButton(0) && InputControllerScript.IsDrag())
        {
            ReduceVisibility();
        }
        // Fading back also requires IsDrag, so while IsDrag is false the alpha stays where it is.
        if (!Input.GetMouseButton(0) && InputControllerScript.IsDrag())
        {
            IncreaseVisibility();
        }

        GetComponent<Renderer>().material.color = color;
    }
    private void ReduceVisibility()
    {
        if (color.a > 0f)
        {
            // At TIME_SCALE 1, a rate of 2 per second takes a full fade from 1 to 0 in 0.5 s.
            color.a -= 2f * Global.TIME_SCALE * Time.deltaTime;

            if (color.a <= 0f)
            {
                color.a = 0f;
            }
        }
    }
    private void IncreaseVisibility()
    {
        if (color.a < 1f)
        {
            color.a += 2f * Global.TIME_SCALE * Time.deltaTime;

            if (color.a >= 1f)
            {
                color.a = 1f;
            }
        }
    }
    private void ColliderControl()
    {
        if (color.a < 0.5f)
        {
            if (GetComponent<Collider2D>() != null && GetComponent<Collider2D>().enabled)
            {
                GetComponent<Collider2D>().enabled = false;
            }
        }
        else
        {
            if (GetComponent<Collider2D>() != null && !GetComponent<Collider2D>().enabled)
            {
                GetComponent<Collider2D>().enabled = true;
            }
        }
    }
}
