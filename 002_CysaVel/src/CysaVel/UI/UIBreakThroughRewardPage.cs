/*
 * Builds the scrollable list of point-reward tiers. InitGrid stores the reward info, stops any
 * earlier loading coroutine, clears the grid and reorders the tiers with SortPointRewardInfo. The
 * first MAX_INIT_NUM cells are created at once, and DelayLoad adds the rest in groups of
 * GROUP_LOAD_NUM, one group per yield. InitText writes the current total and the point formula
 * into the header labels.
 */
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class UIBreakThroughRewardPage : UIPage
    {
        #region Data

        public UIScrollView m_scrollView;
        public UIGrid m_grid;

        private UnityEngine.Vector3 RANK_REWARD_ORIGNAL_POS = new UnityEngine.Vector3(0, 0, 0);

        public UILabel m_pointTitleLb;

        public UILabel m_pointLb;
        public UILabel m_ruleLb;

        private BreakThroughPointRewardInfo m_PointRewardInfo;

        private UnityEngine.Coroutine m_loadCoroutine;

        private const int SCROLL_PAGE_NUM = 2;
        private const int MAX_INIT_NUM = 20;
        private const int GROUP_LOAD_NUM = 10;

        #endregion Data

        #region Init

        public void Init(BreakThroughPointRewardInfo pointRewardInfo)
        {
            InitText();
            InitGrid(pointRewardInfo);
        }

        public void InitGrid(BreakThroughPointRewardInfo pointRewardInfo)
        {
            if (pointRewardInfo == null)
            {
                return;
            }
            m_PointRewardInfo = pointRewardInfo;
            // Stopping the old coroutine before clearing the grid keeps a previous load from
            // adding cells from the old list to the new grid.
            if (m_loadCoroutine != null)
            {
                StopCoroutine(m_loadCoroutine);
                m_loadCoroutine = null;
            }

            UITools.CleanParentChlid(m_grid.gameObject);

            List<BreakThroughPointReward> oldPointRewards = pointRewardInfo.BreakThroughPointRewards;

            // m_PointRewardInfo has to be assigned before this call, because SortPointRewardInfo
            // reads received state from it.
            List<BreakThroughPointReward> pointRewards = SortPointRewardInfo(oldPointRewards);
            int index = 0;
            for (int i = 0; i < pointRewards.Count; ++i)
            {
                if (i >= MAX_INIT_NUM)
                {
                    break;
                }
                LoadRewardCell(i, pointRewards, index);
            }

            m_grid.enabled = true;
            m_grid.Reposition();
            if (pointRewards.Count > MAX_INIT_NUM)
            {
                m_loadCoroutine = StartCoroutine(DelayLoad(MAX_INIT_NUM, pointRewards, index));
            }
        }

        /// <summary>
        /// Received tiers are set aside and claimable ones go first. The scan stops at the first
        /// unreceived tier whose NeedPoint exceeds SumPoint. Then up to GROUP_LOAD_NUM tiers from
        /// that point follow, and at most five received tiers go last. Example: with 12 tiers where
        /// tiers 0–2 are received, 3–4 are claimable and tier 5 is out of reach, the scan stops at
        /// i=5 and load becomes min(10, 7)=7. The result is 2 claimable, then tiers 5–11, then 3
        /// received, for 12 cells.
        /// </summary>
        private List<BreakThroughPointReward> SortPointRewardInfo(List<BreakThroughPointReward> rewards)
        {
            int load = GROUP_LOAD_NUM;
            List<BreakThroughPointReward> rewardIsGeted = new List<BreakThroughPointReward>();
            List<BreakThroughPointReward> pointRewards = new List<BreakThroughPointReward>();
            int i = 0;
            for (i = 0; i < rewards.Count; i++)
            {
                bool isGeted = m_PointRewardInfo.IsRewardreceived(rewards[i].Id);
                if (isGeted)
                {
                    rewardIsGeted.Add(rewards[i]);
                    continue;
                }
                if (rewards[i].NeedPoint <= BreakThroughManager.Instance.CurInfo.SumPoint)
                {
                    pointRewards.Add(rewards[i]);
                    continue;
                }
                else
                {
                    break;
                }
            }
            // This clamps the window so GetRange stays inside the list. When every tier was
            // scanned, i equals Count and load becomes 0.
            if (i + load > rewards.Count)
            {
                load = rewards.Count - i;
            }
            pointRewards.AddRange(rewards.GetRange(i, load));
            // Only the last five entries of rewardIsGeted are kept, taken from its end; earlier
            // received tiers are left out of the display.
            int geted = 5;
            if (rewardIsGeted.Count > geted)
            {
                List<BreakThroughPointReward> rewardByPoints = rewardIsGeted.GetRange(rewardIsGeted.Count - geted, geted);
                if (rewardByPoints != null)
                {
                    pointRewards.AddRange(rewardByPoints);
                }
            }
            else
            {
                pointRewards.AddRange(rewardIsGeted);
            }
            return pointRewards;
        }

        /// <summary>
        /// Creates one cell from the prefab path, initializes it with the tier and its received
        /// state, and parents it to the grid. Nothing is added when the reward info is unset or the
        /// prefab does not load.
        /// </summary>
        private void LoadRewardCell(int i, List<BreakThroughPointReward> rewards, int index)
        {
            if (m_PointRewardInfo == null)
            {
                return;
            }
            var obj = UITools.CreatObj("UI/Pages/FourHoles/UIBreakThroughRewardCell");
            if (obj)
            {
                UIBreakThroughRewardCell cell = obj.GetComponent<UIBreakThroughRewardCell>();
                bool isGetRweard = m_PointRewardInfo.IsRewardreceived(rewards[i].Id);
                cell.Init(rewards[i], isGetRweard, m_scrollView ,true);
                UITools.AddChildSafe(obj, m_grid.gameObject);

                if (isGetRweard)
                {
                    index = i;
                }
            }
        }

        public void InitText()
        {
            m_pointTitleLb.text = LanguageManager.Instance.GetText("breakThrough", "curPoint");
            m_pointLb.text = BreakThroughManager.Instance.CurInfo.SumPoint.ToString();

            // Rate times 100 gives the percent figure, so a rate of 0.2 shows as 20. The localized
            // pointRule text is a format string that receives that value.
            var p = BreakThroughInfo.GetHistoryPointRate() * 100;
            m_ruleLb.text = "(" + string.Format(LanguageManager.Instance
                .GetText("breakThrough", "pointRule"), p);
            // Unlike the popup, this prints the raw HistoryPoint with the rate written beside it,
            // e.g. "350=1000×20%+150".
            int sumPint = (int)BreakThroughManager.Instance.CurInfo.HistoryPoint;
            m_ruleLb.text += BreakThroughManager.Instance.CurInfo.SumPoint
            + "=" + sumPint.ToString()
               + "×" + p.ToString() + "%+" + BreakThroughManager.Instance.CurInfo.DayPoint + ")";
        }

        /// <summary>
        /// Puts the row at index at the top by moving localPosition and clipOffset by opposite
        /// amounts; near the end it snaps to the last page instead. Example: 10 cells 100 high in a
        /// 300-high panel give scrollPageHeight 3 and offsetNum 700. Index 7 is at least 10-3-1=6,
        /// so y becomes 700. Index 2 gives trueY -200, so the position y is 200 and the clipOffset
        /// y is -200.
        /// </summary>
        private void InitRewardScrollOffset(int index)
        {
            float gridHeight = m_grid.transform.childCount * m_grid.cellHeight;
            float panelHeight = m_scrollView.GetComponent<UIPanel>().height;
            float scrollPageHeight = panelHeight / m_grid.cellHeight;
            float offsetNum = gridHeight - panelHeight;

            if (index >= m_grid.transform.childCount - scrollPageHeight - 1)
            {
                m_scrollView.transform.localPosition = new UnityEngine.Vector3(
                    RANK_REWARD_ORIGNAL_POS.x,
                    offsetNum - RANK_REWARD_ORIGNAL_POS.y,
                    RANK_REWARD_ORIGNAL_POS.z);
                m_scrollView.GetComponent<UIPanel>().clipOffset
                    = new UnityEngine.Vector2(0, -offsetNum + RANK_REWARD_ORIGNAL_POS.y);
            }
            else
            {
                float trueX = RANK_REWARD_ORIGNAL_POS.x;
                float trueY = RANK_REWARD_ORIGNAL_POS.y - index * m_grid.cellHeight;
                float trueZ = RANK_REWARD_ORIGNAL_POS.z;
                m_scrollView.transform.localPosition = new UnityEngine.Vector3(trueX, -trueY, trueZ);
                m_scrollView.GetComponent<UIPanel>().clipOffset = new UnityEngine.Vector2(0, trueY);
            }
        }

        #endregion Init

        #region coroutine

        /// <summary>
        /// Creates the remaining cells from loadIndex. After every GROUP_LOAD_NUM cells it
        /// repositions the grid and yields, and a final reposition covers a partial last group. For
        /// example, 35 tiers give cells 20–29 before a yield, then cells 30–34.
        /// </summary>
        private System.Collections.IEnumerator DelayLoad(int loadIndex, List<BreakThroughPointReward> rewards, int index)
        {
            int growIndex = 0;
            for (int i = loadIndex; i < rewards.Count; ++i)
            {
                LoadRewardCell(i, rewards, index);
                if (growIndex < GROUP_LOAD_NUM)
                {
                    growIndex++;
                }
                if (growIndex >= GROUP_LOAD_NUM)
                {
                    growIndex = 0;
                    m_grid.Reposition();
                    yield return i;
                }
            }
            m_grid.Reposition();
            yield return null;
        }

        #endregion coroutine
    }
}
