/*
 * Keeps per-copy progress for biography copies: the star count plus the first-pass and all-star
 * reward statuses, refreshed together from one server mission record. It also looks up the
 * matching reward rows from the biography reward table.
 */
using System.Collections.Generic;

namespace CysaVel
{
    /// <summary>
    /// 名将关卡信息
    /// </summary>
    public class BiographyCopyInfo : FubenCopy
    {
        /// <summary>
        /// Values follow BiographyManager.RewardGetStatus. The manager writes GETTED (2) here after
        /// a first-pass claim succeeds.
        /// </summary>
        private int m_fistPassStatus;                        //首通状态 0, 1, 2 
        private int m_allstarPassStatus;                     //三星达成状态 0, 1, 2

        public BiographyCopyInfo(int copyId) : base(copyId)
        {

        }

        #region prop
        public int FistPassStatus
        {
            get { return m_fistPassStatus; }
            set { m_fistPassStatus = value; }
        }


        public int AllstarPassStatus
        {
            get { return m_allstarPassStatus; }
            set { m_allstarPassStatus = value; }
        }		

		#endregion

		#region NetData

		public void UpdateData(PB.BiographyMission data)
        {
            // m_starNum is inherited from FubenCopy; all three values are overwritten from the
            // same record.
            m_starNum = data.bioMissionStar;
            m_fistPassStatus = data.bioMissionFirstStatus;
            m_allstarPassStatus = data.bioMission3StarStatus;
        }

        #endregion 
        
        #region InterFace
        /// <summary>
        /// 获得当前关卡的一次性掉落
        /// </summary>
        /// <returns></returns>
        public List<Reward> GetFirstDrops()
        {
            // Builds a new list on each call by scanning the whole reward table for rows of this
            // copy with reward type 1. An empty list means no row matched. Type 2 rows feed
            // GetAllStarDrops, and type 3 rows feed the manager's chapter box rewards.
            List<Reward> reward = new List<Reward>();

            foreach (var kvp in DictDataManager.Instance.dictBiographyReward.Dict)
            {
                if (kvp.Value.fubenId == Id && kvp.Value.rewardType == 1)
                {
                    Reward rewardItem = new Reward(kvp.Value.classId, kvp.Value.objId, kvp.Value.valNum);
                    reward.Add(rewardItem);
                }
            }

            return reward;
        }

        public List<Reward> GetAllStarDrops()
        {
            List<Reward> reward = new List<Reward>();

            foreach (var kvp in DictDataManager.Instance.dictBiographyReward.Dict)
            {
                if (kvp.Value.fubenId == Id && kvp.Value.rewardType == 2)
                {
                    Reward rewardItem = new Reward(kvp.Value.classId, kvp.Value.objId, kvp.Value.valNum);
                    reward.Add(rewardItem);
                }
            }

            return reward;
        }

        #endregion 

	}
}
