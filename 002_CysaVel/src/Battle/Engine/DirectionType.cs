/*
 * Six facing modes with implicit values 0 to 5.
 */
namespace Battle.Engine
{
	public enum DirectionType
	{
		LOOK_TARGET,
		LOOK_FORWARD,
		LOOK_TARGET_FOREVER,
		COULD_ROTATION,
		COULD_MOVEROTATION,
		LOOK_JOYSTICK
	}
}
