/*
 * Activity buttons 0 to 13; the trailing Count equals 14, the number of buttons, so new buttons go
 * before it.
 */
namespace CysaVel.UI
{
    public enum ActivityButtonType
    {
        MysteryShop,
        GuoYun,
        HuangEn,
        WorldBoss,
        CountryBattle,
        QuanMinDrop,
        FightPowerUp,
        DragonTreasure,
        YiYuanGou,
        LuckDraw,
        LimitHero,
        ZhenBa,
        KuafuRegion,
        KuafuGlobal,
        Count
    }
}
