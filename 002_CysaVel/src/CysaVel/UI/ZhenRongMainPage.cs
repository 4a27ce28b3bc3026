/*
 * Drives the hero detail page. DoOpen reads the hero id, the starting tab and an optional
 * equipment pointer from the page options, builds the top bars and upgrade effects, and then Init
 * fills the icon, stars, labels and 3D model for the current hero. Five tabs share one toggle
 * group. Each tab handler destroys the panel in m_InfoGrid, creates that tab's prefab, records the
 * tab in m_ShowInfo and the page options, and keeps that single panel in ShowDic for later
 * refreshes. Left and right navigation rebuild a list of owned or unowned heroes, wrap around its
 * ends, rerun Init and rebuild the current tab. SaveOrignalHeroData stores pre-upgrade attributes
 * and power in static fields, which OpenEffect's delayed OpenShowPage passes to the result page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Battle;
using UnityEngine;

namespace CysaVel.UI
{
    /// <summary>
    /// 整容界面
    /// </summary>
    public class ZhenRongMainPage :UIPage
    {
        #region Inspector
        /// <summary>
        /// 阵容表签
        /// </summary>
        public List<UIToggle> m_zhenRongToggle;
        /// <summary>
        /// 标签文字
        /// </summary>
        public List<UILabel> m_ToggleLb;
        /// <summary>
        /// 动态星级
        /// </summary>
        public UIWidget m_HeroStars;
        /// <summary>
        /// 宝物战力值
        /// </summary>
        public UILabel m_BaowuFightPower;
        /// <summary>
        /// 英雄信息
        /// </summary>
        public GameObject m_HeroInfo;
        /// <summary>
        /// 英雄名称和星星
        /// </summary>
        public GameObject m_heroNameAndStar;
        /// <summary>
        /// 展示模型的按钮
        /// </summary>
        public GameObject m_HeroModelBtn;
        /// <summary>
        /// 展示单人模型
        /// </summary>
        public GameObject m_HeroModel;
        /// <summary>
        /// 平板模型
        /// </summary>
        public GameObject m_PlatModel;
        /// <summary>
        /// 英雄升级属性特效
        /// </summary>
        public UIWidget m_AtrEffect;
        /// <summary>
        /// 背景遮罩图
        /// </summary>
        public UIWidget m_MdAn = null; 
        /// <summary>
        /// 动态星级
        /// </summary>
        private StarList m_Stars;
        /// <summary>
        /// 英雄头像
        /// </summary>
        public UIWidget m_HeroIcon;
        /// <summary>
        /// 英雄等级
        /// </summary>
        public UILabel m_HeroLv;
        /// <summary>
        /// 英雄名字
        /// </summary>
        public UILabel m_HeroName;
        /// <summary>
        /// 英雄天位
        /// </summary>
        public UILabel m_TianWei;
        /// <summary>
        /// 英雄战力
        /// </summary>
        public UILabel m_HeroFight;
        /// <summary>
        /// 战力加成
        /// </summary>
        public UILabel m_AddFight;
        /// <summary>
        /// 英雄职业
        /// </summary>
        public UISprite m_HeroType;
        /// <summary>
        /// 详细渲染页面
        /// </summary>
        public GameObject m_InfoGrid;
        /// <summary>
        /// 上一个英雄按钮
        /// </summary>
        public GameObject m_TopBar;
        /// <summary>
        /// 英雄名字
        /// </summary>
        public UISprite m_HeroNameSp;
        /// <summary>
        /// 切换英雄按钮 
        /// </summary>
        public GameObject m_RightBtn;
        /// <summary>
        /// 切换左边英雄按钮
        /// </summary>
        public GameObject m_LeftBtn;
        /// <summary>
        /// 升级时出现的英雄特效
        /// </summary>
        public GameObject m_HeroChangeEffect;
        /// <summary>
        /// 突破特效
        /// </summary>
        public GameObject m_BreakEffect;
        /// <summary>
        /// 升级时点击锁屏
        /// </summary>
  
        public GameObject m_EffectLock;
        /// <summary>
        /// 技能按钮
        /// </summary>
        public GameObject m_SkillBtn;
        /// <summary>
        /// 英雄分解按钮
        /// </summary>
        public GameObject m_HeroRestBtn;
        /// <summary>
        /// 心诀按钮
        /// </summary>
        public GameObject m_XinJueBtn;
        /// <summary>
        /// 援助英雄的按钮
        /// </summary>
        public GameObject m_helpFightBtn;
        /// <summary>
        /// 宝物按钮
        /// </summary>
        public GameObject m_talismanIcon;

        #region redPoint

        /// <summary>
        /// 升级提示.
        /// </summary>
        public UIRedTip m_levelUpTip;

        /// <summary>
        /// 突破提示.
        /// </summary>
        public UIRedTip m_tupoTip;

        /// <summary>
        /// 升星提示.
        /// </summary>
        public UIRedTip m_shengxingTip;

        /// <summary>
        /// 英雄装备提示.
        /// </summary>
        public UIRedTip m_equipTip;

        /// <summary>
        /// 心诀提示.
        /// </summary>
        public UIRedTip m_skillTip;

        /// <summary>
        /// 心诀提示.
        /// </summary>
        public UIRedTip m_xinJueTip;

        /// <summary>
        /// 援助提升提示.
        /// </summary>
        public UIRedTip m_helpFightTip;

        #endregion
        #endregion

        #region Property

        /// <summary>
        /// 当前主角信息
        /// </summary>
        private Hero m_Hero;
        /// <summary>
        /// 英雄头像
        /// </summary>
        private HeroIcon m_HeroIc;
        /// <summary>
        /// 主角英雄模型
        /// </summary>
        private DictHero.Model m_HeroModelData;

        /// <summary>
        /// 选中模型.
        /// </summary>
        private GameObject m_newHeroModle = null;
        /// <summary>
        /// 储存突破/升级前战力
        /// </summary>
        private static Dictionary<AttributeEnum, Attribute> m_orignalHeroAtt = null;
        /// <summary>
        /// Write-only. The setter assigns the static m_orignalHeroAtt, so the value is shared by
        /// every instance of this page and outlives a single open.
        /// </summary>
        public Dictionary<AttributeEnum, Attribute> OrignalHeroAtt
        {
            set { m_orignalHeroAtt = value; }
        }
        
        /// <summary>
        /// 突破前的战力
        /// </summary>
        private static int m_orignalHeroFightPower = 0;
        /// <summary>
        /// Write-only setter for the static pre-upgrade power, which OpenShowPage later passes to
        /// the result page as the "before" value.
        /// </summary>
        public int OrignalHeroFightPower
        {
            set { m_orignalHeroFightPower = value; }
        }
        /// <summary>
        /// 回退页面用
        /// </summary>
        public ShowInfo m_ShowInfo;
        /// <summary>
        /// 分解提示窗口
        /// </summary>
        public GameObject widget;
        #endregion
        /// <summary>
        /// 升级突破成功特效
        /// </summary>
        private GameObject m_showUpEffect;

        /// <summary>
        /// Break effect instance created in PreCreatEffect under m_BreakEffect; OpenEffect replays
        /// it for the BREAK, STAR and BranchStar cases.
        /// </summary>
        private GameObject m_showBreakEffect;

        /// <summary>
        /// 是否跳转羁绊页
        /// </summary>
        private bool isBranch;

        /// <summary>
        /// 特效播放,开始时间
        /// </summary>
        private float startT;

        /// <summary>
        /// 界面出来的方式
        /// </summary>
        public CloseType m_CloseType = CloseType.ALLCLOSE;

        /// <summary>
        /// 点击装备(Type = 4)时 指向装备
        /// </summary>
        public int pointeEquip = -1;
        /// <summary>
        /// Returns the panel built for the given tab, or null when that tab is not the one
        /// currently shown, since ShowDic holds only the current tab's panel.
        /// </summary>
        public GameObject GetShowGm(ZhenRongMainPage.ShowInfo info)
        {
            if (ShowDic.ContainsKey(info))
            {
                return ShowDic[info];
            }
            return null;
        }
        /// <summary>
        /// 当前音效Id
        /// </summary>             
        private int m_curAudioId = -1;

        /// <summary>
        /// 颗粒缩放的第一帧更新标记.
        /// </summary>
        private bool m_firstParticleScale = true;

        #region Method


        /// <summary>
        /// 保存原来的英雄战力
        /// </summary>
        public static void SaveOrignalHeroData(Hero hero)
        {
            // Static entry point: it finds the open page instance by its page name and stores
            // nothing when that page is not open.
            UIPage page = UIPageManager.Instance.GetPage("ZhenRong/ZhenRongMainPage");
            if (null != page)
            {
                ZhenRongMainPage zhenRongPage = page as ZhenRongMainPage;
                // The setter writes the static field, so the Add calls below fill this new
                // dictionary. Call this before the break or star change so the values are the
                // "before" figures the result page shows.
                zhenRongPage.OrignalHeroAtt = new Dictionary<AttributeEnum, Attribute>();
                // Only the attributes listed for the hero's attack type are saved. The list must
                // not repeat an attribute, as Dictionary.Add throws on a duplicate key.
                List<AttributeEnum> atr = UICommon.GetHeroBreakAndStarShowAtr((int)hero.AttackType);
                for (int i = 0; i < atr.Count; i++)
                {
                    m_orignalHeroAtt.Add(atr[i], hero.GetSumAttribute(atr[i]));
                }
                zhenRongPage.OrignalHeroFightPower = hero.FightPower.BaseValue;
            }
        }

        protected override void DoOpen()
        {
            base.DoOpen();
            // PageIsDone stays false while the page is being built and is set to true only after
            // Init finishes.
            PageIsDone = false;
            // The input-lock overlay starts hidden; OpenEffect shows it during break and star
            // animations and OpenShowPage hides it again.
            m_EffectLock.SetActive(false);
            int m_HeroId = 0;
            // With no options the hero id stays 0. When any option is given, a "heroid" entry is
            // expected among them because the indexer is read directly.
            if (m_options.Count != 0)
            {
                m_HeroId = int.Parse(m_options["heroid"]);
            }
            m_ShowInfo = ShowInfo.INFO;
            // showType is the integer value of a ShowInfo member; for example, 2 opens on the
            // BREAK tab. It also picks the toggle index in SetToggle, so it must fall inside the
            // toggle list.
            if (m_options.ContainsKey("showType"))
            {
                m_ShowInfo = (ShowInfo)int.Parse(m_options["showType"]);
            }
            //创建完顶部和底部的按钮
            PreCreatEffect();
            //去突破界面指引英雄对应的装备
            pointeEquip = -1;
            // An equipment pointer supplied by the guide takes precedence over the page option and
            // is released once read, so it applies to this open only.
            if (UIPageNeedOpenManager.Instance.GuideOpionStrings.ContainsKey("pointeEquip"))
            {
                pointeEquip = int.Parse(UIPageNeedOpenManager.Instance.GuideOpionStrings["pointeEquip"]);
                //释放指引数据
                UIPageNeedOpenManager.Instance.ReleaseGuidPageData();
            }
            else if (m_options.ContainsKey("pointEquip"))
            {
                pointeEquip = int.Parse(m_options["pointEquip"]);
            }

            // Owned heroes show the talisman button only when the talisman module is both switched
            // on and unlocked. Unowned heroes get a placeholder Hero and lose the skill, reset and
            // talisman buttons.
            if (HeroManager.Instance.IsOwnHero(m_HeroId))
            {
                m_Hero = HeroManager.Instance.GetHero(m_HeroId);

                bool show = ModuleManager.Instance.IsModuleOnOrOff(DictOnoffEnum.Talisman)&&ModuleManager.Instance.IsUnlock(DictModuleEnum.TALISMAN);
                m_talismanIcon.gameObject.SetActive(show);
            }
            else
            {
                m_Hero = new Hero();
                m_SkillBtn.gameObject.SetActive(false);
                m_HeroRestBtn.gameObject.SetActive(false);
                m_talismanIcon.gameObject.SetActive(false);
            }

            //显示得到的英雄，不显示分解
            if (!ModuleManager.Instance.IsModuleOnOrOff(DictOnoffEnum.HeroReborn))
            {
                // The reset button is hidden whenever the HeroReborn switch is off, whether or not
                // the hero is owned.
                m_HeroRestBtn.gameObject.SetActive(false);
            }

            // The help-fight button appears only when that module is unlocked and the hero is
            // owned.
            if (ModuleManager.Instance.IsUnlock(DictModuleEnum.HELP_FIGHT))
            {
                if (HeroManager.Instance.IsOwnHero(m_HeroId))
                {
                    m_helpFightBtn.gameObject.SetActive(true);
                }
                else
                {
                    m_helpFightBtn.gameObject.SetActive(false);
                }
            }
            else
            {
                m_helpFightBtn.gameObject.SetActive(false);
            }

            // m_Hero is taken from HeroManager for m_HeroId before the tab bar and Init use it.
            m_Hero = HeroManager.Instance.GetHero(m_HeroId);
            // Model data is looked up for the shown hero here, and looked up again after each left
            // or right switch.
            m_HeroModelData = DictDataManager.Instance.dictHero.GetModel(m_Hero.Id);
            //创建标题
            CreatTap();
            //创建英雄信息
            Init();
            PageIsDone = true;


            // Reset on each open so that the first model built after opening defers its particle
            // scaling by one frame.
            m_firstParticleScale = true;

            //英雄动画没卸载导致内存增加 10秒卸载一次
            StartCoroutine(UnloadMem());
        }

        /// <summary>
        /// Loops for as long as the coroutine runs, asking Unity every 10 seconds to release assets
        /// that are no longer referenced; it yields only on the timer.
        /// </summary>
        private IEnumerator UnloadMem()
        {
            while (true)
            {
                yield return new WaitForSeconds(10);
                Resources.UnloadUnusedAssets();
            }
        }

        /// <summary>
        /// 创建Tap按钮
        /// </summary>
        void CreatTap()
        {
            // Builds the page top bar from a prefab, wires the back and close-all callbacks,
            // parents it under widget, and then anchors it to that parent.
            GameObject UI_Button = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
            PageTopBar topBar = UI_Button.GetComponent<PageTopBar>();
            topBar.Init("yx_img_03", this, BackZhenRongPage, CloseAllZhenRongPage);
            UITools.AddChild(UI_Button, widget);
            topBar.SetAnchorByParent();      //上方按钮的初始化

            // A second bar showing money and ruby is parented under the first bar's m_topbarRoot
            // with automatic depth, so it must be built after the page top bar exists.
            GameObject topBarObj = UITools.CreatObj("UI/Part/UITopBar/TopBar");
            List<TopBar.TopType> list = new List<TopBar.TopType> { TopBar.TopType.MONEY,TopBar.TopType.RUBY };
            topBarObj.GetComponent<TopBar>().Init(list,20);
            UITools.AddChildAutoDepth(topBarObj, topBar.m_topbarRoot);
        }

        void Init()
        {
            // Clears any previous icon first, because Init runs again on each left or right hero
            // switch.
            UITools.CleanParentChlid(m_HeroIcon.gameObject);
            m_HeroIc = IconFact.CreateHeroIcon(m_Hero) as HeroIcon;
            UITools.AddChild(m_HeroIc.gameObject, m_HeroIcon.gameObject);
            UITools.SetDepth(m_HeroIc.gameObject, m_HeroIcon.depth);

            // Records the current hero id in the page options under the same key that DoOpen
            // reads.
            SetOptionValue("heroid", m_Hero.Id.ToString());

            SetToggle();        //设置开始的Tap

            m_Stars = UICommon.CreatStarShow(StarList.StarType.Hero, m_Hero.Star, m_HeroStars, StarList.ShowType.VERTIACAL, 22);    //星级制作
            // Refreshes labels, stars, icon data and model for m_Hero. m_HeroIc must already exist
            // because RefreshHeroInfo updates it.
            RefreshHeroInfo(m_Hero, true, true);
            // The previous hero's voice line is stopped so that the handler below, which plays
            // only when no voice is playing, starts the new hero's line.
            if(m_curAudioId != -1)
            {
                AudioManager.Inst.StopSound(m_curAudioId);
            }
            // Clicking the model replays the voice and the victory animation; calling the handler
            // with null plays them once when the page opens.
            UIEventListener.Get(m_HeroModelBtn).onClick = OnHeroModelBtnClick;
            OnHeroModelBtnClick(null);
            //设置按钮的状态
            SetBtnStage();

            SetRedTips();
        }

        public void OnHeroModelBtnClick( GameObject obj )
        {
            // Does nothing while the last voice is still playing or the model is already in its
            // victory clip, so repeated clicks do not overlap. Otherwise it plays this page's
            // voice line for the hero, and the victory clip before returning to looping idle.
            if (!AudioManager.Inst.IsPlaying(m_curAudioId) && !UITools.IsPlaying(m_HeroModel, UICommon.ui_victory))
            {
                m_curAudioId = GameAudioMgr.Inst.PlayHeroSpeakAudio(m_Hero.Id, HeroSpeakSound.ZHENRONG);
                if (m_newHeroModle != null)
                    UITools.PlayAniToOtherAniNoCross(m_Hero.Model.resoureName, m_newHeroModle, UICommon.ui_victory, "idle", WrapMode.Loop);
            } 
        }
        private void SetRedTips()
        {
            // Each red-dot tip is bound to this hero id with its own tip kind. Init calls this on
            // every hero switch so the dots follow the shown hero; the skill tip is bound
            // separately in RefreshHeroInfo.
            m_levelUpTip.InitHeroTip(m_Hero.Id, TipRedShowType.HeroLevelUp);
            m_tupoTip.InitHeroTip(m_Hero.Id, TipRedShowType.HeroQualityUp);
            m_shengxingTip.InitHeroTip(m_Hero.Id, TipRedShowType.HeroStarUp);
            m_equipTip.InitHeroTip(m_Hero.Id, TipRedShowType.HeroEquipAll);
            m_helpFightTip.InitHelpFightLevelUp(m_Hero.Id, TipRedShowType.HelpFightLevelUp);
        }

        void SetBtnStage()
        {
        }


        void PreCreatEffect()
        {
            //创建升级Effect       
            m_HeroChangeEffect.gameObject.SetActive(true);
            // Both effects are created once per open, kept inactive and parented under their
            // anchors; OpenEffect only toggles them.
            m_showUpEffect = UITools.CreatEffect("renwushengjitexiao");
            m_showUpEffect.gameObject.SetActive(false);
            UITools.AddChildSafe(m_showUpEffect, m_HeroChangeEffect);

            //创建突破Effect
            m_showBreakEffect = UITools.CreatEffect("renwutupotexiao");
            m_showBreakEffect.gameObject.SetActive(false);
            UITools.AddChildSafe(m_showBreakEffect, m_BreakEffect);

        }
        public void OpenEffect(ShowInfo type)
        {
            // UPLEVEL plays its effect and the victory animation without locking input or opening
            // a result page. BREAK, STAR and BranchStar also show m_EffectLock and start
            // OpenShowPage, which unlocks input and opens the result page after a delay.
            switch (type)
            {
                case ShowInfo.UPLEVEL:
                    
                    // 强制设置状态为false在设为true保证重复播放
                    if (m_showUpEffect != null)
                    {
                        m_showUpEffect.gameObject.SetActive(false);
                        m_showUpEffect.gameObject.SetActive(true);
                    }
                    if (m_newHeroModle != null)
                        UITools.PlayAniToOtherAniNoCross(m_Hero.Model.resoureName, m_newHeroModle, UICommon.ui_victory, "idle", WrapMode.Loop);
                    break;
                case ShowInfo.BREAK:
                     
                    // 强制设置状态为false在设为true保证重复播放
                    if (m_showBreakEffect != null)
                    {
                        m_showBreakEffect.gameObject.SetActive(false);
                        m_showBreakEffect.gameObject.SetActive(true);
                    }
                    if (m_newHeroModle != null)
                        UITools.PlayAniToOtherAniNoCross(m_Hero.Model.resoureName, m_newHeroModle, UICommon.ui_victory, "idle", WrapMode.Loop);
                    m_EffectLock.SetActive(true);
                    StartCoroutine("OpenShowPage");
                    break;
                case ShowInfo.STAR:
                    // 强制设置状态为false在设为true保证重复播放
                    if (m_showBreakEffect != null)
                    {
                        m_showBreakEffect.gameObject.SetActive(false);
                        m_showBreakEffect.gameObject.SetActive(true);
                    }
                    if (m_newHeroModle != null)
                    {
                        UITools.PlayAniToOtherAniNoCross(m_Hero.Model.resoureName, m_newHeroModle, UICommon.ui_victory, "idle", WrapMode.Loop);
                    }              
                    m_EffectLock.SetActive(true);
                    // The STAR case expects the current tab's panel in ShowDic to carry
                    // ZhenRongHeroStarInfo; with no ShowDic entry for m_ShowInfo, the lookup
                    // throws.
                    GameObject go = ShowDic[m_ShowInfo];
                    ZhenRongHeroStarInfo panel = go.GetComponent<ZhenRongHeroStarInfo>();
                    panel.RefreshStarIsAni(m_Hero);
                    StartCoroutine("OpenShowPage");
                    break;
                case ShowInfo.BranchStar:
                    // 强制设置状态为false在设为true保证重复播放
                    if (m_showBreakEffect != null)
                    {
                        m_showBreakEffect.gameObject.SetActive(false);
                        m_showBreakEffect.gameObject.SetActive(true);
                    }
                    if (m_newHeroModle != null)
                    {
                        UITools.PlayAniToOtherAniNoCross(m_Hero.Model.resoureName, m_newHeroModle, UICommon.ui_victory, "idle", WrapMode.Loop);
                    }              
                    m_EffectLock.SetActive(true);
                    // isBranch is read and cleared by OpenShowPage, and switches the result page
                    // to its BranchStar display when the current tab is STAR.
                    isBranch = true;
                    StartCoroutine("OpenShowPage");
                    break;
            }
        }


        public void OpenAtrShowEffect(List<Attribute> atrs)
        {
            // startT is shared by the coroutines started here. StartCoroutine runs each one up to
            // its first yield at once, so each captures the delay current at that moment. With
            // three attributes, the boxes appear at 0, 0.3 and 0.6 seconds; an empty list starts
            // nothing.
            startT = 0;
            if(atrs.Count == 0)
            {
                return;  
            }
            foreach (var atr in atrs)
            {
                StartCoroutine(StartAtrShowEffect(atr.Text,"+"+atr.ValueString));
                startT+=0.3f;
            }
        }

        /// <summary>
        /// Waits the captured delay, then creates one attribute-increase box with the name and the
        /// "+value" text under m_AtrEffect.
        /// </summary>
        IEnumerator StartAtrShowEffect(string t,string c)
        {
            yield return new WaitForSeconds(startT);
            UIHeroAtrUpShowBox box = BoxManager.intance.CreateAttributeUpShow(t, c);
            UITools.AddChildAutoDepth(box.gameObject, m_AtrEffect);
        }
        /// <summary>
        /// 播放结束后进结果界面
        /// </summary>
        /// <returns></returns>
        IEnumerator OpenShowPage()
        {
            // Waits 1.2 seconds for the effect, then removes the input lock and opens the result
            // page as a covering page.
            yield return new WaitForSeconds(1.2f);
            m_EffectLock.SetActive(false);
            HeroBreakOrUpSucceedPage showpage = (UIPageManager.Instance.OpenPage("ZhenRong/HeroBreakOrUpSucceedPage", string.Empty, true)) as HeroBreakOrUpSucceedPage;
            // Only the BREAK and STAR tabs initialise the result page. They pass the saved
            // pre-upgrade attributes and power together with the hero as HeroManager now holds it.
            switch (m_ShowInfo)
            {
                case ShowInfo.BREAK:
                    showpage.Init(m_orignalHeroAtt, m_orignalHeroFightPower, HeroManager.Instance.GetHero(m_Hero.Id), HeroBreakOrUpSucceedPage.ShowType.Break);
                    break;
                case ShowInfo.STAR:
                    if (isBranch)
                    {
                        isBranch = false;
                        showpage.Init(m_orignalHeroAtt, m_orignalHeroFightPower, HeroManager.Instance.GetHero(m_Hero.Id), HeroBreakOrUpSucceedPage.ShowType.BranchStar);
                    }
                    else
                    {
                        showpage.Init(m_orignalHeroAtt, m_orignalHeroFightPower, HeroManager.Instance.GetHero(m_Hero.Id), HeroBreakOrUpSucceedPage.ShowType.UpStar);
                    }
                    break;
            }
        }

        void SetToggle()
        {
            foreach (UIToggle item in m_zhenRongToggle)
            {
                // All toggles share a group id equal to this page object's instance id, so only
                // one tab is on at a time. For an unowned hero the colliders are disabled, so the
                // tabs cannot be clicked.
                item.group = base.gameObject.GetInstanceID();
                if (!HeroManager.Instance.IsOwnHero(m_Hero.Id))
                {
                    item.GetComponent<BoxCollider>().enabled = false;
                }
            }
            // The toggle list is indexed by ShowInfo's integer value, so its order must match
            // INFO, UPLEVEL, BREAK, STAR, EQUIP.
            m_zhenRongToggle[(int)m_ShowInfo].startsActive = true;
            SetToggleColor();
        }

        /// <summary>
        /// 英雄左右切换
        /// </summary>
        public void RightNextHero()
        {
            // Moves forward within the current hero's group, owned or not owned, wrapping from the
            // last entry to the first.
            if (HeroManager.Instance.IsOwnHero(m_Hero.Id)==true)
            {
                // 交换得到的英雄.
                int index = SaveMineHero();
                // For example, with the owned list [7, 9, 12] and current hero 12 at index 2, the
                // value 3 exceeds the last index 2, so the hero wraps to 7. If the current hero is
                // absent from the list, index is 0 and the move goes to the second entry.
                if (index + 1 > m_MineHero.Count - 1)
                {
                    m_Hero = HeroManager.Instance.GetHero(m_MineHero[0]);
                    Init();

                }
                else
                {
                    m_Hero = HeroManager.Instance.GetHero(m_MineHero[index + 1]);
                    Init();
                }
            }
            else
            {
                //交换非得到的英雄
                int index = SaveNotMineHero();
                if (index + 1 > m_NotMineHero.Count - 1)
                {
                    m_Hero = HeroManager.Instance.GetHero(m_NotMineHero[0]);
                    Init();

                }
                else
                {
                    m_Hero = HeroManager.Instance.GetHero(m_NotMineHero[index + 1]);
                    Init();
                }
            }

            // After Init, the model data is looked up for the new hero and ReFreshScreen rebuilds
            // the current tab's panel.
            m_HeroModelData = DictDataManager.Instance.dictHero.GetModel(m_Hero.Id);
            ReFreshScreen();
        }
        /// <summary>
        /// Moves backward through the same lists as RightNextHero. From index 0 it wraps to the
        /// last entry, so with [7, 9, 12] hero 7 goes to 12.
        /// </summary>
        public void LeftNextHero()
        {
            if (HeroManager.Instance.IsOwnHero(m_Hero.Id)==true)
            {
                // 交换得到的英雄.
                int index = SaveMineHero();
                if (index - 1 < 0)
                {
                    m_Hero = HeroManager.Instance.GetHero(m_MineHero[m_MineHero.Count - 1]);
                    Init();
                }
                else
                {
                    m_Hero = HeroManager.Instance.GetHero(m_MineHero[index - 1]);
                    Init();
                }
            }
            else
            {
                //交换非得到的英雄
                int index = SaveNotMineHero();
                if (index - 1 < 0)
                {
                    m_Hero = HeroManager.Instance.GetHero(m_NotMineHero[m_NotMineHero.Count - 1]);
                    Init();

                }
                else
                {
                    m_Hero = HeroManager.Instance.GetHero(m_NotMineHero[index - 1]);
                    Init();
                }
            }
            m_HeroModelData = DictDataManager.Instance.dictHero.GetModel(m_Hero.Id);
            ReFreshScreen();

        }
        // 1. 已获得的英雄 2. 未获得的英雄.
        List<int> m_MineHero = new List<int>();
        /// <summary>
        /// Both lists are rebuilt on every left or right switch by SaveMineHero and
        /// SaveNotMineHero, so they reflect ownership at the time of the switch.
        /// </summary>
        List<int> m_NotMineHero = new List<int>();

        /// <summary>
        /// Fills m_MineHero with owned ids, in the order of the hero list page when that page is
        /// open and otherwise in HeroManager's full id order. Returns the current hero's position,
        /// or 0 when the hero is absent.
        /// </summary>
        int SaveMineHero()
        {
            m_MineHero.Clear();
            int index = 0;

            List<int> herosId;
            AllHeroShowPage page = UIPageManager.Instance.GetPage("ZhenRong/AllHeroShowPage") as AllHeroShowPage;
            if (page != null)
            {
                // The hero list page's m_ShowHeros supplies the order and filtering, so switching
                // follows what that list displays.
                herosId = page.m_ShowHeros;
            }
            else
            {
                herosId = HeroManager.Instance.GetAllHerosId();
            }
            for (int i = 0; i < herosId.Count; i++)
            {
                if (HeroManager.Instance.IsOwnHero(herosId[i]))
                {
                    m_MineHero.Add(herosId[i]);
                }
            }

            for (int i = 0; i < m_MineHero.Count; i++)
            {
                if (m_Hero.Id == m_MineHero[i])
                {
                    index = i;
                }
            }

            return index;
        }

        /// <summary>
        /// Works like SaveMineHero but keeps ids that are neither owned nor summonable, so browsing
        /// unowned heroes skips those that can be summoned.
        /// </summary>
        int SaveNotMineHero()
        {
            m_NotMineHero.Clear();
            int index = 0;

            List<int> herosId;
            AllHeroShowPage page = UIPageManager.Instance.GetPage("ZhenRong/AllHeroShowPage") as AllHeroShowPage;
            if (page != null)
            {
                herosId = page.m_ShowHeros;
            }
            else
            {
                herosId = HeroManager.Instance.GetAllHerosId();
            }
            for (int i = 0; i < herosId.Count; i++)
            {
                if (!HeroManager.Instance.IsOwnHero(herosId[i]) && !HeroManager.Instance.IsCanSummonHero(herosId[i]))
                {
                    m_NotMineHero.Add(herosId[i]);
                }
            }

            for (int i = 0; i < m_NotMineHero.Count; i++)
            {
                if (m_Hero.Id == m_NotMineHero[i])
                {
                    index = i;
                }
            }

            return index;
        }


        

        void SetToggleColor()
        {
        }


        /// <summary>
        /// 刷新英雄模型ui
        /// </summary>
        /// <param name="hero"></param>
        public void RefreshHeroInfo(Hero hero, bool isFreshModel = true, bool isFreshPower = true)
        {
            // Stores the hero as m_Hero before anything reads it, because RefreshStar and the
            // skill tip both use m_Hero.
            m_Hero = hero;
            m_skillTip.InitHeroSkill(m_Hero.Id, TipRedShowType.HeroAllSkillAndXinJue);

            m_HeroNameSp.spriteName = UICommon.GetHeroNameSprByHeroId(hero.Id);
            m_HeroNameSp.MakePixelPerfect();
            m_HeroLv.text = LanguageManager.Instance.GetText("common", "level") + hero.Level.ToString();
            //判断阶级
            m_HeroName.text = UICommon.GetHeroNameByStarAndQua(hero,-1,-1);

            // The talisman score label is shown only when the module switch is on and the score is
            // non-zero. The text uses NGUI color markup around the localized title and the score.
            if (ModuleManager.Instance.IsModuleOnOrOff(DictOnoffEnum.Talisman))
            {
                int score = TalismanManager.Instance.GetTalismanDataScoreByHeroId(hero);
                m_BaowuFightPower.gameObject.SetActive(score != 0);
                m_BaowuFightPower.text = "[d99b59]" + LanguageManager.Instance.GetText("Talisman", "baowufen") +
                                         ":  [-][ff8a00]" + score + "[-]";
            }
            else
            {
                m_BaowuFightPower.gameObject.SetActive(false);
            }
            //判断天位
            m_TianWei.text ="[" + UICommon.GetColorStringByColor(UICommon.GetHeroColor(m_Hero.Star)) + "]" + UICommon.GetHeroStarStageDesc(UICommon.GetHeroStarStage(m_Hero.Star)) + "[-]";
            // When isFreshPower is false, the power label keeps its previous text; a hero whose
            // FightPower is null gets an empty label.
            if(isFreshPower)
            {
                if (hero.FightPower != null)
                   m_HeroFight.text = "[d99b59]" + LanguageManager.Instance.GetText("zhenRong","heropowertitle") + ":  [-][ff8a00]" + hero.FightPower.BaseValue.ToString() + "[-]";
                else
                   m_HeroFight.text = string.Empty.ToString();
            }

            //英雄类型
            m_HeroType.spriteName = UICommon.GetHeroTypeSprite(hero.Model.careerId);
            //刷新星级
            RefreshStar(hero.Star);
            //设置头像
            m_HeroIc.UpdateData(hero, null);

            // The model rebuild is skipped when isFreshModel is false, which leaves the current
            // model and its animation in place.
            if (isFreshModel)
                RefreshHeroModel(hero);
        }
        public void RefreshHeroModel(Hero hero)
        {
            // The returned model can be null; the animation calls below and elsewhere check for
            // that.
            m_newHeroModle = UITools.CreatHeroModelByHero(hero, m_HeroModel, m_HeroModelBtn, true, true, Hero.HeroModelUseType.ZhenRong);

            // Only the first model built after an open waits one frame before particle scaling;
            // later models are scaled at once.
            if (m_firstParticleScale)
            {
                m_firstParticleScale = false;

                //第一次打开界面时 这个容易拿到 NGUI缩放信息 推迟一帧显示
                StartCoroutine(FristDelayedParticleScale());
            }
            else
            {
                ParticleScale();
            }


			if( m_newHeroModle != null )
			{			
				// A newly built model starts in its looping idle clip.
				UITools.PlayModelAni(hero.Model.resoureName, m_newHeroModle, UnityEngine.WrapMode.Loop, "idle");
			}
        }

        private IEnumerator FristDelayedParticleScale()
        {
            // Yielding null waits exactly one frame before scaling.
            yield return null;
            ParticleScale();
        }

        /// <summary>
        /// 颗粒缩放
        /// </summary>
        private void ParticleScale()
        {
            // The scale factor is 0.5 when no IMono_Player is found under the model. Otherwise the
            // player's world x scale is used, so the particles follow the model's effective size.
            float modelZoom = 0.5f;
            var monoPlayer = m_HeroModel.GetComponentInChildren<IMono_Player>();
            if (monoPlayer != null)
            {
                modelZoom = monoPlayer.gameObject.transform.lossyScale.x;
            }

            ViewTools.ParticleScale(m_HeroModel, modelZoom);
        }
        /// <summary>
        /// 刷新星级
        /// </summary>
        /// <param name="starLv"></param>
        public void RefreshStar(int starLv)
        {
            // Rebuilds the star display from m_Hero.Star, so m_Hero must already be the hero on
            // display.
            m_Stars = UICommon.CreatStarShow(StarList.StarType.Hero, m_Hero.Star, m_HeroStars, StarList.ShowType.VERTIACAL, 22);    //星级制作
        }

        /// <summary>
        /// 打开英雄信息
        /// </summary>
        /// <param name="toggle"></param>
        public void OpenHeroInfo(UIToggle toggle)
        {
            // Acts only when the toggle turns on, so the previous tab's off event is ignored.
            // Every tab handler follows the same steps: clear the grid, create the tab prefab,
            // init it with the hero, record the tab in m_ShowInfo and the options, and make it
            // ShowDic's only entry.
            if (toggle.value)
            {
                SetToggleColor();
                CleanInfoScreen();
                GameObject hero = UITools.CreatObj("UI/Pages/ZhenRong/ZhenRongHeroInfo");
                UITools.AddChildSafe(hero, m_InfoGrid);
                hero.GetComponent<ZhenRongHeroInfo>().Init(m_Hero);
                m_ShowInfo = ShowInfo.INFO;
                SetOptionValue("showType", ((int)m_ShowInfo).ToString());
                // INFO and UPLEVEL show the hero info block; BREAK and STAR hide it, and EQUIP
                // also hides the name and star row.
                m_HeroInfo.SetActive(true);
                m_heroNameAndStar.gameObject.SetActive(true);
                ShowDic.Clear();
                ShowDic.Add(m_ShowInfo,hero);
            }
        }

        /// <summary>
        /// 开启等级信息
        /// </summary>
        /// <param name="toggle"></param>
        public void OpenLevelInfo(UIToggle toggle)
        {
            if (toggle.value)
            {
                // When the level-up module is locked, the previous tab's toggle is turned back on,
                // so m_ShowInfo and the panel on display stay unchanged.
                if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.HERO_UP))
                {
                    SetToggleColor();
                    CleanInfoScreen();
                    GameObject hero = UITools.CreatObj("UI/Pages/ZhenRong/ZhenRongUpGradeInfo");
                    UITools.AddChildSafe(hero, m_InfoGrid);
                    hero.GetComponent<ZhenRongUpGradeInfo>().Init(m_Hero);
                    m_ShowInfo = ShowInfo.UPLEVEL;
                    SetOptionValue("showType", ((int)m_ShowInfo).ToString());
                    m_HeroInfo.SetActive(true);
                    m_heroNameAndStar.gameObject.SetActive(true);
                    ShowDic.Clear();
                    ShowDic.Add(m_ShowInfo, hero);
                }
                else
                {
                    m_zhenRongToggle[(int)m_ShowInfo].value = true;
                }
            }
        }

        /// <summary>
        /// 开启突破信息
        /// </summary>
        /// <param name="toggle"></param>
        public void OpenBreakInfo(UIToggle toggle)
        {
            if (toggle.value)
            {
                if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.HERO_BREAK))
                {
                    SetToggleColor();
                    CleanInfoScreen();
                    GameObject hero = UITools.CreatObj("UI/Pages/ZhenRong/ZhenRongBreakInfo");
                    UITools.AddChildSafe(hero, m_InfoGrid);
                    hero.GetComponent<ZhenRongBreakInfo>().Init(m_Hero, true);
                    m_ShowInfo = ShowInfo.BREAK;
                    SetOptionValue("showType", ((int)m_ShowInfo).ToString());
                    // The hero info block is hidden while the break panel is on display.
                    m_HeroInfo.SetActive(false);
                    m_heroNameAndStar.gameObject.SetActive(true);
                    ShowDic.Clear();
                    ShowDic.Add(m_ShowInfo, hero);
                }
                else
                {
                    m_zhenRongToggle[(int)m_ShowInfo].value = true;
                }
            }
        }

        /// <summary>
        /// 开启升星信息
        /// </summary>
        /// <param name="toggle"></param>
        public void OpenStarInfo(UIToggle toggle)
        {
            if (toggle.value)
            {
                if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.HERO_STAR))
                {
                    SetToggleColor();
                    CleanInfoScreen();
                    GameObject hero = UITools.CreatObj("UI/Pages/ZhenRong/ZhenRongHeroStarInfo");
                    UITools.AddChildSafe(hero, m_InfoGrid);
                    hero.GetComponent<ZhenRongHeroStarInfo>().Init(m_Hero, true);
                    m_ShowInfo = ShowInfo.STAR;
                    SetOptionValue("showType", ((int)m_ShowInfo).ToString());
                    m_HeroInfo.SetActive(false);
                    m_heroNameAndStar.gameObject.SetActive(true);
                    ShowDic.Clear();
                    ShowDic.Add(m_ShowInfo, hero);
                }
                else
                {
                    m_zhenRongToggle[(int)m_ShowInfo].value = true;
                }
            }
        }
        /// <summary>
        /// 开启英雄装备信息
        /// </summary>
        /// <param name="toggle"></param>
        public void OpenEquipInfo(UIToggle toggle)
        {
            if (toggle.value)
            {
                if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.HERO_EQUIP))
                {
                    // Unlike the other tabs, m_ShowInfo and the visible blocks are set before the
                    // grid is cleared.
                    m_ShowInfo = ShowInfo.EQUIP;                 
                    SetOptionValue("showType", ((int)m_ShowInfo).ToString());
                    m_HeroInfo.SetActive(false);
                    m_heroNameAndStar.gameObject.SetActive(false);
                    SetToggleColor();
                    CleanInfoScreen();
                    GameObject hero = UITools.CreatObj("UI/Pages/ZhenRong/ZhenRongEquip");
                    UITools.AddChildSafe(hero, m_InfoGrid);
                    hero.GetComponent<ZhenRongEquip>().BaseInit(m_Hero.Id);
                    ShowDic.Clear();
                    ShowDic.Add(m_ShowInfo, hero);
                }
                else
                {
                    m_zhenRongToggle[(int)m_ShowInfo].value = true;
                }
              
            }
        }

        void CleanInfoScreen()
        {
            // DestroyImmediate removes the old panel at once rather than at the end of the frame,
            // so it is gone before the new panel is added in the same call.
            for (int i = 0; i < m_InfoGrid.transform.childCount; i++)
            {
                DestroyImmediate(m_InfoGrid.transform.GetChild(i).gameObject);
            }
        }
        /// <summary>
        /// 上一层界面返回后被调用
        /// </summary>
        /// <param name="coverPage"></param>
        public override void OnCoverPageRemove(UIPage coverPage)
        {
            // Runs when a page opened over this one closes. The page is reactivated, and the hero
            // data and current panel are refreshed, because the covering page may have changed the
            // hero.
            base.OnCoverPageRemove(coverPage);
            base.gameObject.SetActive(true);

            if (coverPage.Name != "UIBox/PopMsgBox" || coverPage.Name != "ZhenRong/UIGetHeroPage")
            {
                RefreshHeroInfo(m_Hero);
                RefreshShowInfo();
            }

            // After the result page closes on the STAR tab, the star panel checks whether to play
            // its branch-star animation for the hero's new star count.
            if (coverPage.Name == "ZhenRong/HeroBreakOrUpSucceedPage" && m_ShowInfo == ShowInfo.STAR)
            {
                GameObject go = ShowDic[m_ShowInfo];
                ZhenRongHeroStarInfo starInfo = go.GetComponent<ZhenRongHeroStarInfo>();
                starInfo.m_stageSceen.IsOpenBranchStarAni(m_Hero.Star);
            }
        }

        /// <summary>
        /// 重新刷新当前界面  
        /// </summary>
        void ReFreshScreen()
        {
            // Reruns the current tab's handler with its own toggle, which is on, so the panel is
            // rebuilt for the new hero; BranchStar has no case and rebuilds nothing.
            switch (m_ShowInfo)
            {
                case ShowInfo.INFO:
                    OpenHeroInfo(m_zhenRongToggle[(int)m_ShowInfo]);
                    break;
                case ShowInfo.UPLEVEL:
                    OpenLevelInfo(m_zhenRongToggle[(int)m_ShowInfo]);
                    break;
                case ShowInfo.BREAK:
                    OpenBreakInfo(m_zhenRongToggle[(int)m_ShowInfo]);
                    break;
                case ShowInfo.STAR:
                    OpenStarInfo(m_zhenRongToggle[(int)m_ShowInfo]);
                    break;
                case ShowInfo.EQUIP:
                    OpenEquipInfo(m_zhenRongToggle[(int)m_ShowInfo]);
                    break;
            }
        }
            

		/// <summary>
		/// 重置刷新
		/// </summary>
		public void HeroResetRefresh()
		{
			// Turning the INFO toggle off and then on forces a change even when it was already on,
			// so whatever listens to that toggle runs again.
			m_zhenRongToggle[0].value = false;
			m_zhenRongToggle[0].value = true;
		}

        /// <summary>
        /// 回来之后刷新信息
        /// </summary>
        void RefreshShowInfo()
        {
            GameObject go;
            switch (m_ShowInfo)
            {
                // STAR needs nothing here. BREAK and EQUIP take their panel from ShowDic, which
                // must hold the current tab's panel.
                case ShowInfo.STAR:
                    break;

                case ShowInfo.BREAK:
				    go = ShowDic[m_ShowInfo];

				    ZhenRongBreakInfo breakinfo = go.GetComponent<ZhenRongBreakInfo>();
                    if (breakinfo != null)
                    {
                        // The break panel uses the hero's quality to decide whether to play its
                        // chongxue animation, then recomputes the power it shows.
                        breakinfo.IsOpenChongxueAni(m_Hero.Quality);
						breakinfo.RefreshPower();
                    }
                    break;
                case ShowInfo.EQUIP:
                    go = ShowDic[m_ShowInfo];
                    ZhenRongEquip equip = go.GetComponent<ZhenRongEquip>();
                    equip.OutRefresh(m_Hero.Id);
                    break;
            }
        }

        /// <summary>
        /// 关闭界面
        /// </summary>
        public void CloseAllZhenRongPage()
        {
            // m_CloseType is set before Close so the close handling can tell a full close from a
            // step back; unused assets are released afterwards.
            m_CloseType = CloseType.ALLCLOSE;
            Close();
			Resources.UnloadUnusedAssets();
        }

        /// <summary>
        /// 返回界面
        /// </summary>
        public void BackZhenRongPage()
        {
            // Same as CloseAllZhenRongPage, with BACK as the close mode.
            m_CloseType = CloseType.BACK;
            Close();
			Resources.UnloadUnusedAssets();
        }



        /// <summary>
        /// 英雄技能
        /// </summary>
        public void OnClickSkillBtn()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.SKILL))
            {
                // The skill page receives the hero id as a "heroid=" option string and opens only
                // when IsUnlockAttention allows it.
                UIPageManager.Instance.OpenPage("Skill/SkillPage", "heroid=" + m_Hero.Id, true);
            }
                
        }
        /// <summary>
        /// 英雄分解
        /// </summary>
        public void OnClickHeroRestBtn()
        {
            // The reset page is created through its own factory rather than UIPageManager, and
            // receives the hero object directly.
            UIHerosBreakDownPage page = UIHerosBreakDownPage.CreatePage();
            page.InitData(m_Hero);
        }

        /// <summary>
        /// 刷新冲穴信息
        /// </summary>
        /// <param name="chongxueid">冲穴ID</param>
		public void RefreshChongXueInfo(int chongxueid)
        {
            GameObject go = null;
            // Expects the current tab's panel to be the break panel; when that panel has no
            // ZhenRongBreakInfo, nothing is refreshed.
            go = ShowDic[m_ShowInfo];
            ZhenRongBreakInfo panel = go.GetComponent<ZhenRongBreakInfo>();

            if (panel != null)
            {
                panel.m_chongxue.FreshChongxueInfo(chongxueid);
            }
        }

        /// <summary>
        /// 英雄心诀
        /// </summary>
        public void OnClickXinJueBtn()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.XINJUE))
            {
                // Opens only when the XINJUE module passes IsUnlockAttention.
                UIXinJuePage.OpenXinJuePage(m_Hero.Id);
            }
        }


        public void OnClickTalismanBtn()
        {
            // Stops the hero's voice before leaving. The hero is handed to the talisman page
            // through TalismanManager.curShowHero rather than through page options.
            if(m_curAudioId != -1 && AudioManager.Inst.IsPlaying(m_curAudioId))
            {
                AudioManager.Inst.StopSound(m_curAudioId);
            }

            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.TALISMAN))
            {
                TalismanManager.Instance.curShowHero = m_Hero;
                UIPageManager.Instance.OpenPage("Talisman/UITalismanPage", "type=1", true);
            }
        }
        /// <summary>
        /// 切换成援助队伍界面
        /// </summary>
        public void OnClickHelpFight()
        {
            // Only owned heroes can open the help-fight page; for any other hero the click does
            // nothing.
            if (HeroManager.Instance.IsOwnHero(m_Hero.Id))
            {
                UIPageManager.Instance.OpenPage("HelpFight/UIHelpFightHeroPage", "heroid=" + m_Hero.Id, true);
            }
        }

        #endregion

        #region Type
        /// <summary>
        /// 英雄详情
        /// </summary>
        public enum ShowInfo
        {
            /// <summary>
            /// 基本信息
            /// </summary>
            INFO = 0,
            /// <summary>
            /// 等级信息
            /// </summary>
            UPLEVEL = 1,
            /// <summary>
            /// 突破属性
            /// </summary>
            BREAK = 2 ,
            /// <summary>
            /// 升星信息
            /// </summary>
            STAR = 3 ,
            /// <summary>
            /// 装备信息
            /// </summary>
            EQUIP = 4 , 
            /// <summary>
            /// 羁绊信息
            /// </summary>
            BranchStar = 5,
        }


        /// <summary>
        /// 关闭模式
        /// </summary>
        public enum CloseType
        {
            /// <summary>
            /// Stored in m_CloseType by the two close methods; ALLCLOSE is also that field's
            /// default.
            /// </summary>
            ALLCLOSE = 0,
            BACK     = 1,
        }

        /// <summary>
        /// Holds at most one entry, the panel of the current tab, because each tab handler clears
        /// it before adding. Lookups elsewhere assume that entry exists.
        /// </summary>
        private Dictionary<ShowInfo, GameObject> ShowDic = new Dictionary<ShowInfo, GameObject>();
        #endregion
    }
}
