namespace Battle.Engine
{
    public enum TargetCampType
    {
        /// <summary>
        /// NONE is zero and is what an unset camp field holds.
        /// </summary>
        NONE,   //无
        QI_LIANG,   //气量
        JING_LIANG, //精量
        LIANG,  //全部
    }
}
