/*
 * Tracks a player's best arena rank and which top-rank rewards were claimed, against the static
 * top-rank reward table. InitData must run before any query, since it creates the received-id set.
 * ArenaRankRewards builds one ArenaRankReward per table row on first access, sorts them by rank
 * threshold and caches the list. IsHaveNotReceived looks for claimable rewards, GetSumRewards
 * totals what was already claimed, and UpdateReceivedRewardList replaces the claimed set without
 * touching the best rank.
 */
using System;
using System.Collections.Generic;

namespace CysaVel
{
    public class ArenaRankRewardInfo
    {
        #region Fields
        private int m_bestRank;
        private HashSet<int> m_receivedRewardList;

        private List<ArenaRankReward> m_rankRewards;
        #endregion

        #region Query
        public int BestRank
        {
            get { return m_bestRank; }
        }

        public List<ArenaRankReward> ArenaRankRewards
        {
            get
            {
                if (m_rankRewards == null)
                {
                    m_rankRewards = new List<ArenaRankReward>();
                    Dictionary<int, DictArenaTopRankReward.Model> dictModel = DictDataManager.Instance.dictArenaTopRankReward.Dict;
                    foreach (DictArenaTopRankReward.Model model in dictModel.Values)
                    {
                        ArenaRankReward reward = new ArenaRankReward();
                        reward.InitData(model.id);
                        m_rankRewards.Add(reward);
                    }

                    // Ascending by NeedRank, e.g. thresholds 10, 50, 100 in that order.
                    m_rankRewards.Sort((ArenaRankReward reward1, ArenaRankReward reward2) =>
                    {
                        return reward1.NeedRank - reward2.NeedRank;
                    });
                }

                return m_rankRewards;
            }
        }
        #endregion

        #region Public
        public bool IsRewardreceived(int rewardId)
        {
            return m_receivedRewardList.Contains(rewardId);
        }

        /// <summary>
        /// A reward counts when it is unclaimed and its NeedRank is numerically at or above the
        /// best rank: with best rank 5, an unclaimed reward with NeedRank 10 makes this return
        /// true, while one with NeedRank 3 does not.
        /// </summary>
        public bool IsHaveNotReceived()
        {
            for (int i = 0; i < ArenaRankRewards.Count; i++)
            {
                ArenaRankReward reward = ArenaRankRewards[i];
                if (IsRewardreceived(reward.Id) == false && reward.NeedRank >= m_bestRank)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Folds only claimed rewards into one list through Reward.MergeRewards, keeping the
        /// returned list each time; with nothing claimed the result is empty.
        /// </summary>
        public List<Reward> GetSumRewards()
        {
            List<Reward> rewards = new List<Reward>();
            for (int i = 0; i < ArenaRankRewards.Count; i++)
            {
                if(IsRewardreceived(ArenaRankRewards[i].Id))
                {
                    rewards = Reward.MergeRewards(rewards, ArenaRankRewards[i].Rewards);
                }
            }

            return rewards;
        }
        #endregion

        #region Protocol
        public void InitData(PB.SCGetArenaTopRankRewardsInfo msg)
        {
            m_bestRank = msg.myTopRank;
            m_receivedRewardList = new HashSet<int>();
            for (int i = 0; i < msg.receivedRewardList.Count; i++)
            {
                m_receivedRewardList.Add(msg.receivedRewardList[i]);
            }
        }

        /// <summary>
        /// Rebuilds the set from the full list, so ids missing from it are no longer treated as
        /// claimed.
        /// </summary>
        public void UpdateReceivedRewardList(List<int> receivedRewardList)
        {
            m_receivedRewardList = new HashSet<int>();
            for (int i = 0; i < receivedRewardList.Count; i++)
            {
                m_receivedRewardList.Add(receivedRewardList[i]);
            }
        }
        #endregion
    }
}
