/*
 * Builds the country-battle HUD and plays a short start-up effect the first time the page is
 * created. DoOpen reads the "initCreate" option: an empty value marks the first creation. That
 * flag is shared with GuoZhanMgr and then recorded by writing the option, so later opens skip the
 * effect. InitPage creates the joystick and skill handler, adds prefab controls according to
 * battle type and the player's country title, sets the king command button and opens all controls.
 * DoClose closes and clears the controls itself before the base close and destroys the mini-map
 * anchor, and the button handlers open overlay pages.
 */
using System.Collections;
using AssetLoad;
using UnityEngine;

namespace CysaVel.UI
{
    public class UICountryBattlePage : UIPage
    {

        public UnityEngine.GameObject m_joystickBarAnchor;
        public UnityEngine.GameObject m_skillBtnsAnchor;
        public UnityEngine.GameObject m_leaderRoleAnchor;
        public UnityEngine.GameObject m_chatAnchor;
        public UnityEngine.GameObject m_moneyBarAnchor;
        public UnityEngine.GameObject m_expBarAnchor;
        public UnityEngine.GameObject m_miniMapAnchor;
        public UnityEngine.GameObject m_leftPartAnchor;
        public UnityEngine.GameObject m_guoZhanBtnsAnchor;
        public UnityEngine.GameObject m_flagBloodAnchor;
        public UnityEngine.GameObject m_comboBarAnchor;
        public UnityEngine.GameObject m_AutoBattleAnchor;
        public UnityEngine.GameObject m_buffAnchor;
        public UnityEngine.GameObject m_flagChangeAnchor;
        public UnityEngine.GameObject m_countDownAnchor;

        public UnityEngine.GameObject m_timeEffect;

        public UnityEngine.GameObject m_kingCommandBtn;
        
        private UIHandler uiHandler;
        private UIJoyStick m_joy;

        /// <summary>
        /// True only on the first open, while "initCreate" is still empty; it decides whether the
        /// start-up effect plays.
        /// </summary>
        private bool m_initCreate = true;

        protected override void DoOpen()
        {
            base.DoOpen();
            
            // Read before InitPage, because InitPage uses it to decide whether to start
            // OpenTimeEffect.
            m_initCreate = GetOptionValue("initCreate").Length == 0;

            GuoZhanMgr.Inst.m_isCreateTime = m_initCreate;
            
            InitPage();

            // Written after InitPage, so only the first open sees an empty value; for example, the
            // first open starts the effect, and a reopen with the stored "flag" does not.
            if (m_initCreate)
            {
                SetOptionValue("initCreate", "flag");
            }
        }

        private void InitPage()
        {
            m_joy = UICommon.CreatUIBar(m_joystickBarAnchor);
            uiHandler = UICommon.CreatHandle(m_skillBtnsAnchor);
            
            AddCtrlChild("UI/Pages/BattleUI/LeaderRoleBar", m_leaderRoleAnchor, new LeaderRoleCtrl(m_leaderRoleAnchor));
            // Chat is added here for CountryBattle and further down for RexueBattle, so each of
            // these two types gets one chat control on m_chatAnchor and other types get none.
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.CountryBattle)
            {
                AddCtrlChild("UI/Pages/Home/CountryBattleInfo", m_leftPartAnchor, new CountryBattleInfoCtrl(m_leftPartAnchor));
                AddCtrlChild("UI/Pages/Home/ChatBrief", m_chatAnchor, new ChatCtrl(m_chatAnchor));    
            }
            AddCtrlChild("UI/Pages/BattleUI/MoneyBar", m_moneyBarAnchor, new MoneyBarCtrl(m_moneyBarAnchor));
            AddCtrlChild("UI/Pages/BattleUI/ExpBar", m_expBarAnchor, new ExpBarCtrl(m_expBarAnchor));
            AddCtrlChild("UI/Pages/Map/GuozhanMiniMap", m_miniMapAnchor, new GuozhanMinimapCtrl(m_miniMapAnchor));
            AddCtrlChild("UI/Pages/Home/FlagBlood", m_flagBloodAnchor, new FlagBloodCtrl(m_flagBloodAnchor));
            AddCtrlChild("UI/Pages/Home/FlagChange", m_flagChangeAnchor, new FlagChangeCtrl(m_flagChangeAnchor));
            AddCtrlChild("UI/Pages/BattleUI/ComboBar", m_comboBarAnchor, new ComboBarCtrl(m_comboBarAnchor));
            AddCtrlChild("UI/Pages/Home/AutoBattleBtn", m_AutoBattleAnchor, new AutoBattleCtrl(m_AutoBattleAnchor));
            AddCtrlChild("UI/Pages/Home/BuffList", m_buffAnchor, new BuffCtrl(m_buffAnchor));
            // The GuoZhan buttons need both a CountryBattle and a country title other than NONE.
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.CountryBattle && 
                UserManager.Instance.CurPlayer.MyCountryInfo.CountryTitle != DictCountryTitleEnum.NONE)
            {
                AddCtrlChild("UI/Pages/Home/GuoZhanBtns", m_guoZhanBtnsAnchor, new GuoZhanBtnsCtrl(m_guoZhanBtnsAnchor));
            }
            // The countdown takes its start and end times from GuoZhanMgr as they stand when the
            // page opens.
            AddCtrlChild("UI/Pages/BattleUI/CountDownBar", m_countDownAnchor, new CountDownCtrl(m_countDownAnchor, GuoZhanMgr.Inst.m_startTime, GuoZhanMgr.Inst.m_endTime));
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.RexueBattle)
            {
                AddCtrlChild("UI/Pages/Home/ChatBrief", m_chatAnchor, new ChatCtrl(m_chatAnchor));    
            }

            // The king command button is set in every branch: it shows only in CountryBattle for
            // the titles JINWANG or QIWANG and is hidden otherwise, so an earlier state never
            // lingers.
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.CountryBattle)
            {
                if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryTitle == DictCountryTitleEnum.JINWANG
                    || UserManager.Instance.CurPlayer.MyCountryInfo.CountryTitle == DictCountryTitleEnum.QIWANG)
                {
                    m_kingCommandBtn.SetActive(true);
                }
                else
                {
                    m_kingCommandBtn.SetActive(false);
                }
            }
            else
            {
                m_kingCommandBtn.SetActive(false);
            }
            
            foreach (UIBaseCtrl tCtrl in uiChildCtrls.Values)
            {
                if (tCtrl == null)
                {
                    continue;
                }
                tCtrl.Open();
            }

            if (m_initCreate)
            {
                // Started by name, so it can also be stopped by name.
                StartCoroutine("OpenTimeEffect");    
            }
        }
        
        /// <summary>
        /// After a 0.1 s pause, spawns the effect under m_timeEffect with 4 as its auto-destroy
        /// argument. It then plays the "countdown" sound three times, one second apart, and ends
        /// about 3.1 s after it starts.
        /// </summary>
        IEnumerator OpenTimeEffect()
        {
            yield return new WaitForSeconds(0.1f);
            
            GameObject tObj = UITools.CreateEffectAutoDestory("jingjicheng_ditu_fy", 4);
            UITools.AddChildSafe(tObj, m_timeEffect);
            
            for (int i = 0; i < 3; ++i)
            {
                GameAudioMgr.Inst.Play("countdown");
                yield return new WaitForSeconds(1);
            }
        }
        
        void Updata()
        {
        }

        /// <summary>
        /// Child controls are closed and the dictionary is cleared here, before base.DoClose; if
        /// the countdown anchor still exists, its children are removed first.
        /// </summary>
        public override void DoClose()
        {
            uiHandler.OnCloseHandle();
            if (m_countDownAnchor != null)
            {
                UITools.CleanParentChlid(m_countDownAnchor);
            }
            foreach (UIBaseCtrl tCtrl in uiChildCtrls.Values)
            {
                if (tCtrl == null)
                {
                    continue;
                }
                tCtrl.Close();
            }
            uiChildCtrls.Clear();
            base.DoClose();

            // Destroys the mini-map anchor at once, after the base close has run.
            UnityEngine.Object.DestroyImmediate(m_miniMapAnchor.gameObject);
        }

        public override void OnCoverPageOpen(UIPage coverPage)
        {
            base.OnCoverPageOpen(coverPage);
        }

        public void OnGuoZhanInfoBtnClick()
        {
            UIPageManager.Instance.OpenPage("GuoZhan/UIGuoZhanInfoPage", string.Empty, true);
        }

        public void OnSettingBtnClick()
        {
            UIPageManager.Instance.OpenPage("SetUp/UISetupPage", string.Empty, true);
        }

        public void OnBroadCastBtnClick()
        {
            UIPageManager.Instance.OpenPage("GuoZhan/UIKingBroadPage", string.Empty, true);
        }

        // Use this for initialization
        void Start()
        {
            // Releases unused assets and collects garbage when the component starts.
            ResourceManager.Instance.UnloadUnusedAndGC(true);
        }
    }
}
