/*
 * Counts down the last team copy's time limit. Open reads the limit in seconds, then ShowCountDown
 * rewrites the label about once a second until the count reaches zero, when it shows 00:00. Each
 * label joins the limit's whole minutes, a localized text and the remaining time from
 * GetCountDownTimeDesc, which also decrements the counter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CysaVel.UI;
namespace CysaVel
{
    public class UII_TimeCondition : MonoBehaviour
    {
        public UILabel m_timeLabel;
        int m_time;
        int m_originTime;
        bool m_isStop = true;

        public void Open()
        {
            GetTime();
            StartCoroutine("ShowCountDown");
        }

        private void GetTime()
        {
            DictCopy.Model po = DictDataManager.Instance.dictCopy.GetModel(TeamManager.Instance.LastTeamCopyId);
            if (po != null)
            {
                // stat_param[1] is read as seconds. m_time starts one higher because each update
                // decrements before formatting, so a limit of 300 gives 301 and the first label
                // formats 300.
                m_originTime = int.Parse(po.stat_param[1]);
                m_time = m_originTime + 1;
            }
        }

        private IEnumerator ShowCountDown()
        {
            while (m_isStop)
            {
                m_timeLabel.text = "[11fffc]" + string.Format((m_originTime / 60) + LanguageManager.Instance.GetText("CommonLangue", "timePass") + GetCountDownTimeDesc(), new System.Object[0]) + "[-]"; 
                // Once the label for 0 has been built, m_time is 0, so that label is replaced at
                // once by 00:00 and the loop ends.
                if (m_time <= 0)
                {
                    StopCoroutine("ShowCountDown");
                    m_timeLabel.text = "00:00";
                    yield return m_isStop = false;
                }
                else
                {
                    // Waits about one second by subtracting frame times.
                    float t = 1f;
                    while (t > 0f)
                    {
                        t -= Time.deltaTime;
                        yield return 0;
                    }
                }
            }

        }

        private string GetCountDownTimeDesc()
        {
            int lastTime = m_time;
            m_time -= 1;
            if (lastTime > 0)
            {
                return UICommon.DivisionTimeDescFormat_Minute1(m_time, ":");
            }
            return "00:00";
        }
    }
}
