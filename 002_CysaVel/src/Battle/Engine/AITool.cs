/*
 * Factory that returns a new controller for each AIClass value; any value without a case gets a
 * plain HeroInterface, which runs only the base state machine and behaviour manager.
 */
namespace Battle.Engine
{
	public class AITool
	{
		public AITool ()
		{
		}

		public static HeroInterface GetAIController (AIClass aiClass)
		{
			switch (aiClass) {
			case AIClass.MAIN:
				return new AIMain ();
			case AIClass.TEAM_MEMBER:
				return new AITeamMember ();
			case AIClass.COPY_ENMEY:
				return new AICopyNormal ();
			case AIClass.SUMMON:
				return new AISummon ();
			case AIClass.PVP:
				return new AIPVP ();
			case AIClass.MMO_MAIN:
				return new MMOMain ();
			case AIClass.MMO_TEAMCOPY_MAIN:
				return new MMOTeamCopyMain ();
			case AIClass.MMO_OTHER:
				return new MMOOther ();
			case AIClass.MMO_MONSTER:
				return new MMOMonster ();
			case AIClass.MMO_TRUCK:
				return new MMOTruck ();
			default:
				return new HeroInterface ();
			}
		}
	}
}
