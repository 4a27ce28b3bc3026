/*
 * Collision kinds; Enemy, OBSTRUCTION and Friend are 0 to 2, and SCENE is set apart at 15.
 */
namespace Battle.Engine
{
	public enum CollideType
	{
Enemy,
OBSTRUCTION,
Friend,
SCENE = 15
	}
}
