/*
 * Media are bits 1, 2 and 4, eScreen gets 2 implicitly, and eAll, 7, sets all three.
 */
namespace CysaVel
{
	public enum ELogMedia
	{
		eNone,
		eConsoleWindow = 1,
		eScreen,
		eLogFile = 4,
		eAll = 7
	}
}
