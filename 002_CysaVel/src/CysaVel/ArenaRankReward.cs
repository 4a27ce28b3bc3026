/*
 * Wraps one row of the arena top-rank reward table by id. InitData only stores the id, and the row
 * and its reward items are looked up in DictDataManager again on every access rather than cached.
 */
using System.Collections.Generic;

namespace CysaVel
{
    public class ArenaRankReward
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
        /// Resolves each reward-item id through the top-rank reward-item table; returns an empty
        /// list when the id has no row.
        /// </summary>
        public List<Reward> Rewards
        {
            get
            {
                List<Reward> ret = new List<Reward>();
                if (Model != null)
                {
                    for (int i = 0; i < Model.rewards.Count; i++)
                    {
                        DictArenaTopRankRewardItem.Model rewardItemModel = GetRewardItemModel(Model.rewards[i]);
                        Reward reward = new Reward(rewardItemModel.classId, rewardItemModel.objId, rewardItemModel.num);
                        ret.Add(reward);
                    }
                }

                return ret;
            }
        }

        /// <summary>
        /// Reads Model without a null check, so the id must be in the table.
        /// </summary>
        public int NeedRank
        {
            get { return Model.rank; }
        }

        public DictArenaTopRankReward.Model Model
        {
            get { return GetModel(Id); }
        }
        #endregion

        #region Public
        public static DictArenaTopRankReward.Model GetModel(int id)
        {
            return DictDataManager.Instance.dictArenaTopRankReward.GetModel(id);
        }

        public static DictArenaTopRankRewardItem.Model GetRewardItemModel(int id)
        {
            return DictDataManager.Instance.dictArenaTopRankRewardItem.GetModel(id);
        }

        public void InitData(int id)
        {
            m_id = id;
        }
        #endregion
    }
}
