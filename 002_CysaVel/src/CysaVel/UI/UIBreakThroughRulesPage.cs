/*
 * Shows the break-through rules page. It has three parts: a localized rule text, a table of rank
 * reward tiers read from the rank reward dictionary, and a block listing what the player's current
 * rank would earn. OpenBreakThroughRulePage starts the flow by asking RankManager for the rank
 * info of the player's country. Only when that request reports error code 0 does the callback open
 * the page and fill the rank block from RankManager.Instance.MyRank. Opening runs Init, which
 * builds one cell per tier, sets the rule text and repositions the outer table. GetCurRankReward
 * and InitHistory share the tier lookup: rank 0, or a rank past every tier, hides the block.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CysaVel;

namespace CysaVel.UI
{
    public class UIBreakThroughRulesPage : UIPage
    {
        /// <summary>
        /// Outer table holding every section; Init repositions it last so the sections built before
        /// it are laid out together.
        /// </summary>
        public UITable m_Grid;
        /// <summary>
        /// Scroll view that each reward cell's icons bind a UIDragScrollView to, so dragging an
        /// icon scrolls the page.
        /// </summary>
        public UIScrollView m_Sroll;
        public UILabel m_BattleInfoTitle;
        public UILabel m_BattleInfoDecs;
        /// <summary>
        /// Container of the current-rank reward block; InitHistory hides it when there is nothing
        /// to show.
        /// </summary>
        public UnityEngine.GameObject m_curRankRewardInfo;
        public UILabel m_HistroyTitle;
        public UILabel m_HistroyDecs;
        public UIGrid m_HistroyGetGrid;
        public UILabel m_BigRankRewardTitle;
        public UILabel m_BigRankRewardDecs;
        public UILabel m_RankRewardTitle;
        public UIGrid m_RankRewardGrid;

        private List<Reward> m_curRankGet;

        public UIBreakThroughRulesPage()
          : base()
        {
        }
        protected override void DoOpen()
        {
            base.DoOpen();
            this.Init();
        }
        public void Init()
        {
            this.InitRankReward();
            this.InitBaseRuleText();
            this.InitBigRank();
            this.m_Grid.enabled = true;
            this.m_Grid.Reposition();
        }

        /// <summary>
        /// Fills the current-rank block with one icon per reward. A null list (rank 0) or an empty
        /// list (no tier covers the rank) hides the whole block instead.
        /// </summary>
        private void InitHistory(List<Reward> reward)
        {
            if (reward == null)
            {
                this.m_curRankRewardInfo.SetActive(false);
                return;
            }
            if (reward.Count == 0)
            {
                this.m_curRankRewardInfo.SetActive(false);
                return;
            }
            this.m_HistroyDecs.text = LanguageManager.Instance.GetText("breakThrough", "keepCurRankCanGet");
            for (int i = 0; i < reward.Count; i++)
            {
                ItemIcon itemIcon = IconFact.CreateRewardItemIcon(reward[i], false, null);
                itemIcon.SetShowGoodsTip();
                UITools.AddChild(itemIcon.gameObject, this.m_HistroyGetGrid.gameObject);
            }
            this.m_HistroyGetGrid.enabled = true;
            this.m_HistroyGetGrid.Reposition();
        }
        private void InitBigRank()
        {
        }
        /// <summary>
        /// Builds one cell per dictionary entry, in the dictionary's enumeration order without
        /// sorting. Each entry's reward ids are resolved through the reward item dictionary into
        /// Reward objects before the cell receives its lowest rank and list.
        /// </summary>
        private void InitRankReward()
        {
            this.m_RankRewardTitle.text = LanguageManager.Instance.GetText("arena", "pvpRankReward");
            Dictionary<int, DictBreakThroughRankReward.Model> dict = DictDataManager.Instance.dictBreakThroughRankReward.Dict;
            foreach (KeyValuePair<int,DictBreakThroughRankReward.Model> pair in dict)
            {
                UIBreakThroughRulesRankRewardCell conpoment = UITools.CreatObj("UI/Pages/FourHoles/UIBreakThroughRulesRankRewardCell").GetComponent<UIBreakThroughRulesRankRewardCell>();
                List<Reward> rewards = new List<Reward>();
                for (int i = 0; i < pair.Value.rewards.Count; i++)
                {
                    DictBreakThroughRankRewardItem.Model model = DictDataManager.Instance.dictBreakThroughRankRewardItem.GetModel(pair.Value.rewards[i]);
                    Reward item = new Reward(model.classId, model.objId, model.num);
                    rewards.Add(item);
                }
                conpoment.Init(pair.Value.lowestRank, rewards);
                UITools.AddChild(conpoment.gameObject, this.m_RankRewardGrid.gameObject);
            }
            this.m_RankRewardGrid.enabled = true;
            this.m_RankRewardGrid.Reposition();
        }
        private void InitBaseRuleText()
        {
            this.m_BattleInfoTitle.text = LanguageManager.Instance.GetText("breakThrough", "battleRule");
            this.m_BattleInfoDecs.text = LanguageManager.Instance.GetText("breakThrough", "breakThroughRule");
        }
        /// <summary>
        /// Returns the rewards of the first tier, in ascending lowestRank order, whose lowestRank
        /// is at least rank. With tiers 10, 50 and 100 and rank 37, tier 10 fails and tier 50 is
        /// used. Rank 0 gives null and a rank above every tier gives an empty list; InitHistory
        /// hides the block in both cases.
        /// </summary>
        public List<Reward> GetCurRankReward(int rank)
        {
            if (rank == 0)
            {
                return null;
            }
            List<Reward> rewards = new List<Reward>();
            Dictionary<int, DictBreakThroughRankReward.Model> dict = DictDataManager.Instance.dictBreakThroughRankReward.Dict;
            List<DictBreakThroughRankReward.Model> models = new List<DictBreakThroughRankReward.Model>();

            foreach (KeyValuePair<int,DictBreakThroughRankReward.Model> pair in dict)
            {
                models.Add(pair.Value);
            }
            // Sorting matters because the dictionary order is not by rank, and the first match
            // must be the smallest tier bound that covers the rank.
            models.Sort((a, b) => {
                return a.lowestRank - b.lowestRank;
            });

            for (int j = 0; j < models.Count; j++)
            {
                if (models[j].lowestRank >= rank)
                {
                    for (int k = 0; k < models[j].rewards.Count; k++)
                    {
                        DictBreakThroughRankRewardItem.Model model = DictDataManager.Instance.dictBreakThroughRankRewardItem.GetModel(models[j].rewards[k]);
                        Reward item = new Reward(model.classId, model.objId, model.num);
                        rewards.Add(item);
                    }
                    return rewards;
                }
            }
            return rewards;
        }
        public static void OpenBreakThroughRulePage()
        {
            int countryType = (int)UserManager.Instance.CurPlayer.MyCountryInfo.CountryType;
            // The page is opened in the callback, so the rank it shows comes from the rank info
            // this request loads.
            RankManager.Instance.GetBreakThroughRankInfo((RankManager.CountryType)countryType, new LogicDelegate(UIBreakThroughRulesPage.GetBreakThroughCurRankReward), null);
        }
        public static void GetBreakThroughCurRankReward(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // The page is fetched by path and cast; InitHistory runs after OpenPage returns,
                // using the MyRank loaded by the request that triggered this callback.
                UIPage page = UIPageManager.Instance.OpenPage("FourHoles/UIBreakThroughRulesPage", string.Empty, true);
                if (page != null)
                {
                    UIBreakThroughRulesPage rulesPage = page as UIBreakThroughRulesPage;
                    rulesPage.InitHistory(rulesPage.GetCurRankReward(RankManager.Instance.MyRank));
                }
            }
        }
    }
}
