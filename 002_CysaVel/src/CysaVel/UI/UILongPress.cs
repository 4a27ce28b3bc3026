/*
 * Detects a long press: a press held for m_seconds fires m_longPressCallback once, and the release
 * that follows fires m_longPressEndCallback with whether the pointer was dragged out in the
 * meantime.
 */
using UnityEngine;

namespace CysaVel.UI{
    public class UILongPress : MonoBehaviour {
        
        public float m_seconds = 1f;

        public Void_Bool m_longPressEndCallback;
        public Void_Void m_longPressCallback;
        public Void_Void m_longPressDragOutCallback;

        private long m_pressTime;
        private bool m_called;
        private bool m_isDragOut;

        private void OnPress(bool press){
            if(press){
                if(m_pressTime == 0 && m_called == false){
                    // A timer starts only when none is running and no long press has fired yet, so
                    // repeated press messages keep the first start time.
                    m_pressTime = ServerTimerTool.ServerUtcNow;
                }
            } else {
                // The end callback runs only for a press that reached the threshold; a short press
                // just clears the state below.
                if(m_called && m_longPressEndCallback != null){
                    m_called = false;
                    m_longPressEndCallback(m_isDragOut);
                }
                //松手了
                m_called = false;
                m_pressTime = 0;
                m_isDragOut = false;
            }
        }
        
        private void OnDragOut(){
            //比如拉摇杆是拉出去以后再按着，不再往后的拉
            m_isDragOut = true;   
            // The drag-out flag is recorded either way and later passed on release, but this
            // callback fires only after the long press has triggered.
            if(m_called && m_longPressDragOutCallback != null){
                m_longPressDragOutCallback();
            }
        }

        void Update () {
            // Compared in milliseconds (m_seconds * 1000); for example, 1.5 fires once 1500 have
            // passed since the press.
            if(m_pressTime > 0 && m_called == false && (ServerTimerTool.ServerUtcNow - m_pressTime) >= m_seconds * 1000){
                m_called = true;
                m_pressTime = 0;  //只算第一次长按的时间，其余的归0。

                if(m_longPressCallback != null){
                    m_longPressCallback();
                }
            }
        }
    }
}
