/*
 * Shows two text labels for an attribute row, with a slider fill in one overload; null or empty
 * strings become empty text.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class HeroAtrCell : MonoBehaviour
    {
        public UILabel m_ContentLb1;
        public UILabel m_ContentLb2;

        public UISlider slider;

        public void Init(string s1, string s2)
        {
            m_ContentLb1.text = (string.IsNullOrEmpty(s1) ? string.Empty : s1);
            m_ContentLb2.text = (string.IsNullOrEmpty(s2) ? string.Empty : s2);
        }

        public void Init(string s1, string s2, float value)
        {
            if (slider != null)
            {
                // A value at or below 0 or at or above 1 shows a full bar; others are held to at
                // least 0.01, e.g. 0.004 shows as 0.01 and 0.5 as 0.5.
                if (value <= 0 || value >= 1)
                {
                    slider.value = 1;
                }
                else
                {
                    //最小值0.01
                    slider.value = value < 0.01f ? 0.01f : value;
                }
            }

            Init(s1, s2);
        }

        public void Init(string s1)
        {
            m_ContentLb1.text = (string.IsNullOrEmpty(s1) ? string.Empty : s1);
        }
    }
}
