/*
 * Wraps one row of the arena point-reward table, identified by id and resolved through
 * DictDataManager on demand. InitData only stores the id, and Model, NeedPoint and Rewards look
 * the row up again on every access instead of caching it.
 */
using System.Collections.Generic;

namespace CysaVel
{
    public class ArenaPointReward
    {
        #region Fields
        private int m_id;
        #endregion

        #region Query
        public int Id
        {
            get { return m_id; }
        }

        /// <summary>
        /// Resolves each reward-item id in the row through the point reward-item table into a new
        /// list of Reward; yields an empty list when the id has no row.
        /// </summary>
        public List<Reward> Rewards
        {
            get
            {
                List<Reward> ret = new List<Reward>();
                if(Model != null)
                {
                    for(int i = 0; i < Model.rewards.Count; i++)
                    {
                        DictArenaPointRewardItem.Model rewardItemModel = GetRewardItemModel(Model.rewards[i]);
                        Reward reward = new Reward(rewardItemModel.classId, rewardItemModel.objId, rewardItemModel.num);
                        ret.Add(reward);
                    }
                }

                return ret;
            }
        }

        /// <summary>
        /// Reads Model without a null check, so the id must exist in the table.
        /// </summary>
        public int NeedPoint
        {
            get { return Model.points; }
        }

        public DictArenaPointReward.Model Model
        {
            get { return GetModel(Id); }
        }
        #endregion

        #region Public
        public static DictArenaPointReward.Model GetModel(int id)
        {
            return DictDataManager.Instance.dictArenaPointReward.GetModel(id);
        }

        public static DictArenaPointRewardItem.Model GetRewardItemModel(int id)
        {
            return DictDataManager.Instance.dictArenaPointRewardItem.GetModel(id);
        }

        public void InitData(int id)
        {
            m_id = id;
        }
        #endregion
    }
}
