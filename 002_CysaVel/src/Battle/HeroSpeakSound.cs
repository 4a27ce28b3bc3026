/*
 * Starts at 1, so 0 has no name; LOTTERY to FUBEN run 2 to 4.
 */
namespace Battle
{
	public enum HeroSpeakSound
	{
		BATTLE_WIN = 1,
		LOTTERY,
		ZHENRONG,
		FUBEN
	}
}
