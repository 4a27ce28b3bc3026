/*
 * Three bar colours that ViewBattleTypeInterface.GetBloodColor returns for an actor.
 */
namespace Battle
{
    public enum BloodColor
    {
        RED,
        GREEN,
        BLUE
    }
}
