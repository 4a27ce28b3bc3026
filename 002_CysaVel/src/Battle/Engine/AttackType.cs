namespace Battle.Engine
{
	/// <summary>
	/// Each member has an explicit number from 0 to 5.
	/// </summary>
	public enum AttackType
	{
		NONE = 0,
		PHY = 1,
		MAG = 2,
		TREAT = 3,
		HOLY = 4,
		BOUNCE = 5,
		// The handler slot the ultimate-skill triggers register in: the post handler (2), as the
		// other skill triggers do.
		UTL_ATTACK = 2
	}
}
