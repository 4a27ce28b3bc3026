/*
 * Shows the player's heroes as a scrollable, career-filtered grid of cells in one of three modes:
 * picking a battle team for a copy, a plain roster view, or changing the captain. DoOpen reads the
 * mode and an optional guide hero from the page options and builds the top bar. Init then shows
 * that mode's lower panel and calls CreatHeroInfo, which filters, sorts and reorders the hero ids
 * before CreatHeroCell builds the cells. In battle mode m_Team maps slot indexes to hero ids;
 * IsAddPlaceData and DeletePlaceData edit it, and ReFreshUIData redraws the slots and the power
 * total. When ZhenRongMainPage covers this page, the page hides; when it is removed, this page
 * either closes too or rebuilds the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CysaVel.UI
{
    public class AllHeroShowPage : UIPage
    {
        /// <summary>
        /// Number of cells CreatHeroCell builds at once and animates; cells from this index onward
        /// are built later by DelayLoad.
        /// </summary>
        private const int MAX_INIT_NUM = 8;
        /// <summary>
        /// DelayLoad builds this many cells, then yields to the next frame, so long lists are built
        /// across several frames.
        /// </summary>
        private const int GROUP_LOAD_NUM = 2;
        //英雄cell
        public UIGrid m_HeroGrid;
        public UIScrollView m_Scroll;

        public GameObject m_BattleUnder;
        public GameObject m_ChangeLeaderUnder;
        public GameObject m_toggle;
        public UITab m_tab;
        public GameObject m_BattleBtn;

        //战斗界面移动位置
        public List<ZhenRongBattleCell> m_BattlePlace;   //原始站位

        //挑战界面左侧
        public UILabel m_FightLb;

        public UILabel m_ChangeLeaderFightLb;
        public ZhenRongBattleCell m_LeaderPlace;

        /// <summary>
        /// Battle team being edited: slot index (0 is the captain slot checked by TeamIsCanBattle)
        /// to hero id. It starts as a copy of CurPlayerTeam and is redrawn into m_BattlePlace by
        /// ReFreshUIData.
        /// </summary>
        public Dictionary<int, int> m_Team = new Dictionary<int, int>();

        //右侧
        private Dictionary<int, HeroShowCell> m_HeroInfoDic = new Dictionary<int, HeroShowCell>();

        /// <summary>
        /// Set from the "type" option in DoOpen; if no options are given it keeps whatever value it
        /// already had.
        /// </summary>
        private HeroPageType m_Type;
        /// <summary>
        /// Every cell in the grid in creation order, the locked separator cell included; StarAmi
        /// and OpenHeroCell walk it.
        /// </summary>
        private List<GameObject> lists = new List<GameObject>();
        public GameObject m_Lock;
        /// <summary>
        /// Stays true until the single locked separator cell has been placed in the current list
        /// build.
        /// </summary>
        private bool isTitle = true;

        public List<int> m_ShowHeros;
        public UIScrollView m_scr;
        /// <summary>
        /// Career filter last passed to CreatHeroInfo (0 means all careers); reused to rebuild the
        /// same list when returning from ZhenRongMainPage.
        /// </summary>
        public int m_showHerotype;
        private GameObject m_topbar;

        private int m_CopyId;
        private int m_CaptainId;
        private int m_ToheroID;
        /// <summary>
        /// Hero to pin to the front of the list: 0 means none, and -1 means the player's
        /// StarHeroId.
        /// </summary>
        private int m_guideToHero;

        /// <summary>
        /// Build generation counter. Each CreatHeroCell increments it, so a DelayLoad started by an
        /// earlier build sees a different value and stops adding cells to the new grid.
        /// </summary>
        private int m_load_flag;

        public GameObject widget;
        private int count;
        /// <summary>
        /// Name given to the next hero cell, starting at 1; the separator cell does not advance it.
        /// </summary>
        private int index;

        protected override void DoOpen()
        {
            base.DoOpen();
            m_ToheroID = 0;
            PageIsDone = false;
            // The guide hero id is read once and the shared guide data released, so a later open
            // without a guide leaves the previous m_guideToHero in place.
            if (UIPageNeedOpenManager.Instance.GuideOpionStrings.ContainsKey("heroid"))
            {
                m_guideToHero = int.Parse(UIPageNeedOpenManager.Instance.GuideOpionStrings["heroid"]);
                UIPageNeedOpenManager.Instance.ReleaseGuidPageData();
            }
            if (m_options.Count != 0)
            {
                // Type 1 is the battle mode and also requires a "copyId" option; int.Parse throws
                // if either value is missing or not numeric.
                if (int.Parse(m_options["type"]) == 1)
                {
                    m_Type = HeroPageType.Battle;
                    m_CopyId = int.Parse(m_options["copyId"]);
                }

                if (int.Parse(m_options["type"]) == 2)
                {
                    m_Type = HeroPageType.ZhenRong;
                }
                if (int.Parse(m_options["type"]) == 3)
                {
                    m_Type = HeroPageType.ChangeLeader;
                }
            }
            CreatTop();
            Init();
        }

        private void CreatTop()
        {
            // The previous bar is destroyed first because CreatTop also runs every time a covering
            // page is removed, and the bars would otherwise stack.
            if (m_topbar != null)
            {
                GameObject.DestroyImmediate(m_topbar);
            }
            GameObject bar = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
            PageTopBar barCell = bar.GetComponent<PageTopBar>();
            barCell.Init("xinbanfengyunzhi_img_zhengrong", this, Close, ClosePagesRetainBottom);
            UITools.AddChild(bar, widget);
            barCell.SetAnchorByParent();
            m_topbar = bar;
        }

        protected override void DoShow()
        {
            base.DoShow();
            GoNeedUpPage();
        }

        private void GoNeedUpPage()
        {
            // The hero id falls back from the "heroid" option to the first owned hero, then to the
            // first id of all heroes.
            if (m_options.ContainsKey("NeedUpType"))
            {
                int id = 0;
                if (m_options.ContainsKey("heroid"))
                {
                    id = int.Parse(m_options["heroid"]);
                }
                else if (HeroManager.Instance.GetHeros().Count != 0)
                {
                    id = HeroManager.Instance.GetHeros()[0].Id;
                }
                else
                {
                    id = HeroManager.Instance.GetAllHerosId()[0];
                }

                string strType = m_options["NeedUpType"];
                // The key is removed and the options saved before opening the page, so the next
                // DoShow does not open ZhenRongMainPage again.
                m_options.Remove("NeedUpType");
                this.SaveOptString();

                ZhenRongMainPage page = UIPageManager.Instance.OpenPage("ZhenRong/ZhenRongMainPage", "heroid=" + id, true) as ZhenRongMainPage;
                // Each recognised code switches the new page from toggle 0 to another tab: "1" to
                // 1, "6" to 2, "5" to 3, "7" to 4, while "8" keeps toggle 0. Any other code leaves
                // the page's toggles untouched.
                switch (strType)
                {
                    case ("1"):
                        page.m_zhenRongToggle[0].value = false;
                        page.m_zhenRongToggle[1].value = true;
                        break;
                    case ("5"):
                        page.m_zhenRongToggle[0].value = false;
                        page.m_zhenRongToggle[3].value = true;
                        break;
                    case ("6"):
                        page.m_zhenRongToggle[0].value = false;
                        page.m_zhenRongToggle[2].value = true;
                        break;
                    case ("7"):
                        page.m_zhenRongToggle[0].value = false;
                        page.m_zhenRongToggle[4].value = true;
                        break;
                    case ("8"):
                        page.m_zhenRongToggle[0].value = true;
                        break;
                }
            }
        }

        private void Init()
        {
            // Every mode lists all careers first; SetToggle then sets the tab to 0, which matches
            // that list.
            switch (m_Type)
            {
                case HeroPageType.Battle:
                    ShowBattlePage();
                    CreatHeroInfo((DictCareerEnum)0);
                    break;

                case HeroPageType.ZhenRong:
                    ShowZhenRongPage();
                    CreatHeroInfo((DictCareerEnum)0);
                    break;
                case HeroPageType.ChangeLeader:
                    ShowChangeLeaderPage();
                    CreatHeroInfo((DictCareerEnum)0);
                    break;
            }
            SetToggle();
        }

        #region 更换队长

        private void ShowChangeLeaderPage()
        {
            m_BattleBtn.gameObject.SetActive(true);
            m_ChangeLeaderUnder.gameObject.SetActive(true);
            m_BattleUnder.gameObject.SetActive(false);
            InitLeaderInfo();
        }

        private void InitLeaderInfo()
        {
            m_ChangeLeaderFightLb.text = UserManager.Instance.CurPlayer.FubenFightPower.ToString();
            m_LeaderPlace.Init(0, UserManager.Instance.CurPlayer.FuebnCaptainHeroId);
            // m_CaptainId holds the pending captain choice; RefreshCaptain changes it, and
            // ChangeTeamLeaderInfo compares it with the stored captain.
            m_CaptainId = UserManager.Instance.CurPlayer.FuebnCaptainHeroId;
        }

        public void RefreshCaptain(int id)
        {
            m_CaptainId = id;
            m_LeaderPlace.Init(0, id);
        }

        #endregion 更换队长

        #region AllHeroShowBattle

        private void ShowBattlePage()
        {
            m_BattleBtn.gameObject.SetActive(true);
            m_BattleUnder.gameObject.SetActive(true);
            m_ChangeLeaderUnder.gameObject.SetActive(false);
            SaveTeamData();
            ReFreshUIData();
        }

        /// <summary>
        /// 对展示阵容的保存
        /// </summary>
        private void SaveTeamData()
        {
            m_Team.Clear();
            foreach (int i in UserManager.Instance.CurPlayerTeam.Keys)
            {
                // Copying the entries means edits to m_Team do not touch CurPlayerTeam until the
                // battle starts.
                m_Team.Add(i, UserManager.Instance.CurPlayerTeam[i]);
            }
        }

        #endregion AllHeroShowBattle

        #region AllHeroShowZhenRong

        private void ShowZhenRongPage()
        {
            m_BattleBtn.gameObject.SetActive(false);
            m_BattleUnder.gameObject.SetActive(false);
            m_ChangeLeaderUnder.gameObject.SetActive(false);
        }
        #endregion AllHeroShowZhenRong

        #region 展示界面，通用规则UI处理

        private void SetToggle()
        {
            if (m_tab != null)
            {
                m_tab.Init(0, TabChange);
            }
        }

        /// <summary>
        /// 刷新UI
        /// </summary>
        private void ReFreshUIData()
        {
            // Empty slots are initialised with id -1 and add nothing to the total. For example,
            // with three places and a team of {0: A, 2: B}, place 1 gets -1 and the label shows
            // A's plus B's base fight power.
            int power = 0;
            for (int i = 0; i < m_BattlePlace.Count; i++)
            {
                int id = -1;
                if (m_Team.ContainsKey(i))
                {
                    id = m_Team[i];
                    power += HeroManager.Instance.GetHero(id).FightPower.BaseValue;
                }
                m_BattlePlace[i].Init(i, id);
            }
            m_FightLb.text = power.ToString();
        }

        #endregion 展示界面，通用规则UI处理

        #region 通用规则，展示界面remu cell刷新

        /// <summary>
        /// 添加，取下 remu cell
        /// </summary>
        public int IsAddPlaceData(int heroID)
        {
            // Result codes: 1 means the hero was put in the first free place, 3 means it was taken
            // out of the team, and 2 means nothing changed because every place already holds a
            // hero.
            int add = 2;
            if (m_Team.ContainsValue(heroID))
            {
                //处于移除状态
                foreach (int key in m_Team.Keys)
                {
                    if (m_Team[key] == heroID)
                    {
                        // The loop breaks right after the removal because removing from m_Team
                        // while enumerating its keys would make the next step of the enumeration
                        // throw.
                        DeletePlaceData(key);
                        add = 3;
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_BattlePlace.Count; i++)
                {
                    // A free place is judged by the place cell's m_HeroId rather than by m_Team,
                    // so the new hero goes into the lowest-index place whose cell shows no hero.
                    if (m_BattlePlace[i].m_HeroId <= 0)
                    {
                        m_BattlePlace[i].m_HeroId = heroID;
                        m_Team.Add(i, heroID);
                        add = 1;
                        break;
                    }
                }
            }
            if (add != 2)
            {
                ReFreshUIData();
            }
            return add;
        }

        public void DeletePlaceData(int placeID)
        {
            // placeID must be a key of m_Team, or the indexer throws KeyNotFoundException.
            int heroId = m_Team[placeID];
            m_Team.Remove(placeID);
            // The hero's cell exists only if it is in the current career filter, so the lookup
            // guards the call.
            if (m_HeroInfoDic.ContainsKey(heroId))
            {
                m_HeroInfoDic[heroId].MineHero();
            }
            ReFreshUIData();
        }

        #endregion 通用规则，展示界面remu cell刷新

        #region 神器 英雄 tab

        /// <summary>
        /// 切换职业，重新生成英雄展示
        /// </summary>
        public bool TabChange(int index)
        {
            bool b = false;
            // Tab indexes 0 to 4 map to all, Attacker, Tanker, Supporter and Controller; any other
            // index rebuilds nothing and returns false.
            switch (index)
            {
                case (0):
                    CreatHeroInfo((DictCareerEnum)0);
                    return true;
                case (1):
                    CreatHeroInfo(DictCareerEnum.Attacker);
                    return true;
                case (2):
                    CreatHeroInfo(DictCareerEnum.Tanker);
                    return true;
                case (3):
                    CreatHeroInfo(DictCareerEnum.Supporter);
                    return true;
                case (4):
                    CreatHeroInfo(DictCareerEnum.Controller);
                    return true;
            }
            return b;
        }

        public void ShowAllHero(UIToggle toggle)
        {
            CreatHeroInfo((DictCareerEnum)0);
        }

        public void ShowTankerHero(UIToggle toggle)
        {
            CreatHeroInfo(DictCareerEnum.Tanker);
        }

        public void ShowAttackerHero(UIToggle toggle)
        {
            CreatHeroInfo(DictCareerEnum.Attacker);
        }

        public void ShowSupporterHero(UIToggle toggle)
        {
            CreatHeroInfo(DictCareerEnum.Supporter);
        }

        public void ShowControllerHero(UIToggle toggle)
        {
            CreatHeroInfo(DictCareerEnum.Controller);
        }

        #endregion 神器 英雄 tab

        #region 右侧职业信息按钮

        private void CreatHeroInfo(DictCareerEnum type)
        {
            // PageIsDone stays false until the last cell's entry tween finishes in HeroShowIsOver.
            PageIsDone = false;
            m_showHerotype = (int)type;
            m_ShowHeros = new List<int>();
            if (type == (DictCareerEnum)0)
            {
                foreach (int id in HeroManager.Instance.GetAllHerosId())
                {
                    m_ShowHeros.Add(id);
                }
            }
            else
            {
                foreach (int id in HeroManager.Instance.GetAllHerosId())
                {
                    DictHero.Model model = Hero.GetModel(id);
                    // A hero is kept only if its model's careerId equals the filter's numeric
                    // value; filter 0 keeps every id.
                    if (model.careerId == (int)type)
                    {
                        m_ShowHeros.Add(id);
                    }
                }
            }

            // The roster mode uses the ZHENRONG sort order, and both team modes use the BATTLE
            // order.
            switch (m_Type)
            {
                case HeroPageType.ZhenRong:
                    m_ShowHeros = UICommon.SortHero(m_ShowHeros, UICommon.SortType.ZHENRONG, DictClassEnum.Fuben);
                    break;

                case HeroPageType.Battle:
                case HeroPageType.ChangeLeader:
                    m_ShowHeros = UICommon.SortHero(m_ShowHeros, UICommon.SortType.BATTLE, DictClassEnum.Fuben);
                    break;
            }
            if (m_guideToHero != 0)
            {
                int moveID = m_guideToHero;
                if (m_guideToHero == -1)
                {
                    moveID = UserManager.Instance.CurPlayer.StarHeroId;
                }
                // The guide hero is moved to index 0 so it lands among the first cells built. If
                // the hero is filtered out of the list, only a warning is logged.
                if (m_ShowHeros.Contains(moveID))
                {
                    m_ShowHeros.Remove(moveID);
                    m_ShowHeros.Insert(0, moveID);
                }
                else
                {
                    LogFact.Inst().LogWarning("guide no find" + m_guideToHero);
                }
            }
            CreatHeroCell();
        }

        private void CreatHeroCell()
        {
            // The old cells, lookup, list and counters are reset, and the generation is bumped
            // before building, so any DelayLoad still running from the previous build stops.
            CleanGrid();
            m_HeroInfoDic.Clear();
            lists.Clear();
            isTitle = true;
            index = 1;
            count = 0;
            this.m_load_flag++;
            for (int i = 0; i < m_ShowHeros.Count; i++)
            {
                if (i >= MAX_INIT_NUM)
                {
                    break;
                }
                DelCreatHeroCell(m_ShowHeros[i], i);
            }
            m_HeroGrid.enabled = true;
            m_HeroGrid.Reposition();
            m_scr.enabled = true;
            m_scr.ResetPosition();
            UITools.UpdateDepeth(m_HeroGrid.gameObject);
            // StarAmi waits 0.2 s before tweening, while DelayLoad starts with the hero at index
            // MAX_INIT_NUM (8) and continues from there.
            StartCoroutine(StarAmi());

            StartCoroutine(DelayLoad(this.m_load_flag, MAX_INIT_NUM, index));
        }

        private void DelCreatHeroCell(int heroId, int count, bool isneedAni = true)
        {
            // The first hero that is not owned and whose summon cost exceeds the goods held gets a
            // locked separator cell placed in front of it. Because isTitle then turns false, the
            // whole list gets at most one separator.
            if (isTitle && !HeroManager.Instance.IsOwnHero(heroId) && HeroManager.Instance.GetHero(heroId).SummonGoodsNum > GoodsManager.Instance.GetGoodsNum(HeroManager.Instance.GetHero(heroId).SummonGoodsId))
            {
                GameObject lock1 = UITools.CreatObj("UI/Pages/ZhenRong/HeroShowCell");
                UITools.AddChild(lock1, m_HeroGrid.gameObject);
                lock1.GetComponent<HeroShowCell>().Init(heroId, m_Type, true);
                lists.Add(lock1.gameObject);

                isTitle = false;
                if (!isneedAni)
                {
                    // Cells built after the entry animation are placed directly at their final
                    // tween position, x = cellWidth times the list index and y = -450.
                    lock1.gameObject.transform.localPosition = new Vector3(m_HeroGrid.cellWidth * count, -450);
                }
            }
            GameObject cell = UITools.CreatObj("UI/Pages/ZhenRong/HeroShowCell");
            UITools.AddChild(cell, m_HeroGrid.gameObject);
            cell.GetComponent<HeroShowCell>().Init(heroId, m_Type, false);
            m_HeroInfoDic.Add(heroId, cell.GetComponent<HeroShowCell>());
            lists.Add(cell.gameObject);
            if (!isneedAni)
            {
                if (isTitle)
                {
                    cell.gameObject.transform.localPosition = new Vector3(m_HeroGrid.cellWidth * count, -450);
                }
                else
                {
                    // After the separator, every hero sits one slot further right. For example,
                    // the hero at list index 10 goes to x = 11 × cellWidth.
                    cell.gameObject.transform.localPosition = new Vector3(m_HeroGrid.cellWidth * (count + 1), -450);
                }
            }

            cell.name = index.ToString();
            index++;
        }

        private IEnumerator DelayLoad(int loadFlag, int loadIndex, int backpackCount)
        {
            bool bExit = false;
            int loadCount = 0;
            for (int i = loadIndex; i < m_ShowHeros.Count; i++)
            {
                // Returning early on a stale generation keeps an old coroutine from adding cells
                // to a rebuilt grid.
                if (loadFlag != this.m_load_flag)
                {
                    bExit = true;
                    break;
                }
                DelCreatHeroCell(m_ShowHeros[i], i, false);
                if (loadCount < AllHeroShowPage.GROUP_LOAD_NUM)
                {
                    loadCount++;
                }
                if (loadCount >= AllHeroShowPage.GROUP_LOAD_NUM)
                {
                    loadCount = 0;
                    // Yielding a plain value resumes the coroutine on the next frame. With
                    // GROUP_LOAD_NUM 2, heroes 8 and 9 are built in one frame and 10 and 11 in the
                    // next.
                    yield return i;
                }
            }
            // Depths are only recalculated when the whole list was built by this generation.
            if (!bExit)
            {
                UITools.UpdateDepeth(this.m_HeroGrid.gameObject);
            }
            yield return 0;
        }

        public void OpenHeroCell(int heroId)
        {
            foreach (GameObject cell in lists)
            {
                HeroShowCell script = cell.GetComponent<HeroShowCell>();
                // Matching uses every entry of lists, so the separator cell for that hero is
                // clicked too.
                if (script.HeroId == heroId)
                {
                    script.OnClickHero();
                }
            }
        }

        /// <summary>
        /// 滚动条入场
        /// </summary>
        private IEnumerator StarAmi()
        {
            yield return new WaitForSeconds(0.2f);
            float del = 0;
            float x = 0;
            // Only the cells present after the 0.2 s wait are tweened. The nth cell (n from 0)
            // moves from (n × cellWidth, 0) down to y = -450 after a delay of n × 0.05 s.
            foreach (GameObject cell in lists)
            {
                SetAni(cell.gameObject, del, x);
                x += m_HeroGrid.cellWidth;
                del++;
            }
        }

        /// <summary>
        /// cell出场
        /// </summary>
        private void SetAni(GameObject cell, float del, float x)
        {
            TweenPosition pAni = cell.AddComponent<TweenPosition>();
            pAni.duration = 0.2f;
            pAni.style = UITweener.Style.Once;
            pAni.method = UITweener.Method.EaseOut;
            pAni.from = new Vector3(x, 0, 0);
            pAni.to = new Vector3(x, -450, 0);
            pAni.delay = del * 0.05f;
            pAni.PlayForward();
            // Only the last entry in lists registers HeroShowIsOver; if the list is empty, no
            // tween runs and PageIsDone stays false.
            if (del >= lists.Count - 1)
            {
                pAni.AddOnFinished(HeroShowIsOver);
            }
        }

        private void HeroShowIsOver()
        {
            PageIsDone = true;
        }

        #endregion 右侧职业信息按钮

        private void CleanGrid()
        {
            // DestroyImmediate removes the children at once, so the new cells are not positioned
            // alongside old ones in the same frame.
            foreach (Transform cell in m_HeroGrid.GetChildList())
            {
                GameObject.DestroyImmediate(cell.gameObject);
            }
        }

        #region UI按钮

        public void OnClickBattle()
        {
            // In captain-change mode the button swaps the captain instead of starting a battle.
            if (m_Type == HeroPageType.ChangeLeader)
            {
                ChangeTeamLeaderInfo();
                return;
            }
            if (TeamIsCanBattle())
            {
                // The battle starts only when slot 0 is filled and the manager reports m_Team as
                // the same team as the stored one.
                if (UserManager.Instance.IsSameFubenTeam(m_Team))
                {
                    EnterBattle();
                }
            }
        }

        private bool TeamIsCanBattle()
        {
            bool b = true;
            if (!m_Team.ContainsKey(0))
            {
                b = false;
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "NoneCaptain"));
            }
            return b;
        }

        private void CallBackChangeTeam(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                EnterBattle();
            }
        }

        private void EnterBattle()
        {
            FubenManager.Instance.FightCopy(m_CopyId, null);
        }

        #endregion UI按钮

        #region 返回到这个界面

        public override void OnCoverPageOpen(UIPage coverPage)
        {
            if (coverPage.Name == "ZhenRong/ZhenRongMainPage")
            {
                this.gameObject.SetActive(false);
            }
        }

        public override void OnCoverPageRemove(UIPage coverPage)
        {
            base.OnCoverPageRemove(coverPage);
            // The page was hidden by OnCoverPageOpen, so it is shown again here and its top bar
            // rebuilt.
            this.gameObject.SetActive(true);
            CreatTop();
            ZhenRongMainPage page = coverPage as ZhenRongMainPage;
            if (page == null)
            {
                return;
            }
            switch (page.m_CloseType)
            {
                // ALLCLOSE closes this page too, and BACK rebuilds the list with the same career
                // filter so it reflects any changes made on the covering page.
                case ZhenRongMainPage.CloseType.ALLCLOSE:
                    Close();
                    break;

                case ZhenRongMainPage.CloseType.BACK:
                    CreatHeroInfo((DictCareerEnum)m_showHerotype);
                    break;
            }
        }

        #endregion 返回到这个界面

        #region 更换队长

        private void ChangeTeamLeaderInfo()
        {
            // The new captain and the old one swap places: the slot that held the new captain gets
            // the old captain, and the captain index gets the new one. For example, from {0: A, 1:
            // B}, choosing B gives {0: B, 1: A} when CaptainIndex is 0. If the new captain is in
            // no slot, place stays 0. The swap is written into the dictionary obtained from
            // FubenTeam.
            if (UserManager.Instance.CurPlayer.FuebnCaptainHeroId != m_CaptainId)
            {
                int lastId = UserManager.Instance.CurPlayer.FuebnCaptainHeroId;
                int place = 0;
                Dictionary<int, int> team = UserManager.Instance.CurPlayer.FubenTeam;
                foreach (KeyValuePair<int, int> kv in team)
                {
                    if (kv.Value == m_CaptainId)
                    {
                        place = kv.Key;
                    }
                }
                team[place] = lastId;
                team[TeamInfo.CaptainIndex] = m_CaptainId;
            }
        }

        public void ChangeLeaderCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "changeLeaderSucceed"));
            }
        }

        #endregion 更换队长

        #region 国家 根据国家分

        public void OnClcikZhenfa()//战术布局
        {
            // Both the WAR_TEAM and POSITION modules must pass the unlock check before the title
            // page opens.
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.WAR_TEAM) && ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.POSITION))
            {
                UIPageManager.Instance.OpenPage("Title/TitlePage", "type=1", true);
            }
        }

        public void OnClickjunjie()//军阶进阶
        {
            // Both the WAR_TEAM and GRADE modules must pass the unlock check before the title page
            // opens.
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.WAR_TEAM) && ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.GRADE))
            {
                TitlePage.CreatTitlePage();
            }
        }

        public void OnClickHeros()
        {
            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("common", "noModule"));
        }

        #endregion 国家 根据国家分
    }
}
