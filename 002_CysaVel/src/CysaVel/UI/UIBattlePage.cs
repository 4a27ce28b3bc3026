/*
 * Builds the battle HUD and picks its child controls from SceneManager.Instance.battleType. DoOpen
 * creates the joystick, the skill buttons and the link-skill display. It adds prefab-backed
 * controls keyed by their prefab path, then opens every non-null one in a single pass. In
 * BreakThrough battles a coroutine reveals the skip button after a delay, unless the static
 * ToNoticeUIBattleIsOver has set isOverBattle first; the skip button hands off to the battle
 * engine. DoClose releases the skill handler, destroys the mini-map anchor and stops coroutines,
 * and OnEnable restarts the BattleGo control's update coroutine when that control exists.
 */
using System.Collections;

namespace CysaVel.UI
{
    public class UIBattlePage : UIPage
    {
        /// <summary>
        /// Seconds before the skip button can appear in a BreakThrough battle; it is passed to
        /// WaitForSeconds.
        /// </summary>
        private const float DELEY_TIME_SHOW_JUMP = 5;

        public UnityEngine.GameObject m_joystickBarAnchor;
        public UnityEngine.GameObject m_skillBtnsAnchor;
        public UnityEngine.GameObject m_moneyBarAnchor;
        public UnityEngine.GameObject m_leaderRoleAnchor;
        public UnityEngine.GameObject m_teamRolesAnchor;
        public UnityEngine.GameObject m_chatBarAnchor;
        public UnityEngine.GameObject m_expBarAnchor;
        public UnityEngine.GameObject m_winConditionAnchor;
        public UnityEngine.GameObject m_bossBloodAnchor;
        public UnityEngine.GameObject m_comboBarAnchor;
        public UnityEngine.GameObject m_AutoBattleAnchor;
        public UnityEngine.GameObject m_LeaveAnchor;
        public UnityEngine.GameObject m_worldBossRankAnchor;
        public UnityEngine.GameObject m_miniMapAnchor;
        public UnityEngine.GameObject m_buffAnchor;
        public UnityEngine.GameObject m_linkSkillAnchor;
        public UnityEngine.GameObject m_battleGoAnchor;
        /// <summary>
        /// Root of the skip button; it is hidden on each open and only DelayToShowJumpBtn shows it
        /// again.
        /// </summary>
        public UnityEngine.GameObject m_jumpbattle;
        public UILabel m_jumplb;
        public UnityEngine.GameObject m_timeConditionAnchor;
        public UnityEngine.GameObject m_fubenWaveInfoAnchor;
        
        private UIHandler uiHandler;
        private UIJoyStick m_joy;
        private UILinkSkillsShow m_link;
        /// <summary>
        /// Set from outside by ToNoticeUIBattleIsOver and reset to false on each open, so the end
        /// of a previous battle does not keep the button hidden.
        /// </summary>
        private bool isOverBattle = false;
        protected override void DoOpen()
        {
            base.DoOpen();

            // Hidden first so the button never shows before the delay has run.
            m_jumpbattle.gameObject.SetActive(false);

            m_joy = UICommon.CreatUIBar(m_joystickBarAnchor);
            uiHandler = UICommon.CreatHandle(m_skillBtnsAnchor);
            m_link = UICommon.CreatLinkSkill(m_linkSkillAnchor);
            
            // Each control is stored under its prefab path, and OnEnable looks up BattleGo by the
            // same string, so the two keys must stay in step.
            AddCtrlChild("UI/Pages/BattleUI/ComboBar", m_comboBarAnchor, new ComboBarCtrl(m_comboBarAnchor));
            // The mini-map is hidden for every battle type and is turned back on below only for
            // WorldBoss.
            m_miniMapAnchor.gameObject.SetActive(false);

            AddCtrlChild("UI/Pages/BattleUI/LeaderRoleBar", m_leaderRoleAnchor, new LeaderRoleCtrl(m_leaderRoleAnchor));
            // Fuben, BreakThrough and Biography get the team roles bar, while TeamFuben and
            // UnionFuben get the players bar on the same anchor; any other type leaves that anchor
            // empty.
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.Fuben || 
                SceneManager.Instance.battleType == DictBattleTypeEnum.BreakThrough ||
                SceneManager.Instance.battleType == DictBattleTypeEnum.Biography)
            {
                AddCtrlChild("UI/Pages/BattleUI/TeamRolesBar", m_teamRolesAnchor, new TeamRolesCtrl(m_teamRolesAnchor));
            }
            else if (SceneManager.Instance.battleType == DictBattleTypeEnum.TeamFuben || SceneManager.Instance.battleType == DictBattleTypeEnum.UnionFuben)
            {
                AddCtrlChild("UI/Pages/BattleUI/TeamPlayers", m_teamRolesAnchor, new TeamPlayersCtrl(m_teamRolesAnchor));
            }
            AddCtrlChild("UI/Pages/BattleUI/MoneyBar", m_moneyBarAnchor, new MoneyBarCtrl(m_moneyBarAnchor));
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.Fuben || 
                SceneManager.Instance.battleType == DictBattleTypeEnum.Biography)
            {
                AddCtrlChild("UI/Pages/BattleUI/WinConditionBar", m_winConditionAnchor, new WinConditionCtrl(m_winConditionAnchor));
            }
            
            AddCtrlChild("UI/Pages/Home/AutoBattleBtn", m_AutoBattleAnchor, new AutoBattleCtrl(m_AutoBattleAnchor));
            // WorldBoss uses its own boss bar and also gets a visible mini-map; every other type
            // gets the plain boss blood bar.
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.WorldBoss)
            {
                m_miniMapAnchor.gameObject.SetActive(true);
                AddCtrlChild("UI/Pages/BattleUI/BossBloodBar", m_bossBloodAnchor, new WorldBossBarCtr(m_bossBloodAnchor));
                AddCtrlChild("UI/Pages/Map/MiniMapPage", m_miniMapAnchor, new MinimapCtrl(m_miniMapAnchor));
            }
            else
            {
                AddCtrlChild("UI/Pages/BattleUI/BossBloodBar", m_bossBloodAnchor, new BossBloodBarCtrl(m_bossBloodAnchor));
            }
            
            AddCtrlChild("UI/Pages/Home/LeaveBtn", m_LeaveAnchor, new LeaveBtnCtrl(m_LeaveAnchor));
            // In a TeamFuben whose current copy belongs to a RingTask chapter, the leave button is
            // hidden after it has been added; missing battle info or a missing chapter leaves it
            // visible.
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.TeamFuben && FubenManager.Instance.CurBattleInfo != null)
            {
                int tChapter = FubenCopy.GetChapterId(FubenManager.Instance.CurBattleInfo.CopyId);
                FubenChapter tChapterBean = FubenManager.Instance.GetFubenChapter(tChapter);
                if (tChapterBean != null && tChapterBean.Type == FubenChapterEnum.RingTask)
                {
                    m_LeaveAnchor.SetActive(false);
                }
            }
            // Chat appears for these seven battle types only.
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.TeamFuben || SceneManager.Instance.battleType == DictBattleTypeEnum.UnionFuben
                || SceneManager.Instance.battleType == DictBattleTypeEnum.Fuben || SceneManager.Instance.battleType == DictBattleTypeEnum.BreakThrough
                || SceneManager.Instance.battleType == DictBattleTypeEnum.CountryBattle || SceneManager.Instance.battleType == DictBattleTypeEnum.WorldBoss
                || SceneManager.Instance.battleType == DictBattleTypeEnum.QieCuo)
            {
                AddCtrlChild("UI/Pages/Home/ChatBrief", m_chatBarAnchor, new ChatCtrl(m_chatBarAnchor));
            }
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.WorldBoss)
            {
                AddCtrlChild("UI/Pages/WorldBoss/BossDamageRank", m_worldBossRankAnchor, new BossDmgRankCtrl(m_worldBossRankAnchor));
            }
            AddCtrlChild("UI/Pages/Home/BuffList", m_buffAnchor, new BuffCtrl(m_buffAnchor));
            AddCtrlChild("UI/Pages/BattleUI/UIBattleGo", m_battleGoAnchor, new BattleGoCtrl(m_battleGoAnchor));
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.TeamFuben || SceneManager.Instance.battleType == DictBattleTypeEnum.UnionFuben)
            {
                AddCtrlChild("UI/Pages/BattleUI/TimeConditionBar", m_timeConditionAnchor, new TimeConditionCtrl(m_timeConditionAnchor));
            }
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.TeamFuben || SceneManager.Instance.battleType == DictBattleTypeEnum.UnionFuben)
            {
                AddCtrlChild("UI/Pages/BattleUI/FubenWaveInfo", m_fubenWaveInfoAnchor, new BattleWaveInfoCtrl(m_fubenWaveInfoAnchor));
            }
            
            // Controls are opened only after all of them are added, and null entries are passed
            // over.
            foreach (UIBaseCtrl tCtrl in uiChildCtrls.Values)
            {
                if (tCtrl == null)
                {
                    continue;
                }
                tCtrl.Open();
            }

            // Reset before the coroutine starts so that its check sees this battle's state.
            isOverBattle = false;
            if(SceneManager.Instance.battleType == DictBattleTypeEnum.BreakThrough)
            {
                StartCoroutine(DelayToShowJumpBtn());
            }
        }

        /// <summary>
        /// Waits DELEY_TIME_SHOW_JUMP seconds, then shows the button only if the battle has not
        /// been reported over in the meantime; for example, a report at 3 s keeps it hidden.
        /// </summary>
        IEnumerator DelayToShowJumpBtn()
        {
            yield return new UnityEngine.WaitForSeconds(DELEY_TIME_SHOW_JUMP);
            if(!isOverBattle)
            {
                m_jumpbattle.gameObject.SetActive(true);
            }            
        }

        /// <summary>
        /// Static so that battle code can flag the end without a page reference; it does nothing
        /// when the page named UIBattlePage is not found or is of another type.
        /// </summary>
        public static void ToNoticeUIBattleIsOver(bool isOver)
        {
            UIBattlePage uiBattle = UIPageManager.Instance.GetPage("UIBattlePage") as UIBattlePage;
            if (uiBattle != null)
            {
                uiBattle.isOverBattle = isOver;
            }
        }

        /// <summary>
        /// Asks the running battle engine to skip the rest of the battle.
        /// </summary>
        public void OnClickJumpBattle()
        {
            SceneManager.Instance.m_battleEngine.SetSkip();
        }

        /// <summary>
        /// The skill handler is released before the base close, and StopAllCoroutines cancels a
        /// pending DelayToShowJumpBtn so it cannot touch the closed page.
        /// </summary>
        public override void DoClose()
        {
            uiHandler.OnCloseHandle();
            base.DoClose();

            // DestroyImmediate removes the mini-map anchor and its child objects at once.
            UnityEngine.Object.DestroyImmediate(m_miniMapAnchor.gameObject);
            StopAllCoroutines();
        }

        public override void OnCoverPageOpen(UIPage coverPage)
        {
            base.OnCoverPageOpen(coverPage);
        }

        void Start()
        {
        }

        /// <summary>
        /// Restarts the BattleGo control's update coroutine each time the page object is enabled;
        /// if that control was never added, the lookup yields null and nothing starts.
        /// </summary>
        void OnEnable()
        {
            BattleGoCtrl battleGoCtrl = GetUICtrlByKay("UI/Pages/BattleUI/UIBattleGo") as BattleGoCtrl;
            if (battleGoCtrl != null)
            {
                StartCoroutine(battleGoCtrl.UpadateBattleGo());
            }
        }
    }
}
