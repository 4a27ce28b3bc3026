/*
 * Ranking tab of the fight-power activity. Init stops any running loader, clears the grid and
 * starts UpdateRanks. UpdateRanks adds one cell per RankList entry, links it to the scroll view,
 * and waits 0.1 seconds after every fifth cell.
 */
using System.Collections;
using UnityEngine;

namespace CysaVel.UI
{
    public class UITabFightPowerRank : UIFightPowerUpTabBase
    {
        public UIScrollView m_scrollView;
        public UIGrid m_grid;
        public GameObject m_RewardCellPref;

        protected override void Init()
        {
            base.Init();

            // Stopping earlier coroutines first keeps a re-init from adding rows from an old load
            // to the freshly cleared grid.
            StopAllCoroutines();

            // 设置基础内容
            UITools.CleanParentChlid(m_grid.gameObject);
            StartCoroutine(UpdateRanks());
        }

        IEnumerator UpdateRanks()
        {
            int count = 0;
            foreach (var r in FpuActivityManager.Instance.RankList)
            {
                GameObject cell = UITools.CreatObj(m_RewardCellPref);
                cell.SetActive(true);
                m_grid.AddChild(cell.transform);
                cell.GetComponent<UIFpuRankCell>().Init(r);
                cell.GetComponent<UIDragScrollView>().scrollView = m_scrollView;
                cell.transform.localScale = Vector3.one;

                count++;
                if (count % 5 == 0)
                {
                    yield return new WaitForSeconds(0.1f);
                }
            }
        }
    }
}
