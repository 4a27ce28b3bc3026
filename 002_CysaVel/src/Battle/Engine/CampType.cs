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
        PEACE = 4,
        // Names some callers use: the player side of a copy or arena, the camp of bit 1 (the
        // ZHONGLI list of the room); BOTH is the mask of all four battling camps.
        ZHONGLI = THE_LONE_RANGER,
        QUNXIONG = THE_LONE_RANGER,
        LEFT = THE_LONE_RANGER,
        THE_DEFENCE = THE_LONE_RANGER,
        RedCamp = THE_LONE_RANGER,
        BOTH = 15
    }
}
