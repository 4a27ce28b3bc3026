/*
 * Controls a home-page entry widget that hides whenever the other-button panel (bOtherBtnOpen) or
 * the second button row (bBtns2) is showing, reading both from the owning page's bool options. Two
 * scene events drive it: the other-buttons toggle calls Refresh, and the top-triangle toggle
 * re-checks visibility and arms or cancels a one-shot timer. When that timer fires,
 * BackToNormalState clears bBtns2 and broadcasts the top-triangle event again, so every listener,
 * this one included, returns to the normal layout. m_normalTimer holds the single live timer id,
 * and each path that can stop the timer clears it.
 */
using UnityEngine;
using CysaVel.UI;

namespace CysaVel
{
    public class FaceBookEntryCtrl : UIBaseCtrl
    {
        public FaceBookEntryCtrl(GameObject aRootGo)
            : base(aRootGo)
        {
        }

        public UII_FaceBookEntry uii;
        #region 重载函数
        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void Open()
        {
            base.Open();
            uii = rootGo.GetComponentInChildren<UII_FaceBookEntry>();
            uii.m_ctrl = this;

            SceneEventManager.Register(SceneEvent.Type.SEvt_UI_ToggleHomePageOtherBtns, OnToggleOtherBtns);
            SceneEventManager.Register(SceneEvent.Type.SEvt_UI_ToggleTopTriangleBtn, OnToggleTriangleBtn);
        }

        public override void Close()
        {
            // Cancels a pending timer so BackToNormalState cannot fire after the widget is closed.
            if (m_normalTimer > 0)
            {
                TimerFactory.GetInstance().Remove(m_normalTimer);
                m_normalTimer = -1;
            }

            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_UI_ToggleHomePageOtherBtns, OnToggleOtherBtns);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_UI_ToggleTopTriangleBtn, OnToggleTriangleBtn);
            base.Close();
        }

        private void OnToggleOtherBtns(SceneEvent evt)
        {
            Refresh();
        }

        private void OnToggleTriangleBtn(SceneEvent evt)
        {
            // The entry hides while the second row or the other-button panel shows.
            bool bValue = ownerPage.GetBoolOptionValue("bBtns2");

            rootGo.SetActive(!(bValue || ownerPage.GetBoolOptionValue("bOtherBtnOpen")));

            if (bValue)
            {
                StartNormalTimer();
            }
            else
            {
                if (m_normalTimer > 0)
                {
                    TimerFactory.GetInstance().Remove(m_normalTimer);
                    m_normalTimer = -1;
                }
            }
        }

        /// <summary>
        /// Id of the pending return-to-normal timer; -1 means none. Every check uses &gt; 0, so an
        /// id of 0 would count as no timer.
        /// </summary>
        int m_normalTimer = -1;

        /// <summary>
        /// 刷新数据
        /// </summary>
        public override void Refresh()
        {
            bool bValue = ownerPage.GetBoolOptionValue("bOtherBtnOpen");

            bool bShow = bValue || ownerPage.GetBoolOptionValue("bBtns2");

            rootGo.SetActive(!bShow);

            // Only the other-button panel arms the timer here; bBtns2 alone hides the entry
            // without starting it.
            if(bValue)
            {
                StartNormalTimer();
            }
            
        }

        private void StartNormalTimer()
        {
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("Start Normal Timer !!!");

            // Removing the old timer first keeps at most one timer alive when this is called
            // repeatedly.
            if (m_normalTimer > 0)
            {
                TimerFactory.GetInstance().Remove(m_normalTimer);
                m_normalTimer = -1;
            }

            // topStay suppresses exactly one timer start: it is read here and then always reset to
            // false below, so the next call arms the timer again.
            bool bStay = ownerPage.GetBoolOptionValue("topStay");

            if (!bStay)
                m_normalTimer = TimerFactory.GetInstance().CreateAndStart(15000, BackToNormalState, false, false, true);

            ownerPage.SetBoolOptionValue("topStay", false);
        }

        private void BackToNormalState(string a)
        {
            if (m_normalTimer > 0)
            {
                TimerFactory.GetInstance().Remove(m_normalTimer);
                m_normalTimer = -1;
            }

            bool bBtns2 = ownerPage.GetBoolOptionValue("bBtns2");
            if (bBtns2)
            {
                // Clearing bBtns2 before sending the event means OnToggleTriangleBtn sees the
                // normal state, cancels no timer and shows the entry unless bOtherBtnOpen is set.
                ownerPage.SetBoolOptionValue("bBtns2", false);
            }
            SEvt_UI_ToggleTopTriangleBtn evt = new SEvt_UI_ToggleTopTriangleBtn();
            SceneEventManager.SendEvent(evt);
        }
        #endregion
    }
}
