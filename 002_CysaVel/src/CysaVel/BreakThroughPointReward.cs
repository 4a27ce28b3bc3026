/*
 * Wraps one break-through point reward id and resolves its data from the DictDataManager tables on
 * each access. InitData must set the id before any other member is read, since every property goes
 * through Model.
 */
using System.Collections.Generic;

namespace CysaVel
{
    public class BreakThroughPointReward
    {
        private int m_id;

        public int Id
        {
            get { return m_id; }
        }


        /// <summary>
        /// Builds a fresh list on every read. Each entry of Model.rewards is an item id, looked up
        /// in the reward-item table and turned into a Reward from its classId, objId and num. When
        /// no model exists for Id, the list is empty.
        /// </summary>
        public List<Reward> Rewards
        {
            get
            {
                List<Reward> rewards = new List<Reward>();
                if (Model != null)
                {
                    for (int i = 0; i < Model.rewards.Count; ++i)
                    {
                        DictBreakThroughPointRewardItem.Model rewardModel = GetRewardItemModel(Model.rewards[i]);
                        Reward reward = new Reward(rewardModel.classId, rewardModel.objId, rewardModel.num);
                        rewards.Add(reward);
                    }
                }
                return rewards;
            }
        }

        /// <summary>
        /// Reads points directly from Model, so the id must exist in the point-reward table.
        /// </summary>
        public int NeedPoint
        {
            get 
            {
                return Model.points;
            }
        }

        /// <summary>
        /// Looked up again on every access; nothing is cached here.
        /// </summary>
        public DictBreakThroughPointReward.Model Model
        {
            get { return GetModel(Id); }
        }

        public static DictBreakThroughPointReward.Model GetModel(int id)
        {
            return DictDataManager.Instance.dictBreakThroughPointReward.GetModel(id);
        }

        public static DictBreakThroughPointRewardItem.Model GetRewardItemModel(int id)
        {
            return DictDataManager.Instance.dictBreakThroughPointRewardItem.GetModel(id);
        }

        public void InitData(int id)
        {
            m_id = id;
        }
    }
}
