/*
 * Lists the gamble reward tiers: each tier from UnionManager becomes a reward cell whose index is
 * its zero-face count, and cells are added to the grid from the highest index down.
 */
namespace CysaVel.UI
{
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// 描述:  牛魔探宝奖励说明 界面
    /// </summary>
    public class UIUnionGambleRulePage : UIPage
    {
        public List<UILabel> m_fixedLabels;
        public UIGrid m_rewardGrid;
        public GameObject m_rewardCellPref;

        protected override void DoOpen()
        {
            base.DoOpen();
            this.Init();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            string[] keys = new string[]
            {
                "gambleRule",
                "reward2",
                "nvdigeshu",
                "flower",
                "reward2"
            };
            // Labels take the five keys in order, so m_fixedLabels must hold at most five entries.
            for (int i = 0; i < this.m_fixedLabels.Count; i++)
            {
                this.m_fixedLabels[i].text = LanguageManager.Instance.GetText("union", keys[i]);
            }

            List<List<Reward>> rewardIntroList = UnionManager.Instance.GetUnionGambleRewardIntroList();
            UITools.CleanParentChlid(this.m_rewardGrid.gameObject);
            for (int i = rewardIntroList.Count - 1; i >= 0; i--)
            {
                GameObject go = UITools.CreatObj(m_rewardCellPref);
                go.SetActive(true);
                UIUnionGambleRewardCell reward = go.GetComponent<UIUnionGambleRewardCell>();
                reward.Init(i, rewardIntroList[i]);
                // Odd indices hide m_bg2, so rows alternate backgrounds; e.g. indices 4, 3, 2 give
                // shown, hidden, shown.
                if (i % 2 == 1)
                {
                    reward.m_bg2.gameObject.SetActive(false);
                }
                this.m_rewardGrid.AddChild(go.transform);
                go.transform.localScale = Vector3.one;
            }
        }
    }

}
