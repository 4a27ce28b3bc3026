namespace CysaVel.UI
{
    /// <summary>
    /// How a single hero recruit is paid, as sent to the server: gems, free, recruit token.
    /// </summary>
    public enum DrawCardEnum
    {
        recruitBuy = 1,
        recruitFree = 2,
        recruitHeroOrder = 3,
    }
}
