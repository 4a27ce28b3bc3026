// Stand-in for Camera Path Animator's animator: once played, it moves animationObject along the
// CameraPath beside it over animationTime seconds, facing orientationTarget when one is set, and
// at the end hands over to the path's nextPath.
using UnityEngine;

public class CameraPathAnimator : MonoBehaviour
{
    public Transform animationObject;
    public Transform orientationTarget;
    public bool playOnStart = true;
    public bool ignoreUnityTimeScale;
    public float animationTime = 10f;
    public float percentage;

    private bool playing;

    public void Play()
    {
        playing = true;
    }

    public void Reset()
    {
        playing = false;
        percentage = 0f;
    }

    private void Update()
    {
        if (!playing || animationObject == null)
            return;
        CameraPath path = GetComponent<CameraPath>();
        if (path == null)
            return;
        float dt = ignoreUnityTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        percentage = animationTime > 0f ? Mathf.Min(1f, percentage + dt / animationTime) : 1f;
        animationObject.position = path.GetPathPosition(percentage);
        if (orientationTarget != null)
            animationObject.LookAt(orientationTarget);
        else
            animationObject.rotation = path.GetPathRotation(percentage, animationObject.rotation);
        if (percentage < 1f)
            return;
        playing = false;
        CameraPathAnimator next = path.nextPath != null ? path.nextPath.GetComponent<CameraPathAnimator>() : null;
        if (next != null)
        {
            if (next.animationObject == null)
                next.animationObject = animationObject;
            next.Play();
        }
    }
}
