using UnityEngine;

/// <summary>
/// Camera effect of the teleport gate: a gray fade over GrayTotalTime after StartEffect, and a
/// black fade over BlackTotalTime after StartBlack. It keeps the phase and its start time; the
/// drawing itself is the renderer's.
/// </summary>
public class EffectTransGate : CamEffBase
{
    public float BlackTotalTime;
    public float GrayTotalTime;
    private bool m_black;
    private float m_startTime = -1f;

    public void StartEffect()
    {
        m_black = false;
        m_startTime = Time.time;
    }

    public void StartBlack()
    {
        m_black = true;
        m_startTime = Time.time;
    }
}
