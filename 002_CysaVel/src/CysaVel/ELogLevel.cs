/*
 * Each level is a single bit (1, 2, 4, 8), and eAll, 15, sets all four bits.
 */
namespace CysaVel
{
	public enum ELogLevel
	{
		eNone,
		eMessage = 1,
		eWarning = 2,
		eError = 4,
		eException = 8,
		eAll = 15
	}
}
