/*
 * Enemy spawn styles; UNKOWN is -1, then BOSS_BRON 0 to ANIMATION_BRON 2.
 */
namespace Battle
{
	public enum enemyBronType
	{
UNKOWN = -1,
BOSS_BRON,
CURVE_BRON,
ANIMATION_BRON
	}
}
