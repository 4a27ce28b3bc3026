namespace Battle.Engine
{
    /// <summary>
    /// Circle is zero and so is the value of an unset range shape.
    /// </summary>
    public enum ReleaseRangeType
    {
        Circle, //圆
        Square, //方形
        Sector = Circle, // a circle with an angle
    }
}
