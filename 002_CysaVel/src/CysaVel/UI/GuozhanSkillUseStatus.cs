namespace CysaVel.UI
{
    /// <summary>
    /// The codes GuoZhanMgr.IsCanUseGuozhanSkill returns: usable, all uses spent, cooling down,
    /// no skill info.
    /// </summary>
    public enum GuozhanSkillUseStatus
    {
        CAN_USE = 0,
        CURR_SKILL_NOT_USE = 1,
        OTHER_SKILL_USING = 2,
        CURR_SKILL_USING = 3,
    }
}
