/*
 * Battle modes are numbered 0 to 2, and None comes last at 3.
 */
namespace CysaVel
{
	public enum AutoBattleState
	{
		Normal,
		HalfAuto,
		Auto,
		None
	}
}
