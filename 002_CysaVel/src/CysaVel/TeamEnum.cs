namespace CysaVel
{
    /// <summary>
    /// Team member states as the server sends them in the team member data (hostMode, followState).
    /// </summary>
    public static class TeamEnum
    {
        // The member's trust (auto-confirm) mode; 1 means every team confirmation is agreed at once.
        public enum TRUST_MODE
        {
            DisagreeState = 0,
            Agree = 1,
        }

        // 1 means the member is following the leader.
        public enum TEAMM_FOLLOW_STATUS
        {
            START = 1,
        }
    }
}
