namespace CysaVel.UI
{
    /// <summary>
    /// State of a level gift reward as the server sends it: not reached yet, reached and
    /// claimable, or claimed.
    /// </summary>
    public enum RewardStateEnum
    {
        NotReceived = 0,
        Fulfilled = 1,
        Received = 2,
    }
}
