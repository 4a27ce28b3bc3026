/*
 * Special tags for an HP change, valued by position from None at 0 to SIMPLE_BEHARM at 21.
 */
namespace Battle.Engine
{
	public enum HpInfSpecialType
	{
None,
Crit,
Parry,
Immune,
Miss,
Suck,
BE_SUCK,
Shield,
Counterstrike,
INVINCIBLE,
IGONORE,
IsPhysicsImmunity,
IsMagicImmunity,
ShieldWeapon,
BUFF_SUCK,
BUFF_BE_SUCK,
SKILL,
BUFF,
Kill,
HPRECOVER,
MpRecover,
SIMPLE_BEHARM
	}
}
