/*
 * Holds the client view of a break-through sweep: the current step, the rewards to show, the
 * buff-purchase levels and the random-reward levels. InitData builds all four from
 * SCBreakThroughSweepState. UpdateNextState replaces the step and both level lists but keeps
 * ShowRewards. UpdateBuyBuff and UpdateRandReward change the existing level objects in place, so
 * one of the two earlier calls must have created the lists first.
 */
using System.Collections.Generic;

namespace CysaVel
{
    public class BreakThroughSweepInfo
    {
        private StateEnum m_state;
        private List<Reward> m_showRewards;
        private List<BreakThroughLevel_BuyBuff> m_buffLevels;
        private List<BreakThroughLevel_GetReward> m_randRewardLevels;

        public StateEnum State
        {
            get { return m_state; }
        }

        public List<Reward> ShowRewards
        {
            get { return m_showRewards; }
        }

        public List<BreakThroughLevel_BuyBuff> BuffLevels
        {
            get { return m_buffLevels; }
        }

        public List<BreakThroughLevel_GetReward> RandRewardLevels
        {
            get { return m_randRewardLevels; }
        }

        /// <summary>
        /// Values are cast straight from the server's sweepState number, so they must match the
        /// server's numbering.
        /// </summary>
        public enum StateEnum
        {
            ShowReward = 0,
            BuyBuff = 1,
            RandReward = 2,
        }

        public void InitData(PB.SCBreakThroughSweepState msg)
        {
            // A number outside 0 to 2 still casts, giving a StateEnum value with no name.
            m_state = (StateEnum)msg.sweepState;
            m_showRewards = new List<Reward>();
            for (int i = 0; i < msg.rewards.Count; ++i)
            {
                Reward temp = new Reward(msg.rewards[i]);
                m_showRewards.Add(temp);
            }
            m_buffLevels = new List<BreakThroughLevel_BuyBuff>();
            for (int i = 0; i < msg.buffInfos.Count; ++i)
            {
                BreakThroughLevel_BuyBuff model = new BreakThroughLevel_BuyBuff();
                model.InitData(msg.buffInfos[i]);
                m_buffLevels.Add(model);
            }
            m_randRewardLevels = new List<BreakThroughLevel_GetReward>();
            for (int i = 0; i < msg.randRewardInfos.Count; ++i)
            {
                BreakThroughLevel_GetReward model = new BreakThroughLevel_GetReward();
                model.InitData(msg.randRewardInfos[i]);
                m_randRewardLevels.Add(model);
            }
        }

        /// <summary>
        /// ShowRewards is left exactly as InitData set it; only the step and the two level lists
        /// are rebuilt.
        /// </summary>
        public void UpdateNextState(PB.SCBreakThroughSweepNextStep msg)
        {
            m_state = (StateEnum)msg.sweepState;
            m_buffLevels = new List<BreakThroughLevel_BuyBuff>();
            for (int i = 0; i < msg.buffInfos.Count; ++i)
            {
                BreakThroughLevel_BuyBuff model = new BreakThroughLevel_BuyBuff();
                model.InitData(msg.buffInfos[i]);
                m_buffLevels.Add(model);
            }
            m_randRewardLevels = new List<BreakThroughLevel_GetReward>();
            for (int i = 0; i < msg.randRewardInfos.Count; ++i)
            {
                BreakThroughLevel_GetReward model = new BreakThroughLevel_GetReward();
                model.InitData(msg.randRewardInfos[i]);
                m_randRewardLevels.Add(model);
            }
        }

        /// <summary>
        /// Updates only the first buff level whose Level equals the given level. If no level
        /// matches, nothing changes.
        /// </summary>
        public void UpdateBuyBuff(PB.SCBreakThroughBuyBuff msg, int level)
        {
            for (int i = 0; i < m_buffLevels.Count; ++i)
            {
                if (m_buffLevels[i].Level == level)
                {
                    m_buffLevels[i].UpdateBuyBuffInfo(msg);
                    break;
                }
            }
        }

        /// <summary>
        /// Applies the same useCount to every random-reward level.
        /// </summary>
        public void UpdateRandReward(int useCount)
        {
            for (int i = 0; i < m_randRewardLevels.Count; ++i)
            {
                m_randRewardLevels[i].UpdateOpenExtraReward(useCount);
            }
        }
    }
}
