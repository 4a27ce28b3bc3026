/*
 * Tiers run from eNone at 0 through eBad, eNormal and eGood at 1 to 3.
 */
namespace CysaVel
{
	public enum EPerfLv
	{
		eNone,
		eBad,
		eNormal,
		eGood
	}
}
