/*
 * Starts at 1: FREE is 1, GLOD 2 and EQUIP_FRAGMENT 3; 0 has no name.
 */
namespace Battle
{
	public enum OnceLotteryType
	{
FREE = 1,
GLOD,
EQUIP_FRAGMENT
	}
}
