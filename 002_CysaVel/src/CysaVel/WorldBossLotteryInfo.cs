/*
 * Stores one lottery round's state from the server. It exposes the seconds left and whether
 * drawing is still open, both recomputed from the server clock on every read.
 */
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel
{
    public class WorldBossLotteryInfo
    {
        int m_round = 1; //轮数
        long m_endLotteryTime; //抽奖结束时间
        int m_needRank; //抽奖需求排位
        List<Reward> m_rewards; //奖励列表

        public WorldBossLotteryInfo()
        {
        }

        public int Round
        {
            get 
            {
                return m_round;
            }
        }

        public long EndTime
        {
            get
            {
                long now = ServerTimerTool.ServerUtcNow;
                // The end time and ServerUtcNow are milliseconds. For example, 5500 ms left reads
                // as 5, and an end more than a second in the past reads as negative.
                long EndTime = m_endLotteryTime - now;
                return EndTime/1000;//输出的是秒
            }
        }

        public int NeedRank
        {
            get
            {
                return m_needRank;
            }
        }

        public List<Reward> Rewards
        { 
            get
            {
                return m_rewards;
            }
        }

      
        public bool IsCanLottery
        {
            get
            {
                bool isCan = false;
                long now = ServerTimerTool.ServerUtcNow;
                long EndTime = m_endLotteryTime - now;
                // Open only while the end lies strictly in the future.
                if (EndTime > 0)
                {
                    isCan = true;
                }
                return isCan ;
            }
        }


        public void InitData(int round, long endLotteryTime, int rank, List<SelectedItem> reward)
        {
            m_round = round;
            m_endLotteryTime = endLotteryTime;
            m_needRank = rank;
            // Each InitData replaces the reward list with new Reward objects, one per item, in
            // order.
            m_rewards = new List<Reward>();

            foreach (SelectedItem item in reward)
            {
                Reward reward1 = new Reward(item.classId, item.objId, item.number); 
                m_rewards.Add(reward1);
            }
        }
    }
}
