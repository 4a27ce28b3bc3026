/*
 * Tracks which break-through point rewards the player has received. The full reward list is built
 * once, lazily, from every record in the point-reward table and sorted by required points. The
 * received-id set comes from the server through InitData or UpdateReceivedRewardList. One of those
 * must run before IsRewardreceived, IsHaveNotReceived or GetSumRewards, since all three read that
 * set.
 */
using System;
using System.Collections.Generic;

namespace CysaVel
{
    public class BreakThroughPointRewardInfo
    {
        /// <summary>
        /// Received reward ids from the server; being a set, duplicate ids in a message collapse to
        /// one entry.
        /// </summary>
        private HashSet<int> m_receivedRewardList;
        private List<BreakThroughPointReward> m_pointRewards;

        /// <summary>
        /// Built on first access and then cached. The comparator subtracts NeedPoint values, giving
        /// ascending order: with needs 30 and 10 it returns 20, so the 10-point reward comes first.
        /// </summary>
        public List<BreakThroughPointReward> BreakThroughPointRewards
        {
            get 
            {
                if (m_pointRewards == null)
                {
                    m_pointRewards = new List<BreakThroughPointReward>();
                    Dictionary<int, DictBreakThroughPointReward.Model> recordDic = DictDataManager.Instance.dictBreakThroughPointReward.Dict;
                    foreach (DictBreakThroughPointReward.Model item in recordDic.Values)
                    {
                        BreakThroughPointReward info = new BreakThroughPointReward();
                        info.InitData(item.pointRewardId);
                        m_pointRewards.Add(info);
                    }
                    m_pointRewards.Sort(
                    (BreakThroughPointReward reward1, BreakThroughPointReward reward2)=>{
                        return reward1.NeedPoint - reward2.NeedPoint;
                    });
                }
                return m_pointRewards;
            }
        }

        public BreakThroughPointRewardInfo()
        {
            
        }

        public bool IsRewardreceived(int rewardId)
        {
            return m_receivedRewardList.Contains(rewardId);
        }

        /// <summary>
        /// Returns true as soon as one reward is both unreceived and affordable, meaning its
        /// NeedPoint is at or below the current SumPoint from BreakThroughManager. Returns false
        /// otherwise, including when the table is empty.
        /// </summary>
        public bool IsHaveNotReceived()
        {
            for (int i = 0; i < BreakThroughPointRewards.Count; ++i )
            {
                BreakThroughPointReward reward = BreakThroughPointRewards[i];
                if (!IsRewardreceived(reward.Id) 
                    && reward.NeedPoint <= BreakThroughManager.Instance.CurInfo.SumPoint)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Starts from an empty list and folds in each received reward's items through
        /// Reward.MergeRewards. The result stays empty when nothing has been received.
        /// </summary>
        public List<Reward> GetSumRewards()
        {
            List<Reward> sumRewards = new List<Reward>();
            for (int i = 0; i < BreakThroughPointRewards.Count; ++i)
            {
                if (IsRewardreceived(BreakThroughPointRewards[i].Id))
                {
                    sumRewards = Reward.MergeRewards(sumRewards, BreakThroughPointRewards[i].Rewards);
                }
            }
            return sumRewards;
        }


        /// <summary>
        /// Rebuilds the received set from the initial server message, discarding any earlier
        /// contents.
        /// </summary>
        public void InitData(PB.SCBreakThroughGetPointRewardsInfo msg)
        {
            m_receivedRewardList = new HashSet<int>();
            for (int i = 0; i < msg.receivedRewardList.Count; ++i)
            {
                m_receivedRewardList.Add(msg.receivedRewardList[i]);
            }
        }

        /// <summary>
        /// Replaces the whole set rather than adding to it, so the list passed in must be complete.
        /// </summary>
        public void UpdateReceivedRewardList(List<int> receivedRewardList)
        {
            m_receivedRewardList = new HashSet<int>();
            for (int i = 0; i < receivedRewardList.Count; ++i)
            {
                m_receivedRewardList.Add(receivedRewardList[i]);
            }
        }


    }
}
