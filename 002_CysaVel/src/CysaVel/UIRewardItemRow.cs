/*
 * Fills one reward row by setting its title and rebuilding its icon grid from the given rewards.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel;
using CysaVel.UI;

namespace CysaVel
{
    public class UIRewardItemRow : MonoBehaviour
    {
        public UILabel rankLabel;
        public UIGrid grid;

        public void Init(string strTitle, List<Reward> rewards, UIScrollView scrollView)
        {
            rankLabel.text = strTitle;

            // Old icons are cleared first, so a repeated Init replaces the row. A null list leaves
            // the title with an empty grid.
            UITools.CleanParentChlid(grid.gameObject);
            if(rewards == null)
                return;

            for(int i = 0; i < rewards.Count; i++)
            {
                ItemIcon item = IconFact.CreateRewardItemIcon(rewards[i]);
                // NGUI's UIDragScrollView forwards drags on each icon to the outer scroll view, so
                // the list still scrolls when dragged over an icon.
                item.gameObject.AddComponent<UIDragScrollView>().scrollView = scrollView;
                item.SetShowGoodsTip();
                UITools.AddChild(item.gameObject, grid.gameObject);
            }

            grid.enabled = true;
            grid.Reposition();

        }
    }
}
