namespace CysaVel
{
    /// <summary>
    /// Values for the int flags of a PB BattleHero: isDead is 0 for a living hero (1 when dead),
    /// and isEmp is 0 for a filled slot, as the other team builders send them.
    /// </summary>
    public enum BattleHeroState
    {
        ALIVE = 0,
        NO_EMP = 0,
    }
}
