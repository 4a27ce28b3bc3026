namespace Battle.Engine
{
    /// <summary>
    /// LINE is zero, so an unset curve type reads as a straight line.
    /// </summary>
    public enum ProjectCurveType
    {
        LINE, //直线型 有移动速度
        BEND,   //曲线型
        STRETCH,    //抛物线型  有具体移动时间 不能被拉伸，相对静止飞行物，玩家位移调整
    }
}
