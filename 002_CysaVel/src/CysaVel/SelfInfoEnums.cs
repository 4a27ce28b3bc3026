/*
 * Two internal enums with explicit values, visible only inside this assembly. Neither carries
 * protobuf attributes.
 */
using System;
using ProtoBuf;

namespace CysaVel
{
    /// <summary>
    /// Values run from 0 to 14 with no gaps.
    /// </summary>
    internal enum INFO_TYPE
    {
        VIP                 = 0, // vip等级
        PLAYER_ID           = 1, // 玩家ID 编号
        JUNXIAN             = 2, // 军衔
        GUOJIA              = 3, // 国家
        GONGHUI             = 4, // 公会
        LV_RANK             = 5,
        POWER_RANK          = 6,
        JINGJI_RANK         = 7,
        TILI                = 8, // 体力
        TONGQIAN            = 9, // 铜钱
        YUANBAO             = 10, // 元宝
        BANGGONG            = 11, // 荣誉
        RUYI                = 12, // 如意
        RONGYAO             = 13, // 荣耀
        LINGYU              = 14, // 玲珑玉
    }

    /// <summary>
    /// None takes 0, so a default value means no user-center type.
    /// </summary>
    internal enum USERCENTER_TYPE
    {
        None = 0,
        ALL = 1,
        UserCenter = 2,
        ChangeId = 3,
    }
}
