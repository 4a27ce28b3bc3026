/*
 * Role kinds; Normal is 0 and is therefore the default value.
 */
namespace Battle.Engine
{
	public enum CareeEnum
	{
Normal,
Tanker,
Attacker,
Supporter,
Controller
	}
}
