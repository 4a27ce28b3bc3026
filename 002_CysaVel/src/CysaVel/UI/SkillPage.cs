/*
 * Runs a hero skill screen with four views picked by tab: skill upgrade, skill replacement, xinjue
 * and tongxuan. DoOpen reads the hero and view to show from guide data and page options. Init then
 * builds the top bars, starts the skill point timer, fills the owned-hero list, picks a hero and
 * sets up the view tab. Picking a hero rebuilds the skill cell grid and resolves the shown skill
 * from one index that runs across terminate skills and then active skills. RefreshShowType swaps
 * the info panel shown under m_screenObj. In the replacement view, changing tab, changing hero or
 * closing the page first sends any changed skill positions.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ProtoBuf;

namespace CysaVel.UI
{
    /// <summary>
    /// Shared state: m_ShowHeroId, m_ShowType, m_showSkill and m_ShowSkillIndex are written by the
    /// tab and hero handlers and read by the Show* builders, so each handler sets them before it
    /// calls RefreshShowType.
    /// </summary>
    public class SkillPage : UIPage
    {
        /// <summary>
        /// 展示类型 0 技能升级  1 技能替换  2 星诀  3 通玄
        /// </summary>
        public enum ShowType
        {
            NONE = -1,
            /// <summary>
            /// SKILLUP is 0 and the rest count up from it, so each value equals its tab index;
            /// OnTabChange, SetShowTypeToggle and the showType option cast between int and ShowType
            /// relying on this.
            /// </summary>
            SKILLUP,
            SKILLREPLACE,
            XINJUE,
            TONGXUAN
        }
        public UIGrid m_HeroGrid;
        public UIScrollView m_heroScroll;
        public UIGrid m_skillGrid;
        public UIScrollView m_skillScroll;
        public GameObject m_screenObj;
        public UITab m_tab;
        public UIWidget m_TopBarWg;
        public UIRedTip m_skillTip;
        public UIScrollBar m_HeroScrollBar;
        public UITab m_skillCellTab;

        public UILabel m_SkillPoint;
        public UILabel m_SkillCountLb;
        public UILabel m_SkillTime;
        public UIButton m_AddPointBtn;
        public GameObject m_SkillBar;

        public List<UseSkillCell> m_UseSkills;
        public UILabel m_isMaxPoint;

        public GameObject m_skillInfo;//技能模块
        public GameObject m_xinJueInfo;
        public GameObject m_tongXuanInfo;
        public UIRedTip m_xinJueTip;//星诀红点
        public GameObject m_xinjueTabBtn;
        public GameObject m_tongxuanTabBtn;
        /// <summary>
        /// Kept between openings of the page, because DoOpen overwrites it only when a showType
        /// option is present.
        /// </summary>
        private ShowType m_ShowType = ShowType.SKILLUP;

        /// <summary>
        /// Hero whose skills are on screen; CreatShowHero sets it from m_NeedShowHeroId, and
        /// OnClickHeroToggleRefresh sets it on hero change.
        /// </summary>
        private int m_ShowHeroId;            // 展示的英雄Id
        /// <summary>
        /// Hero asked for by guide data or page options; 0 means select the first hero in the
        /// sorted list.
        /// </summary>
        private int m_NeedShowHeroId;        // 需要展示的英雄ID
        private List<int> m_AllHeros = new List<int>();
        private List<SkillHeroCell> m_SkillHeros = new List<SkillHeroCell>();
        /// <summary>
        /// Skill id to its cell in the current grid; Dictionary.Add throws if the same id appears
        /// twice while the grid is built.
        /// </summary>
        private Dictionary<int, SkillCell> m_Skills = new Dictionary<int, SkillCell>();
        /// <summary>
        /// Current info panel component (SkillUpInfo or SkillChangeInfo); ChangeSkillPos casts it
        /// to SkillChangeInfo to read the edited positions.
        /// </summary>
        public object m_CurShowScr = new object();
        private bool m_isGuide=false;
        private Skill m_showSkill;
        private GameObject m_topBar;
        public GameObject widget;

        /// <summary>
        /// Id of the skill point timer; removed in DoClose and OnDestroy.
        /// </summary>
        int timerId = -1;

        public ShowType SkillPageShowType
        {
            get { return m_ShowType; }
        }

        protected override void DoOpen()
        {
            base.DoOpen();
            // Cleared here and set true by RefreshShowType once a view has been built.
            PageIsDone = false;
            m_isGuide = false;
            m_SkillPoint.text = LanguageManager.Instance.GetText("ride", "skillPoint");
            #region 处理外部传来的参数
            // Guide data is read first; a heroid of -1 here means the current player's StarHeroId.
            if (UIPageNeedOpenManager.Instance.GuideOpionStrings.ContainsKey("heroid"))
            {
                int heroId = int.Parse(UIPageNeedOpenManager.Instance.GuideOpionStrings["heroid"]);
                if (heroId == -1)
                {
                    m_NeedShowHeroId = UserManager.Instance.CurPlayer.StarHeroId;
                }
                else
                {
                    m_NeedShowHeroId = int.Parse(UIPageNeedOpenManager.Instance.GuideOpionStrings["heroid"]);
                }
                m_isGuide = true;
                // Releases the guide data after reading it, so a later opening of the page does
                // not repeat the guide hero.
                UIPageNeedOpenManager.Instance.ReleaseGuidPageData();
            }

            if (m_options.ContainsKey("showType"))
            {
                int type = int.Parse(m_options["showType"]);
                // A showType of -1 selects SKILLUP; any other number is cast to ShowType directly.
                if (type == -1)
                {
                    m_ShowType = ShowType.SKILLUP;
                }
                else
                {
                    m_ShowType = (ShowType)type;

                }
            }
            // Read after the guide block, so a heroid page option replaces the guide hero.
            // int.Parse throws on text that is not a number.
            if (m_options.ContainsKey("heroid"))
            {
                m_NeedShowHeroId = int.Parse(m_options["heroid"]);
            }
            #endregion
            Init();
        }

        /// <summary>
        /// Scrolls the hero list to the first entry equal to id; does nothing when id is absent,
        /// such as 0.
        /// </summary>
        private void ToShowHeroPos(int id)
        {
            for (int i = 0; i < m_AllHeros.Count; i++)
            {
                if (m_AllHeros[i] == id)
                {
                    GetDistance(i);
                    break;
                }
            }
        }

        #region 私有方法

        /// <summary>
        /// Order matters: CreatShowHero sets m_ShowHeroId, which SetShowTypeToggle and InitRedTip
        /// then use.
        /// </summary>
        private void Init()
        {
            isCanClose = false;
            CreatTopBar();
            SetSkillPoint();
            CreatShowHero();
            SetShowTypeToggle();
            m_HeroScrollBar.value = 0;
            InitRedTip();
            // The xinjue tab is only ever hidden here, while the tongxuan tab is shown or hidden
            // to match its module switch.
            if (!ModuleManager.Instance.IsModuleOnOrOff(DictOnoffEnum.XinJueSystem))
            {
                m_xinjueTabBtn.SetActive(false);
            }
            m_tongxuanTabBtn.SetActive(ModuleManager.Instance.IsModuleOnOrOff(DictOnoffEnum.TongXuanOnOff));
        }

        /// <summary>
        /// Binds both red dots to the current hero; called again on each hero change.
        /// </summary>
        private void InitRedTip()
        {
            m_skillTip.InitHeroSkill(m_ShowHeroId, TipRedShowType.HeroAllSkill);
            m_xinJueTip.InitXinJue(m_ShowHeroId, TipRedShowType.XinJueHero);
        }


        /// <summary>
        /// 创建Topbar
        /// </summary>
        private void CreatTopBar()
        {
            // The page top bar goes under widget and gets the two close handlers; a second bar
            // with money and ruby is nested in its m_topbarRoot.
            GameObject topbarObj = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
            PageTopBar topBallScr = topbarObj.GetComponent<PageTopBar>();
            topBallScr.Init("wuxue_img_wuxue", this, OnClickClose, OnCickAllClose);
            UITools.AddChild(topbarObj, widget);
            topBallScr.SetAnchorByParent();
            GameObject topbarObj1 = UITools.CreatObj("UI/Part/UITopBar/TopBar");
            var types = new List<TopBar.TopType>()
            {
                TopBar.TopType.MONEY,
                TopBar.TopType.RUBY,
            };
            topbarObj1.GetComponent<TopBar>().Init(types, 20);
            UITools.AddChildAutoDepth(topbarObj1, topBallScr.m_topbarRoot);
            // Stored so the replacement tab can move the top bar's z to 1000.
            m_topBar = topbarObj;
        }

        /// <summary>
        /// Ignores skill ids that are not in the current grid.
        /// </summary>
        public void RefreshSkillCell(int skillId)
        {
            if (m_Skills.ContainsKey(skillId))
            {
                m_Skills[skillId].IsUse();
            }
        }

        /// <summary>
        /// Rebuilds the skill grid and its tab list for m_ShowHeroId. Cells are added terminate
        /// skills first, then active skills, with one running index, so grid child order, tab order
        /// and the index used by RefreshShowHeroSkill all agree.
        /// </summary>
        private void RefreshHeroSkillCell()
        {
            UITools.CleanParentChlid(m_skillGrid.gameObject);
            m_Skills.Clear();
            m_skillCellTab.m_tabs = new List<UITabCell>();
            Hero hero = HeroManager.Instance.GetHero(m_ShowHeroId);
            // With no hero the grid and tab list stay empty and the tab is not initialised.
            if (hero == null)
            {
                return;
            }
            int index = 0;
            bool isSetHeroSkillTab = false;
            int unLockIndex = 0;
            #region 终结技
            List<Skill> terminateSkills = new List<Skill>();
            terminateSkills = SkillManager.Instance.GetSkillListByKind(m_ShowHeroId, SkillKindEnum.TerminateSkill);
            foreach (Skill skill in terminateSkills)
            {
                GameObject cellobj = UITools.CreatObj("UI/Pages/Skill/SkillCell");
                SkillCell cell = cellobj.GetComponent<SkillCell>();
                cell.Init(skill, index);
                UITools.AddChild(cellobj, m_skillGrid.gameObject);
                m_Skills.Add(skill.Id, cell);
                cellobj.name = skill.Id.ToString();
                m_skillCellTab.m_tabs.Add(cell.m_tab_cell);
                // Remembers the first unlocked skill. Example: one locked terminate skill and two
                // active skills with the first unlocked give indices 0, 1, 2 and unLockIndex 1.
                if (!isSetHeroSkillTab)
                {
                    if (skill.IsUnlock())
                    {
                        isSetHeroSkillTab = true;
                        unLockIndex = index;
                    }
                }
                index++;
            }
            #endregion
            #region 主动技能
            List<Skill> skills = new List<Skill>();
            skills = SkillManager.Instance.GetSkillListByKind(m_ShowHeroId, SkillKindEnum.ActiveSkill);
            foreach (Skill skill in skills)
            {
                GameObject cellobj = UITools.CreatObj("UI/Pages/Skill/SkillCell");
                SkillCell cell = cellobj.GetComponent<SkillCell>();
                cell.Init(skill, index);
                UITools.AddChild(cellobj, m_skillGrid.gameObject);
                m_Skills.Add(skill.Id, cell);
                cellobj.name = skill.Id.ToString();
                m_skillCellTab.m_tabs.Add(cell.m_tab_cell);
                if (!isSetHeroSkillTab)
                {
                    if (skill.IsUnlock())
                    {
                        isSetHeroSkillTab = true;
                        unLockIndex = index;
                    }
                }
                index++;
            }
            #endregion
            // Falls back to the first cell when no skill is unlocked or the index is past the
            // grid's child count.
            if (!isSetHeroSkillTab || unLockIndex > m_skillGrid.transform.childCount)
            {
                m_skillCellTab.Init(0, OnHeroSkillTabChage);
            }
            else
            {
                m_skillCellTab.Init(unLockIndex, OnHeroSkillTabChage);
            }
            m_skillGrid.enabled = true;
            m_skillGrid.Reposition();
            // Colliders are set after the grid is filled, because the handler walks m_Skills.
            RefreshSkillCellClickEvent();
        }

        /// <summary>
        /// 初始化技能点
        /// </summary>
        private void SetSkillPoint()
        {
            // Shows the points at once, then keeps them current through the timer calling
            // RefreshSkillPoint.
            isClick = false;
            RefreshSkillPoint();
            timerId = TimerFactory.GetInstance().CreateAndStart(1000, RefreshSkillPoint, true, false);
        }

        /// <summary>
        /// Last point count read from SkillPointManager; RefreshTime prints it.
        /// </summary>
        public int curPoint;
        /// <summary>
        /// Public flag; while true, RefreshSkillPoint hides the recovery time and the add button
        /// and does not re-read the points.
        /// </summary>
        public bool isClick;

        /// <summary>
        /// 刷新技能点
        /// </summary>
        public void RefreshSkillPoint(string a = "")
        {
            if (isClick)
            {
                m_SkillTime.gameObject.SetActive(false);
                m_AddPointBtn.gameObject.SetActive(false);             
            }
            else
            {
                SkillPoint skillPoint = SkillPointManager.Instance.CurPlayerSkillPoint;
                if (skillPoint == null) { return;  }
                curPoint = skillPoint.CurPoint;
                if (curPoint >= skillPoint.MaxPoint)
                {
                    m_SkillTime.gameObject.SetActive(false);
                    m_AddPointBtn.gameObject.SetActive(false);
                }
                else
                {
                    m_SkillTime.gameObject.SetActive(true);
                    m_AddPointBtn.gameObject.SetActive(false);
                }

                if (curPoint == 0)
                {
                    m_AddPointBtn.gameObject.SetActive(true);
                    m_SkillTime.transform.localPosition = new Vector3(90, -1, 0);
                }
                else
                {
                    m_SkillTime.transform.localPosition = new Vector3(35, -1, 0);
                }
            }
            RefreshTime();
        }

        /// <summary>
        /// Writes the recovery time in full-width brackets and the count as current/max, e.g.
        /// "3/10", and shows the max note once current reaches max.
        /// </summary>
        private void RefreshTime()
        {
            SkillPoint skillPoint = SkillPointManager.Instance.CurPlayerSkillPoint;
            m_SkillTime.text = "（" + skillPoint.RecoveryLeftTimeFormat + "）";
            m_SkillCountLb.text = curPoint + "/" + skillPoint.MaxPoint;

            if (curPoint >= skillPoint.MaxPoint)
            {
                m_isMaxPoint.text = "（" + LanguageManager.Instance.GetText("skill", "isMax") + "）";
                m_isMaxPoint.gameObject.SetActive(true);
            }
            else
            {
                m_isMaxPoint.gameObject.SetActive(false);
            }
            
        }

        /// <summary>
        /// 刷新技能Cell点击事件
        /// </summary>
        public void RefreshSkillCellClickEvent()
        {
            foreach (SkillCell cell in m_Skills.Values)
            {
                BoxCollider collder = cell.m_ClickEventTarget.GetComponent<BoxCollider>();
                if (collder == null)
                {
                    return;
                }
                if (m_ShowType == ShowType.SKILLUP)
                {
                    collder.enabled = false;
                }
                else if (m_ShowType == ShowType.SKILLREPLACE)
                {
                    collder.enabled = cell.IsCanAddOrDelete();
                }
            }
        }

        private void SetShowTypeToggle()
        {
            if (m_tab != null)
            {
                // Opens the tab on the current view.
                m_tab.Init((int)m_ShowType, OnTabChange);
            }
        }

        /// <summary>
        /// Before switching, ChangeSkillPos sends any pending replacement edits. Returning false
        /// leaves m_ShowType unchanged when the module is locked or the hero cannot use xinjue.
        /// XINJUE and TONGXUAN return before RefreshSkillCellClickEvent, so only the first two
        /// views update colliders here.
        /// </summary>
        private bool OnTabChange(int index)
        {
            PageIsDone = false;
            ChangeSkillPos();
            switch (index)
            {
                case (int)ShowType.SKILLUP:
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.SKILL))
                    {
                        m_ShowType = (ShowType)index;
                        m_SkillBar.SetActive(true);
                        RefreshShowType();
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case (int)ShowType.SKILLREPLACE:
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.SKILL))
                    {
                        if (m_topBar != null)
                        {
                            // Pushes the top bar to z 1000 while the replacement view is shown.
                            m_topBar.transform.localPosition = new Vector3(m_topBar.transform.localPosition.x, m_topBar.transform.localPosition.y, 1000);
                        }
                        m_ShowType = (ShowType)index;
                        RefreshShowType();
                        m_SkillBar.SetActive(false);
                    }
                    else
                    {
                        return false;
                    }
                    break;                
                case (int)ShowType.XINJUE:
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.XINJUE))
                    {
                        // Xinjue needs an owned hero whose xinjue is open and whose XinJues list
                        // is not null; each failure shows its own message.
                        if (!HeroManager.Instance.IsOwnHero(m_ShowHeroId))
                        {
                            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("xinJue", "noHero"));
                            return false;
                        }
                        else if (!XinJueManager.Instance.IsHeroXinJueOpen(m_ShowHeroId)
                            || HeroManager.Instance.GetHero(m_ShowHeroId).XinJues == null)
                        {
                            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("xinJue", "heroXinJueNotOpen"));
                            return false;
                        }
                        else
                        {
                            m_ShowType = (ShowType)index;
                            RefreshShowType();
                            m_SkillBar.SetActive(false);
                            return true;
                        }
                    }
                    else
                    {
                        return false;
                    }
                case (int)ShowType.TONGXUAN:
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.TONGXUAN))
                    {
                        m_ShowType = (ShowType)index;
                        RefreshShowType();
                        m_SkillBar.SetActive(false);
                        return true;
                    }
                    return false;
                default:
                    break;
            }
            RefreshSkillCellClickEvent();
            return true;
        }

        /// <summary>
        /// Lists owned heroes sorted by UICommon.SortHero and adds one toggle cell each. The first
        /// cell is selected when m_NeedShowHeroId is 0, else the cell that matches it. If no hero
        /// matches, no cell is selected and m_ShowHeroId keeps its earlier value.
        /// </summary>
        void CreatShowHero()
        {
            m_AllHeros.Clear();
            m_AllHeros = new List<int>();
            foreach (int heroId in HeroManager.Instance.GetAllHerosId())
            {
                if (HeroManager.Instance.IsOwnHero(heroId))
                {
                    m_AllHeros.Add(heroId);
                }
            }
            m_AllHeros = UICommon.SortHero(m_AllHeros, UICommon.SortType.BATTLE, DictClassEnum.Fuben);
            m_SkillHeros.Clear();
            bool isSetSkillTab = false;
            UITools.CleanParentChlid(m_HeroGrid.gameObject);
            for (int i = 0; i < m_AllHeros.Count; i++)
            {
                GameObject go = UITools.CreatObj("UI/Pages/Skill/SkillHeroCell");

                UITools.AddChild(go, m_HeroGrid.gameObject);
                go.AddComponent<UIDragScrollView>();
                SkillHeroCell cell = go.GetComponent<SkillHeroCell>();
                cell.Init(m_AllHeros[i], SkillHeroCell.HeroIconShow.SKILLHEROICON);
                if (m_NeedShowHeroId == 0)
                {
                    if (!isSetSkillTab)
                    {
                        cell.m_Toggle.value = true;
                        m_ShowHeroId = m_AllHeros[i];
                        isSetSkillTab = true;
                    }
                }
                else
                {
                    if (m_NeedShowHeroId == m_AllHeros[i])
                    {
                        if (!isSetSkillTab)
                        {
                            cell.m_Toggle.value = true;
                            m_ShowHeroId = m_AllHeros[i];
                            isSetSkillTab = true;
                        }
                    }
                }
                m_SkillHeros.Add(cell);
                go.name = m_AllHeros[i].ToString();
            }
            m_HeroGrid.enabled = true;
            m_HeroGrid.Reposition();
            m_heroScroll.enabled = true;
            // Resets the scroll view before ToShowHeroPos moves it to the hero asked for.
            m_heroScroll.ResetPosition();
            ToShowHeroPos(m_NeedShowHeroId);
            RefreshShowHeroSkill();
        }

        /// <summary>
        /// Returns the index of m_ShowHeroId in m_AllHeros, or 0 when it is not in the list.
        /// </summary>
        private int GetCurHeroIndex()
        {
            int curIndex = 0;
            for (int i = 0; i < m_AllHeros.Count; i++)
            {
                if (m_AllHeros[i] == m_ShowHeroId)
                {
                    curIndex = i;
                }
            }
            return curIndex;
        }

        /// <summary>
        /// Destroys the old panel under m_screenObj, saves the view as the showType option, then
        /// builds the panel for m_ShowType.
        /// </summary>
        public void RefreshShowType()
        {
            UITools.CleanParentChlid(m_screenObj);
            SetOptionValue("showType", ((int)m_ShowType).ToString());
            switch (m_ShowType)
            {
                case ShowType.SKILLUP:
                    ShowSkill();
                    break;
                case ShowType.SKILLREPLACE:
                    ShowSkillReplace();
                    break;
                case ShowType.XINJUE:
                    ShowXinJue();
                    break;
                case ShowType.TONGXUAN:
                    ShowTongXuan();
                    break;
            }
            PageIsDone = true;
        }

        /// <summary>
        /// index is a grid child position, the same order RefreshHeroSkillCell used, so the cell's
        /// skill becomes m_showSkill and the panel is rebuilt for it. The index is kept for
        /// RefreshShowHeroSkill.
        /// </summary>
        public bool OnHeroSkillTabChage(int index)
        {
            Transform child = m_skillGrid.transform.GetChild(index);
            if (child == null)
            {
                return false;
            }
            GameObject cellobj = child.gameObject;
            SkillCell cell = cellobj.GetComponent<SkillCell>();
            if (cell != null)
            {
                m_showSkill = cell.CellSkill;
                RefreshShowType();
            }
            m_ShowSkillIndex = index;

            return true;
        }

        /// <summary>
        /// Maps m_ShowSkillIndex back to a skill: terminate skills take the first indices and
        /// active skills follow. Example: 2 terminate and 3 active, index 3 gives active skill 1.
        /// An index out of range, or a hero not owned, leaves m_showSkill unchanged.
        /// </summary>
        public void RefreshShowHeroSkill()
        {
            if (HeroManager.Instance.IsOwnHero(m_ShowHeroId))
            {
                List<Skill> terminateSkills = SkillManager.Instance.GetSkillListByKind(m_ShowHeroId, SkillKindEnum.TerminateSkill);

                if (m_ShowSkillIndex < terminateSkills.Count)
                {
                    m_showSkill = terminateSkills[m_ShowSkillIndex];
                }
                else
                {
                    List<Skill> skills = SkillManager.Instance.GetSkillListByKind(m_ShowHeroId, SkillKindEnum.ActiveSkill);
                    if (m_ShowSkillIndex - terminateSkills.Count >= 0 && m_ShowSkillIndex - terminateSkills.Count < skills.Count)
                    {
                        m_showSkill = skills[m_ShowSkillIndex - terminateSkills.Count];
                    }
                }
            }
        }

        /// <summary>
        /// Upgrade and replacement share the skill module object and differ only in the prefab put
        /// under m_screenObj.
        /// </summary>
        private void ShowSkill()
        {
            m_xinJueInfo.SetActive(false);
            m_skillInfo.SetActive(true);
            m_tongXuanInfo.SetActive(false);
            GameObject skillUpInfo = UITools.CreatObj("UI/Pages/Skill/SkillUpInfo");
            SkillUpInfo infoScr = skillUpInfo.GetComponent<SkillUpInfo>();
            m_CurShowScr = infoScr;
            UITools.AddChildSafe(skillUpInfo, m_screenObj);
            // Init runs after the panel is attached to m_screenObj.
            infoScr.Init(m_ShowHeroId, m_showSkill);
        }

        private void ShowSkillReplace()
        {
            m_xinJueInfo.SetActive(false);
            m_skillInfo.SetActive(true);
            m_tongXuanInfo.SetActive(false);
            GameObject skillChange = UITools.CreatObj("UI/Pages/Skill/SkillChangeInfo");
            SkillChangeInfo infoScr = skillChange.GetComponent<SkillChangeInfo>();
            m_CurShowScr = infoScr;
            UITools.AddChildSafe(skillChange, m_screenObj);
            infoScr.Init(m_ShowHeroId, m_showSkill);
        }

        private void ShowXinJue()
        {
            // Checks the same conditions as OnTabChange plus IsUnlock, because this also runs on
            // hero change and page return, not only on tab clicks.
            if (ModuleManager.Instance.IsUnlock(DictModuleEnum.XINJUE) 
                && HeroManager.Instance.IsOwnHero(m_ShowHeroId)
                && XinJueManager.Instance.IsHeroXinJueOpen(m_ShowHeroId)
                && HeroManager.Instance.GetHero(m_ShowHeroId).XinJues != null)
            {
                m_skillInfo.SetActive(false);
                UIXinJuePage scr= m_xinJueInfo.GetComponent<UIXinJuePage>();
                scr.Init(m_ShowHeroId);
                m_xinJueInfo.SetActive(true);
                m_tongXuanInfo.SetActive(false);
            }
            else
            {
                //这里判断未上阵则 重定向到技能
                m_tab.OutChangeTab(0);
            }
        }

        /// <summary>
        /// 通玄界面展示
        /// </summary>
        private void ShowTongXuan()
        {
            // Reuses the existing tongxuan object rather than creating a prefab, and does not
            // check the module or hero.
            m_skillInfo.SetActive(false);
            TongXuanPage scr = m_tongXuanInfo.GetComponent<TongXuanPage>();
            scr.Init(m_ShowHeroId);
            m_xinJueInfo.SetActive(false);
            m_tongXuanInfo.SetActive(true);
        }

        /// <summary>
        /// 这里是刷新星诀界面 或者其他需用到主角阵容的地方
        /// </summary>
        private void RefreshHeroXinJue()
        {
            UIXinJuePage xinJuePage = m_xinJueInfo.GetComponent<UIXinJuePage>();
            if (xinJuePage != null)
            {
                xinJuePage.RefreshHeroMethod(m_ShowHeroId);
            }
        }

        /// <summary>
        /// ChangeSkillPos runs before m_ShowHeroId changes, so pending position edits are sent for
        /// the hero being left. The skill index goes back to 0, then the grid, shown skill and
        /// panel are rebuilt in that order.
        /// </summary>
        public void OnClickHeroToggleRefresh(int heroId)
        {
            SetOptionValue("heroid", heroId.ToString());
            ChangeSkillPos();
            m_ShowHeroId = heroId;
            m_ShowSkillIndex = 0;
            InitRedTip();
            RefreshHeroSkillCell();
            RefreshShowHeroSkill();
            RefreshShowType();
        }

        /// <summary>
        /// 上按钮
        /// </summary>
        public void OnClickUpHero()
        {
            // Selects the previous hero's toggle and scrolls to it; does nothing at the first
            // hero.
            int index = GetCurHeroIndex() - 1;
            if (index >= 0)
            {
                m_SkillHeros[index].m_Toggle.value = true;
                GetDistance(index);
            }
        }

        /// <summary>
        /// 下按钮
        /// </summary>
        public void OnClickDownHero()
        {
            // Same for the next hero; does nothing at the last hero.
            int index = GetCurHeroIndex() + 1;
            if (index <= m_AllHeros.Count - 1)
            {
                m_SkillHeros[index].m_Toggle.value = true;
                GetDistance(index);
            }
        }

        /// <summary>
        /// Scroll offset for row i, capped at list height minus view height. Example: 10 heroes,
        /// cell height 100, view 400 gives a cap of 600; row 3 gives 300 - 6 = 294 and row 8 gives
        /// 600 - 6 = 594. When the list fits the view, the offset is 0.
        /// </summary>
        private float GetDistance(int i)
        {
            float distance = 0;
            UIPanel panel = m_heroScroll.GetComponent<UIPanel>();

            float min = m_AllHeros.Count * m_HeroGrid.cellHeight - panel.GetViewSize().y;
            if (min > 0)
            {
                distance = (i * m_HeroGrid.cellHeight > min) ? min : i * m_HeroGrid.cellHeight;
                distance -= 6;

            }
            // Moves the panel and sets its clip offset to the negative of the same amount, as NGUI
            // scroll views do, so the list scrolls and the clip region follows.
            m_heroScroll.transform.localPosition = new Vector3(m_heroScroll.transform.localPosition.x,
                distance, m_heroScroll.transform.localPosition.z);
            panel.clipOffset = new Vector2(panel.clipOffset.x, -distance);

            return distance;
        }

        public void OnClickSkillAdd()
        {
            // The prompt text is formatted with MaxPoint, and the ruby cost shown comes from
            // BuyCostRuby.
            string need = string.Format(LanguageManager.Instance.GetText("skill", "buySkillPointCostRuby"), SkillPointManager.Instance.CurPlayerSkillPoint.MaxPoint) + LanguageManager.Instance.GetText("symbol", ":");
            SkillPoint skillPoint = SkillPointManager.Instance.CurPlayerSkillPoint;
            string title = LanguageManager.Instance.GetText("skill", "buySkillPoint");
            string btnLabel = LanguageManager.Instance.GetText("skill", "isBuy");
            BoxManager.intance.CreatNeedEcomTwoBtnBox(need, ShowEconomyEnum.Ruby, skillPoint.BuyCostRuby.ToString(), btnLabel, (bool isDone) =>
             {
                 if (isDone)
                 {
                     // After the player confirms: a purchase left today and enough ruby buy
                     // points; otherwise the no-purchases message or the not-enough-ruby notice
                     // shows.
                     if (skillPoint.LeftBuyDayCount > 0)
                     {
                         if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby) >= skillPoint.BuyCostRuby)
                         {
                             SkillPointManager.Instance.BuySkillPoint(null, null);
                         }
                         else
                         {
                             AttentionManager.AttentionNotEnough(EconomyEnum.Ruby);
                         }
                     }
                     else
                     {
                         BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("skill", "noBuyTime"));
                     }
                 }
             }, title);
        }

        /// <summary>
        /// 改变技能位置
        /// </summary>
        public void ChangeSkillPos()
        {
            if (m_ShowType == ShowType.SKILLREPLACE)
            {
                SkillChangeInfo scr = m_CurShowScr as SkillChangeInfo;
                if (!SkillManager.Instance.IsHeroSkillPosSame(m_ShowHeroId, scr.UIUseSkillDic))
                {
                    SkillManager.Instance.ChangeHeroSkillPos(m_ShowHeroId, scr.UIUseSkillDic, ChangeSkillCallBack, null);
                }
                else
                {
                    if (isCanClose)
                    {
                        if (isAllClose)
                        {
                            UIPageNeedOpenManager.Instance.ResetData();
                            ClosePagesRetainBottom();
                        }
                        else
                        {
                            Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// errorCode 0 means success: colliders are refreshed and the page closes if a close was
        /// asked for; on any other code the page stays open.
        /// </summary>
        private void ChangeSkillCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                RefreshSkillCellClickEvent();
                if (isCanClose)
                {
                    Close();
                }
            }
        }

        public override void OnCoverPageRemove(UIPage coverPage)
        {
            base.OnCoverPageRemove(coverPage);
            // Points are re-read after the buy page closes; after the formation page the page is
            // shown again and its panel rebuilt.
            if (coverPage.Name == "Skill/BuySkillPointPage")
            {
                RefreshSkillPoint();
            }
            if (coverPage.name == "ZhenRong/ZhenRongMainPage")
            {
                this.gameObject.SetActive(true);
                RefreshShowType();
            }
        }

        /// <summary>
        /// Set only by the two close handlers, so ChangeSkillPos closes the page only after a close
        /// click.
        /// </summary>
        bool isCanClose = false;
        /// <summary>
        /// Picks a full close over a single-page close in ChangeSkillPos.
        /// </summary>
        bool isAllClose = false;
        /// <summary>
        /// Flat skill index for terminate then active skills; reset to 0 on hero change.
        /// </summary>
        private int m_ShowSkillIndex;

        /// <summary>
        /// Outside the replacement view the page closes at once; inside it the close goes through
        /// ChangeSkillPos.
        /// </summary>
        public void OnClickClose()
        {
            isAllClose = false;
            if (m_ShowType == ShowType.SKILLREPLACE)
            {
                isCanClose = true;
                ChangeSkillPos();
            }
            else
            {
                Close();
            }
        }

        public override void DoClose()
        {
            // Stops the skill point timer so it no longer calls into this page.
            base.DoClose();
            if (timerId != 0)
            {
                TimerFactory.GetInstance().Remove(timerId);
            }
        }

        /// <summary>
        /// Also removes the timer when the object is destroyed without a close.
        /// </summary>
        void OnDestroy()
        {
            if (timerId != 0)
            {
                TimerFactory.GetInstance().Remove(timerId);
            }
        }

        /// <summary>
        /// Like OnClickClose but closes every page except the bottom one, after resetting the
        /// open-page data.
        /// </summary>
        public void OnCickAllClose()
        {
            isAllClose = true;
            if (m_ShowType == ShowType.SKILLREPLACE)
            {
                isCanClose = true;
                ChangeSkillPos();
            }
            else
            {
                UIPageNeedOpenManager.Instance.ResetData();
                ClosePagesRetainBottom();
            }
        }

        public override void OnCoverPageOpen(UIPage coverPage)
        {
            base.OnCoverPageOpen(coverPage);
        }
        

        #endregion

        #region 技能升一级特效
        /// <summary>
        /// 技能升级特效
        /// </summary>
        public void ShowUpEffect()
        {
            foreach (KeyValuePair<int, SkillCell> skilltemp in m_Skills)
            {
                if (skilltemp.Key == m_showSkill.Id)
                {
                    skilltemp.Value.UpSkillEffect();
                }
            }
        }
        #endregion
    }
}
