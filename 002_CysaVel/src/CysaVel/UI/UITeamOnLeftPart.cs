/*
 * Runs the team panel on the left of the HUD. It shows a create/find view when the player is not
 * in a team, and otherwise a grid of member cells with leader or member buttons and a cooldown
 * label. Show fills the fixed labels and builds the view. It hooks TeamManager so team-info
 * changes and quits rebuild the view, follow-state changes refresh the buttons and HP changes
 * update the cells. While in a team, gather orders and answers reach the cells through
 * m_memberList, keyed by player id. Gather and follow share one repeating one-second timer and the
 * m_leftTime counter, and OnDestroy unhooks the callbacks and removes the timer.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class UITeamOnLeftPart : MonoBehaviour
    {
        /// <summary>
        /// Filled in order from the "createTeam" and "findTeam" text keys.
        /// </summary>
        public List<UILabel> m_fixedLabel;

        public GameObject m_rootInTeam;
        public GameObject m_rootNotInTeam;
        public GameObject m_playerCellPref;
        public GameObject m_btnJihe;
        public GameObject m_btnFollow;
        public GameObject m_btnLeave;
        public GameObject m_btnJiesan;
        public UIGrid m_grid;
        public UILabel m_coldCD;
        /// <summary>
        /// Maps each player id to that member's cell; it is rebuilt on each in-team UpdateState and
        /// read by the HP and gather handlers.
        /// </summary>
        private Dictionary<long, UITeamCellOnLeftPart> m_memberList = null;
        /// <summary>
        /// Id of the single countdown timer; the old timer is removed before each new one starts,
        /// so only one ticks.
        /// </summary>
        private int m_timerId = 0;
        /// <summary>
        /// Seconds still to show in the cooldown label; UpdateCD decrements it on each tick.
        /// </summary>
        private int m_leftTime = 0;

        public void Init()
        {
            string[] tLeftName = { "createTeam", "findTeam" };

            // Label i gets key i, so the first label reads createTeam and the second findTeam.
            for (int i = 0; i < m_fixedLabel.Count; i++)
            {
                m_fixedLabel[i].text = LanguageManager.Instance.GetText("team", tLeftName[i]);
            }

            m_coldCD.text = string.Empty;
        }

        /// <summary>
        /// UpdateState runs once directly and then on every team-info change or quit; the follow
        /// and HP callbacks are assigned rather than added, so they replace whatever was set
        /// before.
        /// </summary>
        public void Show()
        {
            Init();

            UpdateState();

            TeamManager.Instance.AddTeamInfoChangeCallback(UpdateState);

            TeamManager.Instance.AddRecvQuitTeamCallback(UpdateState);

            TeamManager.Instance.FollowStateChangeCallback = UpdateOptionBtns;

            TeamManager.Instance.MemberHpChangeCallback = UpdateMemberHp;
        }

        void OnDestroy()
        {
            TeamManager.Instance.FollowStateChangeCallback = null;

            TeamManager.Instance.MemberHpChangeCallback = null;

            TeamManager.Instance.RemoveTeamInfoChangeCallback(UpdateState);

            TeamManager.Instance.RemoveRecvQuitTeamCallback(UpdateState);

            TeamManager.Instance.RemoveRecvGatherOrderCallback(OnRecvGatherOrder);

            TeamManager.Instance.RemoveRecvGatherStatusCallback(OnRecvGatherAnswer);

            TimerFactory.GetInstance().Remove(m_timerId);
        }

        private void UpdateState()
        {
            if (TeamManager.Instance.IsInTeam)
            {
                m_rootInTeam.SetActive(true);
                m_rootNotInTeam.SetActive(false);

                // Runs on every rebuild while in a team; the manager's Add keeps one copy of each
                // handler for the same panel.
                TeamManager.Instance.AddRecvGatherOrderCallback(OnRecvGatherOrder);

                TeamManager.Instance.AddRecvGatherStatusCallback(OnRecvGatherAnswer);

                // The dictionary is created once and cleared on each rebuild along with the grid's
                // old cells, so it matches the cells just built; a repeated player id overwrites
                // the earlier entry.
                if (m_memberList == null)
                {
                    m_memberList = new Dictionary<long, UITeamCellOnLeftPart>();
                }

                m_memberList.Clear();

                UITools.CleanParentChlid(m_grid.gameObject);

                for (int i = 0; i < TeamManager.Instance.TeamMemberList.Count; ++i)
                {
                    ClientSceneTeamMemberInfo tMemInfo = TeamManager.Instance.TeamMemberList[i];

                    GameObject tObj = UITools.CreatObj(m_playerCellPref);

                    tObj.SetActive(true);

                    tObj.GetComponent<UITeamCellOnLeftPart>().Init(tMemInfo);

                    //调整深度
                    UITools.SetDepth(tObj, 1);
                    
                    // The cell is parented under the grid first, and its scale and local z are set
                    // afterwards so they apply in the grid's space.
                    m_grid.AddChild(tObj.transform);

                    tObj.transform.localScale = Vector3.one;

                    tObj.transform.localPosition = new Vector3(tObj.transform.localPosition.x, tObj.transform.localPosition.y, 0);
                    m_memberList[tMemInfo.PlayerId] = tObj.GetComponent<UITeamCellOnLeftPart>();
                }

                // Buttons and cooldown are refreshed after the cells so that they match the new
                // team.
                this.UpdateOptionBtns();
            }
            else
            {
                // Leaving the team only swaps the roots; the old cells and m_memberList stay until
                // the next in-team rebuild.
                m_rootNotInTeam.SetActive(true);
                m_rootInTeam.SetActive(false);
            }
        }

        /// <summary>
        /// Pushes each member's current info to that member's cell, looked up by player id.
        /// </summary>
        void UpdateMemberHp()
        {
            foreach (var tMemInfo in TeamManager.Instance.TeamMemberList)
            {
                m_memberList[tMemInfo.PlayerId].UpdateHp(tMemInfo);
            }
        }

        /// <summary>
        /// All four buttons are hidden first; then the leader gets gather and disband, and a member
        /// gets leave while following and follow otherwise.
        /// </summary>
        void UpdateOptionBtns()
        {
            m_btnFollow.SetActive(false);
            m_btnJihe.SetActive(false);
            m_btnLeave.SetActive(false);
            m_btnJiesan.SetActive(false);

            if (TeamManager.Instance.IsMyselfLeader())
            {
                m_btnJihe.SetActive(true);
                m_btnJiesan.SetActive(true);

                m_leftTime = 0;

                // The remaining cooldown is the configured seconds minus the seconds elapsed since
                // the last gather. For example, a 30 s cooldown with 12000 ms elapsed gives 18, so
                // the countdown starts at 18.
                if (TeamManager.Instance.LastConfirmTime > 0)
                {
                    m_leftTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamGatherColdTime) - (int)((ServerTimerTool.ServerUtcNow - TeamManager.Instance.LastConfirmTime) / 1000);
                }

                // Called directly before any new timer starts; whether it shows or clears the
                // label depends on whether m_timerId still reports running.
                this.UpdateCD(string.Empty);

                // A zero or negative result starts no timer.
                if (m_leftTime > 0)
                {
                    TimerFactory.GetInstance().Remove(m_timerId);

                    m_timerId = TimerFactory.GetInstance().CreateAndStart(1000, UpdateCD, true, false, true);
                }
            }
            else
            {
                if (TeamManager.Instance.IsFollowing)
                {
                    m_btnLeave.SetActive(true);
                }
                else
                {
                    m_btnFollow.SetActive(true);
                }

                // Reset so that a member with no earlier follow shows no countdown.
                m_leftTime = 0;

                if (TeamManager.Instance.LastFollowTime > 0)
                {
                    // Same formula, using the follow cooldown and the last follow time.
                    m_leftTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamFollowLeaderColdTime) - (int)((ServerTimerTool.ServerUtcNow - TeamManager.Instance.LastFollowTime) / 1000);
                }

                this.UpdateCD(string.Empty);

                if (m_leftTime > 0)
                {
                    TimerFactory.GetInstance().Remove(m_timerId);

                    m_timerId = TimerFactory.GetInstance().CreateAndStart(1000, UpdateCD, true, false, true);
                }
            }
        }

        /// <summary>
        /// Sets each member's cell to the answer status that TeamManager holds; members without a
        /// cell are skipped.
        /// </summary>
        void OnRecvGatherOrder()
        {
            //清除所有玩家待确认状态.
            foreach (var tMemInfo in TeamManager.Instance.TeamMemberList)
            {
                if (m_memberList.ContainsKey(tMemInfo.PlayerId))
                {
                    m_memberList[tMemInfo.PlayerId].UpdateState(tMemInfo.AnswerStatus);
                }
            }
        }

        /// <summary>
        /// One player's answer updates only that player's cell, and unknown ids are ignored.
        /// </summary>
        void OnRecvGatherAnswer(long playerid, int state)
        {
            if (m_memberList.ContainsKey(playerid))
            {
                m_memberList[playerid].UpdateState(state);
            }
        }

        /// <summary>
        /// Timer tick, with its string argument unused: while m_leftTime is not negative and the
        /// timer is running, it shows the value and then counts down. Starting from 3, it shows 3,
        /// 2, 1 and 0 on four ticks, and the fifth tick removes the timer and clears the label.
        /// </summary>
        void UpdateCD(string str)
        {
            if (m_leftTime >= 0 && TimerFactory.GetInstance().IsRunning(m_timerId))
            {
                m_coldCD.text = string.Format("({0}s)", m_leftTime);

                m_leftTime -= 1;
            }
            else
            {
                TimerFactory.GetInstance().Remove(m_timerId);

                m_coldCD.text = string.Empty;
            }
        }

        /// <summary>
        /// Acts only when the team module is unlocked. It creates a team of type 4, or 9 in a
        /// DragonTreasure battle, with the first level limit for that type, then opens the team
        /// page.
        /// </summary>
        public void OnCreateBtn()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.TEAM))
            {
                int tTeamType = 4;

                if (SceneManager.Instance.battleType == DictBattleTypeEnum.DragonTreasure)
                {
                    tTeamType = 9;
                }

                List<int> tLimitList = TeamManager.Instance.GetLevelLimitList(tTeamType);

                TeamManager.Instance.CreateTeam(tTeamType, tLimitList[0]); //创建队伍.

                UIPageManager.Instance.OpenPage("Team/UITeamPage", string.Empty, true);
            }
        }

        public void OnJoinBtn()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.TEAM))
            {
                UIPageManager.Instance.OpenPage("Team/UITeamPage", string.Empty, true);
            }
        }

        /// <summary>
        /// Gathering is allowed once the gather cooldown has passed since LastConfirmTime. All
        /// cells are reset to no answer before the request is sent, and the countdown restarts from
        /// the full cooldown.
        /// </summary>
        public void OnGatherBtn()
        {
            if ((ServerTimerTool.ServerUtcNow - TeamManager.Instance.LastConfirmTime) / 1000 >= ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamGatherColdTime))
            {
                foreach (var tItem in m_memberList)
                {
                    tItem.Value.UpdateState((int)TeamConfirmAnswerType.None);
                }

                TeamManager.Instance.SendTeamConfirm(TeamConfirmType.Gather, 0);

                m_leftTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamGatherColdTime);

                TimerFactory.GetInstance().Remove(m_timerId);

                m_timerId = TimerFactory.GetInstance().CreateAndStart(1000, UpdateCD, true, false, true);
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "colding"));
            }
        }

        /// <summary>
        /// Only the leader can send the stop-follow order; for anyone else this does nothing.
        /// </summary>
        public void OnJiesanBtn()
        {
            if (TeamManager.Instance.IsMyselfLeader())
            {
                TeamManager.Instance.SendLeaderStopMemberFollow();
            }
        }

        public void OnFollowBtn()
        {
            // Following is allowed when no countdown is showing or the follow cooldown has passed.
            // The countdown restarts from the full cooldown when FollowTeamLeader calls back,
            // whatever result it passes in.
            if ((m_coldCD.text == string.Empty) || ((ServerTimerTool.ServerUtcNow - TeamManager.Instance.LastFollowTime) / 1000 >= ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamFollowLeaderColdTime)))
            {
                TeamManager.Instance.FollowTeamLeader((tResult) =>
                {
                    m_leftTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamFollowLeaderColdTime);

                    TimerFactory.GetInstance().Remove(m_timerId);

                    m_timerId = TimerFactory.GetInstance().CreateAndStart(1000, UpdateCD, true, false, true);
                }
                , true);
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "colding"));
            }
        }

        /// <summary>
        /// Hands off to TeamManager.LeaveTeamLeader; the leave button is shown only to a member who
        /// is following.
        /// </summary>
        public void OnLeaveBtn()
        {
            TeamManager.Instance.LeaveTeamLeader();
        }
    }
}
