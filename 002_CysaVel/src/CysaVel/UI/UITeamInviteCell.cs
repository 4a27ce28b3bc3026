/*
 * Fills one row of the received team invitations and sends the agree or refuse answer for that
 * team. Init stores the team info and the refuse callback, then shows the purpose, the leader's
 * name and level, and how long ago the invite arrived. After a refusal the callback receives this
 * row's GameObject, so the owning list can remove the row.
 */
using UnityEngine;
using CysaVel;

namespace CysaVel.UI
{
    public class UITeamInviteCell : MonoBehaviour
    {
        public UILabel m_purposeWordLb;
        public UILabel m_purposeLb;
        public UILabel m_leaderNameLb;
        public UILabel m_leaderLevelLb;
        public UILabel m_timeLb;
        public UILabel m_rejectLb;
        public UILabel m_agreeLb;

        private ClientSceneTeamInfo m_info;
        private Void_Object m_refuseCallback;

        public void Init(ClientSceneTeamInfo info, Void_Object cb)
        {
            m_refuseCallback = cb;
            m_info = info;
            m_purposeLb.text = TeamManager.Instance.GetPurposeText(info.Purpose);
            m_purposeWordLb.text = LanguageManager.Instance.GetText("team", "teamPurpose");
            m_leaderLevelLb.text = LanguageManager.Instance.GetText("common", "level") + ":" + info.LeaderLevel.ToString();
            m_leaderNameLb.text = info.LeaderName;
            // The time gap is divided by 1000 to give whole seconds before formatting; for
            // example, 90000 becomes 90.
            m_timeLb.text = UICommon.TimeBeforeDescFormat((ServerTimerTool.ServerUtcNow - info.InviteTime) / 1000);
            m_rejectLb.text = LanguageManager.Instance.GetText("team", "refused");
            m_agreeLb.text = LanguageManager.Instance.GetText("team", "agree");
        }

        public void OnAgreeBtn()
        {
            // Agreeing does not notify the owner; only a refusal reports back through the
            // callback.
            TeamManager.Instance.AgreeInviteRequest(m_info.TeamId);    
        }

        public void OnRejectBtn()
        {
            TeamManager.Instance.RefuseInviteRequest(m_info.TeamId);
            // The callback is optional; without it the row stays in place after refusing.
            if (m_refuseCallback != null)
                m_refuseCallback(this.gameObject);
        }
    }
}
