/*
 * Hero formation page. DoOpen reads the page type and extra parameters from the options, creates
 * the matching UIBattleShowBase strategy and the top bar, and then calls the strategy's BaseInit.
 * BaseInit calls Init, which copies the saved team into m_Team, draws the slots and sets up the
 * career tabs. m_Team maps slot index to hero id; adding, removing, swapping and leader rotation
 * all change it before ReFreshUIData redraws the slots and the power total. The hero list builds
 * its first cells at once and the rest a few per frame, and a load counter cancels loads from
 * older rebuilds. The battle button checks the captain slots, the battle state and empty slots
 * before handing over to the strategy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    #region Togglecallback

    public class UIBattleShowHero : UIPage
    {
        /// <summary>
        /// Static, to hold the callback across the asynchronous team-death request; cleared after
        /// the response whether it succeeded or not.
        /// </summary>
        static private UIBattleShowBase.InitCallBack m_SercallBack;
        /// <summary>
        /// Strategy chosen by m_Type; every type-specific read, cell build and submit goes through
        /// it.
        /// </summary>
        private UIBattleShowBase dm_PageTypeBase;

        // card总显示数
        public const int MAX_INIT_NUM = 8;
        // card一帧加载数
        public const int GROUP_LOAD_NUM = 2;

        //项目1：界面中Hero显示列表：

        // 用于显示card的grid
        public UIGrid m_HeroGrid;

        // 用于显示card的Scroll View，作用于card显示列表区域
        public UIScrollView m_Scroll;

        //项目2：界面中队伍布局包含区域
        public GameObject m_BattleUnder; // 布阵区域
        public GameObject m_ZhenRongUnder; // 灵兽区域（暂时隐藏）
        public GameObject m_ChangeLeaderUnder; // 更换队长区域

        // 总队伍Tab（布阵，正容，更换队长）
        public UITab m_tab;

        // 布阵按钮
        public GameObject m_BattleBtn;
        // 总战斗力Label
        public UILabel m_FightLb;
        // 更换队长战斗力Label
        public UILabel m_ChangeLeaderFightLb;

        // 布阵队伍
        public ZhenRongBattleCell m_LeaderPlace;

        // 布阵队伍清单
        public List<ZhenRongBattleCell> m_BattlePlace;

        /// <summary>
        /// Blocks input during the leader rotation animation; hidden at DoOpen and by
        /// EndChangeTeamAni.
        /// </summary>
        public GameObject m_Lock;
        // 界面类型（布阵 竞技场 竞技场 破阵 ...）
        public HeroPageType m_Type;

        /// <summary>
        /// Ordered hero ids for the current tab: written by the strategy, reordered for the guide
        /// hero, and read by both the first batch of cells and DelayLoad.
        /// </summary>
        public List<Int32> m_ShowHeros;

        // 英雄表
        public Dictionary<Int32, HeroShowCell> m_HeroInfoDic = new Dictionary<Int32, HeroShowCell>();
        // 队伍信息
        public Dictionary<Int32, Int32> m_Team = new Dictionary<Int32, Int32>();

        // 该界面用的scrollview
        public UIScrollView m_scr;

        /// <summary>
        /// Set only for the Battle page type.
        /// </summary>
        public Int32 m_CopyId;

        private Int32 m_CaptainId;

        public GameObject m_BattleBtnEffect;

        public Int64 m_HeroId;

        public Int32 m_MonsterId;

        /// <summary>
        /// True when options name a hero target and false when they name a monster; if both are
        /// given, the monster is parsed last and wins.
        /// </summary>
        public bool m_IsBreakThroughPlayer;
        /// <summary>
        /// 0 means no guide target, and -1 means the player's star hero; the value is kept, so
        /// every tab rebuild moves the hero to the front.
        /// </summary>
        private Int32 m_guideToHero;
        /// <summary>
        /// Bumped on each list rebuild; a running DelayLoad whose captured value no longer matches
        /// stops loading.
        /// </summary>
        public Int32 m_load_flag;

        //队伍人数
        public GameObject m_changeTeamCountGm;

        // 创建各个界面（通用界面的基类）
        private void CreatTypeBase()
        {
            // Arena and ArenaFirst share one strategy class and tell themselves apart by m_Type at
            // submit time. A type not listed here keeps whatever strategy the page already had.
            switch (m_Type)
            {
                case HeroPageType.Battle:
                    dm_PageTypeBase = new UIBattleShowFubenBattle();
                    break;
                case HeroPageType.MMOLeader:
                    dm_PageTypeBase = new UIBattleShowMMOChangeTeam();
                    break;
                case HeroPageType.ArenaFirst:
                    dm_PageTypeBase = new UIBattleShowArena();
                    break;
                case HeroPageType.Arena:
                    dm_PageTypeBase = new UIBattleShowArena();
                    break;
                case HeroPageType.BreakThrough:
                    dm_PageTypeBase = new UIBattleShowBreakThrough();
                    break;
                case HeroPageType.DragonTreasure:
                    dm_PageTypeBase = new UIBattleShowDragonTreasure();
                    break;
                case HeroPageType.Kuafu:
                    dm_PageTypeBase = new VelneRo.UI.UIBattleShowKuafu();
                    break;
            }
            
            // The strategy reads and writes this page's public fields, such as m_ShowHeros, m_Team
            // and m_HeroGrid, through this reference.
            dm_PageTypeBase.m_BattleshowModel = this.gameObject.GetComponent<UIBattleShowHero>();
        }

        // 创建Page TopBar
        private void CreatTop()
        {
            GameObject topBarGo = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
            PageTopBar topBar = topBarGo.GetComponent<PageTopBar>();
            // The two delegates wire the top bar's buttons to Close and to ClosePagesRetainBottom.
            topBar.Init("xinbanfengyunzhi_img_zhengrong", this, delegate() { Close(); }, delegate() { ClosePagesRetainBottom(); });
            UITools.AddChild(topBarGo, this.widget);
            topBar.SetAnchorByParent();
        }

        /// <summary>
        /// Team-death data is requested first, so the MMO strategy can read
        /// MMOTeamDieManager.TeamInfo when the page opens.
        /// </summary>
        public static void CreatUIBattleShow(UIBattleShowBase.InitCallBack c)
        {
            m_SercallBack = c;
            MMOTeamDieManager.Instance.GetTeamDieInfo(CreatUIBattleShowCallBack);
        }

        static private void CreatUIBattleShowCallBack(int errorCode, object extraObj, object customObj)
        {
            // The callback runs only on errorCode 0; on failure it is dropped without any message.
            if (errorCode == 0)
            {
                if (m_SercallBack != null)
                {
                    m_SercallBack();
                }
            } 
            m_SercallBack = null;
        }

        #region 窗口打开与关闭

        /// <summary>
        /// Also rerun by OnCoverPageRemove, which rebuilds the strategy, top bar, team and list
        /// from scratch.
        /// </summary>
        protected override void DoOpen()
        {
            base.DoOpen();
            PageIsDone = false;
            // The guide hero id is consumed once and then released, so later opens do not pick it
            // up again.
            if (UIPageNeedOpenManager.Instance.GuideOpionStrings.ContainsKey("heroid"))
            {
                m_guideToHero = Int32.Parse(UIPageNeedOpenManager.Instance.GuideOpionStrings["heroid"]);
                UIPageNeedOpenManager.Instance.ReleaseGuidPageData();
            }

            this.m_Lock.gameObject.SetActive(false);
            // When options are present, they must hold a numeric "type". Each check is
            // independent, and an unknown value leaves m_Type unchanged.
            if (m_options.Count != 0)
            {
                if (Int32.Parse(m_options["type"]) == (Int32)HeroPageType.MMOLeader)
                {
                    this.m_Type = HeroPageType.MMOLeader;
                }
                if (Int32.Parse(m_options["type"]) == (Int32)HeroPageType.Battle)
                {
                    this.m_Type = HeroPageType.Battle;
                    m_CopyId = Int32.Parse(m_options["copyId"]);
                }
                if (Int32.Parse(m_options["type"]) == (Int32)HeroPageType.ArenaFirst)
                {
                    this.m_Type = HeroPageType.ArenaFirst;
                }
                if (Int32.Parse(m_options["type"]) == (Int32)HeroPageType.Arena)
                {
                    this.m_Type = HeroPageType.Arena;
                }
                if (Int32.Parse(m_options["type"]) == (Int32)HeroPageType.BreakThrough)
                {
                    this.m_Type = HeroPageType.BreakThrough;
                    if (m_options.ContainsKey("heroid"))
                    {
                        this.m_HeroId = Int64.Parse(m_options["heroid"]);
                        m_IsBreakThroughPlayer = true;
                    }
                    if (m_options.ContainsKey("monsterid"))
                    {
                        this.m_MonsterId = Int32.Parse(m_options["monsterid"]);
                        m_IsBreakThroughPlayer = false;
                    }
                }
                if (Int32.Parse(m_options["type"]) == (Int32)HeroPageType.DragonTreasure)
                {
                    this.m_Type = HeroPageType.DragonTreasure;
                }
				if (Int32.Parse(m_options["type"]) == (Int32)HeroPageType.Kuafu)
				{
					this.m_Type = HeroPageType.Kuafu;
				}

            }
            
            CreatTypeBase();
            CreatTop();
            // Every strategy shown calls Init synchronously here, so the page is fully set up when
            // DoOpen returns.
            dm_PageTypeBase.BaseInit(Init);
        }

        // 窗口成功打开后调用 （音效及动画）
        protected override void DoShow()
        {
            base.DoShow();
        }

        // 窗口显示初始化
        void Init()
        {
            // ShowBattlePage fills m_Team and the slots before SetToggle hands TabChange to the
            // tab at index 0.
            ShowBattlePage();
            SetToggle();
            BattleBtnEffect();
        }

        // 创建出战动态特效
        private void BattleBtnEffect()
        {
            GameObject go = UITools.CreatEffect("kaizhan_effect_tj", 0.0f);
            UITools.AddChildSafe(go, m_BattleBtnEffect);
        }
        #endregion

        #region 布阵（Battle）
        // 战斗按钮页面显示初始化设置
        private void ShowBattlePage()
        {

            m_BattleBtn.gameObject.SetActive(true);
            m_BattleUnder.gameObject.SetActive(true);
            m_ZhenRongUnder.gameObject.SetActive(false);
            m_ChangeLeaderUnder.gameObject.SetActive(false);

            // Saving must come first, because ReFreshUIData reads only m_Team.
            SaveTeamData();
            ReFreshUIData();
        }

        private void SaveTeamData()
		{
			// m_Team is a separate dictionary, so edits on the page do not change the stored team.
			// BaseGetTeamInfo is called once more per key, and the MMO strategy builds a new
			// dictionary on each of those calls.
			m_Team.Clear();
			foreach(var item in dm_PageTypeBase.BaseGetTeamInfo().Keys)
			{
				m_Team.Add(item, dm_PageTypeBase.BaseGetTeamInfo()[item]);
            }
        }

        #endregion

        #region 总队伍Tab

        // 设置几个大标签加底图切换功能
        private void SetToggle()
        {
            // Without a tab, TabChange is never handed over from here, so no hero list is built by
            // Init.
            if (m_tab != null)
            {
                m_tab.Init(0, TabChange);
            }
        }

        /// <summary>
        /// Tab 0 shows all careers through (DictCareerEnum)0, and tabs 1 to 4 map to single
        /// careers. Only indexes 0 to 4 return true.
        /// </summary>
        public Boolean TabChange(int index)
        {
            Boolean isBreak = false;

            switch (index)
            {
                case 0:
                    CreatHeroInfo((DictCareerEnum)0);
                    return true;
                case 1:
                    CreatHeroInfo(DictCareerEnum.Attacker);
                    return true;
                case 2:
                    CreatHeroInfo(DictCareerEnum.Tanker);
                    return true;
                case 3:
                    CreatHeroInfo(DictCareerEnum.Supporter);
                    return true;
                case 4:
                    CreatHeroInfo(DictCareerEnum.Controller);
                    return true;
            }
            return isBreak;
        }
        #endregion

        #region 总队伍
        // 界面阵容刷新 
        private void ReFreshUIData(Boolean isNeedDel=false)
        {
            // Sums the strategy's power for occupied slots: slot 0 at 1200 plus slot 2 at 800
            // shows 2000. Empty slots are initialised with -1.
            Int32 count = 0;

            float del = 0;

            for (Int32 i = 0; i < m_BattlePlace.Count; i++)
            {
                // 传给ZhenRongBattleCell初始化的值
                Int32 heroid = -1;

                if (m_Team.ContainsKey(i))
                {
                    heroid = m_Team[i];
                    count += dm_PageTypeBase.BaseGetPower(heroid);
                }
                // In animated mode, occupied slots fill in slot order, 0.1 s apart, while empty
                // slots clear at once. With slots 1 and 3 occupied, slot 1 fills at 0 s and slot 3
                // at 0.1 s.
                if (isNeedDel)
                {
                    if (heroid != -1)
                    {
                        StartCoroutine(ComePlace(del,i, heroid));
                        del += 0.1f;
                    }
                    else
                    {
                        m_BattlePlace[i].Init(i, heroid);
                    }
                }
                else
                {
                    m_BattlePlace[i].Init(i, heroid);
                }
            }
            m_FightLb.text = count.ToString();
        }

        private IEnumerator ComePlace(float del, int placeId, int heroid)
        {
            yield return new WaitForSeconds(del);
            m_BattlePlace[placeId].Init(placeId, heroid);
            m_BattlePlace[placeId].OpenChangeEffect(true);
        }

        // 点击Card头像，往布阵队伍中传入值
        public Int32 IsAddPlaceData(Int32 heroID)
        {
            Int32 isAdd = (Int32)AddHero.AddBattleFail;

            // 如果包含，那么就在阵容里删除相同的英雄
            if (m_Team.ContainsValue(heroID))
            {
                foreach (var TeamKey in m_Team.Keys)
                {
                    if (m_Team[TeamKey] == heroID)
                    {
                        // The loop breaks right after the removal because the key enumeration
                        // cannot continue once the dictionary has changed.
                        DeletePlaceData(TeamKey);
                        isAdd = (Int32)AddHero.DelFight;
                        break;
                    }
                }

            }
            else
            {
                for (Int32 i = 0; i < m_BattlePlace.Count;i++ )
                {    
                    // Emptiness is read from the slot cell's m_HeroId, which is set at once below
                    // so that it agrees with m_Team before the refresh.
                    if (m_BattlePlace[i].m_HeroId <= 0 && UserManager.Instance.IsTeamPosIsUnLock(i))
                    {
                        // 如果队伍中没有该英雄，数量最大为8个，那么就加入该英雄（将阵容中此英雄的琼信息传入队伍中UIBattleShowHero类的m_Team中）
                        m_BattlePlace[i].m_HeroId = heroID;
                        m_Team.Add(i, heroID);
                        isAdd = (Int32)AddHero.AddFight;
                        m_BattlePlace[i].OpenChangeEffect(true);
                        break;
                    }
                }
                 
            }

            // When no slot is free, nothing changed and the refresh is skipped.
            if (isAdd != (Int32)AddHero.AddBattleFail)
            {
                // 刷新只关于该界面的战斗力
                ReFreshUIData();
            }

            return isAdd;
        }

        // 点击阵容英雄（利用占位表示当前点击的英雄，placeID代表点击的英雄的占位）
        public void DeletePlaceData(Int32 placeID)
        {
            Int32 heroId = m_Team[placeID];

            m_Team.Remove(placeID);

            if (m_HeroInfoDic.ContainsKey(heroId))
            {
                m_HeroInfoDic[heroId].MineHero();
            }

            ReFreshUIData();
        }


        /// <summary>
        /// Dropping a hero back on its own slot removes it. Dropping it on an occupied slot swaps
        /// the two: hero 7 from slot 1 onto hero 9 in slot 3 gives slot 3 = 7 and slot 1 = 9.
        /// Dropping it on an empty slot moves it there.
        /// </summary>
        public void ExChangePlaceData(Int32 curPlaceId, Int32 myPlaceID, Int32 myheroID)
        {
            if (curPlaceId == myPlaceID)
            {
                DeletePlaceData(curPlaceId);
            }
            else
            {

                // 如果滑动到的位置包含
                if (m_Team.ContainsKey(curPlaceId))
                {
                    Int32 oldID = m_Team[curPlaceId];
                    // 交换位置（将原来滑动到的位置的值与自己原位置的值交换）
                    m_Team[curPlaceId] = myheroID;

                    m_Team[myPlaceID] = oldID;
                    
                }
                else
                {
                    // 如果不包含， 滑动到的位置新增该英雄，自己原位置上的数据删除
                    m_Team.Remove(myPlaceID);
                   
                    m_Team[curPlaceId] = myheroID;
                }

                // 刷新数据
                ReFreshUIData();
                m_BattlePlace[curPlaceId].OpenChangeEffect(true);
            }
        }
        #endregion

        #region Hero列表
        /// <summary>
        /// The toggle handlers act only when their toggle is switched on, so the toggle being
        /// switched off does not trigger a second rebuild.
        /// </summary>
        public void ShowAllHero(UIToggle toggle)
        {
            if (toggle.value)
            {
                CreatHeroInfo((DictCareerEnum)0);
            }

        }

        public void ShowTankerHero(UIToggle toggle)
        {
            if (toggle.value)
            {
                CreatHeroInfo(DictCareerEnum.Tanker);
            }
        }

        public void ShowAttackerHero(UIToggle toggle)
        {
            if (toggle.value)
            {
                CreatHeroInfo(DictCareerEnum.Attacker);
            }
        }

        public void ShowSupporterHero(UIToggle toggle)
        {
            if (toggle.value)
            {
                CreatHeroInfo(DictCareerEnum.Supporter);
            }
        }

        public void ShowControllerHero(UIToggle toggle)
        {
            if (toggle.value)
            {
                CreatHeroInfo(DictCareerEnum.Controller);
            }
        }

        // 初始化Hero列表
        private void CreatHeroInfo(DictCareerEnum type)
        {
            // The strategy replaces m_ShowHeros; the guide hero is then moved to index 0, and a
            // warning is logged if the current filter does not contain it.
            dm_PageTypeBase.BaseCreatHeroInfo(type);
            if (m_guideToHero != 0)
            {
                Int32 tempGuideHeroId = m_guideToHero;
                if (m_guideToHero == -1)
                {
                    //表为-1.要求找到主力英雄的引导
                    tempGuideHeroId = (Int32)UserManager.Instance.CurPlayer.StarHeroId;
                }
                if (m_ShowHeros.Contains(tempGuideHeroId))
                {
                    m_ShowHeros.Remove(tempGuideHeroId);
                    m_ShowHeros.Insert(0, tempGuideHeroId);
                }
                else
                {
                    LogFact.Inst().LogWarning("guide no find" + m_guideToHero);
                }
            }
            CreatHeroCell();
        }

        // 创建Card信息
        private void CreatHeroCell()
        {
            PageIsDone = false;
            UITools.CleanParentChlid(this.m_HeroGrid.gameObject);
            m_HeroInfoDic.Clear();
            this.isTitle = true;

            this.indexs = 1;
            this.count = 0;
            // Bumping the flag here cancels any DelayLoad still running from an earlier tab.
            ++m_load_flag;
            lists.Clear();
            for (Int32 i = 0; i < m_ShowHeros.Count; ++i)
            {
                if (i >= MAX_INIT_NUM)
                {
                    break;
                }
                dm_PageTypeBase.BaseCreatCell(m_ShowHeros[i], i);
            }
            m_HeroGrid.enabled = true;
            m_HeroGrid.Reposition();
            m_scr.enabled = true;
            m_scr.ResetPosition();
            UITools.UpdateDepeth(this.m_HeroGrid.gameObject);
            StartCoroutine("StarAmi");
            StartCoroutine(DelayLoad(m_load_flag, MAX_INIT_NUM, indexs));
        }
		
		/// <summary>
		/// Builds the remaining cells from loadIndex on, yielding one frame after every
		/// GROUP_LOAD_NUM cells. With 13 heroes, it builds cells 8 and 9, yields, builds 10 and 11,
		/// yields, then builds 12.
		/// </summary>
		private IEnumerator DelayLoad(int loadFlag, int loadIndex, int backpackCount)
		{
			Boolean bExit = false;
			Int32 loadCount = 0;
			for(int i = loadIndex; i < m_ShowHeros.Count; ++i)
			{
				if(loadFlag != m_load_flag)
				{
					bExit = true;
					break;
				}
				dm_PageTypeBase.BaseCreatCell(m_ShowHeros[i], i, false);
				
				if(loadCount < GROUP_LOAD_NUM)
				{
					++loadCount;
				}
				if(loadCount >= GROUP_LOAD_NUM)
				{
					loadCount = 0;
					yield return i;
				}
			}
			// Depth is updated only when the load ran to the end, not when a newer rebuild
			// cancelled it.
			if(false == bExit)
			{
				UITools.UpdateDepeth(this.m_HeroGrid.gameObject);
			}
			yield return 0;
		}
		
		
		public GameObject widget;
        public Int32 count;

        /// <summary>
        /// After 0.1 s, slides each cell in lists down from y 0 to -450 at its grid x position.
        /// Each cell starts 0.05 s after the previous one. Only strategies whose BaseCreatCell
        /// appends to lists get this animation.
        /// </summary>
        private IEnumerator StarAmi()
        {
            yield return new WaitForSeconds(0.1f);
            float del = 0;
            float x = 0;
            foreach (var cell in lists)
            {
                SetAni(cell.gameObject, del, x);
                x += m_HeroGrid.cellWidth;
                del += 1;
            }
            yield return new WaitForSeconds(0.5f);
        }

        public Int32 indexs;
        public List<GameObject> lists = new List<GameObject>();
        public Boolean isTitle = true;

        /// <summary>
        /// Clicks every listed cell whose HeroId matches; cells not in lists are not searched.
        /// </summary>
        public void OpenHeroCell(Int32 heroId)
        {
            foreach (var item in lists)
            {
                HeroShowCell hsc = item.GetComponent<HeroShowCell>();
                if (hsc.HeroId == heroId)
                {
                    hsc.OnClickHero();
                }
            }
        }

        /// <summary>
        /// The delay is del × 0.05 s, so the fourth cell (del 3) starts after 0.15 s. Only the last
        /// cell gets the finish hook.
        /// </summary>
        private void SetAni(GameObject cell, float del, float x)
        {
            TweenPosition tweenAlpha = cell.AddComponent<TweenPosition>();
            tweenAlpha.duration = 0.2f;
            tweenAlpha.style = UITweener.Style.Once;
            tweenAlpha.method = UITweener.Method.EaseOut;
            tweenAlpha.from = new Vector3(x, 0);
            tweenAlpha.to = new Vector3(x, -450);
            tweenAlpha.delay = del * 0.05f;
            tweenAlpha.PlayForward();
            if (del >= lists.Count - 1)
            {
                tweenAlpha.AddOnFinished(HeroShowIsOver);
            }
        }

        /// <summary>
        /// Marks the page done, after DoOpen and CreatHeroCell had set it to false.
        /// </summary>
        private void HeroShowIsOver()
        {
            m_pageIsDone = true;
        }



        /// <summary>
        /// Slots whose occupants play the leave animation during leader rotation; a slot can appear
        /// twice.
        /// </summary>
        private List<Int32> needAni = new List<Int32>();
        /// <summary>
        /// During rotation, this counts the leave animations scheduled so far and sets their
        /// stagger.
        /// </summary>
        private float del = 1;
        
        #endregion



        #region 出战布阵
        /// <summary>
        /// True only when an unlocked slot is empty and the strategy also reports a hero that could
        /// still fill it.
        /// </summary>
        private Boolean IsHaveLeftHero()
        {
            Boolean isHave = false;
            for (Int32 i = 0; i < m_BattlePlace.Count; i++)
            {
                if (m_BattlePlace[i].m_HeroId <= 0 && UserManager.Instance.IsTeamPosIsUnLock(i))
                {
                    isHave = true;
                    break;
                }
            }
            if (isHave)
            {
                isHave = dm_PageTypeBase.IsHaveLeftHero();
            }
            return isHave;
        }

        // Battle战斗按钮单击事件
        public void OnClickBattle()
        {
            if (TeamIsCanBattle())
            {
                if (!SceneManager.Instance.IsMainPlayerInBattling)
                {
                    if (IsHaveLeftHero())
                    {
                        //为了不严重改变UIBoxMgr.事件的处理这里做了重新的处理
                        BoxManager.intance.CreateTextTipWithTitle(LanguageManager.Instance.GetText("common", "OK"), LanguageManager.Instance.GetText("common", "cancel"), string.Empty, LanguageManager.Instance.GetText("battle", "battleTip"),
                            delegate(bool confirm) 
                            { 
                                if(confirm)
                                {
                                    // The battle state is checked again because it may change
                                    // while the dialog is open.
                                    if(!SceneManager.Instance.IsMainPlayerInBattling)
                                    {
                                        dm_PageTypeBase.BaseOnClickBattle();
                                    }
                                }
                            }
                            );
                    }
                    else
                    {
                        dm_PageTypeBase.BaseOnClickBattle();
                    }
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("battle", "isbattling"));
                }
            }
        }

        /// <summary>
        /// Both checks always run, so both messages can appear together. If the slot at SuiteMaxNum
        /// is filled, the slot at ViceCaptainIndex must be filled too.
        /// </summary>
        private Boolean TeamIsCanBattle()
        {
            Boolean isCan = true;
            if (!m_Team.ContainsKey(TeamInfo.CaptainIndex))
            {
                isCan = false;
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "NoneCaptain"));
            }
            // 判断副将
            if (m_Team.ContainsKey(TeamInfo.SuiteMaxNum) && !m_Team.ContainsKey(TeamInfo.ViceCaptainIndex))
            {
                isCan = false;
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "NoneOtherCaptain"));
            }
            return isCan;
        }
        #endregion

        #region 更换队长
        // 换队长方法
        public void OnClickChangeTeam()
        {
            m_Lock.gameObject.SetActive(true);
            needAni.Clear();
            del = 0;
            for (Int32 i = 0; i < m_BattlePlace.Count - 2; i++)
            {
                Int32 k = i + 2;
                if (!UserManager.Instance.IsTeamPosIsUnLock(i) || !UserManager.Instance.IsTeamPosIsUnLock(k))
                {
                    continue;
                }

                // The MMO strategy reads the slot cells, which still show the team from before
                // this loop, not the m_Team changed by earlier pairs.
                if (dm_PageTypeBase.ChangeTeamBase(i, k))
                {
                    continue;
                }

                Int32 iHeroid = m_Team.ContainsKey(i) ? m_Team[i] : -1;
                Int32 kHeroid = m_Team.ContainsKey(k) ? m_Team[k] : -1;

                if (iHeroid < 0)
                {
                    if (kHeroid > 0)
                    {
                        m_Team.Add(i, kHeroid);
                        m_Team.Remove(k);
                        needAni.Add(k);
                    }
                }
                else
                {

                    if (kHeroid > 0)
                    {
                        m_Team[i] = kHeroid;
                        m_Team[k] = iHeroid;
                        needAni.Add(i);
                        needAni.Add(k);
                    }
                    else
                    {
                        m_Team.Add(k, iHeroid);
                        m_Team.Remove(i);
                        needAni.Add(i);
                    }
                }
            }

            // Sorting staggers the leave animations in slot order.
            needAni.Sort();
            foreach (var a in needAni)
            {
                // StartCoroutine runs GoLeave up to its first yield at once, so each one reads del
                // before the increment: 0 s, then 0.1 s, and so on.
                StartCoroutine(GoLeave(a));
                del++;
            }

            StartCoroutine("EndChangeTeamAni");
        }

        private IEnumerator GoLeave(int id)
        {
            yield return new WaitForSeconds(del * 0.1f);
            m_BattlePlace[id].m_MoveHero.MoveLeave();
        }

        /// <summary>
        /// With 4 leaves scheduled, it waits 0.4 s, refreshes the slots with the staggered fill,
        /// waits (4 − 1) × 0.1 + 0.3 = 0.6 s, and then unlocks.
        /// </summary>
        private IEnumerator EndChangeTeamAni()
        {
            float firstdelTime = del * 0.1f;
            yield return new WaitForSeconds(firstdelTime);
            ReFreshUIData(true);

            float delTime = (del - 1) * 0.1f + 0.2f + 0.1f;
            yield return new WaitForSeconds(delTime);
            m_Lock.gameObject.SetActive(false);
        }
        #endregion

        #region UIOnCoverPageOpen and Remove处理当出现其他界面时
        public override void OnCoverPageOpen(UIPage coverPage)
        {

        }
        public override void OnCoverPageRemove(UIPage coverPage)
        {
            base.OnCoverPageRemove(coverPage);
            // Closing the hero-get page reruns the whole open sequence, so the list and team pick
            // up any new heroes.
            if (coverPage.Name == "ZhenRong/UIGetHeroPage")
            {
                this.DoOpen();
            }
        }

        #endregion
    }

    #endregion
}
