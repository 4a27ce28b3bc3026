/*
 * Attributes are numbered by position from Hp at 0 to SubDefenseDamage at 31, and Unkown sits at
 * -1.
 */
namespace CysaVel
{
	public enum AttributeEnum
	{
		Unkown = -1,
		Hp,
		Mp,
		Anger,
		PhysicsAttack,
		MagicAttack,
		PhysicsDefence,
		MagicDefence,
		CriteRate,
		AntiCriteRate,
		CriteDamage,
		BlockRate,
		AntiBlockRate,
		BlockMitigate,
		AccuRate,
		DodgeRate,
		DamageRate,
		Mitigate,
		Speed,
		HpRecover,
		MpRecover,
		AddWomenDamage,
		SubWomenDamage,
		AddMenDamage,
		SubMenDamage,
		AddAttackerDamage,
		SubAttackerDamage,
		AddControlerDamage,
		SubControlerDamage,
		AddAssistDamage,
		SubAssistDamage,
		AddDefenseDamage,
		SubDefenseDamage,
		/// <summary>
		/// Count equals 32, the number of attributes from Hp through SubDefenseDamage.
		/// </summary>
		Count,
		/// <summary>
		/// Attack and Defence take 100 and 101, outside the 0 to 31 span.
		/// </summary>
		Attack = 100,
		Defence = 101
	}
}
