namespace CysaVel.UI
{
    /// <summary>
    /// Condition of a welfare activity entry: the first value shows the not-met tip, then
    /// claimable, then claimed.
    /// </summary>
    public enum WelfareActivityConditionEnum
    {
        SATISFIED_CONDITIONS = 0,
        HAVE_NOT_RECEIVED = 1,
        HAS_RECEIVED = 2,
    }
}
