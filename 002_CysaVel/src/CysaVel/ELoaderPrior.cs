/*
 * Priority values are 0, 100 and 200, which leaves gaps between the tiers.
 */
namespace CysaVel
{
	public enum ELoaderPrior
	{
		eNone,
		ePrior1 = 100,
		ePrior2 = 200
	}
}
