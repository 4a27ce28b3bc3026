/*
 * Lists a hero's help-fight levels as toggle cells in a scroll view beside a detail panel, and
 * moves the selection after each level-up or star change. DoOpen reads the hero id from
 * OptionString, binds the detail panel with a callback and builds one cell per unlocked level.
 * Below LevelMax one extra cell for the next level sits last. The callback rebuilds the cells,
 * then refocuses: a level-up keeps the current selection, and a star change looks for the next
 * cell that can still gain stars. m_currentSelect holds the selected level, and the code treats
 * celllist[level - 1] as that level's cell.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public partial class UIHelpFightLevelUpPage : UIPage
    {
        public UIHelpFightLevelUpDetail m_detail;
        public UIGrid m_grid;
        public UIScrollView m_scrollView;
        public UIWidget m_topAnchor;
        public UIAtlas m_atlas;
        int m_selectLevel;

        List<UIHelpFightLevelInfoCell> celllist;

        private HelpFight m_helpFight;

        /// <summary>
        /// Raised with the selected level after a star change; subscribers are cleared on every
        /// open and close.
        /// </summary>
        public event Void_Int m_onStarChangeCallback;

        // 记录当前选中的level, 以便直接刷新选中的lvlinfocell
        int m_currentSelect;

        /// <summary>
        /// x is the highest and y the lowest local y a cell centre may have before
        /// SetScrollPosition springs the view; set in DoOpen.
        /// </summary>
        private Vector2 border;

        private float contentLength { get { return celllist.Count * 116; } }


        protected override void DoOpen()
        {
            base.DoOpen();
            m_onStarChangeCallback = null;
            CreatTopBarWithMoney();
            //解析界面参数
            int id = 0;
            // GetSides returns the panel edges as left, top, right and bottom, so corners[1] is
            // the top edge and corners[3] the bottom edge.
            Vector3[] corners = m_scrollView.panel.GetSides(m_scrollView.transform);
            // Both edges are pulled in by half a cell, so a whole cell stays visible. With the top
            // at 300, the bottom at -300 and cellHeight 116, border becomes (242, -242).
            border = new Vector2(corners[1].y - m_grid.cellHeight / 2, corners[3].y + m_grid.cellHeight / 2);
            // A non-numeric OptionString logs an error and leaves the page with its top bar only.
            if (!int.TryParse(OptionString, out id))
            {
                LogFact.Inst().LogError("Hero id is wrong: " + OptionString);
                return;
            }

            // The detail panel's callback is what triggers the rebuild and refocus in
            // OnLevelUpOrStarChangeCallback.
            m_detail.Init(id, OnLevelUpOrStarChangeCallback);
            Hero helpFightHero = UserManager.Instance.CurPlayer.GetHero(id);
            if (helpFightHero != null)
            {
                m_helpFight = helpFightHero.HelpFight;
            }
            else
            {
                LogFact.Inst().LogError("Hero id is wrong: " + id);
                m_helpFight = null;
                return;
            }
            // Created only after the hero is found; after an early return it stays null, and
            // DoClose then has nothing to clear.
            celllist = new List<UIHelpFightLevelInfoCell>();
            InitLevelInfoList();
            // 如果有可操作项目 则选中可操作项
            // 否则 检查有选中项没有
            // 没有则选中第一项
            FocusStarChangeCell();
            // The scroll view resets after the cells exist, so the grid starts at its first
            // position.
            m_scrollView.ResetPosition();
        }

        public override void DoClose()
        {
            base.DoClose();
            m_onStarChangeCallback = null;
            // celllist is null when DoOpen returned early.
            if (celllist != null)
            {
                celllist.Clear();
            }
            celllist = null;
        }

        private void CreatTopBarWithMoney()
        {
            //创建大标题
            GameObject topbar = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
            PageTopBar topBar = topbar.GetComponent<PageTopBar>();
            UITools.AddChild(topbar, m_topAnchor.gameObject);
            topBar.Init("zhuzhen_txt_zhuzhenshengji", this, Close, ClosePagesRetainBottom, m_atlas);
            topBar.SetAnchorByParent();

            GameObject topBarwithMoney = UITools.CreatObj("UI/Part/UITopBar/TopBar");
            topBarwithMoney.GetComponent<TopBar>().Init(new List<TopBar.TopType> { TopBar.TopType.MONEY, TopBar.TopType.RUBY }, 20, TopBar.ShowType.NORMAL);
            UITools.AddChildAutoDepth(topBarwithMoney, topBar.m_topbarRoot);
        }

        /// <summary>
        /// 刷新所有levelinfo 显示
        /// 如果已显示的levelinfo个数超过现有level个数 则隐藏超出level数的项
        /// 如果已显示的levelinfo个数没有超过现有level个数 则补全levelinfo个数,并更新level值
        /// 如果现有level不是LevelMax 则在显示状态下更新temp项 
        /// 在未显示状态下更新temp项并显示
        /// </summary>
        private void InitLevelInfoList()
        {
            // Without a hero the list is left untouched; this also covers the early return in
            // DoOpen.
            if (m_helpFight == null)
            {
                return;
            }
            //以已创建cell数>=添加等级数  更新所有cell
            if (celllist.Count >= m_helpFight.Level.LevelInfoList.Count)
            {
                // Reusing cells: each cell with a matching level is shown and refreshed, and any
                // cells after the last level are hidden.
                for (int i = 0; i < celllist.Count; i++)
                {
                    //显示在level对应的cell
                    if (m_helpFight.Level.LevelInfoList.Count > i)
                    {
                        
                        celllist[i].gameObject.SetActive(true);
                        
                        celllist[i].Refresh(m_helpFight.Level.LevelInfoList[i]);
                    }
                    //隐藏level之后的cell
                    else
                    {
                        celllist[i].gameObject.SetActive(false);
                    }
                }
            }
            else //添加缺少的cell
            {
                // On the first open celllist is empty, so the offset equals the level count and
                // one cell is made per level, in order.
                int lvlCellCountOffset = m_helpFight.Level.LevelInfoList.Count - celllist.Count;
                for (int i = 0; i < lvlCellCountOffset; i++)
                {
                    
                    CreateLevelInfoCell(m_helpFight.Level.LevelInfoList[i]);
                }
            }
            //如果level未达到最大Level 则创建下一级的一个待升级cellinfo
            if (m_helpFight.Level.Level < m_helpFight.Level.LevelMax)
            {
                // A hidden cell left over from the reuse loop becomes the next-level cell. With 4
                // cells and 3 levels, cell 3 is hidden above and then shown here with level Level
                // + 1.
                if (m_helpFight.Level.LevelInfoList.Count < celllist.Count)//能复用cell
                {
                    celllist[celllist.Count - 1].gameObject.SetActive(true);
                    celllist[celllist.Count - 1].Refresh(new HelpFightLevelInfo(m_helpFight.Level.Level + 1));
                }
                else//无cell复用
                {
                    // Otherwise a new cell is appended, so the next-level cell is always the last
                    // in celllist.
                    CreateLevelInfoCell(new HelpFightLevelInfo(m_helpFight.Level.Level + 1));
                }
            }

            // The grid is repositioned after cells are shown, hidden or added, so the layout
            // matches their count.
            m_grid.Reposition();
        }

        /// <summary>
        /// Each cell is appended to celllist in creation order, given the click callback, and made
        /// to drag the scroll view.
        /// </summary>
        private void CreateLevelInfoCell(HelpFightLevelInfo levelInfo)
        {
            GameObject cell = UITools.CreatObj("UI/Pages/HelpFight/UIHelpFightLevelInfoCell");
            UITools.AddChild(cell, m_grid.gameObject);
            UIHelpFightLevelInfoCell lvlInfoCell = cell.GetComponent<UIHelpFightLevelInfoCell>();
            lvlInfoCell.Init(levelInfo, OnLevelInfoCellClick, this);
            UIDragScrollView dsv = cell.AddComponent<UIDragScrollView>();
            dsv.scrollView = m_scrollView;
            celllist.Add(lvlInfoCell);
        }
      
        #region 刷新详细信息
        /// <summary>
        /// 刷新详细信息
        /// </summary>
        /// <param name="level">等级</param>
        private void RefreshLevelInfoDetail(int level)
        {
            m_detail.Refresh(level);
        }
        #endregion

        /// <summary>
        /// 点击cell后的回调
        /// </summary>
        private void OnLevelInfoCellClick(int selectLevel)
        {
            m_currentSelect = selectLevel;
            RefreshLevelInfoDetail(selectLevel);
            // The selected level's cell sits at index level - 1; the view scrolls only if that
            // cell is outside the borders.
            SetScrollPosition(m_currentSelect - 1);
        }

        private void SetFoucs(bool isLevelUp)
        {
            if (isLevelUp)
            {
                FocusOnLevelUpCallback();
            }
            else
            {
                FocusOnStarChangeCallback();
            }
        }

        private void OnLevelUpOrStarChangeCallback(bool isLevelUp)
        {
            //刷新所有cell
            InitLevelInfoList();
            //如果 数值没到头 完成升级或升星之后重新定位光标到至少一星的cell
            SetFoucs(isLevelUp);
            GameAudioMgr.Inst.Play("zhenfaLvUp");
        }

        private void FocusOnLevelUpCallback()
        {
            // After a level-up the selection stays where it was; only the detail is refreshed and
            // the level-up effect is played on the detail anchor.
            RefreshLevelInfoDetail(m_currentSelect);

            GameObject effect = UITools.CreatEffect("zhuangbei_shengji", 1.0f);
            UITools.AddChildSafe(effect, m_detail.effectAnchor);
        }

        private void FocusNextLevel()
        {
            // Below LevelMax the last cell is the next-level cell, so it is selected and the view
            // scrolls to the bottom a frame later; at LevelMax only the detail for LevelMax is
            // shown.
            if (m_helpFight.Level.Level < m_helpFight.Level.LevelMax)
            {
                FocusOnTempCell();
                StartCoroutine(SetScrollViewToBottom());
            }
            else 
            {
                RefreshLevelInfoDetail(m_helpFight.Level.LevelMax);
            }
        }


        private void FocusOnStarChangeCallback()
        {
            // With no selection this method does nothing: no detail refresh, no event and no
            // effect.
            if (m_currentSelect <= 0)
            {
                return;
            }
            // If the selected cell can still gain stars, it stays selected; otherwise the search
            // for another star-able cell begins.
            if (celllist[m_currentSelect - 1].LevelInfo.StarMax > celllist[m_currentSelect - 1].LevelInfo.Star)
            {
                RefreshLevelInfoDetail(m_currentSelect);
            }
            else
            {
                FocusStarChangeCell();
            }

            if (m_onStarChangeCallback != null)
            {
                m_onStarChangeCallback(m_currentSelect);
            }

            GameObject effect = UITools.CreatEffect("xilianchenggong_01", 1.2f);
            // The anchor's children are cleaned first, so the new effect is the only child added
            // here.
            UITools.CleanParentChlid(m_detail.effectAnchor);
            UITools.AddChildSafe(effect, m_detail.effectAnchor);
        }

        IEnumerator SetScrollViewToBottom()
        {
            yield return null;
            // This runs one frame after the coroutine starts and scrolls to the last cell, which
            // is the next-level cell when one exists.
            SetScrollPosition(celllist.Count - 1);
        }

        /// <summary>
        /// 重置之后聚焦到能升星cell
        /// </summary>
        private void FocusStarChangeCell()
        {
            if (celllist.Count <= 0)
            {
                return;
            }

            //如果 m_currentSelecet <= 0  就定位到最底下
            if (m_currentSelect <= 0)
            {
                // With nothing selected, the last cell is chosen. Its toggle is switched on when
                // enabled; otherwise the click handler is called directly, so the detail and
                // scroll still update.
                UIHelpFightLevelInfoCell tempLevelCell = celllist[celllist.Count - 1];
                if (tempLevelCell.tog.enabled)
                {
                    tempLevelCell.tog.Set(true);
                }
                else
                {
                    OnLevelInfoCellClick(tempLevelCell.LevelInfo.Level);
                }
              
                StartCoroutine(SetScrollViewToBottom());
                return;
            }
            //如果 m_currentSelecet大于0
            //定位到下一级可升星的cell  如果下一级不满足 则定位到下一级升级(临时cell)
            int searchIndex = m_currentSelect;
            // This is a circular search that starts just after the selected cell and wraps to
            // index 0, and it ends once the selected cell itself has been checked. With 5 cells
            // and level 3 selected, it checks indexes 3, 4, 0, 1, 2.
            for (int i = searchIndex; ; i++)
            {
                if(i > celllist.Count - 1)
                {
                    i = 0;
                }
                // A cell qualifies when it already has at least one star but fewer than StarMax.
                if (celllist[i].LevelInfo.Star > 0 && celllist[i].LevelInfo.StarMax > celllist[i].LevelInfo.Star)
                {
                    // If the toggle is already on, switching it again would change nothing, so the
                    // detail is refreshed directly.
                    if (!celllist[i].tog.value)
                    {
                        celllist[i].tog.Set(true);
                    }
                    else
                    {
                        RefreshLevelInfoDetail(celllist[i].LevelInfo.Level);
                    }
                    return;
                }
                else
                {
                    if (i == (m_currentSelect - 1))
                    {
                        break;
                    }
                }
            }
            // No cell qualified, so focus moves to the next-level cell, or to the LevelMax detail
            // at the cap.
            FocusNextLevel();
        }

        /// <summary>
        /// 聚焦到待升级cell
        /// </summary>
        private void FocusOnTempCell()
        {
            if (celllist.Count > 0)
            {
                celllist[celllist.Count - 1].tog.Set(true);
            }
        }

        private void SetScrollPosition(int index)
        {
            // Adding the scroll view's local position to the cell's gives the cell's place in
            // panel space, which is the space border was measured in.
            GameObject cell = celllist[index].gameObject;
            Vector3 tv3;
            if (CheckPosition(cell.transform.localPosition + m_scrollView.transform.localPosition, out tv3))
            {
                // The spring moves the view by exactly the offset, with strength 8.
                SpringPanel.Begin(m_scrollView.gameObject, m_scrollView.transform.localPosition + tv3, 8f);
            }
        }

        // True when pos lies above the top border (x) or below the bottom one (y); offset then
        // moves it back onto that border.
        private bool CheckPosition(Vector3 pos, out Vector3 offset)
        {
            offset = Vector3.zero;
            // With border (242, -242), a cell at y = 300 gives offset.y = -58, and one at y = -260
            // gives offset.y = 18.
            if (pos.y > border.x)
            {
                offset.y = border.x - pos.y;
            }
            else if (pos.y < border.y)
            {
                offset.y = border.y - pos.y;
            }
            return offset.y != 0f;
        }
    }
}
