/*
 * Skill categories in numeric bands: active and pre-battle skills at 0 to 4, passive at 10,
 * collision and the following kinds at 20 to 25, with None at -1; all values are explicit, so
 * reordering keeps them.
 */
using Battle.Engine;

namespace Battle.Engine
{
    public enum SkillClass
    {
        None = -1,
        IMMEDIATE = 0,//主动，伤害是立即伤害
        IMMEDIATE_PROJECT = 1,//主动TP 一般是普攻，伤害是发射飞行物
        BeforeBattleHeroAttributeSkill = 2,
        BeforeBattleRideAttributeSkill = 3,
        KEEP_IMMEDIATE = 4,//持续性技能
        PASSITIVE = 10,//被动
        HeroCollideSkill = 20,//碰撞技能
        PreDeadSkill = 21,//被动，免死技能
        
        PassitiveBuffOverlayDamage = 22,//被动，buff叠加的伤害
        ZhanShaSkill = 23,//斩杀技能
        ExtraDamageWithBuffSkill = 24,//根据目标状态增加默认伤害
        ExtraDamageWithMutiBuffSkill = 25,//根据几个状态同时满足而增加
    }
}
