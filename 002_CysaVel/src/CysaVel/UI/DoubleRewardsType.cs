/*
 * Reward kinds for doubling; None is 0.
 */
namespace CysaVel.UI
{
	public enum DoubleRewardsType
	{
		None,
		Goods,
		Exp,
		Gold
	}
}
