/*
 * Main in-world page. Opening it attaches the minimap, corner panels, auto-battle, chat, player,
 * money, experience, buff, combo, back-button and truck-timer controllers to their anchors, adds a
 * king's-call button and a FaceBookEntryCtrl entry when their conditions hold, opens them all, and
 * asks BoxManager for the current player's questionnaire page. Reopening from memory or showing
 * the page calls UIPageNeedOpenManager.JumpToPage. Closing shuts the skill handler and destroys
 * the minimap anchor.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using CysaVel;

namespace CysaVel.UI
{
    /// <summary>
    /// Hello_UI主页面
    /// </summary>
    public class UIHomePage : UIPage
    {
        public GameObject m_joystickBarAnchor;
        public GameObject m_skillBtnsAnchor;
        public GameObject m_leaderRoleAnchor;
        public GameObject m_moneyBarAnchor;
        public GameObject m_expBarAnchor;
        public GameObject m_chatAnchor;
        public GameObject m_OtherBtnAnchor;
        public GameObject m_miniMapAnchor;
        public GameObject m_leftPartAnchor;
        public GameObject m_leftUpPartAnchor;
        public GameObject m_leftMiddlePartAnchor;
        public GameObject m_rightUpPartAnchor;
        public GameObject m_autoBattleAnchor;
        public GameObject m_linkSkillAnchor;
        public GameObject m_comboBarAnchor;
        public GameObject m_truckCDTimeAnchor;
        public GameObject m_buffDesAnchor;
        public GameObject m_kingsCallAnchor;
        public GameObject m_bagBtnAnchor;
        public GameObject m_facebookAnchor;
        public UIWidget m_TopMenuWg;
        public TaskList m_taskList;
        public GameObject m_buffAnchor;
        public GameObject m_backBtnAnchor;

        public UIHandler uiHandler;

        private UIJoyStick m_joy;
        private UILinkSkillsShow m_link;
        private float lastReleaseTime = 0f;

        private Dictionary<string, int> m_rightTempActivitys;
        /// <summary>
        /// Created lazily on first read, so callers never get null; the same instance is returned
        /// on every later read.
        /// </summary>
        public Dictionary<string, int> RightTempActivitys
        {
            get
            {
                if (m_rightTempActivitys == null)
                {
                    m_rightTempActivitys = new Dictionary<string, int>();
                }
                return m_rightTempActivitys;
            }
        }

        /// <summary>
        /// InitPage runs after base.DoOpen, and the questionnaire call reads
        /// UserManager.Instance.CurPlayer.Uid, so a current player must exist by the time the page
        /// opens.
        /// </summary>
        protected override void DoOpen()
        {
            base.DoOpen();
            InitPage();
            OnBecameVisible();
            //调用BoxManager 开启
            BoxManager.intance.OpenHgQuestionnairePage(UserManager.Instance.CurPlayer.Uid);
        }


        private int loadCount;
        /// <summary>
        /// This override does not call InitPage itself; like DoShow, it only calls JumpToPage after
        /// the base step.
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

        void InitPage()
        {
            //大地图小地图

            AddCtrlChild("UI/Pages/Map/MiniMapPage", m_miniMapAnchor, new MinimapCtrl(m_miniMapAnchor));

            AddCtrlChild("UI/Pages/Home/RightUpPart", m_rightUpPartAnchor, new RightUpPartCtrl(m_rightUpPartAnchor));//右上角部分
            AddCtrlChild("UI/Pages/Home/LeftPart", m_leftPartAnchor, new LeftPartCtrl(m_leftPartAnchor));            //左部
            AddCtrlChild("UI/Pages/Home/LeftUpPart", m_leftUpPartAnchor, new LeftUpPartCtrl(m_leftUpPartAnchor));    //左上部分
            AddCtrlChild("UI/Pages/Home/LeftMiddlePart", m_leftMiddlePartAnchor, new LeftMiddlePartCtrl(m_leftMiddlePartAnchor)); //左中部分

            AddCtrlChild("UI/Pages/Home/AutoBattleBtn", m_autoBattleAnchor, new AutoBattleCtrl(m_autoBattleAnchor));      //挂机按钮
            AddCtrlChild("UI/Pages/Home/OtherBtn", m_OtherBtnAnchor, new OtherBtnCtrl(m_OtherBtnAnchor));      //图鉴按钮

            AddCtrlChild("UI/Pages/Home/ChatBrief", m_chatAnchor, new ChatCtrl(m_chatAnchor));//聊天  

            // These three widgets are kept in fields: uiHandler is closed again in DoClose, and
            // m_joy is told about cover pages.
            this.m_joy = UICommon.CreatUIBar(this.m_joystickBarAnchor);
            this.uiHandler = UICommon.CreatHandle(this.m_skillBtnsAnchor);
            this.m_link = UICommon.CreatLinkSkill(this.m_linkSkillAnchor);
            AddCtrlChild("UI/Pages/BattleUI/LeaderRoleBar", m_leaderRoleAnchor, new LeaderRoleCtrl(m_leaderRoleAnchor));
            AddCtrlChild("UI/Pages/BattleUI/MoneyBar", m_moneyBarAnchor, new MoneyBarCtrl(m_moneyBarAnchor));//金币信息条
            AddCtrlChild("UI/Pages/BattleUI/ExpBar", m_expBarAnchor, new ExpBarCtrl(m_expBarAnchor));//经验信息条
            AddCtrlChild("UI/Pages/Home/BuffList", m_buffAnchor, new BuffCtrl(m_buffAnchor));//buff列表
            AddCtrlChild("UI/Pages/BattleUI/ComboBar", m_comboBarAnchor, new ComboBarCtrl(m_comboBarAnchor));//连击计数
            AddCtrlChild("UI/Pages/Home/GetBackBtn", m_backBtnAnchor, new GetBackCtrl(m_backBtnAnchor));
            AddCtrlChild("UI/Pages/Home/TruckCdTimeLab", m_truckCDTimeAnchor, new TruckCdTimeLabCtrl(m_truckCDTimeAnchor));
            // The king's-call button is decided once, at open time; this page never adds or
            // removes it afterwards.
            if (CanShowKingCallBtn())
            {
                AddCtrlChild("UI/Pages/Home/KingsCallBtn", m_kingsCallAnchor, new KingsCallBtnCrl(m_kingsCallAnchor));
            }
            // The FaceBookEntryCtrl entry needs both a language type of _VN or _XM and a non-empty
            // NetManager.Instance.facebookUrl.
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._VN) || Main.GetCurLangueTypeIsSame(Main.VersionLangueType._XM))
            {
                if (NetManager.Instance.facebookUrl != string.Empty)
                {
                    AddCtrlChild("UI/Pages/Home/FaceBookEntry", m_facebookAnchor, new FaceBookEntryCtrl(m_facebookAnchor));//facebook入口
                }
            }

            // Runs after every AddCtrlChild call, so the conditional controllers are opened too;
            // null entries are skipped.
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
            // The skill handler is closed before base.DoClose; the null check skips it when
            // uiHandler was never set.
            if (this.uiHandler != null)
            {
                this.uiHandler.OnCloseHandle();
            }
            base.DoClose();

            // For a GameObject, .gameObject is the object itself, so this destroys the anchor.
            // After DestroyImmediate, Unity's overloaded null check makes m_miniMapAnchor compare
            // equal to null, so a later close skips this step.
            if (m_miniMapAnchor != null && m_miniMapAnchor.gameObject != null)
            {
                UnityEngine.Object.DestroyImmediate(m_miniMapAnchor.gameObject);
            }
        }

        public void OnClickMapBtn()
        {
            UIPageManager.Instance.OpenPage("WorldMap/UICurMapPageNew", string.Empty, true);
        }

        /// <summary>
        /// 有覆盖页面被展示时会触发
        /// </summary>
        /// <param name="coverPage"></param>
        public override void OnCoverPageOpen(UIPage coverPage)
        {
            // Unlike the battle page, this page stays visible under any cover page; it only
            // notifies the joystick through OnPageOpen.
            base.OnCoverPageOpen(coverPage);
            this.m_joy.OnPageOpen();
        }

        /// <summary>
        /// 有覆盖页面被移除时会触发
        /// </summary>
        /// <param name="coverPage"></param>
        public override void OnCoverPageRemove(UIPage coverPage)
        {

            base.OnCoverPageRemove(coverPage);
            // OnBecameVisible has an empty body, so removing a cover page does nothing beyond the
            // base handler.
            OnBecameVisible();
        }


        private void OnBecameVisible()
        {
        }

        private void SendLeavePage()
        {
        }

        #region 티쭈繫2약흙檢曰
        /// <summary>
        /// Returns true only when all of these hold: MMO scene data, the current player and its
        /// country info exist; scene_type is YEWAI; the battle type is MMO; CountryTitle is JINWANG
        /// or QIWANG; and the KingCallOnOff switch is on. Any missing piece gives false instead of
        /// an exception.
        /// </summary>
        private bool CanShowKingCallBtn()
        {
            DictScene.Model sceneData = SceneManager.Instance.GetCurMmoSceneData();
            if (sceneData == null || UserManager.Instance.CurPlayer == null || UserManager.Instance.CurPlayer.MyCountryInfo == null) return false;
            if (sceneData.scene_type == "YEWAI" &&
                SceneManager.Instance.battleType == DictBattleTypeEnum.MMO)
            {
                if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryTitle == DictCountryTitleEnum.JINWANG ||
                    UserManager.Instance.CurPlayer.MyCountryInfo.CountryTitle == DictCountryTitleEnum.QIWANG)
                {
                    if (ModuleManager.Instance.IsModuleOnOrOff(DictOnoffEnum.KingCallOnOff))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion
    }
}
