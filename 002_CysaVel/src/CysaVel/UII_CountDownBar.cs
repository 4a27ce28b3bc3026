/*
 * Shows the time left until an event ends, reading the start and end times from GuoZhanMgr.Inst
 * and the time from the server clock. Open sets the caption, fills the time at once, then starts a
 * repeating timer that calls UpdateTime. The timer is removed once the end has passed or when the
 * object is destroyed.
 */
using UnityEngine;
using Battle;
using CysaVel;
using System;
namespace CysaVel
{
    public class UII_CountDownBar : MonoBehaviour
    {
        public UILabel m_countDownText;
        public UILabel m_time;

        /// <summary>
        /// -1 means no timer is running. Both stop paths check it and reset it, so the timer is
        /// removed at most once.
        /// </summary>
        private int m_timeId = -1;

        public void Open(long startTime,long endTime)
        {
            m_countDownText.text = LanguageManager.Instance.GetText("common", "endCountdown");
            UpdateTime(string.Empty);
            m_timeId = TimerFactory.GetInstance().CreateAndStart(300,UpdateTime, true,false, true);
        }

        /// <summary>
        /// Unity does not call a method named Destroy by itself, so OnDestroy calls it and the
        /// timer stops with the bar.
        /// </summary>
        void OnDestroy()
        {
            Destroy();
        }

        void Destroy()
        {
            if (m_timeId >=0)
            {
                TimerFactory.GetInstance().Remove(m_timeId);
                m_timeId = -1;
            }
        }

        /// <summary>
        /// 更新时间，需要状态判定
        /// </summary>
        /// <param name="str"></param>
        public void UpdateTime(string str)
        {
            // Before the start the full span is shown, after the end "00:00" is shown and updates
            // stop, and in between the remaining time is shown.
            long nowTime = ServerTimerTool.ServerUtcNow;
            if (nowTime < GuoZhanMgr.Inst.m_startTime)
            {
                //没有开始
                SetNotStartTime();
                return;
            }

            if(nowTime > GuoZhanMgr.Inst.m_endTime)
            {
                //结束
                SetEndTime();
                return;
            }

            SetNormalTime(nowTime);
        }

        public void SetNotStartTime()
        {
            // Before the event begins, this shows its whole length, end minus start.
            int timeSecond = (int)( (GuoZhanMgr.Inst.m_endTime - GuoZhanMgr.Inst.m_startTime) / (Single)1000);

            UpdateTimeText(GetCountDownTimeDesc(timeSecond));
        }

        public void SetEndTime()
        {
            UpdateTimeText("00:00");

            if (m_timeId >= 0)
            {
                TimerFactory.GetInstance().Remove(m_timeId);
                m_timeId = -1;
            }
        }

        public void SetNormalTime(long curTime)
        {
            // The difference is divided by 1000 to get seconds, and the int cast truncates, so an
            // end 90500 after now gives 90.
            int timeSecond = (int)((GuoZhanMgr.Inst.m_endTime - curTime) / (Single)1000);

            UpdateTimeText(GetCountDownTimeDesc(timeSecond));
        }

        void UpdateTimeText(string desc)
        {
            m_time.text = desc;
        }

        /// <summary>
        /// Zero or negative seconds show "00:00" without calling the formatter.
        /// </summary>
        string GetCountDownTimeDesc(int timeSecond)
        {
            if (timeSecond > 0)
            {
                return UI.UICommon.DivisionTimeDescFormat_Minute1(timeSecond, ":");
            }

            return "00:00";
        }
    }
}
