/*
 * Checks whether a hero is, or is not, in the player's current team. "isInTeam" is optional and
 * defaults to 1, meaning the hero must be present; any other value means it must be absent.
 */
using System.Collections.Generic;

namespace CysaVel
{
    public class GuideExeHeroInFubenTeam : GuideExeCondition
    {
        public GuideExeHeroInFubenTeam()
        { }

        public override bool CheckCondition()
        {
            int heroID = int.Parse(vals["heroID"]);
            int inTeamValue = 1;

            if (vals.ContainsKey("isInTeam"))
            {
                inTeamValue = int.Parse(vals["isInTeam"]);
            }

            bool targetCondition = inTeamValue == 1 ? true : false;

            // Scans the dictionary's values, which are hero ids, not its keys. With isInTeam 0 and
            // the hero absent, the loop ends and !false gives true.
            Dictionary<int, int>.Enumerator enumerator = UserManager.Instance.CurPlayerTeam.GetEnumerator();
            while (enumerator.MoveNext())
            {
                int heroId = enumerator.Current.Value;
                if (heroID == heroId)
                {
                    return targetCondition;
                }
            }

            return !targetCondition;
        }
    }
}
