/*
 * Counts a protection period up on a slider and label, then fires a callback once.
 * ShowFloatProtectTime activates the object, resets the slider and arms Update. Each frame, Update
 * adds elapsed time over the total to the slider, shows the elapsed seconds and, once the slider
 * is full, calls the callback and deactivates the object.
 */
using CysaVel;
using UnityEngine;

namespace Battle
{
    public class FloatProtectTime : MonoBehaviour
    {
        public UISlider floatProtectTimeSlider;
        public UILabel  floatProtectTimeLab;
        float m_dispTime = 0;
        float m_protectTime = 0;
        bool m_protect = false;
        Void_Void m_callBack;
        public void ShowFloatProtectTime(float time,Void_Void call)
        {
            SetFloatProtectShow(true);
            m_protectTime = time;
            m_callBack = call;
            floatProtectTimeSlider.value = 0;
            m_protect = true;
        }
        void Update()
        {
            if(m_protect)
            {
                var value = floatProtectTimeSlider.value;
                // For a time of 5 and a 0.02 frame, the slider gains 0.004 per frame and fills
                // after about 250 frames. A time of 0 makes the step infinite, so the callback
                // fires on the first frame.
                value += Time.deltaTime / m_protectTime;
                floatProtectTimeSlider.value = value;
                m_dispTime = m_protectTime * value;
                floatProtectTimeLab.text = m_dispTime.ToString("0.0") + LanguageManager.Instance.GetText("time", "second");
                if(value >= 1)
                {
                    if(m_callBack != null)
                    {
                        m_callBack();
                    }

                    SetFloatProtectShow(false);
                }
            }
        }
        public void SetFloatProtectShow(bool isShow)
        {
            gameObject.SetActive(isShow);
        }
    }
}
