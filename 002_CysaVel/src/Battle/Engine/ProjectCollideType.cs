namespace Battle.Engine
{
    /// <summary>
    /// Values are implicit, 0 to 3; reordering changes each numeric value.
    /// </summary>
    public enum ProjectCollideType
    {
        SOURCE_TO_TARGET,  //从攻击者到被攻击者方向  在外面调整角度和向量，把飞行物初始位置放在施法者上
        POSITION_TARGET,    //从飞行物当前位置到被攻击者方向  在外面调整角度和向量，把飞行物初始位置放在目标点
        DIRECTION_ONCE, //从攻击者到被攻击者,而且位置只计算一次
        PIERCE,//穿透攻击
    }
}
