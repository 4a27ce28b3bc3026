/*
 * Builds the dragon-treasure battle HUD and keeps a treasure-count label in step with
 * DragonTreasureManager. DoOpen switches announcements to the Treasure channel, adds and opens the
 * child controls, registers RefreshTreasureCount as a change callback and fills the label once.
 * DoClose restores the Main channel, releases the skill handler, destroys the mini-map anchor and
 * unregisters the callback, and OnDestroy unregisters it again. Reopening from memory and showing
 * the page again both let UIPageNeedOpenManager jump to a pending page.
 */
using UnityEngine;
using CysaVel.UI;

namespace CysaVel.UI
{
    public class UIDragonTreasureBattlePage : UIPage
    {

        public UnityEngine.GameObject m_joystickBarAnchor;
        public UnityEngine.GameObject m_skillBtnsAnchor;
        public UnityEngine.GameObject m_leaderRoleAnchor;
        public UnityEngine.GameObject m_moneyBarAnchor;
        public UnityEngine.GameObject m_expBarAnchor;
        public UnityEngine.GameObject m_chatAnchor;
        public UnityEngine.GameObject m_miniMapAnchor;
        public UnityEngine.GameObject m_leftPartAnchor;
        public UnityEngine.GameObject m_autoBattleAnchor;
        public UnityEngine.GameObject m_linkSkillAnchor;
        public UnityEngine.GameObject m_comboBarAnchor;
        public UnityEngine.GameObject m_buffDesAnchor;
        public UILabel m_treasureCount;

        public UnityEngine.GameObject m_buffAnchor;
        
        public UIHandler uiHandler;
        private UIJoyStick m_joy;
        private UILinkSkillsShow m_link;

        private float lastReleaseTime = 0;
        

        int loadCount = 0;

        protected override void DoOpen()
        {
            base.DoOpen();
            // Paired with the reset to the Main channel in DoClose.
            AnnouceMgr.Inst.SetShowType(DictTipChannelTypeEnum.Treasure);
            InitPage();
            OnBecameVisible();
        }

        /// <summary>
        /// Matches DoShow: each time the page comes back, any queued page is opened through
        /// JumpToPage.
        /// </summary>
        protected override void DoMemeryOpen()
        {
            base.DoMemeryOpen();

            UIPageNeedOpenManager.Instance.JumpToPage();
        }

        protected override void DoShow()
        {
            base.DoShow();

            UIPageNeedOpenManager.Instance.JumpToPage();
        }

        private void InitPage()
        {
            AddCtrlChild("UI/Pages/Map/MiniMapPage", m_miniMapAnchor, new MinimapCtrl(m_miniMapAnchor));
            AddCtrlChild("UI/Pages/Home/LeftPart", m_leftPartAnchor, new LeftPartCtrl(m_leftPartAnchor));
            AddCtrlChild("UI/Pages/Home/AutoBattleBtn", m_autoBattleAnchor, new AutoBattleCtrl(m_autoBattleAnchor));
            AddCtrlChild("UI/Pages/Home/ChatBrief", m_chatAnchor, new ChatCtrl(m_chatAnchor));
            
            m_joy = UICommon.CreatUIBar(m_joystickBarAnchor);
            uiHandler = UICommon.CreatHandle(m_skillBtnsAnchor);
            m_link = UICommon.CreatLinkSkill(m_linkSkillAnchor);
            
            AddCtrlChild("UI/Pages/BattleUI/LeaderRoleBar", m_leaderRoleAnchor, new LeaderRoleCtrl(m_leaderRoleAnchor));
            AddCtrlChild("UI/Pages/BattleUI/MoneyBar", m_moneyBarAnchor, new MoneyBarCtrl(m_moneyBarAnchor));
            AddCtrlChild("UI/Pages/BattleUI/ExpBar", m_expBarAnchor, new ExpBarCtrl(m_expBarAnchor));
            AddCtrlChild("UI/Pages/Home/BuffList", m_buffAnchor, new BuffCtrl(m_buffAnchor));
            AddCtrlChild("UI/Pages/BattleUI/ComboBar", m_comboBarAnchor, new ComboBarCtrl(m_comboBarAnchor));
            AddCtrlChild("UI/Pages/Home/BuffDes", m_buffDesAnchor, new BuffDesCtrl(m_buffDesAnchor));

            // Registered before the first refresh so that any later change still updates the
            // label; the direct call fills the label at once instead of waiting for a change.
            DragonTreasureManager.Instance.RegisterTreasureCountChangeCallback(RefreshTreasureCount);
            RefreshTreasureCount();

            foreach (UIBaseCtrl tCtrl in uiChildCtrls.Values)
            {
                if (tCtrl == null)
                {
                    continue;
                }

                tCtrl.Open();
            }
        }

        /// <summary>
        /// Fills the localized "yougettreasure" template with the current count and then the total;
        /// for example, 2 and 5 fill {0} and {1}.
        /// </summary>
        void RefreshTreasureCount()
        {
            m_treasureCount.text = string.Format(LanguageManager.Instance.GetText("dragonTreasure", "yougettreasure"), 
                DragonTreasureManager.Instance.CurHaveTreasureCount, 
                DragonTreasureManager.Instance.TotalCanHaveTreasureCount);
        }

        /// <summary>
        /// The announcement channel is reset first, then the skill handler is released before the
        /// base close.
        /// </summary>
        public override void DoClose()
        {
            AnnouceMgr.Inst.SetShowType(DictTipChannelTypeEnum.Main);
            
            uiHandler.OnCloseHandle();
            
            base.DoClose();

            UnityEngine.Object.DestroyImmediate(m_miniMapAnchor.gameObject);

            DragonTreasureManager.Instance.UnRegisterTreasureCountChangeCallback(RefreshTreasureCount);
        }

        /// <summary>
        /// Unregistering again means the manager does not call into this page when it is destroyed
        /// without a DoClose.
        /// </summary>
        void OnDestroy()
        {
            DragonTreasureManager.Instance.UnRegisterTreasureCountChangeCallback(RefreshTreasureCount);
        }

        /// <summary>
        /// When another page covers this one, the joystick's OnPageOpen runs after the base
        /// handling.
        /// </summary>
        public override void OnCoverPageOpen(UIPage coverPage)
        {
            base.OnCoverPageOpen(coverPage);

            m_joy.OnPageOpen();
        }

        /// <summary>
        /// Uncovering calls OnBecameVisible, the same hook DoOpen calls, and that hook has an empty
        /// body.
        /// </summary>
        public override void OnCoverPageRemove(UIPage coverPage)
        {
            base.OnCoverPageRemove(coverPage);

            OnBecameVisible();
        }

        //界面显示或被覆盖
        void OnBecameVisible()
        {
        }

        public void OnSetupBtn()
        {
            UIPageManager.Instance.OpenPage("DragonTreasure/UIDragonTreasureProtectSetPage", string.Empty, true);
        }
    }
}
