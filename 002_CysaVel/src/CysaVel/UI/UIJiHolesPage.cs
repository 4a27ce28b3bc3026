/*
 * Shows the player-enemy breakthrough level. It builds the top bars and a grid with one
 * UIJiHolesHeroCell per enemy player. OpenPlayerEnemyLevel fetches the level data, and its
 * callback opens the page and passes in the current level. When the show-hero page on top of it is
 * removed, the page shows itself again and rebuilds the grid.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace CysaVel.UI
{
    public class UIJiHolesPage : UIPage 
    {  
        //计分英雄
        public UIGrid m_Grid;
        public UIWidget m_TopBarWg;
        //个人竞技
        BreakThroughLevel_PlayerEnemy m_CurLevel;

        public GameObject widget;

        /// <summary>
        /// The level is stored first, because both the grid and the reward check read it.
        /// </summary>
        public void Init(BreakThroughLevel_PlayerEnemy level)
        {
            m_CurLevel = level;
            CreatTopBar();
            InitPlayerEnemy();
            IsOpenRewardPage();
        }

        void IsOpenRewardPage()
        {
            if(m_CurLevel.Star>0)
            {
            }
        }

        void InitPlayerEnemy()
        {
            if (BreakThroughManager.Instance.CurInfo.State == BreakThroughInfo.StateEnum.DoingLevel)
            {
            }
            // A null level leaves the grid untouched.
            if (m_CurLevel == null)
            {
                return;
            }
            UITools.CleanParentChlid(m_Grid.gameObject);
            //从小到大排序
            m_CurLevel.PointStarInfos.Sort((a, b) => a.StarPlus - b.StarPlus);
            for (int i = 0; i < m_CurLevel.PlayerEnemys.Count; i++)
            {
                GameObject obj = UITools.CreatObj("UI/Pages/FourHoles/UIJiHolesHeroCell");
                UIJiHolesHeroCell cell = obj.GetComponent<UIJiHolesHeroCell>();
                cell.Init(m_CurLevel.PlayerEnemys[i], m_CurLevel.PointStarInfos[i],i+1);
                UITools.AddChild(obj, m_Grid.gameObject);
            }
            // The grid is enabled and repositioned to lay out the new cells, and then widget
            // depths are updated.
            m_Grid.enabled = true;
            m_Grid.Reposition();
            UITools.UpdateDepeth(m_Grid.gameObject);
        }

        /// <summary>
        /// Builds a page header with a title sprite and close callbacks under `widget`, then a
        /// money and ruby bar inside the header's m_topbarRoot.
        /// </summary>
        void CreatTopBar()
        {

            GameObject pagetopObj = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
            PageTopBar pagetop = pagetopObj.GetComponent<PageTopBar>();               
            pagetop.Init("sidifadong_txt_jidifadong", this, Close, ClosePagesRetainBottom);
            UITools.AddChild(pagetopObj, widget);
            pagetop.SetAnchorByParent();

            GameObject topbar = UITools.CreatObj("UI/Part/UITopBar/TopBar");
            TopBar tb = topbar.GetComponent<TopBar>();
            List<TopBar.TopType> types = new List<TopBar.TopType> 
            { 
                TopBar.TopType.MONEY,               
                TopBar.TopType.RUBY,
            };
            tb.Init(types, 20f, TopBar.ShowType.NORMAL);
            UITools.AddChildAutoDepth(topbar, pagetop.m_topbarRoot);
        }

        /// <summary>
        /// Restores the page that UIJiHolesHeroCell.OnClickFight hid, and rebuilds the cells.
        /// </summary>
        public override void OnCoverPageRemove(UIPage coverPage)
        {
            base.OnCoverPageRemove(coverPage);
            if (coverPage.name == "Fuben/UIBattleShowHero")
            {
                gameObject.SetActive(true);
                InitPlayerEnemy();
            }
        }

        /// <summary>
        /// The page opens only after the level request succeeds.
        /// </summary>
        public static void OpenPlayerEnemyLevel()
        {
            BreakThroughManager.Instance.GetPlayerEnemyLevel(OnGetPlayerEnemyLevelCallBack);
        }
        /// <summary>
        /// CurLevel is cast to the player-enemy level type before being passed to Init.
        /// </summary>
        public static void OnGetPlayerEnemyLevelCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                UIJiHolesPage page = UIPageManager.Instance.OpenPage("FourHoles/UIJiHolesPage", string.Empty, true) as UIJiHolesPage;
                page.Init(BreakThroughManager.Instance.CurInfo.CurLevel as BreakThroughLevel_PlayerEnemy);
            }
        }
    }
}
