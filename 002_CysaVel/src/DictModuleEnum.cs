/// <summary>
/// 本枚举对应 配置列表中 的 DictModuleTable中的模块定义，DictModuleTable表中增加新功能模块，同时维护这个枚举
/// </summary>
public enum DictModuleEnum
{

    //系统功能
    SHOP_LEVEL1 = 1,
    /// <summary>
    /// Every member has an explicit value, so reordering or inserting members leaves existing
    /// numbers unchanged; C# accepts a duplicate value silently, so a new member needs an unused
    /// number.
    /// </summary>
    GOLD_FINGER = 2,
    FRIEND_POWER = 3,
	BAG = 4,
    PLAY_METHOD = 5,
    FUBEN = 6,

    //商城
    EQUIP_SHOP = 101,
    /// <summary>
    /// Shop entries occupy 101 to 109; the next block starts at 201.
    /// </summary>
    GROCERIES_SHOP = 102,
	GLORY_SHOP = 103,
	BREAKTHROUGH_SHOP = 104,
	GUILD_SHOP = 105,
	COUNTRY_SHOP = 106,
	MYSTERY_SHOP = 107,
	FLOWER_SHOP = 108,
	VIP_SHOP = 109,

    //副本
    convoy = 201,
    ARENA = 202,
    Destroy_The_Enemy = 203,
    State_War = 204,
    Hero_story = 205,
	World_BOSS = 206,
	Outskirts_boss = 207,
	BREAK_THROUGH = 208,
	Experience = 209,
	Team_Copy = 210,
	Elite_Copy = 211,
	Ring_Task = 212,
	Defend_Task = 213,
	Challenge_Tian = 214,
	Challenge_Di = 215,

    //游戏形态
    WAR_TEAM = 301,
    HERO = 302,
    POWER_UP = 303,
    RIDE = 304,
    GROUP = 305,
    TASK = 306,
    SET = 307,
    TALK= 308,
    COUNTRY= 309,
    RANK = 310,
	NOTICE = 311,
	sign_in = 312,
	LOTTERY = 313,
	MAIL = 314,
    PLAYER_INFO = 315,
    COUNTRY_WAR = 316,
    TEAM = 317,
    GET_BACK = 318,

    //副将子菜单
    GRADE = 30101,
    /// <summary>
    /// These five-digit values are a three-digit member times 100 plus an index: 30101 = 301 * 100
    /// + 1 follows WAR_TEAM, and 30201 follows HERO = 302.
    /// </summary>
    POSITION = 30102,
    HERO_LIST = 30103,

    HERO_UP = 30201,
    HERO_BREAK = 30202,
    HERO_STAR = 30203,
	HERO_EQUIP = 30204,
	HERO_EQUIP_STAR_UP = 30205,

    SKILL = 30301,
    PASSIVITY_SKILL = 30302,
    Meridians = 30303,
    Method = 30304,

    MOUNT_UP = 30401,
    MOUNT_BREAK = 30402,
    MOUNT_UNREAL = 30403,
    MOUNT_SKILL = 30404,

    TASK_SELF_COUNTRY = 30601,
    TASK_OPPO_COUNTRY = 30602,
    TASK_DAY = 30603,
    TASK_ACHIEVE = 30604,

    /// <summary>
    /// AUTO_BATTLE = 30605 sits in the 306xx block, after TASK_ACHIEVE = 30604.
    /// </summary>
    AUTO_BATTLE = 30605,

    /// <summary>
    /// From 40000 on, values run in plain sequence instead of the times-100 pattern.
    /// </summary>
    CHANGE_MMO_CAPTAIN = 40000,

    WORD_MAP = 40001,
    CIRCLE_TASK = 40002,
    WULIN_ZHENBA = 40003,
    XINJUE = 40004,
    DRAGON_TREASURE = 40005,
    TALISMAN = 40006,
    QIECUO = 40007,
    TONGXUAN = 40008,
    CROCSS_RACE_SHOP = 50000,
    KUAFU_REGION = 50001,
    /// <summary>
    /// 50001 and 50002 continue the run started by CROCSS_RACE_SHOP = 50000.
    /// </summary>
    KUAFU_GLOBAL = 50002,
    //帮派助战
    HELP_FIGHT = 50003,
}
