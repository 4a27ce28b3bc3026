/*
 * Sorts an effect as benefit, harmful or special; NONE is 0, the default.
 */
namespace Battle.Engine
{
	public enum BenefitType
	{
NONE,
BENEFIT,
HARMFUL,
SPECIAL
	}
}
