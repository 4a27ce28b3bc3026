/*
 * Controls the home page's upper-right panel, which moves together with the minimap through the
 * owner page's bool options. Open links the UII_RightUpPart component back to this controller,
 * registers three scene events and applies the current options through Refresh. The option
 * bOtherBtnOpen hides the whole panel, and bBtns2 selects the second button set, moving the panel
 * and the minimap together. While that set is shown, a 15-second timer calls BackToNormalState.
 * That method clears bBtns2 and sends the toggle event, so OnToggleTriangleBtn moves everything
 * back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace CysaVel.UI
{
    public class RightUpPartCtrl : UIBaseCtrl
    {
        public UII_RightUpPart m_uiiRightUpPart;

        public bool m_disableBackNormal = false;

        /// <summary>
        /// Id of the 15-second return timer, or -1 when none is running. Every method here that
        /// removes the timer resets this to -1.
        /// </summary>
        private int m_normalTimer = -1;

        public RightUpPartCtrl(GameObject aRootGo)
            : base(aRootGo)
        { }
        
        public override void Open()
        {
            base.Open();
            m_uiiRightUpPart = rootGo.GetComponentInChildren<UII_RightUpPart>();
            m_uiiRightUpPart.m_rightUpPartCtrl = this;
            m_uiiRightUpPart.OnOpen();

            SceneEventManager.Register(SceneEvent.Type.SEvt_UI_ToggleHomePageOtherBtns, OnToggleOtherBtns);
            SceneEventManager.Register(SceneEvent.Type.SEvt_UI_ToggleTopTriangleBtn, OnToggleTriangleBtn);
            SceneEventManager.Register(SceneEvent.Type.SEvt_UI_HomePageToOrig, OnHomePageToOrig);

            Refresh();
        }

        public override void Close()
        {
            // The timer is cancelled first so that BackToNormalState does not run after Close.
            if (m_normalTimer > 0)
            {
                TimerFactory.GetInstance().Remove(m_normalTimer);
                m_normalTimer = -1;
            }

            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_UI_ToggleHomePageOtherBtns, OnToggleOtherBtns);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_UI_ToggleTopTriangleBtn, OnToggleTriangleBtn);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_UI_HomePageToOrig, OnHomePageToOrig);

            if (m_uiiRightUpPart != null)
            {
                m_uiiRightUpPart.OnClose();
            }
            base.Close();
        }

        public override void Refresh()
        {
            //管理左边自己的可折叠按钮
            bool bBtnHide = ownerPage.GetBoolOptionValue("bOtherBtnOpen", false);
            // The panel is hidden while bOtherBtnOpen is true.
            rootGo.SetActive(!bBtnHide);

            bool bShowFunctionBtn2 = ownerPage.GetBoolOptionValue("bBtns2", false);
            // Refresh passes true as the second argument of Move and MoveMap, while the toggle
            // handler passes false.
            m_uiiRightUpPart.Move(bShowFunctionBtn2, true);

            //管理小地图
            UIHomePage homePage = UIPageManager.Instance.GetPage("Home/UIHomePage") as UIHomePage;
            if (homePage != null)
            {
                MinimapCtrl minimapCtrl = homePage.GetUICtrlByKay("UI/Pages/Map/MiniMapPage") as MinimapCtrl;

                minimapCtrl.MoveMap(bShowFunctionBtn2, true);
            }

            //管理自动回复 //对map也要做处理
            if (bShowFunctionBtn2 && m_normalTimer < 0)
            {
                // A timer starts only when none is running, so repeated refreshes do not restart
                // the 15-second countdown.
                StartNormalTimer();
            }
        }

        private void OnToggleOtherBtns(SceneEvent evt)
        {
            Refresh();
        }

        private void OnToggleTriangleBtn(SceneEvent evt)
        {
            bool bShowFunctionBtn2 = ownerPage.GetBoolOptionValue("bBtns2", false);
            m_uiiRightUpPart.Move(bShowFunctionBtn2, false);

            //管理小地图
            UIHomePage homePage = UIPageManager.Instance.GetPage("Home/UIHomePage") as UIHomePage;
            if (homePage != null)
            {
                MinimapCtrl minimapCtrl = homePage.GetUICtrlByKay("UI/Pages/Map/MiniMapPage") as MinimapCtrl;

                minimapCtrl.MoveMap(bShowFunctionBtn2, false);
            }

            //管理自动回复 //对map也要做处理
            if (bShowFunctionBtn2)
            {
                // Unlike Refresh, switching to the second set here always restarts the countdown,
                // and switching back cancels it.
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

        private void OnHomePageToOrig(SceneEvent evt)
        {
            //管理自动回复 
            if (m_normalTimer > 0)
            {
                TimerFactory.GetInstance().Remove(m_normalTimer);
                m_normalTimer = -1;
            }

            // Collapses the second button set if it is shown. The panel is then always
            // reactivated, even when bOtherBtnOpen had hidden it.
            bool bShowFunctionBtn2 = ownerPage.GetBoolOptionValue("bBtns2", false);
            if (bShowFunctionBtn2)
            {
                ownerPage.SetBoolOptionValue("bBtns2", false);
                m_uiiRightUpPart.Move(false, true);


                UIHomePage homePage = UIPageManager.Instance.GetPage("Home/UIHomePage") as UIHomePage;
                if (homePage != null)
                {
                    MinimapCtrl minimapCtrl = homePage.GetUICtrlByKay("UI/Pages/Map/MiniMapPage") as MinimapCtrl;
                    minimapCtrl.MoveMap(false, true);
                }
            }
            rootGo.SetActive(true);
        }

        #region 自动回复
        /// <summary>
        /// 开启计时器
        /// </summary>
        private void StartNormalTimer()
        {
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("Start Normal Timer !!!");

            // Any running timer is replaced, so at most one return timer exists at a time.
            if (m_normalTimer > 0)
            {
                TimerFactory.GetInstance().Remove(m_normalTimer);
                m_normalTimer = -1;
            }

            // A true topStay skips scheduling for this one start and is then cleared, so the next
            // start schedules the timer again.
            bool bStay = ownerPage.GetBoolOptionValue("topStay", false);
            if (!bStay)
                m_normalTimer = TimerFactory.GetInstance().CreateAndStart(15000, BackToNormalState, false, false, true);
            ownerPage.SetBoolOptionValue("topStay", false);
        }

        /// <summary>
        /// 15s后当前状态会回到初始状态
        /// </summary>
        private void BackToNormalState(string a)
        {
            if (m_normalTimer > 0)
            {
                TimerFactory.GetInstance().Remove(m_normalTimer);
                m_normalTimer = -1;
            }

            // Clearing bBtns2 before sending the event makes OnToggleTriangleBtn read false. It
            // then moves the panel and minimap back and finds no timer left to cancel.
            bool bShowFunctionBtn2 = ownerPage.GetBoolOptionValue("bBtns2", false);
            if (bShowFunctionBtn2)
            {
                ownerPage.SetBoolOptionValue("bBtns2", false);
            }

            SEvt_UI_ToggleTopTriangleBtn evt = new SEvt_UI_ToggleTopTriangleBtn();
            SceneEventManager.SendEvent(evt);
        }
        #endregion
    }
}
