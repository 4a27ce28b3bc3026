/*
 * Shows a countdown of 3, 2, 1 driven by a repeating one-second timer, then closes itself. Each
 * tick shows only the image matching the remaining count.
 */
using UnityEngine;

using CysaVel.UI;

namespace CysaVel{
    public class UICountDownPage : CysaVel.UI.UIPage {

        public GameObject m_img1;
        public GameObject m_img2;
        public GameObject m_img3;

        private int m_cnt;
        private int m_timerId = -1;

        protected override void DoOpen()
        {
            base.DoOpen();
            this.gameObject.transform.localPosition = new Vector3( 0f , 0f , -500f );
            // Starts at 4 because SecondUpdate runs once right away and decrements first. So 3
            // shows on open, 2 and 1 show on the next two ticks, and the third tick closes the
            // page.
            m_cnt = 4;
            SecondUpdate( string.Empty );
            m_timerId = TimerFactory.GetInstance().CreateAndStart( 1000 , new Void_String( SecondUpdate ) , true , false , true );
        }

        private void SecondUpdate( string timerArg )
        {
            m_cnt--;
            if( m_cnt == 0 )
            {
                // m_timerId starts at -1, so the timer is removed only when CreateAndStart
                // returned an id above 0.
                if( m_timerId > 0 )
                {
                    TimerFactory.GetInstance().Remove( m_timerId );
                }
                this.Close();
            }
            else
            {
                m_img1.SetActive( m_cnt == 1 );
                m_img2.SetActive( m_cnt == 2 );
                m_img3.SetActive( m_cnt == 3 );
            }
        }
    }
}
