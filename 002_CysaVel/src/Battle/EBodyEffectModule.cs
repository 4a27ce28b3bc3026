/*
 * Single-member enum; Talisman is 0, which is also its default value.
 */
namespace Battle
{
	public enum EBodyEffectModule
	{
Talisman
	}
}
