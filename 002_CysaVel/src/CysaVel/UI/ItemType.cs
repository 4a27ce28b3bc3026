/*
 * Item kinds: prop (0) or soul (1).
 */
namespace CysaVel.UI
{
	public enum ItemType
	{
		PROP,
		SOUL
	}
}
