/*
 * Runs the main page of the layered challenge: shows the current layer, stars and daily points, a
 * progress slider, owned buffs, the captain hero model, and sweep and fight buttons, all read from
 * BreakThroughManager.Instance.CurInfo. The static OpenBreakThroughMainPage first fetches the init
 * state from the server, and its callback either refreshes an open page with Init(false) or opens
 * a new one, whose DoOpen runs Init. Fight either plays the hero run tween or opens the current
 * level's page, depending on CurInfo.State. Sweep requests chain Sweep, then GetSweepState, then
 * open UIFourHolesSweepPage with a "type=" option built from the sweep state. After a covering
 * page closes, the page rebuilds everything except the hero model.
 */
using Battle;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


namespace CysaVel.UI
{
    public class UIFourHolesMainPage : UIPage
    {
        /// <summary>
        /// Duration in seconds shared by the scale and position tweens in OnBeginAnim.
        /// </summary>
        private const float HERO_MODEL_RUN_TIME = 1.5f;
        /// <summary>
        /// Lowest layer; it pins the slider to 0 and is the number shown on the bottom label.
        /// </summary>
        private const int BOTTOM_LAYER = 1;
        /// <summary>
        /// Layer band width: layers 2..8, and layers within 8 below the top, get the slider offset
        /// in InitSliderText.
        /// </summary>
        private const int REAL_LAYER_BEGIN = 8;
        /// <summary>
        /// Offset added near the bottom and subtracted near the top of the slider so the marker is
        /// not drawn at the very ends.
        /// </summary>
        private const float SLIDER_ADJUST_VALUE = 0.1f;
        public UILabel m_CurLayerTitleLb;
        public UILabel m_PointLb;
        public UILabel m_StarLb;
        public UILabel m_TopLayer;
        public UILabel m_BottomLayer;
        public UILabel m_CurLb;
        public UILabel m_CurLayerWithIndex;
        public UILabel m_PointCount;
        public UILabel m_StarCount;
        public UILabel m_SweepBtnLb;
        public GameObject m_HeroModel;
        public GameObject m_BlockScreen;
        public UISlider m_Slider;
        public UIWidget m_BuffWg;
        public GameObject m_SweepBtn;
        public UIRedTip m_rewardTip;
        public GameObject m_FightBtn;

		public UIWidget m_TopBarWg;
		SpinWithMouse spinComp;

        int m_CurrentHeroId;
        public GameObject widget;
        protected override void DoOpen()
        {
            base.DoOpen();
            Init();
            PushPayManager.Instance.ReachCondition(DictPushPayConditionEnum.AdventureFail);
        }

        public override void OnCoverPageRemove(UIPage coverPage)
        {
            base.OnCoverPageRemove(coverPage);
            RefreshPage();
            UpdateRedTip();
        }

        /// <summary>
        /// Order matters: the slider runs before the labels and may hide m_CurLayerWithIndex. The
        /// sweep button shows only when a current level exists and its Level is at most
        /// CanSwapLevel. For example, Level 12 with CanSwapLevel 20 shows it, and Level 25 hides
        /// it. Pass false to keep the existing hero model when only the data changed.
        /// </summary>
        public void Init(bool isRefreshModel = true)
        {
            if (BreakThroughManager.Instance.CurInfo.CurLevel != null) 
            {
                if (BreakThroughManager.Instance.CurInfo.CurLevel.Level > BreakThroughManager.Instance.CurInfo.CanSwapLevel)
                {
                    m_SweepBtn.SetActive(false);
                }
                else
                {
                    m_SweepBtn.SetActive(true);
                }
            }else
            {
                m_SweepBtn.SetActive(false);
            }
            m_FightBtn.SetActive(BreakThroughManager.Instance.CurInfo.CurLevel != null);
            InitSliderText();
            InitText();
            if (isRefreshModel)
            {
                RefreshHeroModel(UserManager.Instance.CurPlayer.MMOCaptainHeroId);
            }
            // If the server state is already Swap, this starts the sweep request chain at once, so
            // the sweep page opens without a click.
            IsShowSweepPage();
            m_rewardTip.Init(TipRedShowType.FourHolesReward);
            UpdateRedTip();
			// This adds the top bar under m_TopBarWg's sibling widget the first time Init runs;
			// later refreshes, including those from OnCoverPageRemove, keep the existing one.
			CreatTopBar();
            InitBuffs();
        }


		/// <summary>
		/// Set by the first CreatTopBar call and used as the guard that stops a second top bar
		/// being built.
		/// </summary>
		private PageTopBar m_PageTopBar;

		/// <summary>
		/// Builds the page top bar under this.widget, giving it this page plus Close and
		/// ClosePagesRetainBottom as callbacks, and anchors it to that parent. It then nests a
		/// currency TopBar showing MONEY and RUBY under the page bar's m_topbarRoot.
		/// </summary>
		private void CreatTopBar()
		{
			if (m_PageTopBar != null)
			{
				return;
			}
			GameObject pageTopBar = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
			PageTopBar scripit = pageTopBar.GetComponent<PageTopBar>();
			m_PageTopBar = scripit;
			scripit.name = "PageTopBar";
			scripit.Init("sidifadong_txt_sidifadong", this, Close, ClosePagesRetainBottom);
			UITools.AddChild(pageTopBar, this.widget);
			scripit.SetAnchorByParent();

			GameObject topbar = UITools.CreatObj("UI/Part/UITopBar/TopBar");
			topbar.GetComponent<TopBar>().Init(new List<TopBar.TopType>() { TopBar.TopType.MONEY, TopBar.TopType.RUBY });
			UITools.AddChildAutoDepth(topbar, scripit.m_topbarRoot);
		}

        /// <summary>
        /// Clears the buff container on every call, then adds a single buff widget holding the
        /// whole OwnBuffs list. With no buffs the container stays empty.
        /// </summary>
        private void InitBuffs()
        {
            UITools.CleanParentChlid(m_BuffWg.gameObject);
            if (BreakThroughManager.Instance.CurInfo.OwnBuffs.Count > 0)
            {
                GameObject buffObj = UITools.CreatObj("UI/Pages/FourHoles/UIFourHolesBuff");
                UIFourHolesBuff buffScript = buffObj.GetComponent<UIFourHolesBuff>();
                if (buffScript)
                {
                    List<BreakThroughBuff> buffs = BreakThroughManager.Instance.CurInfo.OwnBuffs;
                    buffScript.Init(buffs);
                }
                UITools.AddChildSafeAutoDepth(buffObj, m_BuffWg);
            }
        }

        private void UpdateRedTip()
        {
            if (BreakThroughManager.Instance.GetTipRedPointRewardState() == TipRedState.Show)
            {
                m_rewardTip.ShowTip();
            }
            else
            {
                m_rewardTip.HideTip();
            }
        }

        /// <summary>
        /// Lighter refresh used by the sweep page after each sweep step, touching only the star and
        /// point counts.
        /// </summary>
        public void RefreshStar()
        {
            m_StarCount.text = BreakThroughManager.Instance.CurInfo.CurStar.ToString();
            m_PointCount.text = BreakThroughManager.Instance.CurInfo.DayPoint.ToString();
        }

        /// <summary>
        /// With a current level, the title shows that level and the "layer N" line is blanked on
        /// the max level. With no current level, the title shows MaxLevel and the fight button is
        /// hidden. The remaining labels are fixed localized texts, with the bottom label formatted
        /// with BOTTOM_LAYER.
        /// </summary>
        private void InitText()
        {
            string curLayer = string.Empty;
            if (BreakThroughManager.Instance.CurInfo.CurLevel != null)
            {
                curLayer = UICommon.GetCaptialCountString(BreakThroughManager.Instance.CurInfo.CurLevel.Level);
                if (BreakThroughManager.Instance.CurInfo.CurLevel.Level == BreakThroughManager.Instance.CurInfo.MaxLevel)
                {
                    m_CurLayerWithIndex.text = string.Empty;
                }
                else 
                {
                    m_CurLayerWithIndex.text = string.Format(LanguageManager.Instance.GetText("breakThrough", "layer"), BreakThroughManager.Instance.CurInfo.CurLevel.Level);
                }
                m_FightBtn.SetActive(true);
            }
            else
            {
                int realLayer = BreakThroughManager.Instance.CurInfo.MaxLevel + 1;
                curLayer = UICommon.GetCaptialCountString(BreakThroughManager.Instance.CurInfo.MaxLevel);
                m_FightBtn.SetActive(false);
            }
            m_PointCount.text = BreakThroughManager.Instance.CurInfo.DayPoint.ToString();
            m_StarCount.text = BreakThroughManager.Instance.CurInfo.CurStar.ToString();
            m_CurLayerTitleLb.text = string.Format(LanguageManager.Instance.GetText("breakThrough", "somethLayer"), curLayer);
            m_StarLb.text = LanguageManager.Instance.GetText("breakThrough", "star")
                          + LanguageManager.Instance.GetText("symbol", ":");
            m_PointLb.text = LanguageManager.Instance.GetText("breakThrough", "point")
                           + LanguageManager.Instance.GetText("symbol", ":");
            m_TopLayer.text = LanguageManager.Instance.GetText("breakThrough", "topLayer"); 
            m_BottomLayer.text = string.Format(LanguageManager.Instance.GetText("breakThrough", "layer"), BOTTOM_LAYER);
            m_CurLb.text = LanguageManager.Instance.GetText("breakThrough", "current"); 
            m_SweepBtnLb.text = LanguageManager.Instance.GetText("breakThrough", "sweepSpace"); 
        }

        /// <summary>
        /// Maps the current layer to a slider value in four bands, checked in order, with layers
        /// 2..8 checked before nearness to the top. With MaxLevel 50: layer 1 gives 0; layer 5
        /// gives 5/50/5 + 0.1 = 0.12; layer 45 gives 45/50 - 0.1 = 0.8; layer 20 gives 0.4; layer
        /// 50 gives 1. With no current level, curLayer is MaxLevel + 1, which falls to the last
        /// band, gives a value above 1 and hides the layer index label.
        /// </summary>
        private void InitSliderText()
        {
            int curLayer = 0;
            if (BreakThroughManager.Instance.CurInfo.CurLevel != null)
            {
                curLayer = BreakThroughManager.Instance.CurInfo.CurLevel.Level;
            }
            else 
            {
                curLayer = BreakThroughManager.Instance.CurInfo.MaxLevel + 1;
            }
            int MaxLayer = BreakThroughManager.Instance.CurInfo.MaxLevel;
            if (curLayer == BOTTOM_LAYER)
            {
                m_Slider.value = 0;
            }
            else if (curLayer > BOTTOM_LAYER && curLayer <= REAL_LAYER_BEGIN)
            {
                m_Slider.value = (float)(curLayer) / MaxLayer / 5f + SLIDER_ADJUST_VALUE;
            }
            else if ((MaxLayer - curLayer <= REAL_LAYER_BEGIN) && 
                     (MaxLayer - curLayer > 0))
            {
                m_Slider.value = (float)(curLayer) / MaxLayer - SLIDER_ADJUST_VALUE;
            }
            else 
            {
                m_Slider.value = (float)(curLayer) / MaxLayer;
            }

            if (curLayer > MaxLayer)
            {
                m_CurLayerWithIndex.gameObject.SetActive(false);
            }
        }

        private void IsShowSweepPage()
        {
            if (BreakThroughManager.Instance.CurInfo.State == BreakThroughInfo.StateEnum.Swap)
            {
                BreakThroughManager.Instance.Sweep(SweepCallBack);
            }
        }

        /// <summary>
        /// Refresh that reuses Init but keeps the hero model.
        /// </summary>
        private void RefreshPage()
        {
            Init(false);
        }

        /// <summary>
        /// Clears any previous model first. If the hero id is unknown, the slot is left empty and
        /// particles are not rescaled. The model is created facing backwards (180° on Y) and
        /// looping "idle".
        /// </summary>
        public void RefreshHeroModel(int heroId)
        {
            UITools.CleanParentChlid(m_HeroModel);

            Hero myHero = HeroManager.Instance.GetHero(heroId);
            if (myHero == null)     return;

            GameObject heroModel = UITools.CreatHeroModelByHero(myHero, m_HeroModel, null, false, false, Hero.HeroModelUseType.BreakThrough, true);
            UITools.PlayModelAni(myHero.Model.resoureName, heroModel, WrapMode.Loop, "idle");
			heroModel.transform.localEulerAngles = new Vector3(0, 180, 0.8f);
            // Only the first model built on this page waits one frame before scaling particles.
            // Later rebuilds scale at once.
            if (m_firstParticleScale)
            {
                m_firstParticleScale = false;
                StartCoroutine(FristDelayedParticleScale());
            }
            else
            {
                ParticleScale();
            }
        }

        bool m_firstParticleScale = true;
        IEnumerator FristDelayedParticleScale()
        {
            yield return null;

            ParticleScale();
        }


        /// <summary>
        /// Scales particles under the model slot by the X lossy scale of the first IMono_Player
        /// found beneath it. If there is none, it falls back to 0.5.
        /// </summary>
        private void ParticleScale()
        {
            float scale = 0.5f;
            IMono_Player monoPlayer = m_HeroModel.GetComponentInChildren<IMono_Player>();
            if (monoPlayer != null)
            {
                scale = monoPlayer.gameObject.transform.lossyScale.x;
            }
            ViewTools.ParticleScale(m_HeroModel, scale);
        }

        /// <summary>
        /// Confirmation dialog naming the target level. Only the OK result sends the sweep request,
        /// and cancel does nothing.
        /// </summary>
        public void OnSweepToSomeLevelTipBox(int level)
        {
            string sureTip = LanguageManager.Instance.GetText("common", "OKSpace");
            string cancleTip = LanguageManager.Instance.GetText("common", "cancelSpace");
            string titleTip = LanguageManager.Instance.GetText("common", "notice");
            string showTip = string.Format(LanguageManager.Instance.GetText("breakThrough", "isSureToSweep"), level);
            BoxManager.intance.CreateTextTipWithTitle(sureTip, cancleTip, titleTip, showTip, delegate(bool isDone)
            {
                if (isDone)
                {
                    SendOnSweepMessage();
                }
            });
        }

        public void SendOnSweepMessage()
        {
            BreakThroughManager.Instance.Sweep(SweepCallBack);
        }

        /// <summary>
        /// Checks run in order: at or above MaxLevel, a "max" message; above CanSwapLevel, a
        /// "nothing to sweep" message; otherwise confirm a sweep to CanSwapLevel. For example,
        /// Level 10, CanSwapLevel 30 and MaxLevel 60 reaches the confirmation for 30.
        /// </summary>
        public void OnClickSweep()
        {
            if (BreakThroughManager.Instance.CurInfo.CurLevel.Level >= BreakThroughManager.Instance.CurInfo.MaxLevel)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("breakThrough", "isMax"));
            }
            else if (BreakThroughManager.Instance.CurInfo.CurLevel.Level > BreakThroughManager.Instance.CurInfo.CanSwapLevel)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("breakThrough", "haveNoLevelToSwap"));
            }
            else
            {
                OnSweepToSomeLevelTipBox(BreakThroughManager.Instance.CurInfo.CanSwapLevel);
            }
        }

        /// <summary>
        /// First step of the sweep chain. On success it fetches the sweep state, and on any error
        /// code it stops silently.
        /// </summary>
        public void SweepCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                BreakThroughManager.Instance.GetSweepState(GetSweepStateCallBack);
            }
        }

        /// <summary>
        /// Builds the page option "type=N" from the integer value of SweepInfo.State, which
        /// UIFourHolesSweepPage.DoOpen parses into its ShowType. Init is called after OpenPage so
        /// that the type is already set when the panels are built.
        /// </summary>
        public void GetSweepStateCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                BreakThroughSweepInfo info = BreakThroughManager.Instance.CurInfo.SweepInfo;
                string key = "type=" + (int)info.State;
                UIPage openPage = UIPageManager.Instance.OpenPage("FourHoles/UIFourHolesSweepPage", key, true);
                if (openPage)
                {
                    UIFourHolesSweepPage script = openPage as UIFourHolesSweepPage;
                    script.Init(info);
                }
            }
        }

        /// <summary>
        /// The reward info is fetched first, and the reward page opens only after a successful
        /// response.
        /// </summary>
        public void OnClickReward()
        {
            BreakThroughManager.Instance.GetPointRewardInfo(OnClickRewardCallBack);
        }

        public void OnClickRewardCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                UIPage openPage = UIPageManager.Instance.OpenPage("FourHoles/UIBreakThroughRewardPage", string.Empty, true);
                if (openPage)
                {
                    UIBreakThroughRewardPage script = openPage as UIBreakThroughRewardPage;
                    script.Init(BreakThroughManager.Instance.CurInfo.PointRewardInfo);
                }
            }
        }

        public void OnClickRule()
        {
            UIBreakThroughRulesPage.OpenBreakThroughRulePage();
        }

        /// <summary>
        /// Opens only when the rank module is unlocked, checked through IsUnlockAttention.
        /// </summary>
        public void OnClickRank()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.RANK))
            {
                UIPageNeedOpenManager.OpenRankPage(4);
            }
        }

        /// <summary>
        /// Opens the shop page with option "type=4" only when the shop module is unlocked. The
        /// returned page is not used.
        /// </summary>
        public void OnClickShop()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.BREAKTHROUGH_SHOP))
            {
                UIPage page = UIPageManager.Instance.OpenPage("Shop/UIShopPage", "type=4", true);
            }            
        }

        /// <summary>
        /// No current level, or a Level above MaxLevel, both give the "already top layer" message.
        /// When the level is below CanSwapLevel, the player is first offered a sweep to that layer.
        /// For example, Level 3 with CanSwapLevel 10 shows the prompt, and the dialog's bool goes
        /// straight to handleClickFight. Otherwise the fight proceeds as if OK had been pressed.
        /// </summary>
        public void OnClickFight()
        {
            if (BreakThroughManager.Instance.CurInfo.CurLevel == null)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("breakThrough", "alreadyIsTopLayer"));
                return;
            }
            if (BreakThroughManager.Instance.CurInfo.MaxLevel >= BreakThroughManager.Instance.CurInfo.CurLevel.Level)
            {
                int swapLayer = BreakThroughManager.Instance.CurInfo.CanSwapLevel;
                if (BreakThroughManager.Instance.CurInfo.CurLevel.Level < swapLayer)
                {
                    string sureTip = LanguageManager.Instance.GetText("common", "OKSpace");
                    string cancleTip = LanguageManager.Instance.GetText("common", "cancelSpace");
                    string titleTip = LanguageManager.Instance.GetText("common", "notice");
                    string showTip = string.Format(LanguageManager.Instance.GetText("breakThrough", "canSweep"), swapLayer);
                    BoxManager.intance.CreateTextTipWithTitle(sureTip, cancleTip, titleTip, showTip, handleClickFight);
                }
                else
                {
                    handleClickFight(true);
                }
            }
            else 
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("breakThrough", "alreadyIsTopLayer"));
            }
            
        }

        /// <summary>
        /// Acts only on OK. In state EnterLevel it plays the run animation, and in state DoingLevel
        /// it opens the current level's page. Other states do nothing.
        /// </summary>
        private void handleClickFight(bool IsDone)
        {
            if (IsDone)
            {
                if (BreakThroughManager.Instance.CurInfo.State == BreakThroughInfo.StateEnum.EnterLevel)
                {
                    OnBeginAnim();
                }
                else if (BreakThroughManager.Instance.CurInfo.State == BreakThroughInfo.StateEnum.DoingLevel)
                {
                    OnOpenNextLevel();
                }
            }
        }

        /// <summary>
        /// Shows the screen blocker, then tweens the hero's parent over HERO_MODEL_RUN_TIME. It
        /// shrinks from scale 1 to 0.6 and moves to y = -45, keeping x and z, while the model loops
        /// "run_2". New tween components are added on each call.
        /// </summary>
        private void OnBeginAnim()
        {
            m_BlockScreen.gameObject.SetActive(true);
            GameObject heroRoot = m_HeroModel.transform.parent.gameObject;

            float x = heroRoot.transform.localPosition.x;
            float y = heroRoot.transform.localPosition.y;
            float z = heroRoot.transform.localPosition.z;

            TweenScale tweenScale = heroRoot.AddComponent<TweenScale>();
            tweenScale.from = Vector3.one;
            tweenScale.to = new Vector3(0.6f, 0.6f, 0.6f);
            tweenScale.duration = HERO_MODEL_RUN_TIME;
            tweenScale.ResetToBeginning();
            tweenScale.PlayForward();

            TweenPosition tweenPosition = heroRoot.AddComponent<TweenPosition>();
            tweenPosition.from = new Vector3(x, y, z);
            tweenPosition.to = new Vector3(x, -45, z);
            tweenPosition.duration = HERO_MODEL_RUN_TIME;
            tweenPosition.ResetToBeginning();
            tweenPosition.PlayForward();

            UITools.PlayModelAni(Hero.GetModel(UserManager.Instance.CurPlayer.MMOCaptainHeroId).resoureName, m_HeroModel, WrapMode.Loop, "run_2");
            UITools.FixMaterialBug(m_HeroModel);
        }

        /// <summary>
        /// When the player is in a team and the quit suggestion has not been shown yet, it shows
        /// that box and passes this method back as the callback, so opening resumes afterwards.
        /// Otherwise it requests the init state.
        /// </summary>
        public static void OpenBreakThroughMainPage()
        {
            if (TeamManager.Instance.IsInTeam && (BoxManager.intance.QuitTeamTipOpenedOnce == false))
            {
                BoxManager.intance.CreateTeamQuitSuggestBox(OpenBreakThroughMainPage);//弹出脱离队伍提醒窗口
                return;
            }
            BreakThroughManager.Instance.GetInitState(OnOpenBreakThroughMainCallBack);  
        }

        /// <summary>
        /// Only the EnterLevel, DoingLevel and Swap states lead to the page. An already open page
        /// is refreshed without rebuilding its model; otherwise a new page opens and DoOpen builds
        /// it in full. Any other state, or any error, does nothing.
        /// </summary>
        public static void OnOpenBreakThroughMainCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                switch (BreakThroughManager.Instance.CurInfo.State)
                {
                    case BreakThroughInfo.StateEnum.EnterLevel:
                    case BreakThroughInfo.StateEnum.DoingLevel:
                    case BreakThroughInfo.StateEnum.Swap:
                        UIPage page = UIPageManager.Instance.GetPage("FourHoles/UIFourHolesMainPage");
                        if (page)
                        {
                            UIFourHolesMainPage script = page as UIFourHolesMainPage;
                            script.Init(false);
                        }
                        else
                        {
                            UIPageManager.Instance.OpenPage("FourHoles/UIFourHolesMainPage", string.Empty, true);
                        }
                        break;
                }
            }
        }

        public void OnOpenNextLevel()
        {
            OpenBreakThroughLevel();
        }

        /// <summary>
        /// Dispatches on the current level's Type to one of four level page openers. Types outside
        /// these four open nothing.
        /// </summary>
        public static void OpenBreakThroughLevel()
        {
            BreakThroughLevel curLevel = BreakThroughManager.Instance.CurInfo.CurLevel;
            switch (curLevel.Type)
            {
                case DictBreakThroughLevelTypeEnum.PlayerEnemyLevel:
                    UIJiHolesPage.OpenPlayerEnemyLevel();
                    break;
                case DictBreakThroughLevelTypeEnum.MonsterLevel:
                    UIKuHolesPage.OpenMonsterLevel();
                    break;
                case DictBreakThroughLevelTypeEnum.GetRewardLevel:
                    UIFourHolesDaoDiPage.OpenGetRewardLevel();
                    break;
                case DictBreakThroughLevelTypeEnum.BuyBuffLevel:
                    UIDestroyHolesPage.OpenBuyBuffLevel();
                    break;
            }
        }

        /// <summary>
        /// Moves the server on to the next level, then on success re-runs the full open flow so the
        /// page reflects the new state.
        /// </summary>
        public static void EnterNextBreakThroughLevel()
        {
            BreakThroughManager.Instance.EnterNextLevel(OnEnterNextBreakThroughLevelCallBack);
        }

        public static void OnEnterNextBreakThroughLevelCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                OpenBreakThroughMainPage();
            }
        }
    }
}
