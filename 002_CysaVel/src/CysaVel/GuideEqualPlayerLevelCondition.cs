/*
 * Passes only when the player's level equals "playerLevel" exactly. The "playerLevel" condition
 * type, by contrast, uses at-least.
 */
namespace CysaVel
{
    public class GuideEqualPlayerLevelCondition : GuideExeCondition
    {
        public GuideEqualPlayerLevelCondition()
        { }

        public override bool CheckCondition()
        {
            int id = int.Parse(vals["playerLevel"]);
            return UserManager.Instance.CurPlayer.Level == id;
        }

    }
}
