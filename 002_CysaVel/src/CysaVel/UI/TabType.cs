/*
 * Friend panel tabs, FriendList 0 to BadList 4.
 */
namespace CysaVel.UI
{
	public enum TabType
	{
		FriendList,
		Add,
		Apply,
		Enemy,
		BadList
	}
}
