namespace CysaVel.UI
{
    /// <summary>
    /// The values of WorldBossManager.WorldBossStage: not open, preparing (no boss yet), fighting,
    /// boss killed.
    /// </summary>
    public static class WorldBossState
    {
        public const int HaveNotOpen = 0;
        public const int HaveNotBoss = 1;
        public const int HaveOpen = 2;
        public const int HaveDie = 4;
    }
}
