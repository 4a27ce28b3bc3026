/*
 * eAll, 3, equals eContent (1) OR eCallStack (2), so the values combine as bits.
 */
namespace CysaVel
{
	public enum ELogContent
	{
		eContent = 1,
		eCallStack,
		eAll = 3
	}
}
