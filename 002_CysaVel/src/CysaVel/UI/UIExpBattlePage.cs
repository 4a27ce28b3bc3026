/*
 * Battle-screen page. Opening it builds the joystick, skill-button handler and link-skill display
 * through UICommon, attaches combo, leader-role, boss-blood and buff controllers to their anchors,
 * and then opens them. While a UIDialogPage covers it, the page hides, and it shows again when
 * that dialog is removed.
 */
using UnityEngine;
using CysaVel;

namespace CysaVel.UI
{
    public class UIExpBattlePage : UIPage
    {
        public GameObject m_joystickBarAnchor;
        public GameObject m_skillBtnsAnchor;
        public GameObject m_chatAnchor;
        public GameObject m_leaderRoleAnchor;
        public GameObject m_bossBloodAnchor;
        public GameObject m_comboBarAnchor;
        public GameObject m_buffAnchor;
        public GameObject m_linkSkillAnchor;

        public UIHandler uiHandler;

        private UIJoyStick m_joy;
        private UILinkSkillsShow m_link;

        protected override void DoOpen()
        {
            base.DoOpen();

            this.m_joy = UICommon.CreatUIBar(this.m_joystickBarAnchor);
            this.uiHandler = UICommon.CreatHandle(this.m_skillBtnsAnchor);
            this.m_link = UICommon.CreatLinkSkill(this.m_linkSkillAnchor);

            AddCtrlChild("UI/Pages/BattleUI/ComboBar", m_comboBarAnchor, new ComboBarCtrl(m_comboBarAnchor));//连击计数
            AddCtrlChild("UI/Pages/BattleUI/LeaderRoleBar", m_leaderRoleAnchor, new LeaderRoleCtrl(m_leaderRoleAnchor));//玩家信息条

            AddCtrlChild("UI/Pages/BattleUI/BossBloodBar", m_bossBloodAnchor, new BossBloodBarCtrl(m_bossBloodAnchor));//Boss 血条
            AddCtrlChild("UI/Pages/Home/BuffList", m_buffAnchor, new BuffCtrl(m_buffAnchor));//buff列表

            // Runs only after all four AddCtrlChild calls, so every registered controller in
            // uiChildCtrls gets opened; null entries are skipped rather than opened.
            foreach (UIBaseCtrl ctrl in this.uiChildCtrls.Values)
            {
                if (ctrl == null)
                {
                    continue;
                }
                ctrl.Open();
            }
        }

        public override void DoClose()
        {
            base.DoClose();
        }

        /// <summary>
        /// 有覆盖页面被展示时会触发
        /// </summary>
        public override void OnCoverPageOpen(UIPage coverPage)
        {
            base.OnCoverPageOpen(coverPage);


            // The as-cast is non-null only for a UIDialogPage or a subclass, so any other cover
            // page, or a null coverPage, leaves this page visible.
            if (coverPage as UIDialogPage != null)
            {
                this.Hide();
            }
        }

        /// <summary>
        /// 有覆盖页面被移除时会触发
        /// </summary>
        public override void OnCoverPageRemove(UIPage coverPage)
        {
            // The page is shown again before the base handler runs, undoing the hide done in
            // OnCoverPageOpen for dialog pages only.
            if (coverPage as UIDialogPage != null)
            {
                this.Show();
            }

            base.OnCoverPageRemove(coverPage);
        }
    }
}
