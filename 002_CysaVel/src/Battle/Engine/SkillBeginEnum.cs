namespace Battle.Engine
{
	/// <summary>
	/// Handler slots of a skill's start effect: before and after the cast.
	/// </summary>
	public static class SkillBeginEnum
	{
		public const int BEGINCAST = EngienSkill.PREHANDLER;
		public const int ENDCAST = EngienSkill.POSTHANDLER;
	}
}
