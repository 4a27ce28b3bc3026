/*
 * Hosts a tabbed page with four content views: rank, formation (zhenfa), hero gather and hero
 * combination. DoOpen reads the tab and guide options and builds the tabs and the top bars. Each
 * tab change first checks that the matching module is unlocked, then clears the shared content
 * node and creates that tab's panel. The selected tab and the server flag are written back as page
 * options. CreatTitlePage refreshes the daily info first and then opens the page with the server
 * flag off, so TitleInfo uses the state just fetched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CysaVel;

namespace CysaVel.UI
{
    public class TitlePage : UIPage
    {
        /// <summary>
        /// The values match the tab indexes that TabChange receives and RefreshShowType switches
        /// on.
        /// </summary>
        private enum ShowType
        {
            NONE = -1,
            TITLE = 0,
            ZHENFA,
            HERO_GATHER,
            HERO_COMBINATION,
        };

        //  变量
        public GameObject m_ShowScreen;                 //  ScrollView节点
        public UIWidget m_TopBarWg;                     //  TopBar节点
        public UITab m_tab;                             //  选项卡
        public UIRedTip m_junjieTip;
        public UIRedTip m_zhenfaTip;


        private ShowType m_type = ShowType.TITLE;       //  默认状态
        private int m_HeroGatherOpenHeroId = 0;         //  默认打开
        private int m_HeroCombinationIndex = 0;         //  默认打开
        public GameObject widget;

        /// <summary>
        /// Passed to TitleInfo.Init, and decides whether the rank panel asks the server for the
        /// salary state again.
        /// </summary>
        public bool isneedServer = true;
        //  方法
        protected override void DoOpen()
        {
            base.DoOpen();
            PageIsDone = false;
            ShowType type = ShowType.TITLE;
            m_type = type;
            // The page option can choose the first tab; if it is absent, the rank tab is used.
            if (m_options.ContainsKey("type"))
            {
                type = (ShowType)Convert.ToInt((string)m_options["type"]);
            }
            if (UIPageNeedOpenManager.Instance.GuideOpionStrings.ContainsKey("heroid"))
            {
                m_HeroGatherOpenHeroId = int.Parse(UIPageNeedOpenManager.Instance.GuideOpionStrings["heroid"]);
                // A hero id of -1 stands for the player's star hero.
                if (m_HeroGatherOpenHeroId == -1)
                {
                    m_HeroGatherOpenHeroId = UserManager.Instance.CurPlayer.StarHeroId;
                }
            }

            if (UIPageNeedOpenManager.Instance.GuideOpionStrings.ContainsKey("showIndex"))
            {
                m_HeroCombinationIndex = int.Parse(UIPageNeedOpenManager.Instance.GuideOpionStrings["showIndex"]);
            }

            // An option value of 1 means true; any other number turns the server refresh off for
            // the first rank panel.
            if (m_options.ContainsKey("isneeedServer"))
            {
                isneedServer = int.Parse(m_options["isneeedServer"]) == 1;
            }
            Init(type);
            // Set back to 1 after Init, so a later reopen of this page refreshes from the server
            // unless told otherwise.
            SetOptionValue("isneeedServer", "1");
        }

        /// <summary>
        /// 刷新每日奖励是否领取再创建
        /// </summary>
        public static void CreatTitlePage()
        {
            TitleManager.Instance.RefreshTitleDailyInfo(CreatTitlePageCallBack);
        }

        /// <summary>
        /// Opens the page only when the refresh succeeded, and passes 0 so TitleInfo does not send
        /// a second request.
        /// </summary>
        public static void CreatTitlePageCallBack(int errorCode, object extraObj, object customObj)
        {
            if (0 == errorCode)
            {
                UIPageManager.Instance.OpenPage("Title/TitlePage", "isneeedServer=0");
            }
        }

        //  初始化
        private void Init(ShowType type)
        {
            if (m_tab != null)
            {
                m_tab.Init((int)type, TabChange);
            }
            CreatTopBar();

            m_zhenfaTip.Init(TipRedShowType.ZhanduiZhenfaAll);
            m_junjieTip.Init(TipRedShowType.ZhanduiTitle);
        }

        /// <summary>
        /// Returns false for a locked module, which leaves the content unchanged and PageIsDone
        /// false. The hero gather and hero combination tabs share the hero list unlock.
        /// </summary>
        public bool TabChange(int index)
        {
            PageIsDone = false;
            m_type = (ShowType)index;
            switch (index)
            {
                case (int)ShowType.TITLE:

                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.GRADE))
                        RefreshShowType(index);
                    else
                        return false;
                    break;
                case (int)ShowType.ZHENFA:
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.POSITION))
                        RefreshShowType(index);
                    else
                        return false;
                    break;

                case (int)ShowType.HERO_GATHER:
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.HERO_LIST))
                        RefreshShowType(index);
                    else
                        return false;
                    break;
                case (int)ShowType.HERO_COMBINATION:
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.HERO_LIST))
                        RefreshShowType(index);
                    else
                        return false;
                    break;
            }
            PageIsDone = true;
            return true;
        }

        private void CreatTopBar()
        {
            GameObject pagetopbar = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
            PageTopBar pageTopBar = pagetopbar.GetComponent<PageTopBar>();
            // The page top bar is given this page with its close and close-to-bottom callbacks;
            // money and ruby counters go into its root.
            pageTopBar.Init("junjie_img_02", this, Close, ClosePagesRetainBottom);
            UITools.AddChild(pagetopbar, widget);
            pageTopBar.SetAnchorByParent();
            GameObject topbar = UITools.CreatObj("UI/Part/UITopBar/TopBar");
            topbar.GetComponent<TopBar>().Init(new List<TopBar.TopType> { TopBar.TopType.MONEY, TopBar.TopType.RUBY }
                , 20f);
            UITools.AddChildAutoDepth(topbar, pageTopBar.m_topbarRoot);
        }

        //刷新界面节点
        private void RefreshShowType(int type)
        {
            // Only one content panel exists at a time, because the shared node is cleared before
            // each build.
            UITools.CleanParentChlid(m_ShowScreen.gameObject);
            switch (type)
            {
                case 0:
                    ShowTitleInfo();
                    // Set after the rank panel is built, so only the first build can skip the
                    // server request, and later switches back to this tab refresh.
                    isneedServer = true;
                    break;
                case 1:
                    ShowZhenFaInfo();
                    break;

                case 2:
                    ShowHeroGatherInfo();
                    break;

                case 3:
                    ShowHeroCombinationInfo();
                    break;
            }
            // Saves the tab as a page option, so reopening the page restores it.
            SetOptionValue("type", type.ToString());
        }

        //  创建TitleInfo
        private void ShowTitleInfo()
        {
            GameObject titleinfo = UITools.CreatObj("UI/Pages/Title/TitleInfo");
            TitleInfo infoCell = titleinfo.GetComponent<TitleInfo>();
            infoCell.Init(isneedServer);
            UITools.AddChildSafe(titleinfo, m_ShowScreen);
        }

        //  创建阵法
        private void ShowZhenFaInfo()
        {
            GameObject zhenfainfo = UITools.CreatObj("UI/Pages/Title/ZhenfaInfo");
            ZhenfaInfo infoCell = zhenfainfo.GetComponent<ZhenfaInfo>();
            infoCell.Init();
            UITools.AddChildSafe(zhenfainfo, m_ShowScreen);
        }

        //  英雄神装
        private void ShowHeroGatherInfo()
        {
            GameObject heroinfo = UITools.CreatObj("UI/Pages/HeroGather/UIHeroGatherInfo");
            UIHeroGatherInfo infoCell = heroinfo.GetComponent<UIHeroGatherInfo>();
            infoCell.Init(UIHeroGatherInfo.TabType.All);
            // Id 0 means no hero to select at the start.
            if (m_HeroGatherOpenHeroId != 0)
            {
                infoCell.SetCurHeroAndPosition(m_HeroGatherOpenHeroId);
            }
            UITools.AddChildSafe(heroinfo, m_ShowScreen);
        }

        private void ShowHeroCombinationInfo()
        {
            GameObject heroinfo = UITools.CreatObj("UI/Pages/HeroGather/UIHeroCombinationInfo");
            UIHeroCombinationInfo infoCell = heroinfo.GetComponent<UIHeroCombinationInfo>();
            infoCell.Init();
            // Index 0 means no guide target, so the guided view is skipped.
            if (m_HeroCombinationIndex != 0)
            {
                infoCell.OnGuideShow(m_HeroCombinationIndex);
            }
            UITools.AddChildSafe(heroinfo, m_ShowScreen);
        }
       
        /// <summary>
        /// 刷新阵法信息
        /// </summary>
        /// <param name="nextId"></param>
        public void RreshZhenFaInfo(List<int> nextId)
        {
            // Has no effect unless the formation tab's panel is the one under the shared node.
            ZhenfaInfo zhenFa = m_ShowScreen.GetComponentInChildren<ZhenfaInfo>();
            if(zhenFa)
            {
                zhenFa.ReFreshData(nextId);
            }
        }

        /// <summary>
        /// 规则界面
        /// </summary>
        public void OnClickRule()
        {
            LogFact.Inst().LogMsg(string.Format("{0} is open", m_type));
            // Each tab opens the shared rule box with its own type option.
            switch (m_type)
            {
                case ShowType.TITLE:
                    UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=title");
                    break;

                case ShowType.ZHENFA:
                    UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=zhenfa");
                    break;
                case ShowType.HERO_GATHER:
                    UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=heroGather");
                    break;
                case ShowType.HERO_COMBINATION:
                    UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=heroCombination");
                    break;
            }
        }
    }
}
