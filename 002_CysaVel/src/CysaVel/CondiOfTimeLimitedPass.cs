/*
 * Win condition met while the battle still has time left from a configured number of seconds.
 * Start resets the remaining milliseconds and starts a 1000 ms timer. Each tick subtracts the time
 * elapsed since the previous tick, but only while the main player hero exists and has AIActive
 * set, then sends a change event with Idx. At zero the remainder is clamped and the timer removed,
 * and End removes the timer as well.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel.UI;

namespace CysaVel
{
    public class CondiOfTimeLimitedPass : CondiBase
    {
        public new const DictCopyTargetEnum TYPE = DictCopyTargetEnum.TimeLimitedPass;
        private int lastTimePassed;
        private int timeId = -1;

        public CondiOfTimeLimitedPass()
            : base(DictCopyTargetEnum.TimeLimitedPass, new Param())
        {
        }

        public override void Start()
        {
            base.Start();
            
            param.Clear();
            lastTimePassed = 0;
            timeId = TimerFactory.GetInstance().CreateAndStart(1000, (string a) =>
            {
                // Elapsed time is the timer's total minus the total saved at the last tick. For
                // example, totals of 1000 then 2050 give 1000 then 1050 ms.
                int timePsd = (int)TimerFactory.GetInstance().GetTimePassed(timeId) - this.lastTimePassed;
                this.lastTimePassed = (int)TimerFactory.GetInstance().GetTimePassed(timeId);
                if (SceneManager.Instance.m_battleEngine.mainPlayerHero != null && SceneManager.Instance.m_battleEngine.mainPlayerHero.AIActive)
                {
                    (this.param as Param).remainTimeMs -= timePsd;
                }

                if ((this.param as Param).remainTimeMs <= 0)
                {
                    (this.param as Param).remainTimeMs = 0;
                    TimerFactory.GetInstance().Remove(this.timeId);
                }
                SEvt_LS_WinCodiStatChanged evt = new SEvt_LS_WinCodiStatChanged();
                evt.idx = this.Idx;
                SceneEventManager.SendEvent(evt);
            }, true, false, true);
        }

        public override void End()
        {
            TimerFactory.GetInstance().Remove(this.timeId);
            base.End();
        }

        public override string GetDesc()
        {
            string desc = string.Empty;
            string format = this.GetDescFormat();
            // The description states the full configured limit, not the time remaining.
            int second = (param as Param).timeLimitMs / 1000;
            string timeFormat = UICommon.TimeDescFormat(second);
            desc = string.Format(format, timeFormat);
            return desc;
        }

        public override CondiOut GetCondiOut()
        {
            CondiOut condiOut = base.GetCondiOut();
            condiOut.satisfy = (param as Param).remainTimeMs > 0;
            // The remainder is shown as minutes and seconds without padding, e.g. 75000 ms gives
            // "1:15" and 65000 ms gives "1:5".
            System.TimeSpan ts = new System.TimeSpan(0, 0, (int)((param as Param).remainTimeMs * 0.001f));
            string timeStr = ts.Minutes + ":" + ts.Seconds;
            condiOut.desc = GetTxtColor(condiOut.satisfy) + GetDesc();
            condiOut.desc += LanguageManager.Instance.GetText_Symbol(":");
            condiOut.desc += timeStr;
            return condiOut;
        }

        public class Param : CondiParamBase
        {
            public int timeLimitMs;
            public int remainTimeMs;
            public bool satisfy = true;

            public override void Clear()
            {
                // Config is whole seconds, e.g. "90" gives 90000 ms, and the remaining time starts
                // at that full amount.
                this.timeLimitMs = Convert.ToInt(ConfigParam) * 1000;
                remainTimeMs = timeLimitMs;
                satisfy = true;
                base.Clear();
            }
        }
    }
}
