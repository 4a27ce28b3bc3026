/*
 * Reward tab that builds one UIFpuRewardCell per reward tier in FpuActivityManager, spreading the
 * creation over time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class UITabActivityReward : UIFightPowerUpTabBase
    {
        public UIScrollView m_scrollView;
        public UIGrid m_grid;
        public GameObject m_RewardCellPref;

        protected override void Init()
        {
            base.Init();
            // Stops an earlier fill, so showing the tab again does not leave two coroutines
            // appending to the same cleared grid.
            StopAllCoroutines();
            UITools.CleanParentChlid(m_grid.gameObject);
            StartCoroutine(UpdateRewards());
        }

        IEnumerator UpdateRewards()
        {
            int count = 0;
            foreach (var r in FpuActivityManager.Instance.RewardList)
            {
                GameObject cell = UITools.CreatObj(m_RewardCellPref);
                cell.SetActive(true);
                m_grid.AddChild(cell.transform);
                cell.GetComponent<UIFpuRewardCell>().Init(r);
                // Linking each cell to the scroll view lets a drag on the cell scroll the list.
                cell.GetComponent<UIDragScrollView>().scrollView = m_scrollView;
                cell.transform.localScale = Vector3.one;
                count++;
                // Pauses 0.1 s after every fifth cell. With 12 rewards it pauses after cells 5 and
                // 10.
                if (count % 5 == 0)
                {
                    //做分帧处理
                    yield return new WaitForSeconds(0.1f);
                }
            }
        }
    }
}
