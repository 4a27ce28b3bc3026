/*
 * Rotates objects when the mouse is dragged, by −0.5 × delta.x × speed degrees per drag event.
 * Each non-null target turns about the parent-space axis chosen by its axis entry, where 1 is X, 2
 * is Y and 3 is Z. With no targets, the script's own transform turns about Y.
 */
using UnityEngine;

/// <summary>
/// Spin an object around based on mouse drag.
/// </summary>

public class SpinWithMouse : MonoBehaviour
{
    Transform trans;
    //multiple targets
    public System.Collections.Generic.List<Transform> targets = new System.Collections.Generic.List<Transform>();
    /// <summary>
    /// Matched to targets by index, so it needs at least as many entries as targets. Any value
    /// other than 1–3 leaves that target unrotated.
    /// </summary>
    public System.Collections.Generic.List<int> axis = new System.Collections.Generic.List<int>();   
    public float speed = 1f;


    void Start()
    {
        trans = transform;
    }

    void OnDrag(Vector2 delta)
    {
        // Stops the release at the end of the drag from also counting as a click.
        UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;


        if (0 < targets.Count)
        {
            for (int i = 0; i < targets.Count; ++i)
            {
                if (null == targets[i]) continue;

                switch (axis[i])
                {
                    case 1:
                        // Example: delta.x 10 with speed 1 turns the target by −5°. Multiplying on
                        // the left turns it about the parent's axis rather than its own.
                        targets[i].localRotation = Quaternion.Euler(-0.5f * delta.x * speed, 0f, 0f) * targets[i].localRotation;
                        break;
                    case 2:
                        targets[i].localRotation = Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * targets[i].localRotation;                        
                        break;
                    case 3:
                        targets[i].localRotation = Quaternion.Euler(0f, 0f, -0.5f * delta.x * speed) * targets[i].localRotation;
                        break;
                }
            }
        }
        else
        {
            trans.localRotation = Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * trans.localRotation;
        }       
    }
}
