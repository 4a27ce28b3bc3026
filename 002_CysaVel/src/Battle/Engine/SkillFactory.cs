/*
 * Maps a SkillClass to a new skill instance. Unknown classes get a plain EngienSkill, so callers
 * always receive an object to initialise.
 */
using Battle.Engine.InputData;

namespace Battle.Engine
{
    public class SkillFactory
    {
        public static EngienSkill CreateSkill(SkillClass skillClass)
        {
            switch (skillClass)
            {
                case SkillClass.IMMEDIATE:                    
                    return new ImmediateSkill();
                case SkillClass.KEEP_IMMEDIATE:                       
                    // KEEP_IMMEDIATE builds KeepDetectSkill, which ZhanShaSkill also extends.
                    return new KeepDetectSkill();
                case SkillClass.IMMEDIATE_PROJECT:
                    return new ImmediateProjectSkill();
                case SkillClass.PASSITIVE:
                    return new PassitiveSkill();
                case SkillClass.HeroCollideSkill:
                    return new HeroCollideSkill();
                case SkillClass.PreDeadSkill:
                    return new PreDeadSkill();
                case SkillClass.PassitiveBuffOverlayDamage:
                    return new PassitiveBuffOverlayDamage();
                case SkillClass.BeforeBattleHeroAttributeSkill:
                    return new BeforeBattleHeroAttributeSkill();
                case SkillClass.BeforeBattleRideAttributeSkill:
                    return new BeforeBattleRideAttributeSkill();
                case SkillClass.ZhanShaSkill:
                    // ZhanShaSkill changes only the last cast: it loads no buffs there and adds
                    // the target's HP to the damage when the HP ratio is at or below a threshold.
                    return new ZhanShaSkill();
                case SkillClass.ExtraDamageWithBuffSkill:
                    return new ExtraDamageWithBuffSkill();
                case SkillClass.ExtraDamageWithMutiBuffSkill:
                    return new ExtraDamageWithMutiBuffSkill();
                default:
                    break;
            }
            return new EngienSkill();
        }

    }
}
