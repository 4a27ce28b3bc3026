/*
 * Component on the action button prefab. While it is enabled it shows a task guide effect under
 * m_guideEffect and schedules ShowTaskGuide on a 3000 ms timer. It sends CloseTaskGuide with
 * IsOpen false on enable and true on disable or destroy. Clicks are passed to the owning
 * BattleUIActionBtn and play the "taskBtn" sound.
 */
using UnityEngine;


using CysaVel.UI;
using Battle;

namespace CysaVel
{
    public class BattleUIActionBtn_UII : MonoBehaviour
    {

        public BattleUIActionBtn m_battleUIBase;

        public UITextureWrap m_icon;     //头像

        public UIWidget m_guideEffect;

        private GameObject m_guideObj;

        private float m_activeDis = 10;
        private int m_timerId = -1;
        void OnEnable()
        {
            m_timerId = TimerFactory.GetInstance().CreateAndStart(3000, (a)=> {
                ShowTaskGuide();
            });
            // Called directly as well, so the guide appears without waiting for the timer.
            ShowTaskGuide();
            SendCloseTaskGuide(false);

        }

        void SendCloseTaskGuide(bool isopen)
        {
            SceneEvent_CloseTaskGuide evt = new SceneEvent_CloseTaskGuide();
            evt.IsOpen = isopen;
            SceneEventManager.SendEvent(evt);
        }

        void ShowTaskGuide()
        {
            // The guide object is created once and then reused on each later call.
            if(m_guideObj==null)
            {
                m_guideObj = UITools.CreatObj("UI/Pages/Home/Task/TaskGuide1");
                UITools.AddChildSafeAutoDepth(m_guideObj, m_guideEffect);
            }
            m_guideObj.SetActive(true);
        }

        void OnDisable()
        {
            if(m_timerId!=0)
            {
                TimerFactory.GetInstance().Remove(m_timerId);
            }
            SendCloseTaskGuide(true);
        }

        void OnDestroy()
        {
            if (m_timerId != 0)
            {
                TimerFactory.GetInstance().Remove(m_timerId);
            }
            SendCloseTaskGuide(true);
        }

  

        public void OnBtnClick()
        {
            m_battleUIBase.OnBtnClick();
            GameAudioMgr.Inst.Play("taskBtn");
        }


    }
}
