/*
 * Kinds of copy enemy; no member is 0, so the enum's default value has no name.
 */
namespace Battle
{
	public enum CopyEnemySubType
	{
NONE = -1,
Monster = 1,
CopyBoss = 2
	}
}
