/*
 * Two enums: network operation kinds for the battle engine, such as appearances, state changes,
 * rebirths, exports and skill failures, and the object kinds player, monster, NPC and box. Neither
 * sets explicit values, so each member's integer is its position from 0, and inserting a member
 * shifts every later value.
 */
namespace Battle.Engine
{
    public enum NetOperationType
    {
        MOVE,
        OTHER_PLAYER_APPEAR,
        PLAYER_APPEAR,
        MONSTER_APPEAR,
        COPY_MONSTER_APPEAR,
        NPC_APPEAR,
        BOX_APPEAR,
        BULDING_APPEAR,
        DROP_APPEAR,
        KEY_STATE_CHANGE,
        BE_ATTACK_STATE_CHANGE,
        BUFF_BUILDING_PICKED,
        PLAYER_COLLECT_STATE_CHANGE,//改变玩家采集状态
        OBJ_DISAPPEAR,
        PLAYER_REBORN,
        MONSTER_REBORN,
        REALATTACK,
        DEAD_EXPORT,
        BATTLE_ONCE_EXPORT,
        RIDE,
        PlayerData_Refresh,
        SumData_Appear,
        Bubble,

        PLAYER_SKILL_INTERRUPT,

        PLAYER_SKILL_OPERATE_FAIL,

        COUNTRY_fLAG_APPEAR,
        COUNTRY_fLAG_CHANGE,
        COUNTRY_WEAPON_APPEAR,
        COUNTRY_WEAPON_REBON,
        COUNTRY_BATTLE_ORDER,
        OBSTACLE_STATE_CHANGE,//环境状态改变
    }

    public enum ObjType
    {
        NONE,
        PLAYER, 
        MONSTER, 
        NPC, 
        BOX
    }
}
