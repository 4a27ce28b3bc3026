/*
 * Renders one rank reward tier row on the rules page, made of a rank label and a grid of reward
 * icons. Init clears the grid first, so calling it again replaces the previous icons.
 */
using CysaVel;
using System.Collections.Generic;

namespace CysaVel.UI
{
    using UnityEngine;

    public class UIBreakThroughRulesRankRewardCell : MonoBehaviour
    {
        public UILabel m_RankLb;
        public UIGrid m_Grid;

        private int m_Rank;

        public void Init(int rank, List<Reward> rewards = null)
        {
            this.m_Rank = rank;
            // The localized format string receives the tier's lowest rank as its argument.
            this.m_RankLb.text = string.Format(LanguageManager.Instance.GetText("arena", "rankTitle"), rank);
            // Fetched so each icon can forward drags to the page's scroll view; this relies on the
            // rules page being registered under that path while cells are built.
            UIBreakThroughRulesPage page = UIPageManager.Instance.GetPage("FourHoles/UIBreakThroughRulesPage") as UIBreakThroughRulesPage;
            UITools.CleanParentChlid(this.m_Grid.gameObject);
            // Null rewards leave the label set and the grid empty.
            if (rewards == null)
            {
                return;
            }
            for (int i = 0; i < rewards.Count; i++)
            {
                ItemIcon itemIcon = IconFact.CreateRewardItemIcon(rewards[i], false, null);
                itemIcon.gameObject.AddComponent<UIDragScrollView>().scrollView = page.m_Sroll;
                itemIcon.SetShowGoodsTip();
                UITools.AddChild(itemIcon.gameObject, this.m_Grid.gameObject);
            }
            this.m_Grid.enabled = true;
            this.m_Grid.Reposition();
        }
    }
}
