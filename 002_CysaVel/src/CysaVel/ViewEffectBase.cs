/*
 * Returns a pooled effect object to GameObjectPoolManager after a set time. Init starts a
 * TimerFactory timer whose callback calls Destroy. m_continueTimeId tracks that timer, with -1
 * meaning none, so RemoveTimer can cancel it on re-init, early Destroy, disable or destruction.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel
{
    public class ViewEffectBase : MonoBehaviour
    {
        private GameObject m_objet;

        private int m_continueTimeId = -1;

        public void Init(float continueTime)
        {
            RemoveTimer();
            m_objet = gameObject;
            // Converts seconds to milliseconds with truncation: 1.5 gives 1500 and 0.0005 gives 0.
            m_continueTimeId = TimerFactory.GetInstance().CreateAndStart((int)(continueTime * 1000), new Void_String(OnContinueTimeEnd), false, true, true);
        }

        private void OnContinueTimeEnd(string str = "")
        {
            Destroy();
        }

        public void Destroy()
        {
            RemoveTimer();
            if (m_objet != null)
            {
                GameObjectPoolManager.Instance.Unspawn(m_objet);
            }
        }

        void OnDestroy()
        {
            RemoveTimer();
        }

        void OnDisable()
        {
            RemoveTimer();
        }

        void RemoveTimer()
        {
            if (m_continueTimeId != -1)
            {
                TimerFactory.GetInstance().Stop(m_continueTimeId);
                TimerFactory.GetInstance().Remove(m_continueTimeId);
                m_continueTimeId = -1;
            }
        }
    }
}
