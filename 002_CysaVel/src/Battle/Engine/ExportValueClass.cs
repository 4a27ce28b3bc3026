/*
 * Kinds of exported value with explicit numbers 0 to 19, so reordering the members changes no
 * value; NONE is 0, the default.
 */
namespace Battle.Engine
{
    public enum ExportValueClass
    {
        NONE = 0,
        DEMAGE = 1,
        SHIELD = 2,
        SHIELDWEAPON = 3,
        MP = 4,
        ANGER = 5,
        COMBO = 6,
        SKILL_MOVE = 7,
        BUFF_TREATHP = 8,
        BUFF_INFLUNCE = 9,
        BUFF_INFLUNCE_UNLOAD = 10,
        NORMAL_HIT = 11,
        PABODY_HIT = 12,
        FLOAT = 13,
        FLOAT_BIG = 14,
        HIT_FLY = 15,
        HIT_DOWN = 16,
        DOWN_AFTER = 17,
        DOWN_BEFORE = 18,
        SHIELD_GUARD = 19
    }
}
