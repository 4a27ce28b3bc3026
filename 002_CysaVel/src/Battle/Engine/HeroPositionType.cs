/*
 * Nine body points (head, body and foot, each plain, back or forward); NONE is 0.
 */
namespace Battle.Engine
{
	public enum HeroPositionType
	{
NONE,
HEAD,
BODY,
FOOT,
HEAD_BACK,
BODY_BACK,
FOOT_BACK,
HEAD_FORWARD,
BODY_FORWARD,
FOOT_FORWARD
	}
}
