/*
 * Holds the rules text, reward text and reward list built from an SCRulesReward reply. Init must
 * run before the properties are read; it copies both texts and rebuilds the list ordered by
 * beforeRank.
 */
using System;
using System.Collections.Generic;
using CysaVel.PB;

public class RulesRewardData
{
    private string m_rulesDecs;
    private string m_RewardDecs;
    private List<RewardDataInfo> m_rewards;

    public RulesRewardData()
    { }

    public string RulesDecs
    {
        get
        {
            return m_rulesDecs;
        }
    }

    public string RewardDecs
    {
        get
        {
            return m_RewardDecs;
        }
    }

    public List<RewardDataInfo> Rewards
    {
        get
        {
            return m_rewards;
        }
    }

    public void Init(SCRulesReward data)
    {
        m_rulesDecs = data.rulesDecs;
        m_RewardDecs = data.RewardDecs;
        m_rewards = new List<RewardDataInfo>();
        // data.rewards must be non-null. Each RulesReward becomes one RewardDataInfo, and calling
        // Init again discards the earlier list.
        for (int i = 0, iMax = data.rewards.Count; i < iMax; ++i)
        {
            RulesReward ps = data.rewards[i];
            m_rewards.Add(new RewardDataInfo(ps));
        }
        m_rewards.Sort((d1, d2) =>
        {
            return UITools.SortFromSmallToBig(d1.beforeRank, d2.beforeRank);
        });
    }
}
