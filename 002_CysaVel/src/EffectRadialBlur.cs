using UnityEngine;

/// <summary>
/// Radial blur on the camera while the hero rides into the new scene: runs TotalTime seconds from
/// StartEffect. It keeps the start time; the drawing itself is the renderer's.
/// </summary>
public class EffectRadialBlur : CamEffBase
{
    public float TotalTime;
    private float m_startTime = -1f;

    public void StartEffect()
    {
        m_startTime = Time.time;
    }
}
