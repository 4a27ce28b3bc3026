namespace CysaVel
{
    /// <summary>
    /// Values the arena requests hand to NetManager.SendHttp as its sendMaxCount: a request that
    /// times out is tried again up to the usual count.
    /// </summary>
    public enum NetProcType
    {
        CHECK_TIMEOUT = NetManager.SEND_TYR_COUNT,
    }

    /// <summary>
    /// Values the friend requests hand to NetManager.SendHttp as its sendMaxCount, next to the
    /// flag that shows the wait layer.
    /// </summary>
    public enum NetLoadingType
    {
        NET_LOADING_SHOW_ALL = NetManager.SEND_TYR_COUNT,
    }
}
