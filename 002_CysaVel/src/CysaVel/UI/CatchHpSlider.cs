/*
 * Shows a value against a maximum on one slider, with a second, trailing slider. When catching is
 * requested, the trailing slider drains from its old position down to the new value in steps, one
 * per Update.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class CatchHpSlider : MonoBehaviour
    {
        public UISlider m_CurSlider;
        public UISlider m_CatchSlider;
        public UILabel m_Num;

        private float m_CatchTime = 10f;     //末端速度用的时间
        private float m_AniSpeed;            //速度
        private bool m_IsCatch;
        
        public void Init(float cur,float max ,bool isCatch = false)
        {
            m_CurSlider.value = cur / max;
            m_Num.text = ((int)cur).ToString()+"/"+((int)max).ToString();

            m_IsCatch = false;
            if (isCatch)
            {
                // Step in slider units per frame: the gap between the trailing bar and the new
                // fraction, split into m_CatchTime parts. Trailing 0.8 with 50 of 100 gives 0.03,
                // which takes ten frames.
                m_AniSpeed = ((max * m_CatchSlider.value) - cur) / m_CatchTime / max;
                m_IsCatch = isCatch;
            }
            else
            {
                 m_CatchSlider.value = cur / max;
            }

        }


        private void Update()
        {
            if (m_IsCatch)
            {
                RefreshCatchData();
            }
        }

        private void RefreshCatchData()
        {
             // Stops once the trailing bar is at or below the current one and snaps them equal, so
             // the last step cannot leave it short. A value above the trailing bar snaps it up on
             // the first update.
             if(m_CurSlider.value >= m_CatchSlider.value)
             {
                 m_IsCatch = false;
                 m_CatchSlider.value = m_CurSlider.value;
             }else{
                 m_CatchSlider.value -= m_AniSpeed;
             }
        }
    }
}
