/*
 * Shows either a plain tip or a countdown to a start time, and hands the caller a Countdown stage
 * when the time runs out. The countdown form queues one Countdown entry; Update formats the
 * remaining whole seconds, dispatches that entry once less than one second remains, and shows zero
 * once the start time has passed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class UIMyScheduleTipItem : MonoBehaviour
    {
        public GameObject m_objCountdown;
        public UILabel m_lbTitle;
        public UILabel m_lbTime;
        public GameObject m_objTip;
        public UILabel m_lbTip;

        private long m_lStartTime;
        Queue<MyScheduleStage> m_queue = new Queue<MyScheduleStage>();
        private Action<MyScheduleStage> StageCallback;

        void Update()
        {
            if (ServerTimerTool.ServerUtcNow <= m_lStartTime)
            {
                // The gap in milliseconds times 0.001 is truncated, so 999 ms or less gives 0 and
                // triggers the dispatch.
                int secTime = (int)((m_lStartTime - ServerTimerTool.ServerUtcNow) * .001f);
                if (secTime > 0)
                {
                    m_lbTime.fontSize = 42;
                    m_lbTime.text = UICommon.DivisionTimeDescFormat(secTime, ":");
                }
                else
                {
                    if (m_queue.Count != 0 && StageCallback != null)
                    {
                        StageCallback(m_queue.Dequeue());
                    }
                }
            }
            else
            {            
                m_lbTime.text = UICommon.DivisionTimeDescFormat(0, ":");
            }
        }

        private void InitUI()
        {
            m_objCountdown.SetActive(false);
            m_objTip.SetActive(false);
            m_lbTitle.text = LanguageManager.Instance.GetText("zhengba", "countdown");
        }

        public void Init(string tip)
        {
            InitUI();
            m_lbTip.text = tip;
            m_objTip.SetActive(true);
        }

        public void Init(long startTime, Action<MyScheduleStage> callback)
        {
            InitUI();

            m_objCountdown.SetActive(true);
            m_lStartTime = startTime;
            StageCallback = callback;
            // Only one entry is queued, so the callback fires at most once per Init.
            m_queue.Enqueue(MyScheduleStage.Countdown);
        }

        public void Release()
        {
            
        }
    }
}
