/*
 * Reward popup that loads its effect, shows the rewards given through SetReward and closes itself
 * when a timer started on open ends or the button is pressed. The timer id is shared between
 * DoOpen, OnTimeEnd and DoClose, so a timer still pending is removed when the page closes early.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel.UI;

namespace CysaVel
{
    public class TaskRewardAttentionPage : UIAttentionPage
    {
        public BattleUIEffectReward_UII m_uii;

        private List<Reward> m_rewards;

        public UILabel m_isEmail;

        protected override void DoOpen()
        {
            base.DoOpen();
            m_uii.LoadEffect();
            m_isEmail.text = LanguageManager.Instance.GetText("resDownLoad", "des3");
            m_isEmail.gameObject.SetActive(false);
            m_timerId = TimerFactory.GetInstance().CreateAndStart(2200, OnTimeEnd, false, false, true);
        }

        public void ShowScreen()
        {
            m_uii.m_grid.gameObject.SetActive(true);
        }

        public void SetReward(List<Reward> list)
        {
            m_rewards = list;
            m_uii.SetRewards(list);
        }

        public void SetEmailisShow(bool isShow)
        {
            m_isEmail.gameObject.SetActive(isShow);
        }
        /// <summary>
        /// -1 means no pending timer; OnTimeEnd resets it before Close so DoClose does not remove a
        /// timer that already fired.
        /// </summary>
        private int m_timerId = -1;
        public void OnTimeEnd(string a)
        {
            m_timerId = -1;
            Close();
        }


        public override void DoClose()
        {
            if (m_timerId > 0)
            {
                TimerFactory.GetInstance().Remove(m_timerId);
                m_timerId = -1;
            }
            PushPayManager.Instance.IsNeedSendEquipCondiPush(m_rewards);//和装备条件推送相关
            base.DoClose();
        }
        public void OnBtnClick()
        {
            Close();
        }
    }
}
