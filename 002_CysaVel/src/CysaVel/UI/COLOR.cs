namespace CysaVel.UI
{
    /// <summary>
    /// Colour ranks of a hero's star stage, lowest first.
    /// </summary>
    public enum COLOR
    {
        WHITE,
        GREEN,
        BLUE,
        PURPLE,
    }
}
