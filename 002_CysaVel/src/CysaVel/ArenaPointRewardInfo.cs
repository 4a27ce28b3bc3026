/*
 * Tracks a player's arena point total and which point rewards were claimed, checked against the
 * static point-reward table. InitData must run before any query, because it creates the
 * received-id set that IsRewardreceived and IsHaveNotReceived read. On first access
 * ArenaPointRewards builds one ArenaPointReward per table row, sorts them by point threshold and
 * keeps the list for the object's life. UpdateReceivedRewardList later swaps in a new claimed set
 * and leaves the point total from InitData unchanged.
 */
using System;
using System.Collections.Generic;

namespace CysaVel
{
    public class ArenaPointRewardInfo
    {
        #region Fields
        private int m_curPoint;
        /// <summary>
        /// Claimed reward ids; a duplicate id in a message collapses to one entry.
        /// </summary>
        private HashSet<int> m_receivedRewardList;

        private List<ArenaPointReward> m_pointRewards;
        #endregion

        #region Query
        public int CurPoint
        {
            get { return m_curPoint; }
        }

        public List<ArenaPointReward> ArenaPointRewards
        {
            get
            {
                if (m_pointRewards == null)
                {
                    m_pointRewards = new List<ArenaPointReward>();
                    Dictionary<int, DictArenaPointReward.Model> dictModel = DictDataManager.Instance.dictArenaPointReward.Dict;
                    foreach (DictArenaPointReward.Model model in dictModel.Values)
                    {
                        ArenaPointReward reward = new ArenaPointReward();
                        reward.InitData(model.arenaPointRewardId);
                        m_pointRewards.Add(reward);
                    }

                    // Ascending by NeedPoint, so a 50-point row comes before a 100-point row.
                    m_pointRewards.Sort((ArenaPointReward reward1, ArenaPointReward reward2) =>
                    {
                        return reward1.NeedPoint - reward2.NeedPoint;
                    });
                }

                return m_pointRewards;
            }
        }
        #endregion

        #region Public
        public bool IsRewardreceived(int rewardId)
        {
            return m_receivedRewardList.Contains(rewardId);
        }

        /// <summary>
        /// With CurPoint 120, a claimed 50-point reward and an unclaimed 100-point one, the loop
        /// reaches the second and returns true; it returns false only if every reward within reach
        /// is already claimed.
        /// </summary>
        public bool IsHaveNotReceived()
        {
            for(int i = 0; i < ArenaPointRewards.Count; i++)
            {
                ArenaPointReward reward = ArenaPointRewards[i];
                if(IsRewardreceived(reward.Id) == false && reward.NeedPoint <= CurPoint)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region Protocol
        public void InitData(PB.SCGetArenaPointRewardsInfo msg)
        {
            m_curPoint = msg.curPoint;
            m_receivedRewardList = new HashSet<int>();
            for(int i = 0; i < msg.receivedRewardList.Count; i++)
            {
                m_receivedRewardList.Add(msg.receivedRewardList[i]);
            }
        }

        /// <summary>
        /// Discards the old set and rebuilds it from the list, so the list must hold every claimed
        /// id, not only new ones.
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
