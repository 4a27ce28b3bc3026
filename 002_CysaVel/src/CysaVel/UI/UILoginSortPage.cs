/*
 * Queue page shown when the server is full. InitData stores the queue info, fills the labels and
 * starts a timer whose callback asks LoginManager to move to SelectActor. The back button removes
 * that timer first, so it cannot switch state after the player has returned to server selection.
 */
using CysaVel.UI;
using UnityEngine;

namespace CysaVel.UI
{
    public class UILoginSortPage : UIPage
    {
        public UILabel m_title;
        public UILabel m_serverIsFull;
        public UILabel m_waitingDesc;
        public UILabel m_waitingTime;
        public UILabel m_tip1;
        public UILabel m_tip2;
        public UILabel m_buttonWord;

        private SortLoginInfo m_info;
        private int m_timeId = -1;

        public void InitData(SortLoginInfo info)
        {
            m_info = info;
            RefreshUI();
            // NextRequestTime is multiplied by 1000 for TimerFactory, so 5 becomes 5000.
            m_timeId = TimerFactory.GetInstance().CreateAndStart(info.NextRequestTime * 1000, DoSendRequest);
        }

        private void RefreshUI()
        {
            m_title.text = LanguageManager.Instance.GetText("login", "sortLogin");
            m_serverIsFull.text = LanguageManager.Instance.GetText("login", "serverIsFull");
            m_waitingDesc.text = string.Format(LanguageManager.Instance.GetText("login", "waitingDesc"), m_info.WaitNum);
            m_waitingTime.text = string.Format(LanguageManager.Instance.GetText("login", "waitingTime"),
                UICommon.TimeDescFormat(m_info.WaitTime));
            m_buttonWord.text = LanguageManager.Instance.GetText("login", "backToSelectServer");
            m_tip1.text = LanguageManager.Instance.GetText("login", "sortLoginTip1");
            m_tip2.text = LanguageManager.Instance.GetText("login", "sortLoginTip2");
        }

        /// <summary>
        /// The data argument is unused; firing only retries by changing state.
        /// </summary>
        private void DoSendRequest(string data)
        {
            LoginManager.Instance.ChangeState(LoginStateEnum.SelectActor, true);
        }

        public void OnClickBackToServer()
        {
            if (m_timeId != -1)
            {
                TimerFactory.GetInstance().Remove(m_timeId);
            }
            Close();
            LoginManager.Instance.ChangeState(LoginStateEnum.SelectServer, true);
        }
    }
}
