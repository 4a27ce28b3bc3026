namespace Battle.Engine
{
    public enum SkillKind
    {
        /// <summary>
        /// NONE is zero and so is the value of an unset skill kind.
        /// </summary>
        NONE,
        NORMAL,
        SKILL,
        UTL,
        PASSITIVE,
        // The name some callers use for the ultimate kind.
        SP = UTL,
    }
}
