namespace Battle.Engine
{
    public enum TargetType
    {
        /// <summary>
        /// NONE is zero, the value of an unset target type; per its note, such a skill needs no
        /// target.
        /// </summary>
        NONE,   //无目标也可以发出的技能
        ALL,    //全部
        ENERMY, //敌人
        FRIEND,   //友军
        SELF,   //自己
        FRIEND_NOT_SELF //除自己
    }
}
