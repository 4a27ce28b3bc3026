/*
 * Runs the team panel: it works out which team purpose to show, builds the purpose and level
 * menus, and switches between the not-in-team view, the in-team view and a second tab for requests
 * or invites. DoOpen picks the purpose in this order: the default, then the team's own purpose,
 * then the "purpose" page option. It also stores the other page options, then calls
 * UpdateTeamInfo, which runs Init and sets the ready flag. DoOpen subscribes to TeamManager's
 * info-change and quit-team callbacks, and DoClose unsubscribes the same handlers. Menu changes go
 * through OnPurposeChange and OnLevelLimitChange. When not in a team these refresh the visible
 * list; in a team they push purpose and level to TeamManager.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class UITeamPage : UIPage
    {
        public UITeamOptionPopList m_purposeMenu;
        public UITeamOptionPopList m_levelMenu;
        public UINotInTeam m_notInTeamRoot;
        public UIInTeam m_inTeamRoot;
        public GameObject m_chatBtn;
        public UIRedTip m_teamChatTip;

        public GameObject m_tabBtnRoot;
        public UITeamRequestRoot m_requestRoot;
        public UITeamInviteTab m_inviteTab;
        public GameObject m_inviteBtn;
        public List<UIToggle> m_tabBtnList;
        public UILabel m_inviteWord;
        public UITeamInviteBox m_inviteBox;
        public UIRedTip m_requestTip;
        public UIRedTip m_inviteTip;

        public UISprite m_tabWordSp2;

        /// <summary>
        /// Purpose the page currently applies. Init treats 0 as "no explicit purpose" and skips
        /// setting the menu, and InitNotInTeam turns 0 into a menu value of -1.
        /// </summary>
        public int CurPurpose
        {
            get
            {
                return m_curPurpose;
            }
        }

        /// <summary>
        /// Selected tab index, parsed from the clicked button's name in OnOutTabBtn. Tab 0 is the
        /// team view. Tab 1 is the request list when in a team, or the invite list when not.
        /// </summary>
        int m_curTab = 0;
        int m_curPurpose = 0;
        /// <summary>
        /// Fallback purpose: 9 in a DragonTreasure battle, otherwise 0. It is restored whenever the
        /// player turns out not to be in a team.
        /// </summary>
        int m_defaultPurpose = 0;
        /// <summary>
        /// Set from the "ready" option or forced true in UpdateTeamInfo. OnPurposeChange clears it
        /// when an in-team purpose change differs from m_curPurpose.
        /// </summary>
        bool m_isReady = false;
        public bool IsReady
        {
            get
            {
                return m_isReady;
            }
            set
            {
                m_isReady = value;
            }
        }
        /// <summary>
        /// Only passed on to the invite box in OnInviteBtn.
        /// </summary>
        bool m_isUnion = false;
        public bool IsUnionCopy
        {
            get
            {
                return m_isUnion;
            }
            set
            {
                m_isUnion = value;
            }
        }
        /// <summary>
        /// -1 means no "activityId" option was given.
        /// </summary>
        int m_activityId = -1;
        public int ActivityId
        {
            get
            {
                return m_activityId;
            }
            set
            {
                m_activityId = value;
            }
        }

        /// <summary>
        /// -1 means no "difficult" option was given.
        /// </summary>
        int m_difficult = -1;
        public int Difficult
        {
            get
            {
                return m_difficult;
            }
            set
            {
                m_difficult = value;
            }
        }

        /// <summary>
        /// Later steps override earlier ones. Example: in a DragonTreasure battle, not in a team,
        /// with option purpose=3, the purpose goes 9 then 3. int.Parse throws if an option value is
        /// present but not numeric.
        /// </summary>
        protected override void DoOpen()
        {
            base.DoOpen();

            if (SceneManager.Instance.battleType == DictBattleTypeEnum.DragonTreasure)
            {
                m_defaultPurpose = 9;
            }
            else
            {
                m_defaultPurpose = 0;
            }
            m_curPurpose = m_defaultPurpose;
            if (TeamManager.Instance.IsInTeam) {
                m_curPurpose = TeamManager.Instance.TeamPurpose;
            }
            // The page option wins over the team's purpose, so a caller can open the panel preset
            // to another purpose.
            if (GetOptionValue("purpose") != string.Empty)
            {
                m_curPurpose = int.Parse(GetOptionValue("purpose"));
            }
            if (GetOptionValue("ready") != string.Empty)
            {
                m_isReady = int.Parse(GetOptionValue("ready")) == 1;
            }
            // copyId and bossId are written to TeamManager rather than kept on the page.
            // UpdateTeamInfo separately checks whether these options are present to decide
            // readiness.
            if (GetOptionValue("copyId") != string.Empty)
            {
                TeamManager.Instance.LastTeamCopyId = int.Parse(GetOptionValue("copyId"));
            }
            if (GetOptionValue("bossId") != string.Empty)
            {
                TeamManager.Instance.LastBossId = int.Parse(GetOptionValue("bossId"));
            }
            if (GetOptionValue("activityId") != string.Empty)
            {
                ActivityId = int.Parse(GetOptionValue("activityId"));
            }
            if (GetOptionValue("difficult") != string.Empty)
            {
                Difficult = int.Parse(GetOptionValue("difficult"));
            }
            // UpdateTeamInfo runs before the callbacks are registered, so the first build comes
            // from the state read here.
            UpdateTeamInfo();
            // These registrations must be matched by the removals in DoClose, or TeamManager keeps
            // calling into a closed page.
            TeamManager.Instance.AddTeamInfoChangeCallback(OnInfoChange);
            TeamManager.Instance.AddRecvQuitTeamCallback(OnQuitTeam);

            m_teamChatTip.Init(TipRedShowType.TeamChat);
            m_requestTip.Init(TipRedShowType.TeamRequest);
            m_inviteTip.Init(TipRedShowType.TeamInvite);
        }

        public override void DoClose()
        {
            TeamManager.Instance.RemoveTeamInfoChangeCallback(OnInfoChange);
            TeamManager.Instance.RemoveRecvQuitTeamCallback(OnQuitTeam);
            base.DoClose();
        }

        /// <summary>
        /// If the player is still in a team, the current purpose is kept; only leaving the team
        /// restores the default before the rebuild.
        /// </summary>
        void OnQuitTeam()
        {
            if (!TeamManager.Instance.IsInTeam)
            {
                m_curPurpose = m_defaultPurpose;
            }
            UpdateTeamInfo();
        }

        /// <summary>
        /// Any local purpose choice is replaced by the team's purpose on every team update. Outside
        /// a team it falls back to the default.
        /// </summary>
        void OnInfoChange()
        {
            m_curPurpose = TeamManager.Instance.TeamPurpose;
            if (!TeamManager.Instance.IsInTeam) {
                m_curPurpose = m_defaultPurpose;
            }
            UpdateTeamInfo();
        }

        /// <summary>
        /// Resets the first tab toggle and rebuilds through Init. It then marks the page ready when
        /// the purpose is Team_Copy and a copyId option was given, or MMO_Battle with a bossId
        /// option. Init runs first, so the ready flag it produces applies only to later purpose
        /// changes.
        /// </summary>
        void UpdateTeamInfo()
        {
            if (m_tabBtnList.Count > 0)
            {
                m_tabBtnList[0].Set(true);
            }
            Init();
            if (m_curPurpose == (int)DictTeamPurposeEnum.Team_Copy&&
                !m_isReady && GetOptionValue("copyId")!=string.Empty)
            {
                m_isReady = true;
            }
            if (m_curPurpose == (int)DictTeamPurposeEnum.MMO_Battle &&
                !m_isReady && GetOptionValue("bossId")!=string.Empty)
            {
                m_isReady = true;
            }
        }

        void Init()
        {
            m_inviteWord.text = LanguageManager.Instance.GetText("team", "invite");
            // The purpose menu gets the single-copy entry only in a DragonTreasure battle.
            bool includeSingleCopy = SceneManager.Instance.battleType == DictBattleTypeEnum.DragonTreasure; 
            m_purposeMenu.Init(UITeamOptionPopList.TeamOptionType.PURPOSE, OnPurposeChange, includeSingleCopy);
            m_levelMenu.Init(UITeamOptionPopList.TeamOptionType.LEVEL, OnLevelLimitChange, false);
            // The menu is forced to m_curPurpose only when it is non-zero and either the player
            // has no team or it differs from the team's purpose. Example: in a team with purpose 3
            // and m_curPurpose 3, nothing is pushed.
            if (m_curPurpose != 0 &&
                     ((TeamManager.Instance.IsInTeam && m_curPurpose != TeamManager.Instance.TeamPurpose) ||
                      !TeamManager.Instance.IsInTeam))
            {
                m_purposeMenu.SetPurposeType(m_curPurpose);
                OnPurposeChange();
            }
            // A leader whose purpose is Defend_Task, Challenge_Tian or Challenge_Di while having
            // no union (id 0) has the team switched to Convoy. The level is set to the first entry
            // of Convoy's level list, and both are sent to TeamManager.
            if (TeamManager.Instance.IsMyselfLeader())
            {
                switch (m_curPurpose)
                {
                    case (int)DictTeamPurposeEnum.Defend_Task :
                    case (int)DictTeamPurposeEnum.Challenge_Tian :
                    case (int)DictTeamPurposeEnum.Challenge_Di :
                        long unionId = TeamManager.Instance.GetMyUnionId();
                        if (unionId == 0)
                        {
                            List<int> levelRange = TeamManager.Instance.GetLevelLimitList((int)DictTeamPurposeEnum.Convoy);
                            if (levelRange.Count > 0)
                            {
                                m_levelMenu.SetCurLevel(levelRange[0]);
                            }
                            // If the Convoy level list is empty, the level menu keeps its current
                            // value and that value is sent.
                            TeamManager.Instance.OnPurposeOrLevelChange((int)DictTeamPurposeEnum.Convoy, m_levelMenu.GetCurValue());
                            m_curPurpose = (int)DictTeamPurposeEnum.Convoy;
                            m_purposeMenu.SetPurposeType(m_curPurpose);
                        }
                        break;
                }
            }
            RefreshLevelLimit();
            // Both tips start hidden; the branch below re-shows exactly one of them when the tab
            // row is visible.
            m_requestTip.gameObject.SetActive(false);
            m_inviteTip.gameObject.SetActive(false);

            m_requestRoot.Hide();
            m_inviteTab.Hide();
            // Equivalent to "not in a team, or the leader". Ordinary members get no tab row.
            if ((TeamManager.Instance.IsInTeam && TeamManager.Instance.IsMyselfLeader())
                || !TeamManager.Instance.IsInTeam)
            {
                m_tabBtnRoot.SetActive(true);
                for (int i = 0; i < m_tabBtnList.Count; ++i)
                {
                    // Each button is named after its index, because OnOutTabBtn parses the name
                    // back into the tab number.
                    m_tabBtnList[i].gameObject.name = i.ToString();
                    UIEventListener.Get(m_tabBtnList[i].gameObject).onClick = OnOutTabBtn;
                }
                if (!TeamManager.Instance.IsInTeam)
                {
                    m_inviteTip.gameObject.SetActive(true);
                    m_tabWordSp2.spriteName = "zudui_img_14";
                }
                else
                {
                    m_requestTip.gameObject.SetActive(true);
                    m_tabWordSp2.spriteName = "zudui_img_07";
                }
            }
            else
            {
                m_tabBtnRoot.SetActive(false);
            }

            // Only a leader gets the invite button. The in-team and not-in-team views are chosen
            // here, after the tab setup.
            if (TeamManager.Instance.IsInTeam)
            {
                if (TeamManager.Instance.IsMyselfLeader())
                {
                    m_inviteBtn.SetActive(true);
                }
                else
                {
                    m_inviteBtn.SetActive(false);
                }
                InitInTeam();
            }
            else
            {
                m_inviteBtn.SetActive(false);
                InitNotInTeam();
            }
            m_inviteBox.Hide();
        }

        /// <summary>
        /// Closes the other dropdown so only one is open and refreshes the level range. Outside a
        /// team it refreshes whichever tab is showing. In a team it resets the level to the first
        /// entry of the new purpose's range, sends purpose and level to TeamManager, and updates
        /// the in-team view. m_curPurpose is not changed here; OnInfoChange reloads it from
        /// TeamManager.
        /// </summary>
        void OnPurposeChange()
        {
            m_levelMenu.CloseMenu();
            RefreshLevelLimit();
            if (!TeamManager.Instance.IsInTeam)
            {
                if (m_curTab == 0)
                {
                    m_notInTeamRoot.OnRefresh();
                }
                else if (m_curTab == 1)
                {
                    m_inviteTab.UpdateInvites();
                }
                
            }
            else
            {
                // A purpose that differs from the applied one cancels readiness.
                if (m_purposeMenu.GetCurValue() != m_curPurpose)
                {
                    m_isReady = false;
                }
                List<int> range = TeamManager.Instance.GetLevelLimitList(m_purposeMenu.GetCurValue());
                if (range.Count > 0)
                {
                    m_levelMenu.SetCurLevel(range[0]);
                }
                TeamManager.Instance.OnPurposeOrLevelChange(m_purposeMenu.GetCurValue(), m_levelMenu.GetCurValue());
                m_inTeamRoot.UpdatePurpose(m_purposeMenu.GetCurValue());
            }
        }

        /// <summary>
        /// Outside a team only the local list is refreshed; in a team the new level is sent
        /// together with the current purpose.
        /// </summary>
        void OnLevelLimitChange()
        {
            m_purposeMenu.CloseMenu();
            if (!TeamManager.Instance.IsInTeam)
            {
                m_notInTeamRoot.OnRefresh();
            }
            else
            {
                TeamManager.Instance.OnPurposeOrLevelChange(m_purposeMenu.GetCurValue(), m_levelMenu.GetCurValue());
            }
        }

        /// <summary>
        /// The list must hold at least two entries, read as lower and upper bound. Example: [20,
        /// 60] gives RefreshLevels(20, 60). Shorter lists leave the level menu unchanged.
        /// </summary>
        void RefreshLevelLimit()
        {
            List<int> range = TeamManager.Instance.GetLevelLimitList(m_purposeMenu.GetCurValue());
            if (range.Count > 1)
            {
                m_levelMenu.RefreshLevels(range[0], range[1]);
            }
        }

        /// <summary>
        /// Shows the not-in-team view. With purpose 0 it puts the menu on -1 before OnPurposeChange
        /// refreshes the list.
        /// </summary>
        void InitNotInTeam()
        {
            m_chatBtn.SetActive(false);
            m_notInTeamRoot.Show();
            m_inTeamRoot.Hide();

            if (m_curPurpose == 0)
            {
                m_purposeMenu.SetPurposeType(-1);
            }
            OnPurposeChange();
        }

        void InitInTeam()
        {
            m_chatBtn.SetActive(true);
            m_inTeamRoot.Show();
            m_notInTeamRoot.Hide();
        }

        /// <summary>
        /// The page closes itself before the chat page opens on the team chat tab.
        /// </summary>
        public void OnChatBtn()
        {
            Close();
            UIPageManager.Instance.OpenPage("Chat/UIChatPage", "tab="+(int)ChatType.ChatTeam, true);
        }

        /// <summary>
        /// Closes both dropdowns, then switches views by the tab index stored in the button's name.
        /// int.Parse throws if the name is not numeric.
        /// </summary>
        public void OnOutTabBtn(GameObject obj)
        {
            m_purposeMenu.CloseMenu();
            m_levelMenu.CloseMenu();

            int type = int.Parse(obj.name);
            m_curTab = type;
            switch (type)
            {
                case 0:
                    if (TeamManager.Instance.IsInTeam)
                    {
                        m_inviteTab.Hide();
                        m_requestRoot.Hide();
                        InitInTeam();
                    }
                    else
                    {
                        m_inviteTab.Hide();
                        m_requestRoot.Hide();
                        InitNotInTeam();
                    }
                    break;
                case 1:
                    if (TeamManager.Instance.IsInTeam)
                    {
                        // Opening the request list clears the new-request flag; the invite branch
                        // below does the same for invites.
                        TeamManager.Instance.HasNewRequest = false;
                        m_requestRoot.Show();
                        m_inTeamRoot.Hide();
                        m_notInTeamRoot.Hide();
                        m_inviteTab.Hide();
                    }
                    else
                    {
                        TeamManager.Instance.HasNewInvite = false;
                        m_inviteTab.Show();
                        m_requestRoot.Hide();
                        m_inTeamRoot.Hide();
                        m_notInTeamRoot.Hide();
                    }
                    break;
                // Only indices 0 and 1 exist; any other hides both tab panels and logs an error.
                default:
                    m_requestRoot.Hide();
                    m_inviteTab.Hide();
                    LogFact.Inst().LogError("Team Tab Not Exist.");
                    break;
            }
        }

        public void OnInviteBtn()
        {
            m_inviteBox.Show(IsUnionCopy);
        }
    }
}
