/*
 * Three members numbered 0 to 2, with eAuto as the default zero value.
 */
namespace CysaVel
{
	public enum EPriority
	{
		eAuto,
		eServer,
		eHand
	}
}
