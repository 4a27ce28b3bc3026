namespace Battle.Engine
{
	/// <summary>
	/// The kind column of the hero skill table: 1 normal attack, 3 ultimate, 4 passive.
	/// </summary>
	public enum DictSkillKindEnum
	{
		AttackSkill = 1,
		UltraSkill = 3,
		PassitiveSkill = 4,
	}
}
