/*
 * Decides when to show an optional task hint on the left panel of the home page, based on page,
 * cover, guide and main-line task events. Each event handler updates one of the boolean flags. It
 * then calls either CancelShow, which hides a visible hint and cancels any pending timer, or
 * TryShow, which restarts a 3-second timer whose callback shows the hint when every flag allows
 * it. Inst subscribes the handlers on first use. Once the first main-line task passes the
 * configured end id, OnTaskUpdate unsubscribes them, and the instance stays unsubscribed until
 * Release clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CysaVel.UI;
using CysaVel.PB;

namespace CysaVel
{
    public class NoForceGuideMgr
    {
        public static NoForceGuideMgr Inst()
        {
            if(s_instance == null)
            {
                s_instance = new NoForceGuideMgr();
                s_instance.Init();
            }
            return s_instance;
        }

        public static void Release()
        {
            if(s_instance != null)
            {
                // OnTaskUpdate may already have removed the handlers, so UnInit runs only while
                // m_inited is set.
                if(s_instance.m_inited == true)
                {
                    s_instance.UnInit();
                }
            }
            s_instance = null;
        }
        private void Init()
        {
            SceneEventManager.Register(SceneEvent.Type.SEvt_UI_Page_Open, OnPageOpen);
            SceneEventManager.Register(SceneEvent.Type.SEvt_UI_Page_Close, OnPageClose);
            SceneEventManager.Register(SceneEvent.Type.SEvt_UI_Page_CoverPage_Open, OnCoverPageOpen);
            SceneEventManager.Register(SceneEvent.Type.SEvt_UI_Page_CoverPage_Close, OnCoverPageClose);
            SceneEventManager.Register(SceneEvent.Type.SEvt_GuideUnit_Begin, OnGuideUnitBegin);
            SceneEventManager.Register(SceneEvent.Type.SEvt_GuideUnit_End, OnGuideUnitEnd);
            SceneEventManager.Register(SceneEvent.Type.SEvt_TaskGuide_Begin, OnTaskGuideStart);
            SceneEventManager.Register(SceneEvent.Type.SEvt_TaskGuide_End, OnTaskGuideEnd);
            TaskManager.Instance().RegisterTaskFreshCB(OnTaskUpdate);

            m_inited = true;
        }

        private void UnInit()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_UI_Page_Open, OnPageOpen);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_UI_Page_Close, OnPageClose);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_UI_Page_CoverPage_Open, OnCoverPageOpen);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_UI_Page_CoverPage_Close, OnCoverPageClose);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_GuideUnit_Begin, OnGuideUnitBegin);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_GuideUnit_End, OnGuideUnitEnd);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_TaskGuide_Begin, OnTaskGuideStart);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_TaskGuide_End, OnTaskGuideEnd);
            TaskManager.Instance().UnregisterTaskFreshCB(OnTaskUpdate);

            m_inited = false;
        }

        private void ShowTaskGuide()
        {
            var taskList = TaskManager.Instance().GetTasksForType((int)TaskInfo.TaskType.MAIN_LINE);
            foreach(var task in taskList)
            {
                // If any main-line task has one of these ids, the hint is not shown even after the
                // timer fires, and m_isShow stays false.
                if(task.taskId == 10309 || task.taskId == 10320 || task.taskId == 10324 || task.taskId == 10401)
                {
                    return;
                }
            }
            UIHomePage page = UIPageManager.Instance.GetPage<UIHomePage>();
            if(page == null)
            {
                return;
            }
            UIBaseCtrl baseCtrl = page.GetUICtrlByKay("UI/Pages/Home/LeftPart");
            if(baseCtrl == null)
            {
                return;
            }
            LeftPartCtrl leftpartCtrl = baseCtrl as LeftPartCtrl;
            leftpartCtrl.uiiLeftpart.ShowTaskGuide();
            // The flag is set only after the hint is shown; a missing page or control returns
            // early and leaves it unchanged.
            m_isShow = true;
        }

        private void HideTaskGuide()
        {
            UIHomePage page = UIPageManager.Instance.GetPage<UIHomePage>();
            if (page == null)
            {
                return;
            }
            UIBaseCtrl baseCtrl = page.GetUICtrlByKay("UI/Pages/Home/LeftPart");
            if (baseCtrl == null)
            {
                return;
            }
            LeftPartCtrl leftpartCtrl = baseCtrl as LeftPartCtrl;
            leftpartCtrl.uiiLeftpart.HideTaskGuide();
            m_isShow = false;
        }

        private void TryShow()
        {
            // Every gate must pass: the hint is not already shown, the home page is open and
            // uncovered, no guide unit or task guide is running, and the main-line task is within
            // the configured range.
            if(m_isShow == true)
            {
                return;
            }

            if(m_isHomePageOpen == false)
            {
                return;
            }

            if(m_isHomePageNoCover == false)
            {
                return;
            }

            if(m_isInGuideUnit == true)
            {
                return;
            }

            if(m_isInProperTask == false)
            {
                return;
            }

            if (m_isInTaskGuide == true)
            {
                return;
            }

            // An existing pending timer is replaced, so repeated calls delay the hint to 3000 ms
            // after the latest call instead of stacking timers.
            if(m_timerId > 0)
            {
                TimerFactory.GetInstance().Remove(m_timerId);
                m_timerId = -1;
            }
            m_timerId = TimerFactory.GetInstance().CreateAndStart(3000, a =>
            {
                ShowTaskGuide();
            }, false);
        }

        private void CancelShow()
        {
            // Hides only what this manager marked as shown, then drops any pending timer so a
            // scheduled show cannot happen after cancellation.
            if(m_isShow == true)
            {
                HideTaskGuide();
            }
            if (m_timerId > 0)
            {
                TimerFactory.GetInstance().Remove(m_timerId);
                m_timerId = -1;
            }
        }

        public void OnPageOpen(SceneEvent evt)
        {
            // Cancels first, then sets both page flags to true, so each page open restarts the
            // 3-second delay.
            this.CancelShow();
            m_isHomePageOpen = true;
            m_isHomePageNoCover = true;
            this.TryShow();
        }

        public void OnPageClose(SceneEvent evt)
        {
            SEvt_UI_Page_Close mEvnent = evt as SEvt_UI_Page_Close;
            // Close events for pages other than UIHomePage are ignored; for the home page, only
            // the flag is cleared.
            if(mEvnent.page as UIHomePage == null)
            {
                return;
            }
            m_isHomePageOpen = false;
        }

        public void OnCoverPageOpen(SceneEvent evt)
        {
            SEvt_UI_CoverPage_Open mEvnet = evt as SEvt_UI_CoverPage_Open;
            if(mEvnet.page as UIHomePage == null)
            {
                return;
            }
            m_isHomePageNoCover = false;
        }

        public void OnCoverPageClose(SceneEvent evt)
        {
            SEvt_UI_CoverPage_Close mEvnet = evt as SEvt_UI_CoverPage_Close;
            // Only cover events for the home page matter; uncovering it runs TryShow again.
            if(mEvnet.page as UIHomePage == null)
            {
                return;
            }
            m_isHomePageNoCover = true;
            this.TryShow();
        }

        public void OnTaskGuideStart(SceneEvent evt)
        {
            // A running task guide cancels the hint and blocks TryShow until the matching end
            // event clears the flag; guide units work the same way.
            this.CancelShow();
            m_isInTaskGuide = true;
        }

        public void OnTaskGuideEnd(SceneEvent evt)
        {
            m_isInTaskGuide = false;
            this.TryShow();
        }

        private void OnGuideUnitBegin(SceneEvent evt)
        {
            CancelShow();
            m_isInGuideUnit = true;
        }
        private void OnGuideUnitEnd(SceneEvent evt)
        {
            m_isInGuideUnit = false;
            this.TryShow();
        }
        private void OnTaskUpdate()
        {
            // Every task refresh cancels the hint and recomputes whether the first main-line task
            // is at or below the configured TaskGuideEndId. For example, with an end id of 500,
            // task 480 keeps the hint possible and task 520 disables it.
            CancelShow();
            var taskList = TaskManager.Instance().GetTasksForType((int)TaskInfo.TaskType.MAIN_LINE);
            if(taskList.Count <= 0)
            {
                LogFact.Inst().LogError("No Main Line Task");
                return;
            }
            TaskInfo mainTask = taskList[0];
            int TaskGuideEndId = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TaskGuideEndId);
            m_isInProperTask = mainTask.taskId <= TaskGuideEndId;
            this.TryShow();

            // Once the range is passed, all subscriptions are removed, so no later event can show
            // the hint again for this instance.
            if(m_isInProperTask == false)
            {
                if(m_inited == true)
                {
                    UnInit();
                }
            }
        }

        private static NoForceGuideMgr s_instance;

        private bool m_isHomePageOpen;
        private bool m_isHomePageNoCover;
        private bool m_isInTaskGuide = false;
        private bool m_isInGuideUnit = false;
        private bool m_isInProperTask = false;
        private bool m_isShow;

        /// <summary>
        /// Holds -1 when no timer is pending; TryShow and CancelShow treat only ids above zero as
        /// live.
        /// </summary>
        private int m_timerId = -1;
        private bool m_inited;
    }
}
