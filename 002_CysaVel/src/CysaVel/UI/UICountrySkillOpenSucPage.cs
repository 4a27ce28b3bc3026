/*
 * Shows the result after a country skill has been requested. It prints a localized message with
 * the start hour and counts down to the skill's end time. DoOpen reads "type" and "beginTime", and
 * Init writes the text and starts a timer that calls DoUpdate with m_updateTime as its interval.
 * The timer id is kept so that RemoveTimer can stop it when OnDestroy runs.
 */
using System.Collections.Generic;
using UnityEngine;
namespace CysaVel.UI
{
    public class UICountrySkillOpenSucPage : UIPage
    {
        public UISprite m_titleSp;
        public UILabel m_contentLb;
        public UILabel m_timeLb;
        public UILabel m_timeTitleLb;
        public UILabel m_confirmLb;
        public enum UICountrySkillOpenSucType
        {
            HUANGENHAODANG = 0,
            TUNLIANG

        }
        UICountrySkillOpenSucType m_Type;

        /// <summary>
        /// Start hour taken from the "beginTime" option. It is inserted into the localized text at
        /// its {0} placeholder.
        /// </summary>
        int m_beginTime;
        protected override void DoOpen()
        {
            base.DoOpen();

            if ((m_options.ContainsKey("type")))
            {
                if (int.Parse(m_options["type"]) == 0)
                {
                    m_Type = UICountrySkillOpenSucType.HUANGENHAODANG;
                }
                else
                {
                    m_Type = UICountrySkillOpenSucType.TUNLIANG;
                }
            }
            else
            {
                m_Type = UICountrySkillOpenSucType.TUNLIANG;
            }

            // Without this option, m_beginTime keeps its previous value, which is 0 on a fresh
            // instance.
            if(m_options.ContainsKey("beginTime"))
            {
                 m_beginTime = int.Parse(m_options["beginTime"]);
            }
            Init();
        }
        public void Init()
        {
            if (m_Type == UICountrySkillOpenSucType.HUANGENHAODANG)
            {
                m_titleSp.spriteName = "guojia_img_37";
                string format = "[69cd67]" + LanguageManager.Instance.GetText("country", "huangEnHaoDang") + "[-]" + LanguageManager.Instance.GetText("country", "huangEnOpenSuc");
                m_contentLb.text =string.Format(format, m_beginTime);
            }
            else
            {
                m_titleSp.spriteName = "guojia_img_38";
                string format = "[69cd67]" + LanguageManager.Instance.GetText("country", "guanLiang") + "[-]" + LanguageManager.Instance.GetText("country", "tunLiangOpenSuc");
                m_contentLb.text = string.Format( format,m_beginTime);
            }
            m_confirmLb.text = LanguageManager.Instance.GetText("common", "OKSpace");
            InitTimer();
        }

        private void InitTimer()
        {
            // The id is stored so RemoveTimer can cancel this timer. -1 means no timer is running.
            timeId= TimerFactory.GetInstance().CreateAndStart(m_updateTime, DoUpdate, true);
        }


        int timeId = -1;
        int m_updateTime = 500;
        private void DoUpdate(string str)
        {
            // The tick does nothing if either label is unassigned, so the countdown is never
            // partly drawn.
            if (m_timeLb == null || m_timeTitleLb==null)
                return;
            long h = 0;
            long min = 0;
            long second = 0;


            CountrySkill skill= CountryManager.Instance.CurCountryInfo.MyCountrySkill;

            long leftTime = 0;

            if(m_Type==UICountrySkillOpenSucType.HUANGENHAODANG)
            {
                // The end time and the server clock are each divided by 1000 before subtracting. A
                // null skill gives 0, which takes the branch that hides the countdown.
                leftTime = (skill!=null) ?(CountryManager.Instance.CurCountryInfo.MyCountrySkill.HuangEnEndTime/1000 - ServerTimerTool.ServerUtcNow / 1000) : 0;
            }
            else
            {
                leftTime = (skill != null) ? (CountryManager.Instance.CurCountryInfo.MyCountrySkill.TunLiangEndTime / 1000 - ServerTimerTool.ServerUtcNow / 1000) : 0;

            }
            if(leftTime>0)
            {
                // Splits the remaining seconds into h:mm:ss. For example, 3725 gives min 62, then
                // h 1, min 2 and second 5, which shows as "1:02:05". Hours are not padded and not
                // capped at 24.
                min = leftTime / 60;
                h = min / 60;
                min = min % 60;
                second = leftTime % 60;

                string realCostTime = string.Format("{0}:{1:D2}:{2:D2}", h, min, second);

                m_timeTitleLb.text = LanguageManager.Instance.GetText("country", "endTime");
                m_timeLb.text = realCostTime;


            }
            else
            {
                // Once time has run out both labels are deactivated. Nothing in this class shows
                // them again, even if a later tick finds time left.
                m_timeTitleLb.gameObject.SetActive(false);
                m_timeLb.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Runs from OnDestroy. Resetting timeId to -1 makes a second call do nothing.
        /// </summary>
        void RemoveTimer()
        {
            if(timeId!=-1)
            {
                TimerFactory.GetInstance().Remove(timeId);
                timeId = -1;
            }
        }
        void OnDestroy()
        {
            RemoveTimer();
        }

    }
}
