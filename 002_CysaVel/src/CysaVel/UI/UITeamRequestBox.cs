/*
 * Shows a two-button team prompt. The prompt can be a join request, invite, gather call, task or
 * copy confirmation, or a suggestion to form a team. Init fills the text by TeamMsgBoxType. For
 * timed types it starts a one-second repeating timer, and UpdateTimer counts down on one button
 * label and closes the box at zero. OnLeftBtn and OnRightBtn map each type to a TeamManager answer
 * or to opening the team page, then close the box, except for the field-boss paths, which return
 * while still open. DoClose sets the "closed" option to "1" and removes the timer. DoOpen closes
 * the page at once when that option is already "1".
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UITeamRequestBox : UIPage
    {
        public UILabel m_content_1;
        public UILabel m_leftBtnWord;
        public UILabel m_rightBtnWord;

        /// <summary>
        /// Selects the branch taken in Init, UpdateTimer and both button handlers.
        /// </summary>
        TeamMsgBoxType m_boxType;
        /// <summary>
        /// Seconds left on the countdown. Init sets it to -1 first, and it stays -1 for untimed
        /// types.
        /// </summary>
        int m_leftTime;
        /// <summary>
        /// -1 means no timer has been started.
        /// </summary>
        private int m_timerId=-1;
        /// <summary>
        /// Only set for Invite; it is the team the invite answers go to.
        /// </summary>
        string m_teamId;
        /// <summary>
        /// Task or SelfTask purpose value, compared with Convoy and Destroy_The_Enemy in the button
        /// handlers.
        /// </summary>
        int m_taskId;
        /// <summary>
        /// Sender's info for RequestJoin and Invite; the join answers use its Uid.
        /// </summary>
        PreviewPlayerSimple m_memberInfo;
        /// <summary>
        /// Copy id for SelfTeamCopy, forwarded as the copyId option of the team page.
        /// </summary>
        int m_copyId;
        /// <summary>
        /// Boss id for SelfYewaiBoss, forwarded as the bossId option of the team page.
        /// </summary>
        int m_bossId;


        protected override void DoOpen()
        {
            base.DoOpen();
            if (GetOptionValue("closed") == "1")
            {
                Close();
            }
        }
        /// <summary>
        /// The "closed" flag lets a later DoOpen with the same options close immediately. The timer
        /// is removed only if one was started.
        /// </summary>
        public override void DoClose()
        {
            SetOptionValue("closed", "1");
            if (m_timerId >= 0)
                TimerFactory.GetInstance().Remove(m_timerId);
            base.DoClose();
        }

        void OnDestroy()
        {
            TimerFactory.GetInstance().Remove(m_timerId);
        }

        /// <summary>
        /// obj1 depends on type: a PreviewPlayerSimple for RequestJoin and Invite, a string for
        /// Gather, and a boxed int for Task, TeamCopy, SelfTask, SelfTeamCopy, SelfYewaiBoss and
        /// UnionCopy. obj2 is used only by Invite, as the team id string. A (int) cast on anything
        /// but a boxed int throws.
        /// </summary>
        public void Init(TeamMsgBoxType type, object obj1, object obj2=null)
        {
            m_leftTime = -1;
            m_boxType = type;
            switch (type)
            {
                case TeamMsgBoxType.RequestJoin:
                    PreviewPlayerSimple previewInfo = obj1 as PreviewPlayerSimple;
                    m_memberInfo = previewInfo;
                    string heroName = DictDataManager.Instance.dictHero.GetModel(previewInfo.CaptainHeroId).name;
                    // The bracketed hex codes and "[-]" are NGUI colour markup around the level
                    // and the captain hero name.
                    m_content_1.text = previewInfo.Name + "[84e26a]" + LanguageManager.Instance.GetText("common", "level") + previewInfo.Level + "[-]" +
                        "[ffd685]" + heroName + "[-]" + LanguageManager.Instance.GetText("team", "requestTip");
                    // The wait time from config is shown in seconds on the agree button and
                    // counted down by UpdateTimer.
                    m_leftTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamAgreeJoinRequestWaitTime);
                    m_leftBtnWord.text = LanguageManager.Instance.GetText("team", "agree") + string.Format("({0}s)", m_leftTime);
                    m_rightBtnWord.text = LanguageManager.Instance.GetText("team", "refused");

                    // Ticks every 1000 ms; UpdateTimer decrements once per tick.
                    m_timerId=TimerFactory.GetInstance().CreateAndStart(1000, UpdateTimer,true,false,true);
                    break;
                case TeamMsgBoxType.Invite:
                    m_teamId = obj2 as string;
                    PreviewPlayerSimple info = obj1 as PreviewPlayerSimple;
                    m_memberInfo = info;
                    string name = DictDataManager.Instance.dictHero.GetModel(info.CaptainHeroId).name;
                    m_content_1.text = info.Name + "[84e26a]" + LanguageManager.Instance.GetText("common", "level") + info.Level + "[-]" +
                        "[ffd685]" + name + "[-]" + LanguageManager.Instance.GetText("team", "inviteTip");
                    m_leftTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamAgreeJoinRequestWaitTime);
                    m_leftBtnWord.text = LanguageManager.Instance.GetText("team", "agree") + string.Format("({0}s)", m_leftTime);
                    m_rightBtnWord.text = LanguageManager.Instance.GetText("team", "refused");
                    m_timerId=TimerFactory.GetInstance().CreateAndStart(1000, UpdateTimer, true, false, true);
                    break;
                case TeamMsgBoxType.Gather:
                    string gatherName = obj1 as string;
                    // A LastBossId above 0 selects the field-boss wording. The name stays empty if
                    // the boss model is not found.
                    if (TeamManager.Instance.LastBossId > 0)
                    {
                        //野外BOSS
                        string bossName = string.Empty;
                        DictBossEnemy.Model bossModel = DictDataManager.Instance.dictBossEnemy.GetModel(TeamManager.Instance.LastBossId);
                        if (bossModel != null)
                        {
                            DictSceneEnemy.Model sceneModel = DictDataManager.Instance.dictSceneEnemy.GetModel(bossModel.sceneEnemyId);
                            bossName = sceneModel.name;
                        }
                        m_content_1.text = string.Format(LanguageManager.Instance.GetText("team", "yewaiBossGatherTip"), bossName);
                    }
                    else
                    {
                        //副本
                        m_content_1.text = string.Format(LanguageManager.Instance.GetText("team", "gatherTip"), gatherName);
                    }

                    // The countdown is shortened by the time already passed since LastConfirmTime,
                    // divided by 1000 and therefore treated as milliseconds. Example: wait 30,
                    // difference 12500 gives 12500/1000 = 12, so 18 seconds show. If the
                    // difference exceeds the wait, the value is zero or negative and the first
                    // tick closes the box.
                    m_leftTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamAnswerLeaderWaitTime)
                            - (int)(ServerTimerTool.ServerUtcNow - TeamManager.Instance.LastConfirmTime) / 1000;
                    // For Gather the countdown sits on the right "go there" button, and the left
                    // button refuses.
                    m_rightBtnWord.text = LanguageManager.Instance.GetText("team", "goThere") + string.Format("({0}s)", m_leftTime);
                    m_leftBtnWord.text = LanguageManager.Instance.GetText("team", "refused");

                    m_timerId=TimerFactory.GetInstance().CreateAndStart(1000, UpdateTimer, true, false, true);
                    break;
                case TeamMsgBoxType.Task:
                    int taskId = (int)obj1;
                    m_taskId = taskId;
                    // Convoy gets the convoy text; every other task id gets the enemy text.
                    string contentKey = taskId == (int)DictTeamPurposeEnum.Convoy?"yunbiaoTip_3":"breakenemyTip_3";
                    m_content_1.text = LanguageManager.Instance.GetText("team", contentKey);
                    m_leftTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamAnswerLeaderWaitTime)
                        - (int)(ServerTimerTool.ServerUtcNow - TeamManager.Instance.LastConfirmTime) / 1000;
                    m_leftBtnWord.text = LanguageManager.Instance.GetText("common", "cancel");
                    m_rightBtnWord.text = LanguageManager.Instance.GetText("common", "OK") + string.Format("({0}s)", m_leftTime);
                    m_timerId = TimerFactory.GetInstance().CreateAndStart(1000, UpdateTimer, true, false, true);
                    break;
                // Unlike Gather and Task, TeamCopy and UnionCopy start from the full configured
                // wait, not reduced by elapsed time.
                case TeamMsgBoxType.TeamCopy:
                    int copyId = (int)obj1;
                    DictCopy.Model copyModel = DictDataManager.Instance.dictCopy.GetModel(copyId);
                    m_content_1.text = string.Format(LanguageManager.Instance.GetText("team", "teamcopyTip_2"), copyModel.name);
                    m_leftTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamAnswerLeaderWaitTime);
                    m_leftBtnWord.text = LanguageManager.Instance.GetText("team", "agree") + string.Format("({0}s)", m_leftTime);
                    m_rightBtnWord.text = LanguageManager.Instance.GetText("team", "refused");
                    m_timerId = TimerFactory.GetInstance().CreateAndStart(1000, UpdateTimer, true, false, true);
                    break;
                // Untimed. Already being in a team makes this prompt pointless, so the box closes
                // and Init returns before touching the buttons.
                case TeamMsgBoxType.SelfTask:
                    int selfTaskType = (int)obj1;
                    m_taskId = selfTaskType;
                    if (selfTaskType == (int)DictTeamPurposeEnum.Convoy)
                    {
                        if (!TeamManager.Instance.IsInTeam)
                        {
                            m_content_1.text = LanguageManager.Instance.GetText("team", "yunbiaoTip_1");
                        }
                        else
                        {
                            Close();
                            return;
                        }
                    }
                    else if (selfTaskType == (int)DictTeamPurposeEnum.Destroy_The_Enemy)
                    {
                        if (!TeamManager.Instance.IsInTeam)
                        {
                            m_content_1.text = LanguageManager.Instance.GetText("team", "breakenemyTip_1");
                        }
                        else
                        {
                            Close();
                            return;
                        }
                    }
                    // The buttons are labelled only for the not-in-team case, left to form a team
                    // and right to decline.
                    if (!TeamManager.Instance.IsInTeam)
                    {
                        m_leftBtnWord.text = LanguageManager.Instance.GetText("team", "goMakeTeam");
                        m_rightBtnWord.text = LanguageManager.Instance.GetText("team", "nothanks");
                    }
                    break;
                // The button order is reversed from SelfTask: here the right button forms a team.
                case TeamMsgBoxType.SelfTeamCopy:
                    if(!TeamManager.Instance.IsInTeam){
                        m_copyId = (int)obj1;
                        m_content_1.text = LanguageManager.Instance.GetText("team", "teamcopyTip_1");
                        m_leftBtnWord.text = LanguageManager.Instance.GetText("team", "nothanks");
                        m_rightBtnWord.text = LanguageManager.Instance.GetText("team", "goMakeTeam");
                    }
                    else
                    {
                        Close();
                    }
                    break;
                case TeamMsgBoxType.SelfYewaiBoss:
                    if(!TeamManager.Instance.IsInTeam){
                        m_bossId = (int)obj1;
                        m_content_1.text = LanguageManager.Instance.GetText("team", "yewaibossTip_1");
                        m_leftBtnWord.text = LanguageManager.Instance.GetText("team", "nothanks");
                        m_rightBtnWord.text = LanguageManager.Instance.GetText("team", "goMakeTeam");
                    }
                    else
                    {
                        Close();
                    }
                    break;
                case TeamMsgBoxType.UnionCopy:
                    int unioncopyId = (int)obj1;
                    DictCopy.Model unioncopyModel = DictDataManager.Instance.dictCopy.GetModel(unioncopyId);
                    m_content_1.text = string.Format(LanguageManager.Instance.GetText("team", "unioncopyTip"), unioncopyModel.name);
                    m_leftTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamAnswerLeaderWaitTime);
                    m_leftBtnWord.text = LanguageManager.Instance.GetText("team", "agree") + string.Format("({0}s)", m_leftTime);
                    m_rightBtnWord.text = LanguageManager.Instance.GetText("team", "refused");
                    m_timerId = TimerFactory.GetInstance().CreateAndStart(1000, UpdateTimer, true, false, true);
                    break;
            }
        }

        /// <summary>
        /// Only the four agree/refuse types, Gather and Task have a countdown. Each tick decrements
        /// and rewrites the label of the button carrying the count, then closes once the value is 0
        /// or below. Example: with 1 second left, the tick shows "(0s)" and closes.
        /// </summary>
        void UpdateTimer(string str)
        {
            switch (m_boxType)
            {
                case TeamMsgBoxType.RequestJoin:
                case TeamMsgBoxType.Invite:
                case TeamMsgBoxType.TeamCopy:
                case TeamMsgBoxType.UnionCopy:
                    m_leftTime--;
                    m_leftBtnWord.text = LanguageManager.Instance.GetText("team", "agree") + string.Format("({0}s)", m_leftTime);
                    if (m_leftTime <= 0)
                    {
                        Close();
                    }
                    break;
                case TeamMsgBoxType.Gather:
                    m_leftTime--;
                    m_rightBtnWord.text = LanguageManager.Instance.GetText("team", "goThere") + string.Format("({0}s)", m_leftTime);
                    if (m_leftTime <= 0)
                    {
                        Close();
                    }
                    break;
                case TeamMsgBoxType.Task:
                    m_leftTime--;
                    m_rightBtnWord.text = LanguageManager.Instance.GetText("common", "OK") + string.Format("({0}s)", m_leftTime);
                    if (m_leftTime <= 0)
                    {
                        Close();
                    }
                    break;
            }
        }

        /// <summary>
        /// Every type except SelfYewaiBoss ends by closing the box.
        /// </summary>
        public void OnLeftBtn()
        {
            switch (m_boxType)
            {
                case TeamMsgBoxType.RequestJoin:
                    TeamManager.Instance.AgreeJoinRequest(m_memberInfo.Uid);
                    break;
                case TeamMsgBoxType.Invite:
                    TeamManager.Instance.AgreeInviteRequest(m_teamId);
                    break;
                case TeamMsgBoxType.Gather:
                    TeamManager.Instance.AnswerTeamConfirmRequest((int)TeamConfirmAnswerType.Reject);
                    break;
                case TeamMsgBoxType.TeamCopy:
                    TeamManager.Instance.AnswerTeamConfirmRequest((int)TeamConfirmAnswerType.Agree);
                    break;
                case TeamMsgBoxType.SelfTask:
                    if (m_taskId == (int)DictTeamPurposeEnum.Convoy)
                    {
                        if (!TeamManager.Instance.IsInTeam)
                        {
                            // Opens the team page preset to Convoy with ready=1, which UITeamPage
                            // reads into its purpose and ready flag.
                            UIPageManager.Instance.OpenPage("Team/UITeamPage", "purpose=" + (int)DictTeamPurposeEnum.Convoy + "&ready=1", true);
                        }
                    }
                    else if (m_taskId == (int)DictTeamPurposeEnum.Destroy_The_Enemy)
                    {
                        if (!TeamManager.Instance.IsInTeam)
                        {
                            UIPageManager.Instance.OpenPage("Team/UITeamPage", "purpose=" + (int)DictTeamPurposeEnum.Destroy_The_Enemy + "&ready=1", true);
                        }
                    }
                    break;
                case TeamMsgBoxType.SelfTeamCopy:
                    break;
                case TeamMsgBoxType.Task:
                    TeamManager.Instance.AnswerTeamConfirmRequest((int)TeamConfirmAnswerType.Reject);
                    break;
                case TeamMsgBoxType.SelfYewaiBoss:
                    // Both boss info sets must be loaded before entering. Otherwise they are
                    // fetched first, and GetYewaiBossCallBack enters once the fetch succeeds.
                    if (YeWaiBossManager.Instance.LimitYewaiBossInfo == null || YeWaiBossManager.Instance.NoLimitBossInfo == null)
                    {
                        YeWaiBossManager.Instance.GetYewaiBossInfo(GetYewaiBossCallBack, null);
                    }
                    else
                    {
                        YeWaiBossManager.Instance.EnterFindYeWaiBoss(TeamManager.Instance.LastBossId);
                    }
                    return;
                case TeamMsgBoxType.UnionCopy:
                    TeamManager.Instance.AnswerTeamConfirmRequest((int)TeamConfirmAnswerType.Agree);
                    break;
            }
            Close();
        }

        /// <summary>
        /// Every path closes the box except the Gather field-boss branch, which returns early.
        /// </summary>
        public void OnRightBtn()
        {
            switch (m_boxType)
            {
                case TeamMsgBoxType.RequestJoin:
                    TeamManager.Instance.RefuseJoinRequest(m_memberInfo.Uid);
                    break;
                case TeamMsgBoxType.Invite:
                    TeamManager.Instance.RefuseInviteRequest(m_teamId);
                    break;
                case TeamMsgBoxType.Gather:
                    // A field-boss gather enters the boss directly instead of sending an agree
                    // answer.
                    if (TeamManager.Instance.LastBossId > 0)
                    {
                        //进入野外boss
                        if (YeWaiBossManager.Instance.LimitYewaiBossInfo == null || YeWaiBossManager.Instance.NoLimitBossInfo == null)
                        {
                            YeWaiBossManager.Instance.GetYewaiBossInfo(GetYewaiBossCallBack, null);
                        }
                        else
                        {
                            YeWaiBossManager.Instance.EnterFindYeWaiBoss(TeamManager.Instance.LastBossId);
                        }
                        return;
                    }
                    else
                    {
                        TeamManager.Instance.AnswerTeamConfirmRequest((int)TeamConfirmAnswerType.Agree);
                    }
                    break;
                case TeamMsgBoxType.TeamCopy:
                    TeamManager.Instance.AnswerTeamConfirmRequest((int)TeamConfirmAnswerType.Reject);
                    break;
                case TeamMsgBoxType.SelfTask:
                    if (m_taskId == (int)DictTeamPurposeEnum.Convoy)
                    {
                        if (!TeamManager.Instance.IsInTeam)
                        {
                            // The right SelfTask button (labelled "nothanks") sends the solo start
                            // request through TruckManager for Convoy or DamageManager for
                            // Destroy_The_Enemy.
                            TruckManager.Instance.SendGenerateTruck();
                        }
                    }
                    else if (m_taskId == (int)DictTeamPurposeEnum.Destroy_The_Enemy)
                    {
                        if (!TeamManager.Instance.IsInTeam)
                        {
                            DamageManager.Instance.SendGenerateDamage();
                        }
                    }
                    break;
                case TeamMsgBoxType.SelfTeamCopy:
                    if(!TeamManager.Instance.IsInTeam){
                        // Passing copyId makes UITeamPage store it on TeamManager and mark the
                        // page ready for Team_Copy.
                        UIPageManager.Instance.OpenPage("Team/UITeamPage", "purpose=" + (int)DictTeamPurposeEnum.Team_Copy + "&copyId=" + m_copyId, true);
                    }
                    break;
                case TeamMsgBoxType.Task:
                    TeamManager.Instance.AnswerTeamConfirmRequest((int)TeamConfirmAnswerType.Agree);
                    break;
                case TeamMsgBoxType.SelfYewaiBoss:
                    // Passing bossId makes UITeamPage store it as LastBossId and mark the page
                    // ready for MMO_Battle.
                    UIPageManager.Instance.OpenPage("Team/UITeamPage", "purpose=" + (int)DictTeamPurposeEnum.MMO_Battle + "&bossId=" + m_bossId, true);
                    break;
                case TeamMsgBoxType.UnionCopy:
                    TeamManager.Instance.AnswerTeamConfirmRequest((int)TeamConfirmAnswerType.Reject);
                    break;
            }
            Close();
        }

        /// <summary>
        /// Only error code 0 enters the boss; any other code does nothing, and the box is not
        /// closed.
        /// </summary>
        private void GetYewaiBossCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                YeWaiBossManager.Instance.EnterFindYeWaiBoss(TeamManager.Instance.LastBossId);
            }
        }
    }
}
