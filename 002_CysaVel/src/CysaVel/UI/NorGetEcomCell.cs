/*
 * Shows a currency icon and counts a +N label up from 0 to a target amount over about 100 frames,
 * then holds the final value.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class NorGetEcomCell : MonoBehaviour
    {
        public UISprite m_EcomIcon;
        public UILabel m_EcomLb;

        private float m_Speed;
        private float m_curNum;
        private float m_maxNum;
        private float m_AniTime = 100f;
        private bool m_canUp = true;

        public void Init(string ecoIcon,string num)
        {
            m_EcomIcon.spriteName = ecoIcon;
            m_EcomIcon.MakePixelPerfect();
            m_curNum = 0;
            m_maxNum = float.Parse(num);
            // num must be numeric text. The step goes through int.Parse, so a decimal string such
            // as 2.5 makes this call throw. For example, 250 gives a step of 2.5 per frame.
            m_Speed = (int.Parse(num)) / m_AniTime;
        }

        private void Refresh()
        {
             if(m_curNum >= m_maxNum)
             {
                 // The [e9cd94]...[-] pair is NGUI colour markup. The final frame prints m_maxNum,
                 // so any overshoot from the step never shows.
                 m_EcomLb.text = "[e9cd94]+" + ((int)m_maxNum).ToString()+"[-]";
                 m_canUp = false;
             }else {
                 m_EcomLb.text = "[e9cd94]+" + ((int)m_curNum).ToString()+"[-]";
                 m_curNum += m_Speed;
             }
        }

        private void Update()
        {
             if(m_canUp) Refresh();
        }
    }
}
