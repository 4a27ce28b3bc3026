/*
 * Shows a fading "Combo N" label with two backing sprites. PlayComboAni resets the bar to full
 * opacity, plays the combo animations and arms a timer that calls HideCombo. HideCombo starts a
 * one-second fade, which Update advances each frame through CheckCombo. When the fade ends, the
 * count drops to 0 and the bar deactivates its own GameObject.
 */
using UnityEngine;
using CysaVel;

public class UII_ComboBar : MonoBehaviour
{
    /// <summary>
    /// Fade length in seconds; it is also the divisor that turns elapsed time into opacity.
    /// </summary>
    private const float comboOverTime = 1f;
    public Animation m_ComboAni;

    public UISprite m_ComboBack;
    public UISprite m_ComboBack1;
    public UILabel m_ComboLable;

    /// <summary>
    /// Reused to copy each widget's colour so that only its alpha changes.
    /// </summary>
    private Color m_ComboColor = new Color(1f, 1f, 1f, 1f); //当前连斩颜色设置
    
    public int comboNum;
    private bool isComboFadeOut;
    private bool iscComboOver = true;
    private float comboStartTime;
    private float comboTime;

    private int m_timeId = -1;

    //显示
    void Update()
    {
        CheckCombo();
    }

    public void PlayComboAni(int _comboNum)
    {
        ResetCombo(_comboNum);
        if(m_ComboAni != null)
        {
            if (iscComboOver == true)
            {
                iscComboOver = false;
                m_ComboAni.Play("ComboAnimation");
                m_ComboAni.Play("ComboAnimation02");
                m_ComboAni.Play("ComboAnimation03");
            }
            else
            {
                m_ComboAni.Play("ComboAnimation");
            }
        }

        // Any earlier timer is removed first, so each new hit restarts the countdown to HideCombo.
        RemoveTimeId();
        m_timeId = TimerFactory.GetInstance().CreateAndStart(2000, OnComboTimeCall, false, true, true);
    }

    /// <summary>
    /// Guarded by isComboFadeOut, so repeated calls during a fade do not restart the fade clock.
    /// </summary>
    public void HideCombo()
    {
        if (isComboFadeOut == false)
        {
            isComboFadeOut = true;
            comboStartTime = Time.time;

            RemoveTimeId();
        }
    }

    private void OnComboTimeCall(string str = "")
    {
        HideCombo();
    }

    private void RemoveTimeId()
    {
        if(m_timeId != -1)
        {
            TimerFactory.GetInstance().Remove(m_timeId);
            m_timeId = -1;
        }
    }

    private void SetCombo(int _comboNum, float fill)
    {
        if (_comboNum <= 0)
        {
            SetShow(false);
        }
        else
        {
            SetShow(true);
        }

        comboNum = _comboNum;
        m_ComboLable.text = "Combo " + comboNum.ToString();

        m_ComboColor = m_ComboLable.color;
        m_ComboColor.a = fill;
        m_ComboLable.color = m_ComboColor;

        m_ComboColor = m_ComboBack.color;
        m_ComboColor.a = fill;
        m_ComboBack.color = m_ComboColor;

        m_ComboColor = m_ComboBack1.color;
        m_ComboColor.a = fill;
        m_ComboBack1.color = m_ComboColor;
    }

    /// <summary>
    /// Opacity falls linearly: 0.25 s into the fade gives (1 - 0.25) / 1 = 0.75. Once 1 s has
    /// passed, elapsed time is clamped, so opacity becomes exactly 0 and the count 0, which hides
    /// the bar.
    /// </summary>
    private void CheckCombo()
    {
        if (isComboFadeOut == true)
        {
            comboTime = Time.time - comboStartTime;
            if (comboTime >= comboOverTime)
            {
                comboNum = 0;
                isComboFadeOut = false;
                iscComboOver = true;
                comboTime = comboOverTime;
            }

            float fill = (comboOverTime - comboTime) / comboOverTime;
            SetCombo(comboNum, fill);
        }
    }

    /// <summary>
    /// Checks activeSelf first so SetActive runs only on a real change. Once the bar is hidden,
    /// Update stops running until it is shown again.
    /// </summary>
    public void SetShow(bool isShow)
    {
        if (this.gameObject.activeSelf != isShow)
            this.gameObject.SetActive(isShow);
    }

    private void ResetCombo(int _comboNum)
    {
        isComboFadeOut = false;
        iscComboOver = true;
        SetCombo(_comboNum, 1f);
    }
}
