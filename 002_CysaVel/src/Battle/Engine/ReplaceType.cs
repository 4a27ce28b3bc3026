namespace Battle.Engine
{
    public enum ReplaceType
    {
        /// <summary>
        /// NONE is -1, so default(ReplaceType) is OVERLAY, not NONE.
        /// </summary>
        NONE = -1,
        OVERLAY,    //叠层
        OVERLAY_NO, //替换不叠加
        BENEFIT_REPLACE, //有益替换
        HARMFUL_REPLACE, //有害替换
    }
}
