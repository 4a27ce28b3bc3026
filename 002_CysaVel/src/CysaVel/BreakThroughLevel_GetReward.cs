/*
 * Counts how many random rewards this break-through level has opened and reads the cap and the
 * ruby cost of each further opening from common config. InitData sets the count from a server
 * message, and UpdateOpenExtraReward adds to it.
 */
using CysaVel.PB;

namespace CysaVel
{
    public class BreakThroughLevel_GetReward : BreakThroughLevel
    {
        int m_haveRandRewardCount;

        public int HaveRandRewardCount
        {
            get { return m_haveRandRewardCount; }
        }

        public int RandRewardMaxCount
        {
            get { return ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.BreakThroughRandRewardMaxCount); }
        }

        public int GetRandRewardCostRuby(int count)
        {
            var costArray = ConfigManager.Instance.DictConfigValueToArrayInt(DictCommonConfigEnum.BreakThroughRandRewardCost);
            // count indexes the cost array and past its end the last cost repeats, so with costs
            // {10, 20, 30} count 1 gives 20 and count 7 gives 30.
            if (count < costArray.Length)
            {
                return costArray[count];
            }
            return costArray[costArray.Length - 1];
        }

        public void InitData(SCBreakThroughGetRewardLevel msg)
        {
            m_haveRandRewardCount = msg.randRewardCount;
        }

        public void InitData(BreakThroughRandRewardInfo msg)
        {
            InitLevel(msg.level);
            m_haveRandRewardCount = msg.randRewardCount;
        }

        public void UpdateOpenExtraReward(int useCount)
        {
            // The count grows by the amount used here.
            m_haveRandRewardCount += useCount;
        }
    }
}
