/*
 * Page that resets an animation object's rotation and restarts it whenever Init is called.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UIBalckAniPage : UIPage
    {
        public GameObject m_aniGm;

        public delegate void BlackOverCallBack();

        BlackOverCallBack m_callback;

        int m_anitype = 0;

        protected override void DoOpen()
        {
            base.DoOpen();
        }

        public void Init(int type)
        {
            m_aniGm.gameObject.transform.localEulerAngles = new Vector3(0, 0, 0);
            StarAni();
        }

        void StarAni()
        {
            m_aniGm.gameObject.SetActive(false);
            // Turning the object off and then on runs its components' disable and enable hooks
            // again, restarting anything that begins on enable.
            m_aniGm.gameObject.SetActive(true);
        }

    }
}
