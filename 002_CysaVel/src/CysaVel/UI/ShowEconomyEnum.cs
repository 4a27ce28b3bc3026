/*
 * Currencies to show: Ruby 0 to ArenaRoll 3.
 */
namespace CysaVel.UI
{
    public enum ShowEconomyEnum
    {
        Ruby,
        Gold,
        PVPPoint,
        ArenaRoll
    }
}
