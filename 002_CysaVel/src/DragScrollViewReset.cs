/*
 * Snaps a horizontally scrolling view back to where a drag began. Start and each drag start record
 * the local position. When a drag ends on a view that does not move vertically and uses
 * MomentumAndSpring, SpringPanel moves the panel back at strength 8.
 */
using CysaVel.UI;
using UnityEngine;


public class DragScrollViewReset : MonoBehaviour
{
    UIScrollView scrollView;
    SpringPanel spring;
    public Vector3 startPos;

    void Start()
    {
        startPos = transform.localPosition;
        scrollView = GetComponent<UIScrollView>();
        spring = GetComponent<SpringPanel>();
        scrollView.onDragFinished = dragFinished;
        scrollView.onDragStarted = dragStart;

    }

    void dragStart()
    {
        scrollView = GetComponent<UIScrollView>();
        startPos = transform.localPosition;
    }

    void dragFinished()
    {
        if (scrollView != null)
        {
            if (!(scrollView.shouldMoveVertically) && scrollView.dragEffect == UIScrollView.DragEffect.MomentumAndSpring)
            {
                SpringPanel.Begin(scrollView.GetComponent<UIPanel>().gameObject, startPos, 13f).strength = 8f;
            }
        }
        else
        {
            Debug.Log("grid or scroll view is null FUNC:dragFinished POS:PackageTypeClick.cs");
        }
    }
}
