/*
 * Pairs an int goods id with a long special id; as a struct it is copied on assignment.
 */
namespace CysaVel.UI
{
	public struct BagIds
	{
		public int goodsId;
		public long specialId;
	}
}
