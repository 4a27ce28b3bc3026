/*
 * Signature for skill release callbacks, given the heroes, the skill and its cast.
 */
using System.Collections.Generic;

namespace Battle.Engine
{
    public delegate void SkillReleaseHandler(List<EngineHero> chs, EngienSkill skill, SkillCast cast);
}
