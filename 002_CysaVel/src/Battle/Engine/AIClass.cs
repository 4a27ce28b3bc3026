/*
 * AI categories; COPY_ENMEY is 0 and PVP is 1, then values jump to 15 and to 50–56.
 */
namespace Battle.Engine
{
	public enum AIClass
	{
NONE = -1,
COPY_ENMEY,
PVP,
SUMMON = 15,
MMO_MAIN = 50,
MMO_TEAMCOPY_MAIN = 51,
MMO_OTHER = 52,
MMO_MONSTER = 53,
MMO_TRUCK = 54,
MAIN = 55,
TEAM_MEMBER = 56
	}
}
