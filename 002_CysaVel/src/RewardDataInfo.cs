/*
 * Wraps a PB.RulesReward: copies the before and after ranks and converts each SingleObject into a
 * Reward, keeping their order.
 */
using System.Collections.Generic;

using CysaVel;
public class RewardDataInfo
{
	public RewardDataInfo (CysaVel.PB.RulesReward rs){
		this.beforeRank = rs.beforeRank;
		this.afterRank = rs.afterRank;
		this.rewards = new List<Reward>();
		foreach (CysaVel.PB.SingleObject so in rs.rewards) {
			Reward r=new Reward(so);
			rewards.Add(r);
		}
	}
	public int beforeRank {
		get;
		set;
	}
	
	public int afterRank {
		get;
		set;
	}
	
	public List<Reward> rewards {
		get;
		set;
	}
}
