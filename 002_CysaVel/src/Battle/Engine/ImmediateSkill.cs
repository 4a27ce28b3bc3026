/*
 * Resolves targets fresh on every cast and applies the skill's effects to all of them at the
 * cast's range centre in one step; nothing happens without model data or a target list.
 */
using UnityEngine;

namespace Battle.Engine
{
    public class ImmediateSkill : EngienSkill
    {
        #region construction and deconstruction

        public ImmediateSkill()
        {
        }

        #endregion
        #region logic
        protected override void Cast0(SkillCast skillRelease)
        {
            skillRelease.targets = skillRelease.GetTargets(null);
            skillRelease.CorrectCastDirection();
            if (skillRelease.modelData == null || skillRelease.targets == null)
            {
                return;
            }
            Export(skillRelease, skillRelease.targets, skillRelease.realRangeCenter);
        }
        #endregion
    }

}
