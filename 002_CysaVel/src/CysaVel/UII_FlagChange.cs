/*
 * Shows a banner whenever a country flag changes hands. The got word shows when the event's
 * country is the player's own and the lose word otherwise, and only the flag image whose enum
 * value equals flagId is shown. A single timer id lets a new event restart the 3500 ms hide delay,
 * and OnClose removes the timer and the event handler.
 */
using UnityEngine;
using CysaVel.UI;

namespace CysaVel
{
    public class UII_FlagChange : MonoBehaviour
    {
        public UIBaseCtrl m_ctrl;
        public GameObject m_wordGot;
        public GameObject m_wordLose;

        public GameObject m_flagLeft;
        public GameObject m_flagRight;
        public GameObject m_flagOut;
        public GameObject m_flagMid;
        public GameObject m_flagMain;

        /// <summary>
        /// -1 means no pending hide timer; a positive id is the timer that will hide the banner.
        /// </summary>
        int m_timerId = -1;

        /// <summary>
        /// 界面打开
        /// </summary>
        public void OnOpen()
        {
            m_ctrl.rootGo.SetActive(false);

            SceneEventManager.Register(SceneEvent.Type.SEvt_Country_Flag_Change, OnFlagChange);
        }

        /// <summary>
        /// 界面关闭
        /// </summary>
        public void OnClose()
        {
            if (m_timerId > 0)
            {
                TimerFactory.GetInstance().Remove(m_timerId);
                m_timerId = -1;
            }

            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_Country_Flag_Change, OnFlagChange);
        }
        
        void OnFlagChange(SceneEvent evt)
        {
            m_ctrl.rootGo.SetActive(true);

            SEvt_Country_FlagChange res = evt as SEvt_Country_FlagChange;

            int myCountryType = (int)UserManager.Instance.CurPlayer.MyCountryInfo.CountryType;
            m_wordGot.SetActive(res.countryId == myCountryType);
            m_wordLose.SetActive(res.countryId != myCountryType);

            m_flagLeft.SetActive(res.flagId == (int)DictFlagNoEnum.FlagLeft);
            m_flagRight.SetActive(res.flagId == (int)DictFlagNoEnum.FlagRight);
            m_flagOut.SetActive(res.flagId == (int)DictFlagNoEnum.FlagOut);
            m_flagMid.SetActive(res.flagId == (int)DictFlagNoEnum.FlagMid);
            m_flagMain.SetActive(res.flagId == (int)DictFlagNoEnum.FlagMain);

            // Removing the previous timer first means rapid changes keep the banner up for 3500 ms
            // after the latest one, instead of hiding it early.
            if (m_timerId > 0)
            {
                TimerFactory.GetInstance().Remove(m_timerId);
                m_timerId = -1;
            }
            m_timerId = TimerFactory.GetInstance().CreateAndStart(3500, (string str) =>
                {
                    m_ctrl.rootGo.SetActive(false);
                }, false, false, true);
        }
    }
}
