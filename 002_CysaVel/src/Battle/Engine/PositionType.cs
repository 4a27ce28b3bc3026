namespace Battle.Engine
{
    /// <summary>
    /// FRONT is zero, so an unset position type reads as melee.
    /// </summary>
    public enum PositionType
    {
        FRONT,  //近战
        FAR, //远程
    }
}
