namespace Battle.Engine
{
	/// <summary>
	/// None is -1, so TEAM_LEADER is 0.
	/// </summary>
	public enum HeroTeamPos
	{
None = -1,
TEAM_LEADER,
TEAM_MEMBER_One,
TEAM_MEMBER_Two,
TEAM_MEMBER_Three,
// The name some callers use for the leader slot.
TEAM_MAIN = TEAM_LEADER
	}
}
