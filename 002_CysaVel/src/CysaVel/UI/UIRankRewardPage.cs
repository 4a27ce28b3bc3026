/*
 * Shows a popup that lists rank rewards as item icons, together with the rank condition and a note
 * on how the rewards are delivered. OpenCountryKillRankReward opens the page through UIPageManager
 * and calls Init. Init rebuilds the icon grid, fills the texts, centres the grid horizontally and
 * then sets the title sprite that matches the ShowType.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class UIRankRewardPage : UIPage
    {
        public enum ShowType
        {
            COUNTRYKILLRANK = 0,
            UNIIONRANK = 1,
            COUNT,
        }

        /// <summary>
        /// Edge length of each icon in pixels; it sizes every icon and is also used in the centring
        /// width in ResetGridPos.
        /// </summary>
        private const int iconWidth = 100; //道具大小
        public UILabel m_confirmLb;
        public UIScrollView m_scrollView;
        public UIGrid m_grid;
        public UILabel m_rankCondition;
        public UILabel m_rewardWay;
        public UISprite m_rankTitle;
        private ShowType m_type;

        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="rewards"></param>
        public void Init(List<Reward> rewards, string conditionRank, ShowType type)
        {
            // A null list returns before anything is reset, so the page keeps whatever it showed
            // before.
            if (rewards == null)
            {
                return;
            }
            m_type = type;
            // Old icons are cleared first so that repeated Init calls don't stack rewards.
            UITools.CleanParentChlid(m_grid.gameObject);
            foreach (var item in rewards)
            {
                ItemIcon itemIcon = IconFact.CreateRewardItemIcon(item);
                UITools.AddChild(itemIcon.gameObject, m_grid.gameObject);
                itemIcon.SetShowGoodsTip();
                itemIcon.SetSize(iconWidth, iconWidth);
            }
            m_grid.enabled = true;
            m_grid.Reposition();
            m_confirmLb.text = LanguageManager.Instance.GetText("common", "OKSpace");
            m_rankCondition.text = string.Format(LanguageManager.Instance.GetText("rank", "rankIndexReward"),conditionRank);
            m_rewardWay.text = LanguageManager.Instance.GetText("rank", "sendRankRewardBymail");
            ResetGridPos();

            OnPageTilte();
        }


        /// <summary>
        /// 设置界面标签
        /// </summary>
        private void OnPageTilte()
        {
            // COUNTRYKILLRANK shows the mail-delivery note and UNIIONRANK hides it; COUNT falls to
            // default and keeps the previous sprite and visibility.
            switch (m_type)
            {
                case ShowType.COUNTRYKILLRANK:
                    m_rewardWay.gameObject.SetActive(true);
                    m_rankTitle.spriteName = "pu_img_renxuemap_wenzi1";
                    break;
                case ShowType.UNIIONRANK:
                    m_rewardWay.gameObject.SetActive(false);
                    m_rankTitle.spriteName = "banghui_img_paimingjiangli";
                    break;
                default:
                    break;
            }
            // Resizes the title sprite to the native size of its new image.
            m_rankTitle.MakePixelPerfect();
        }

        /// <summary>
        /// 重置格子位置，使其居中
        /// </summary>
        private void ResetGridPos()
        {
            // Distance from the first icon's left edge to the last icon's right edge. For example,
            // 3 icons with cellWidth 120 give 2*120+100 = 340, so x becomes -170 + 50 = -120; the
            // 50 is half of iconWidth.
            float width = (m_grid.transform.childCount - 1) * m_grid.cellWidth + iconWidth;
            m_grid.transform.localPosition = new Vector3(-width / 2 + 50, m_grid.transform.localPosition.y, m_grid.transform.localPosition.z);
        }

        /// <summary>
        /// 打开界面
        /// </summary>
        public static void OpenCountryKillRankReward(List<Reward> rewards, string rankRegion, ShowType type)
        {
            UIPage page = UIPageManager.Instance.OpenPage("Rank/UIRankRewardPage");
            if (page != null)
            {
                UIRankRewardPage rewardPage = page as UIRankRewardPage;
                // If the page opened at that path isn't a UIRankRewardPage, nothing is
                // initialised.
                if (rewardPage == null)
                {
                    return;
                }
                rewardPage.Init(rewards, rankRegion, type);
            }
        }


    }
   
}
