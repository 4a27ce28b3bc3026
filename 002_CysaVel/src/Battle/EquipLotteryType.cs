/*
 * Draw once (0) or ten times (1).
 */
namespace Battle
{
	public enum EquipLotteryType
	{
		ONCE,
		TEN
	}
}
