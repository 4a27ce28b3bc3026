namespace CysaVel.UI
{
    /// <summary>
    /// A player's team status as the server sends it (PlayerExtends.teamStatus).
    /// </summary>
    public enum TeamMemberState
    {
        NotInTeam = 0,
        Captain = 1,
        Member = 2,
    }
}
