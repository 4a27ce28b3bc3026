/*
 * Four story points are numbered 0 to 3, and eMax equals 4, their count.
 */
namespace CysaVel
{
	public enum EStoryChanceID
	{
		eFirstEntryAnim,
		eBefoBtlAnim,
		eAftBtlAnim,
		eBossTime,
		eMax
	}
}
