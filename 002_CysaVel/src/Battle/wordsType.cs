/*
 * Word tip kinds; NONE is -1, then DEFENCE 0 through READ_TABLE 17.
 */
namespace Battle
{
	public enum wordsType
	{
		NONE = -1,
		DEFENCE,
		POWER,
		SPEED,
		DODGE,
		REBOUND,
		IMMUNE,
		FLOAT_IMMUNE,
		MAGIC_IMMUNE,
		PHYSICS_IMMUNE,
		INVINCIBLE,
		ASSIMILATE,
		ANGER,
		PARRY,
		CRIT,
		BLOOD_SUCK,
		MP,
		HP,
		READ_TABLE
	}
}
