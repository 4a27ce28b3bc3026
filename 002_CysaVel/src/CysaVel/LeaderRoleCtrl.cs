/*
 * Drives the leader panel: the main hero's icon, level, fight power, hp and mp, plus a small
 * portrait with bars for a second hero of the current attacking team. Open caches the circle
 * material and page type, finds the UII_LeaderRole, registers user-data and scene-event listeners,
 * then calls Refresh to reload everything. Later battle events refresh only the bars of the hero
 * they target. On the home page, it hides the info node while extra buttons are open and runs a
 * timer that closes them again; Close and OnPause cancel that timer.
 */
using Battle;
using Battle.Engine;
using UnityEngine;

namespace CysaVel
{
    public class LeaderRoleCtrl : UIBaseCtrl
    {
        private UII_LeaderRole uiiComp;

        /// <summary>
        /// Becomes true after the first hp slider Init, so that only the first draw passes false as
        /// the third argument.
        /// </summary>
        private bool m_IsInit = false;

        private EngineHero m_Hero = null;
        /// <summary>
        /// The other hero of the current attacking team. It stays null until RefrehTeamData finds
        /// one, and keeps its old value when a later pass finds none.
        /// </summary>
        private EngineHero m_BubHero = null;
        private Material m_HeroPicMaterial = null;
        private bool m_IsBattle = false;

        /// <summary>
        /// Set from the attacker index: 0 gives CaptainIndex, and any other index gives
        /// ViceCaptainIndex.
        /// </summary>
        private int m_TeamCaptionIndex = 0;
        /// <summary>
        /// True only when the owning page's exact type is UIHomePage. It gates UpdateVisible and
        /// the red tip.
        /// </summary>
        private bool m_isHomePage = true;
        public bool m_disableBackNormal = false;

        /// <summary>
        /// Id of the auto-close timer, or -1 when none runs. Every check uses &gt; 0, so an id of 0
        /// or below counts as no timer.
        /// </summary>
        private int m_normalTimer = -1;

        public LeaderRoleCtrl(GameObject aRootGo)
            : base(aRootGo)
        { }

        /// <summary>
        /// Returns whether the second portrait applies and, as a side effect, shows or hides it. It
        /// is true only in battle with more than one hero on the current attacking team, and any
        /// dead hero on that team also grays the main head picture. A null attacker logs an error
        /// and returns false without touching the portrait.
        /// </summary>
        bool IsCanShowBubHero()
        {
            bool isCan = false;
            if (SceneManager.Instance.m_battleEngine.roomData.currentAttacker == null)
            {
                LogFact.Inst().LogError("SceneManager.Instance.m_battleEngine.roomData.currentAttacker == null ");
                return false;
            }
            //显示角色只能在fight状态并且此队伍角色个数大于1个
            if ((m_IsBattle) && (SceneManager.Instance.m_battleEngine.roomData.currentAttacker.heros.Count > 1))
            {
                isCan = true;

                foreach (var item in SceneManager.Instance.m_battleEngine.roomData.currentAttacker.heros)
                {
                    if (item.isDead)
                    {
                        isCan = true;
                        //置灰
                        UITools.GrayObj(uiiComp.headPic.gameObject, true);
                        break;
                    }
                }
            }
            uiiComp.m_BubHero.gameObject.SetActive(isCan);
            return isCan;
        }

        /// <summary>
        /// Reloads the main hero from the engine, picks the second hero, and sets both portraits.
        /// It returns early with nothing changed when the engine is missing, and logs an error when
        /// there is no current attacker.
        /// </summary>
        void RefrehTeamData()
        {
            if (SceneManager.Instance.m_battleEngine == null)
            {
                return;
            }

            m_Hero = SceneManager.Instance.m_battleEngine.mainPlayerHero;

            if (SceneManager.Instance.m_battleEngine.roomData.currentAttacker == null)
            {
                LogFact.Inst().LogError("SceneManager.Instance.m_battleEngine.roomData.currentAttacker is null.");
                return;
            }
            // Each hero whose guid differs from the main hero overwrites m_BubHero in turn. With
            // three heroes, the last non-main one in the list wins.
            foreach (var item in SceneManager.Instance.m_battleEngine.roomData.currentAttacker.heros)
            {
                if (item.guid != m_Hero.guid)
                {
                    m_BubHero = item;
                }
            }

            //显示主角
            string pic = UI.UICommon.GetHeroIcon(m_Hero.heroId);
            uiiComp.headPic.GetComponent<UIIconTexture>().SetTexture(pic, true);
            // IsCanShowBubHero runs first, so the portrait is shown or hidden even when m_BubHero
            // is null. The icon, scale and bars are set only when both hold.
            if (IsCanShowBubHero() && m_BubHero != null)
            {
                //显示副角色
                string picBub = UI.UICommon.GetHeroIcon(m_BubHero.heroId);
                uiiComp.bubheadPic.GetComponent<UIIconTexture>().SetTexture(picBub, true);
                uiiComp.bubheadPic.transform.localScale = new Vector3(0.4f, 0.4f, 0);
                //显示血条
                ReFreshBubHeroHpMp();
            }
        }

        void ChangeHero(SceneEvent evt)
        {
            //交换后
            SceneEvent_Battle_LogicToScene_ExchangeMainHero par = evt as SceneEvent_Battle_LogicToScene_ExchangeMainHero;
            // Reads the main hero from the battle view's player object rather than the engine, and
            // refreshes everything only when the second portrait applies.
            m_Hero = SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData;
            if (IsCanShowBubHero())
            {
                Refresh();
            }
        }

        void ReFreshBubHeroHpMp()
        {
            // Grays the small portrait at zero hp and sets both bars as current over max. For
            // example, hp 150 of 600 gives 0.25.
            uiiComp.bubheadPic.GetComponent<GrayTexture>().SetGray(m_BubHero.heroAttribtueManager.hp <= 0);
            uiiComp.bubmpSlider.value = (float)m_BubHero.heroAttribtueManager.mp / (float)m_BubHero.heroAttribtueManager.maxMp.value;
            uiiComp.bubslider.value = (float)m_BubHero.heroAttribtueManager.hp / (float)m_BubHero.heroAttribtueManager.maxHp.value;
        }


        void OnChangeTeam(SceneEvent evt)
        {
            SceneEvent_Battle_LogicToScene_ExchangeTeam par = evt as SceneEvent_Battle_LogicToScene_ExchangeTeam;
            // Recomputed on every team exchange with the same rule Open uses.
            m_TeamCaptionIndex = SceneManager.Instance.m_battleEngine.roomData.currrentAttackerIndex == 0 ? TeamInfo.CaptainIndex : TeamInfo.ViceCaptainIndex;
        }

        /// <summary>
        /// Called from OnStarSkill when the second hero starts its big skill.
        /// </summary>
        void OpenBubHeroBigSkillEffect()
        {
            GameObject effectGo = UITools.CreatEffect("mf_gensui_nuqiman_texiao", 5f);

            UITools.CleanParentChlid(uiiComp.bubBigEffect);
            UITools.AddChildSafe(effectGo, uiiComp.bubBigEffect);
        }

        public override void Open()
        {
            //获取shader和材质
            m_HeroPicMaterial = UITools.GetShapeMaterial(UI.IconTemplate.ShapeType.CIRCLE);

            m_IsBattle = true;
            // Reads the battle engine's room data, so a battle engine must exist when the panel
            // opens.
            m_TeamCaptionIndex = SceneManager.Instance.m_battleEngine.roomData.currrentAttackerIndex == 0 ? TeamInfo.CaptainIndex : TeamInfo.ViceCaptainIndex;

            // Compares exact types, so a page derived from UIHomePage does not count as the home
            // page.
            m_isHomePage = ownerPage.GetType() == typeof(UI.UIHomePage);

            // Must be found before Refresh below, which reads it throughout. m_ctrl gives the
            // component a way back to this controller.
            uiiComp = rootGo.GetComponentInChildren<UII_LeaderRole>();
            uiiComp.m_ctrl = this;

            UserManager.Instance.RegisterLevelExpUpdate(OnLvChanged);
            UserManager.Instance.RegisterFightPowerUpdate(OnPowerChanged);

            SceneEventManager.Register(SceneEvent.Type.SEvt_UI_ToggleHomePageOtherBtns, OnToggleOtherBtns);
            SceneEventManager.Register(SceneEvent.Type.SEvt_UI_ToggleTopTriangleBtn, OnToggleTriangBtn);

            SceneEventManager.Register(SceneEvent.Type.SEvt_UI_HomePageToOrig, OnHomePageToOrig);
            SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_SkillExport, OnSkillExportCallBack);
            // A main-hero exchange reloads all base data; the event object itself is not read.
            SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_ExchangeMainHero, ReFreshBaseData);
            SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_StartSkill, OnStarSkill);
            SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_ExchangeTeam, OnChangeTeam);

            //特效
            GameObject effectGo = UITools.CreatEffect("ui_zhanli", 0);

            UITools.CleanParentChlid(uiiComp.effect);
            UITools.AddChildSafe(effectGo, uiiComp.effect);

            // Runs after the listeners are in place and m_HeroPicMaterial is set, since the hp
            // refresh applies that material to the head picture.
            Refresh();

            // The red tip starts only on the home page outside the new-guide battle; everywhere
            // else it is hidden.
            if (m_isHomePage && SceneManager.Instance.battleType != DictBattleTypeEnum.NewGuide)
            {
                uiiComp.m_redTip.Init(TipRedShowType.LeaderIcon);
            }
            else
            {
                uiiComp.m_redTip.HideTip();
            }
        }

        public override void Close()
        {
            // Cleared here and set again by ReFreshBaseData on the next refresh.
            uiiComp.isGo = false;
            // Drops any pending auto-close timer. The unregister calls below mirror the
            // registrations in Open one for one.
            if (m_normalTimer > 0)
            {
                TimerFactory.GetInstance().Remove(m_normalTimer);
                m_normalTimer = -1;
            }
            UserManager.Instance.UnRegisterLevelUpExpUpdate(OnLvChanged);
            UserManager.Instance.UnRegisterFightPowerUpdate(OnPowerChanged);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_UI_ToggleHomePageOtherBtns, OnToggleOtherBtns);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_UI_ToggleTopTriangleBtn, OnToggleTriangBtn);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_UI_HomePageToOrig, OnHomePageToOrig);

            SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_SkillExport, OnSkillExportCallBack);
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_ExchangeMainHero, ReFreshBaseData);
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_StartSkill, OnStarSkill);
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_ExchangeTeam, OnChangeTeam);
        }

        public override void Refresh()
        {
            // Passes null, since ReFreshBaseData ignores its event.
            ReFreshBaseData(null);
            UpdateVisible();
        }

        void ReFreshBaseData(SceneEvent evt)
        {
            // Runs first because the level, power and bar updates after it read the m_Hero that it
            // sets.
            RefrehTeamData();
            OnLvChanged();
            OnPowerChanged();

            RefreshMainHeroHpMpChanged();

            uiiComp.isGo = true;
        }

        void OnToggleOtherBtns(SceneEvent aEvt)
        {
            UpdateVisible();
        }

        void OnToggleTriangBtn(SceneEvent aEvt)
        {
            UpdateVisible();
        }

        /// <summary>
        /// Works only on the home page. The info node and change-leader button show only when
        /// neither bOtherBtnOpen nor bBtns2 is set on the page. While other buttons are open, every
        /// call starts a fresh auto-close timer; otherwise any running timer is removed.
        /// </summary>
        void UpdateVisible()
        {
            if (!m_isHomePage)
            {
                return;
            }


            bool bOtherBtnOpen = ownerPage.GetBoolOptionValue("bOtherBtnOpen", false);
            bool bBtns2 = ownerPage.GetBoolOptionValue("bBtns2", false);


            uiiComp.InfoNode.gameObject.SetActive(!((bOtherBtnOpen) || (bBtns2)));
            uiiComp.changeLeaderBtn.SetActive(!((bOtherBtnOpen) || (bBtns2) || (!m_isHomePage)));


            // update timer
            if (bOtherBtnOpen)
            {
                StartNormalTimer();
            }
            else
            {
                if (m_normalTimer > 0)
                {
                    TimerFactory.GetInstance().Remove(m_normalTimer);
                    m_normalTimer = -1;
                }
            }
        }

        /// <summary>
        /// Replaces any running timer with a new one. A topStay flag on the page skips the timer
        /// for this one call and is then reset to false, so if topStay was true, the next call
        /// starts a timer again.
        /// </summary>
        void StartNormalTimer()
        {
            if (Debug.logger.logEnabled)
            {
                LogFact.Inst().LogMsg("Start Normal Timer !!!");
            }
            if (m_normalTimer > 0)
            {
                TimerFactory.GetInstance().Remove(m_normalTimer);
                m_normalTimer = -1;
            }
            bool topStay = ownerPage.GetBoolOptionValue("topStay", false);
            if (!topStay)
                m_normalTimer = TimerFactory.GetInstance().CreateAndStart(15000, BackToNormalState, false, false, true);
            ownerPage.SetBoolOptionValue("topStay", false);
        }

        /// <summary>
        /// Timer callback. It clears the timer id and bOtherBtnOpen, then sends the toggle event
        /// whose type OnToggleOtherBtns listens for. With the flag now false, UpdateVisible can
        /// show the info node again and leave no timer running.
        /// </summary>
        void BackToNormalState(string dummy)
        {
            if (m_normalTimer > 0)
            {
                TimerFactory.GetInstance().Remove(m_normalTimer);
                m_normalTimer = -1;
            }

            bool bOtherBtnOpen = ownerPage.GetBoolOptionValue("bOtherBtnOpen", false);
            if (bOtherBtnOpen)
            {
                ownerPage.SetBoolOptionValue("bOtherBtnOpen", false);
            }

            SEvt_UI_ToggleHomePageOtherBtns toggleOtherBtnsevent = new SEvt_UI_ToggleHomePageOtherBtns();
            SceneEventManager.SendEvent(toggleOtherBtnsevent);
        }

        /// <summary>
        /// Cancels the timer. Only if other buttons were open, it clears the flag and shows the
        /// info node and button directly, without going through UpdateVisible, so bBtns2 is not
        /// consulted here.
        /// </summary>
        void OnHomePageToOrig(SceneEvent evt)
        {
            if (m_normalTimer > 0)
            {
                TimerFactory.GetInstance().Remove(m_normalTimer);
                m_normalTimer = -1;
            }

            bool bOtherBtnOpen = ownerPage.GetBoolOptionValue("bOtherBtnOpen", false);
            if (bOtherBtnOpen)
            {
                ownerPage.SetBoolOptionValue("bOtherBtnOpen", false);
                uiiComp.InfoNode.gameObject.SetActive(true);
                uiiComp.changeLeaderBtn.SetActive(true);
            }
        }

        //经验发生变化。
        void OnLvChanged()
        {
            if (null != uiiComp.levelTxt)
            {
                //如果是主城 显示玩家等级
                if (SceneManager.Instance.sceneType == SceneType.MMO)
                {
                    uiiComp.levelTxt.text = UserManager.Instance.CurPlayerLevel.ToString();
                }
                else //boss战场  显示英雄等级
                {
                    // Outside MMO this reads m_Hero, so it must be set before this runs.
                    uiiComp.levelTxt.text = m_Hero.level.ToString();
                }
            }
        }

        void OnPowerChanged()
        {
            // When the text exists, the new-guide battle shows 0 and returns before the scene-type
            // branch.
            if (null != uiiComp.fightPowerTxt && SceneManager.Instance.battleType == DictBattleTypeEnum.NewGuide)
            {
                uiiComp.fightPowerTxt.text = "0";
                return;
            }
            // The MMO scene shows the captain's MMOFightPower and other scenes the team's
            // FubenFightPower.
            if (SceneManager.Instance.sceneType == SceneType.MMO)
            {
                uiiComp.fightPowerTxt.text = UserManager.Instance.CurPlayer.MMOFightPower.ToString();
            }
            else
            {
                uiiComp.fightPowerTxt.text = UserManager.Instance.CurPlayer.FubenFightPower.ToString();
            }
        }

        //英雄释放技能
        void OnStarSkill(SceneEvent evt)
        {
            // Only the hero that started the skill is refreshed. The main hero is checked first
            // and returns, so the second-hero check runs only for other guids.
            SceneEvent_Battle_LogicToScene_StartSkill par = evt as SceneEvent_Battle_LogicToScene_StartSkill;

            //主角
            if (m_Hero != null && m_Hero.guid == par.heroGUID)
            {
                RefreshMainHeroHpMpChanged();
                return;
            }


            //副角色
            if (IsCanShowBubHero() && m_BubHero.guid == par.heroGUID)
            {
                ReFreshBubHeroHpMp();
                // The effect plays only when the started skill's id equals the model id of the
                // second hero's big skill.
                if (m_BubHero.heroSkillManager.BigSkill != null && m_BubHero.heroSkillManager.BigSkill.dict_model.id == par.skillId)
                {
                    OpenBubHeroBigSkillEffect();
                }
                return;
            }

        }

        /// <summary>
        /// Sets the head material, notifies the team manager, reloads team data, then updates the
        /// blood screen and the hp and mp bars. RefrehTeamData can replace m_Hero, so m_Hero is
        /// checked for null again after it.
        /// </summary>
        public void RefreshMainHeroHpMpChanged()
        {
            if (null == uiiComp)
            {
                LogFact.Inst().LogError("刷新 主 玩家血条,参数uiiComp is  null!");
                return;
            }

            if (m_Hero == null)
            {
                LogFact.Inst().LogError("刷新 主 玩家血条,参数m_Hero is  null!");
                return;
            }

            if (null != uiiComp.headPic && null != m_HeroPicMaterial)
            {
                uiiComp.headPic.material = m_HeroPicMaterial;
            }


            TeamManager.Instance.OnMyHpChange();

            RefrehTeamData();

            if (m_Hero == null)
            {
                LogFact.Inst().LogError("刷新 主 玩家血条,参数m_Hero is  null!");
                return;
            }

            if (m_Hero.heroAttribtueManager == null)
            {
                return;
            }

            float maxHp = (float)m_Hero.heroAttribtueManager.maxHp.value;
            float curHp = (float)m_Hero.heroAttribtueManager.hp;
            // For hp 300 of 1000 the ratio is 0.3, which NeedBloodEffect compares with the
            // configured limit.
            float heroBloodPer = curHp / maxHp;

            NeedBloodEffect(heroBloodPer);

            if (null == uiiComp.hpSlider)
            {
                return;
            }

            // The first draw passes false as the third Init argument and every later draw passes
            // true; both pass the same current and max hp.
            if (false == m_IsInit)
            {
                uiiComp.hpSlider.Init(curHp, maxHp, false);
                m_IsInit = true;
            }
            else
            {
                uiiComp.hpSlider.Init((float)m_Hero.heroAttribtueManager.hp, (float)m_Hero.heroAttribtueManager.maxHp.value, true);
            }

            float maxMp = (float)m_Hero.heroAttribtueManager.maxMp.value;
            float curMp = (float)m_Hero.heroAttribtueManager.mp;
            if (null != uiiComp.mpSlider) { uiiComp.mpSlider.value = curMp / maxMp; }
            // Casting to int drops fractions, so an mp of 45.7 out of 100 reads 45/100.
            if (null != uiiComp.mpTxt) { uiiComp.mpTxt.text = (int)curMp + "/" + (int)maxMp; }
        }

        /// <summary>
        /// Asks for the blood screen only when the current page exists and passes
        /// IsNeedBloodScreenPage, and the hp ratio is above 0 and at most the configured limit.
        /// CreatBloodScreen is called every time, so false is sent too. With a limit of 0.3, ratios
        /// of 0.25 and 0.3 give true, while 0.5 and 0 give false.
        /// </summary>
        private void NeedBloodEffect(float bloodPer)
        {
            bool bNeed = true;
            float limit = ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.IsNeedBloodEffectPercent);

            UI.UIPage curPage = UI.UIPageManager.Instance.CurPage;
            if (curPage != null)
            {
                if (!UIBloodSceenEffect.IsNeedBloodScreenPage(UI.UIPageManager.Instance.CurPage.Name))
                {
                    bNeed = false;
                }
            }
            else {
                bNeed = false;
            }


            if (bloodPer <= 0)
            {
                bNeed = false;
            }

            if (bloodPer > limit && bloodPer > 0)
            {
                bNeed = false;
            }


            UI.BoxManager.intance.CreatBloodScreen(bNeed);

        }
        //伤害后刷新
        void OnSkillExportCallBack(SceneEvent evt)
        {
            // Walks every hp and mp entry of every cast. Each entry that targets the main or
            // second hero triggers a refresh, so one export can refresh the same bars several
            // times. m_Hero is read without a null check, so it must be set before this event
            // arrives.
            SceneEvent_Battle_LogicToScene_SkillExport par = evt as SceneEvent_Battle_LogicToScene_SkillExport;
            var expores = par.battleOneCastDatas;
            if (expores == null) { return; }
            foreach (var export in expores)
            {
                foreach (var item in export.Exports.hps)
                {
                    if (m_Hero.guid == item.targetHeroGUID)
                    {
                        RefreshMainHeroHpMpChanged();
                    }

                    if (IsCanShowBubHero() && m_BubHero.guid == item.targetHeroGUID)
                    {
                        ReFreshBubHeroHpMp();
                    }
                }


                foreach (var item in export.Exports.mps)
                {
                    if (m_Hero.guid == item.targetHeroGUID)
                    {
                        RefreshMainHeroHpMpChanged();
                    }

                    if (IsCanShowBubHero() && m_BubHero.guid == item.targetHeroGUID)
                    {
                        ReFreshBubHeroHpMp();
                    }
                }
            }
        }

        //buff改变
        private void ReFreshBuffData(SceneEvent evt)
        {
            uiiComp.ShowBuff();
        }

        public override void OnPause()
        {
            // Pausing drops the auto-close timer. OnResume calls UpdateVisible, which starts a
            // fresh timer if other buttons are still open.
            base.OnPause();
            if (m_normalTimer > 0)
            {
                TimerFactory.GetInstance().Remove(m_normalTimer);
                m_normalTimer = -1;
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            UpdateVisible();
        }
    }
}
