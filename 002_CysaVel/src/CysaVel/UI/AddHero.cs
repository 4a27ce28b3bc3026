namespace CysaVel.UI
{
    /// <summary>
    /// Result of putting a hero into the line-up (UIBattleShowHero.IsAddPlaceData), as
    /// HeroShowCell reads it: added, no free slot, taken off.
    /// </summary>
    public enum AddHero
    {
        AddFight = 1,
        AddBattleFail = 2,
        DelFight = 3,
    }
}
