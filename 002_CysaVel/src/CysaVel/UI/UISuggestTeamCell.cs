/*
 * Fills one row of a suggested-team list from a ClientSceneTeamInfo and sends a join request when
 * its button is pressed. Init must run first: it stores the team info, sets the localized labels,
 * shows the member count and resolves the purpose to a module name. OnJoinBtn later reads that
 * stored info for the level check and the team id. Only when the check passes does it ask
 * TeamManager to join, hide the join button and show the waiting label.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel;

namespace CysaVel.UI
{
    public class UISuggestTeamCell : MonoBehaviour
    {
        public List<UILabel> m_fixedLabel;
        public UILabel m_teamPurpose;
        public UILabel m_teamLvLimit;
        public UILabel m_teamPopulation;
        public UILabel m_wordOnBtn;
        public GameObject m_joinBtn;
        public UILabel m_waitLabel;

        private ClientSceneTeamInfo m_info;
        private long m_requestTime;
        private int m_timerId;

        public void Init(ClientSceneTeamInfo info)
        {
            m_info = info;
            // The keys are matched to m_fixedLabel by index, so the list must hold at most three
            // labels, in this order.
            string[] labelKeys = new string[]{ "teamPurpose", "teamlevelLMT", "waitJoin" };
            for(int i = 0; i < m_fixedLabel.Count; ++i)
            {
                m_fixedLabel[i].text = LanguageManager.Instance.GetText("team", labelKeys[i]);
            }
            // Shows the localized prefix followed by current/max; for example, 3 members out of 5
            // gives the prefix then "3/5".
            m_teamPopulation.text = LanguageManager.Instance.GetText("team", "population") + info.CurrentNum.ToString() + "/" + info.MaxNum.ToString();
            m_wordOnBtn.text = LanguageManager.Instance.GetText("team", "join");
            // Cleared first, so a purpose id with no dictionary row leaves the label blank.
            m_teamPurpose.text = string.Empty;
            DictTeamPurpose.Model model = DictDataManager.Instance.dictTeamPurpose.GetModel(info.Purpose);
            if(model != null)
            {
                // The purpose row only holds a module id; the visible name comes from that
                // module's row.
                m_teamPurpose.text = DictDataManager.Instance.dictModule.GetModel(model.moduleId).name;
            }
            m_teamLvLimit.text = info.LimitLevel.ToString();
            // The wait label starts hidden and is shown only after OnJoinBtn sends a request.
            m_waitLabel.gameObject.SetActive(false);
        }

        public void OnJoinBtn()
        {
            //级别不满足
            if(UserManager.Instance.CurPlayer.Level < m_info.LimitLevel)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "teamlevelopen"));
                return;
            }

            // Once the request is sent, the join button is deactivated so this row cannot be
            // pressed again.
            TeamManager.Instance.JoinTeam(m_info.TeamId);
            m_joinBtn.SetActive(false);
            m_waitLabel.gameObject.SetActive(true);
        }

        //等待接口变化
        private void UpdateJoinWait(string str)
        {
            int waitTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamAgreeJoinRequestWaitTime);
            m_wordOnBtn.text = string.Format("({0}s)", waitTime - (int)(ServerTimerTool.ServerUtcNow - m_requestTime) / 1000);
        }

        void OnDestroy()
        {
            TimerFactory.GetInstance().Remove(m_timerId);	
        }
    }
}
