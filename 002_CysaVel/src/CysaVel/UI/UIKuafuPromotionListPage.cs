/*
 * Shows the players promoted in one stage of an activity. OpenKuafuPromotionListPage fetches the
 * list for server index -1 and packs stage, type and activity index into an int array. The
 * callback turns that array into an option string, opens the page and then calls Init. DoOpen
 * parses those options into fields and builds the top bar, and Init reads m_stageType to choose
 * the layout. SERVER_SELECT shows server tabs and the multi-list; LADDER and FINAL show the single
 * list. A tab click refetches for that server and rebuilds only the player cells.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class UIKuafuPromotionListPage : UIPage
    {
        public GameObject m_topbarRoot;
        public UIAtlas m_titleAtlas;

        public GameObject m_multiListRoot;
        public GameObject m_singleListRoot;
        public UIGrid m_tabButtonGrid;
        public UIGrid m_multiListPlayerGrid;
        public UIGrid m_singleListPlayerGrid;

        /// <summary>
        /// These three fields keep their default of 0 when the matching option is missing.
        /// </summary>
        private KuafuStageType m_stageType;
        private KuafuBattleType m_kuafuType;
        private int m_kuafuIndex;
        protected override void DoOpen()
        {
            base.DoOpen();
            // Each option is parsed only when it is non-empty. int.Parse throws on a value that is
            // not numeric.
            if (GetOptionValue("stage").Length > 0) {
                m_stageType = (KuafuStageType)int.Parse(GetOptionValue("stage"));
            }
            if (GetOptionValue("kuafuType").Length > 0) {
                m_kuafuType = (KuafuBattleType)int.Parse(GetOptionValue("kuafuType"));
            }
            if(GetOptionValue("activityindex").Length > 0)
            {
                m_kuafuIndex = int.Parse(GetOptionValue("activityindex"));
            }

            CreatTop();
        }
        private void CreatTop()
        {
            var topbar = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
            var pageTopBar = topbar.GetComponent<PageTopBar>();
            pageTopBar.Init("kuafu_txt_shengzhemingdan", this, () => this.Close(), () => this.ClosePagesRetainBottom(), m_titleAtlas);
            UITools.AddChild(topbar, m_topbarRoot);
            pageTopBar.SetAnchorByParent();

        }
        private void Init(SCGetKuafuPromotionList msg)
        {
            // An unknown stage only logs an error. RefreshPlayerCells still runs, but
            // CreatePlayerCell makes no cells for that stage.
            switch (m_stageType)
            {
                case KuafuStageType.SERVER_SELECT:
                    InitLeftTabs(msg.tabList);
                    m_multiListRoot.SetActive(true);
                    m_singleListRoot.SetActive(false);
                    break;
                case KuafuStageType.LADDER:
                case KuafuStageType.FINAL:
                    m_multiListRoot.SetActive(false);
                    m_singleListRoot.SetActive(true);
                    break;
                default:
                    LogFact.Inst().LogError("Wrong KuafuBattleType");
                    break;
            }

            RefreshPlayerCells(msg.playerList);
        }

        private void InitLeftTabs(List<int> tabList)
        {
            UITools.CleanParentChlid(m_tabButtonGrid.gameObject);
            for (int i=0; i<tabList.Count; i++) {
                var go = UITools.CreatObj("UI/Pages/Kuafu/UIKuafuPromotionTabButton");
                // The tab's name stores its server index as text, which OnTabButtonClick parses
                // back.
                go.name = tabList[i].ToString();
                // Tabs that share toggle group 1 act as one radio group.
                go.GetComponent<UIToggle>().group = 1;
                go.GetComponent<UIKuafuPromotionTabButton>().Init(tabList[i], m_stageType);
                UIEventListener.Get(go).onClick = OnTabButtonClick;
                UITools.AddChild(go, m_tabButtonGrid.gameObject);
            }
            m_tabButtonGrid.Reposition();
        }

        private void RefreshPlayerCells(List<PlayerSimpleInfo> playerList)
        {
            // Both grids are cleared, whichever one is in use, so no old cells remain in either.
            UITools.CleanParentChlid(m_multiListPlayerGrid.gameObject);
            UITools.CleanParentChlid(m_singleListPlayerGrid.gameObject);
           
            for (int i=0; i<playerList.Count; i++) {
                // Ranks are 1-based: the first player in the list gets rank 1.
                CreatePlayerCell(i+1, playerList[i]);
            }
            m_multiListPlayerGrid.Reposition();
            m_singleListPlayerGrid.Reposition();
        }

        private GameObject CreatePlayerCell(int rank, PlayerSimpleInfo info)
        {
            GameObject cell = null;
            GameObject root = null;
            switch (m_stageType)
            {
                case KuafuStageType.SERVER_SELECT:
                    cell = UITools.CreatObj("UI/Pages/Kuafu/UIKuafuPromotionPlayerCell");
                    root = m_multiListPlayerGrid.gameObject;
                    break;
                case KuafuStageType.LADDER:
                case KuafuStageType.FINAL:
                    // Both prefabs must carry UIKuafuPromotionPlayerCell, because the code below
                    // fetches that component from either one.
                    cell = UITools.CreatObj("UI/Pages/Kuafu/UIKuafuPromotionPlayerCellBig");
                    root = m_singleListPlayerGrid.gameObject;
                    break;
                default:
                    LogFact.Inst().LogError("Wrong KuafuBattleType");
                    break;
            }
            if (cell != null && root != null)
            {
                // The check button is shown only for activity index 0.
                cell.GetComponent<UIKuafuPromotionPlayerCell>().Init(rank, m_kuafuType, info , m_kuafuIndex == 0);
                UITools.AddChild(cell, root);
            }
            return cell;
        }

        private void OnTabButtonClick(GameObject obj)
        {
            int serverIndex = -1;
            // A name that is not numeric makes TryParse return 0, not -1.
            int.TryParse(obj.name, out serverIndex);
            GetPromotionListByServerIndex(serverIndex);
        }

        private void GetPromotionListByServerIndex(int serverIndex)
        {
            // Reuses the stage and type parsed in DoOpen. Only the player cells are rebuilt from
            // the reply.
            KuaFuManager.Instance.GetKuafuPromotionList((int) m_stageType, serverIndex, (int) m_kuafuType,
                OnGetPromotionListByServerIndex);
        }

        private void OnGetPromotionListByServerIndex(int errorcode, object extraObj, object customObj)
        {
            if (errorcode == 0)
            {
                var msg = extraObj as SCGetKuafuPromotionList;
                RefreshPlayerCells(msg.playerList);
            }
        }

        public static void OpenKuafuPromotionListPage(int stageType,int kuafuType,int activityindex = 0)
        {
            // Packs the request values so that the static callback can rebuild the page options.
            int[] p = new int[]{stageType , kuafuType , activityindex};
            // The server index -1 is sent with this first request.
            KuaFuManager.Instance.GetKuafuPromotionList(stageType, -1, activityindex, OnRecvPromotionList, p);
        }

        private static void OnRecvPromotionList(int errorcode, object extraObj, object customObj)
        {
            if (errorcode == 0)
            {
                int[] p = (int[])customObj;
                int stageType = 1;
                int kuafuType = 1;
                int activityIndex = 0;
                // An array with fewer than three entries falls back to stage 1, type 1 and index
                // 0.
                if(p.Length > 2)
                {
                    stageType = p[0];
                    kuafuType = p[1];
                    activityIndex = p[2];
                }
                // For example, stage 2, type 1 and index 0 give
                // "stage=2&kuafuType=1&activityindex=0".
                var page = UIPageManager.Instance.OpenPage("Kuafu/UIKuafuPromotionListPage", "stage=" + stageType + "&kuafuType=" + kuafuType + "&activityindex=" + activityIndex) as UIKuafuPromotionListPage;
                var msg = extraObj as SCGetKuafuPromotionList;
                page.Init(msg);
            }
        }
    }
}
