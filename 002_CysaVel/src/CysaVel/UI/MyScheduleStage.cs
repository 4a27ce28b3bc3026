/*
 * Byte-backed stages 0 to 4, from countdown through lineup and battle to reward.
 */
namespace CysaVel.UI
{
    public enum MyScheduleStage : byte
    {
        Countdown = 0,
        StartLineUp = 1,
        StopLineUp = 2,
        Battle = 3,
        GetReward = 4
    }
}
