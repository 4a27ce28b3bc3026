namespace Battle.Engine
{
    /// <summary>
    /// NONE is -1. THE_LONE_RANGER is 0 and PEACE is 4.
    /// </summary>
    public enum CampType
    {
        NONE = -1,
        THE_LONE_RANGER = 0,
        JING = 1,
        QI = 2,
        LIANG = 3,
        PEACE = 4
    }
}
