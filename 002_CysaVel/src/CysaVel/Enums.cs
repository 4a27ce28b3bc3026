using UnityEngine;

namespace CysaVel
{
    /// <summary>
    /// Count is one past the last real entry, so it can size arrays indexed by this enum; keep it
    /// last and bump it when a value is added.
    /// </summary>
    public enum PlayerTypeEnum
    {
        Normal = 0,
        Beta = 1,
        Meizu = 2,
        Oppo = 3,
        Vivo = 4,
        AiQiYi = 5,
        Count = 6,
    }

    /// <summary>
    /// Two scene kinds exist (SINGLE names the single-player PVE scene); NONE is the state before any scene.
    /// </summary>
    public enum SceneType
    {
        PVE = 0, 
        MMO = 1,
        NONE = 2,
        SINGLE = PVE,
    }

    // 玩家分组
    public enum TeamStatus
    {
        None = 0, // 未在组队
        Wait = 1, // 等待
        Truck = 2, // 打车
        Damage = 3, // 打车攻击
        RingTask = 4, // 打车秦岭
    }

    public enum TeamMsgBoxType
    {
        Invite = 0, // 组队邀请
        RequestJoin = 1, // 入队请求
        Gather = 2, // 集结
        Task = 3, // 赴义
        TeamCopy = 4, // 组队副本
        SelfTask = 5, // 自己赴义
        SelfTeamCopy = 6, // 自己组队副本
		SelfYewaiBoss = 7, // 自助野外boss
        UnionCopy = 8,  // 联盟副本
    }

    /// <summary>
    /// Unkown is -1 so a zero-initialised field reads as NotChange rather than as an unknown state.
    /// </summary>
    public enum TipRedState
    {
        Unkown = -1,
        NotChange = 0,
        Show = 1,
        Hide = 2,
    }

    /// <summary>
    /// These values index red-dot categories, so existing numbers must not be reused or shifted
    /// when a category is added.
    /// </summary>
    public enum TipRedType
    {
        Hero_Summon = 0,
        Hero_LevelUp = 1,
        Hero_StarUp = 2,
        Hero_QualityUp = 3,
        HeroEquip_StarUp = 4,
        HeroEquip_LevelUp = 5,
        HeroSkill_LevelUp = 6,
        ZhenFa_LevelUp = 7,
        Title_LevelUp = 8,
        Title_DayJunGong = 9,
        Ride_LevelUp = 10,
        Ride_QualityUp = 11,
        Mail = 12,
        ZhaoMu = 13,
        PlayMethod = 14,
        TeamFuben = 15,
        Fuben_GetReward = 16,
        Vip_GiftGet = 17,
        Friends_Apply = 18,
        Friends_Power = 19,
        XinJue_Practice = 20,
        XinJue_StarUp = 21,
        ChengHao = 22,
    }

    /// <summary>
    /// 提示红圆点的显示相关的枚举前缀要与菜单枚举类型名字保持一致
    /// </summary>
    public enum TipRedShowType
    {
        LeaderIcon = 0, // Leader Icon
        HeroAll = 1, // 英雄
            Hero = 2, // 主角
            HeroSummon = 3, // 英雄招募
            HeroLevelUp = 4, // 英雄升级
            HeroStarUp = 5, // 客户端显示新手引导专用节点，可删除
            HeroQualityUp = 6, // 客户端显示新手引导专用节点，可删除
            HeroEquipAll = 7, // 英雄装备
                HeroEquip = 8,
                    HeroEquipStarUp = 9, // 客户端显示新手引导专用节点，可删除
                    HeroEquipLevelUp = 10, // 客户端显示新手引导专用节点，可删除
        Zhandui = 11, // 战队
            ZhanduiTitle = 12,
                ZhanduiTitleLvUp = 13, // 客户端显示新手引导专用节点，可删除
                ZhanduiTitleGetDayJunGong = 14, // 军功
                ZhanduiZhenfaAll = 15,
                    ZhanduiZhenfa = 16, 
                    ZhanduiZhenfaZhenyan = 17, 
        Wuxue = 18, // 武学
            AllHeroSkill = 19,
                HeroAllSkillAndXinJue = 20, // 技能和心诀中的红点（技能界面取这个值）
                    HeroAllSkill = 21, 
                        HeroSkill = 22, // 客户端显示新手引导专用节点，可删除
        Ride = 23, // 坐骑
            RideLevelUp = 24, // 客户端显示新手引导专用节点，可删除
            RideQualityUp = 25, // 客户端显示新手引导专用节点，可删除
        Mail = 26,
        Lottery = 27, // 招募
        Copy = 28, // 副本
            NormalCopy = 29, // 基础副本一级菜单
            EliteCopy = 30, // 精英副本一级菜单
            TeamCopy = 31, // 组队副本一级菜单
			CopyChapter = 32, //副本二级菜单（精英副本/基础副本/组队副本）
            Triangle = 33,  //战法题
		    PlayMethod = 34, //玩法
        Arena = 35, // 天梯
            ArenaReward = 36, // 奖励
                ArenaRankReward = 37, // 段位奖励可领取
                ArenaPointReward = 38, // 积分奖励可领取
            Husongjunxu = 39, // 护送军需
            Pohuaidiying = 40, // 破坏敌营
            FourHoles = 41, // 四门乱战
                FourHolesReward = 42, // 四门乱战商店可兑换
            WorldBoss = 43, // 围剿燕王寨
            CountryBattle = 44, // 国战
        ResDownload = 45, // 更新
        Vip = 46, // 贵宾
                VipBuy = 47, // 特权礼包
        ActivityAll = 48, // 活动
            ActivityTab = 49,
                LoginReward = 50, // 登录领取奖励
        Task = 51, // 任务
            DailyTask = 52,
            AchieveTask = 53,
        Pay = 54, // 充值
        MonthSign = 55,  //月签
        ChatAll = 56, // 聊天
            PrivateChat = 57, // 私聊
                /// <summary>
                /// 60 and 61 were taken after 58 and 59, so do not renumber them to fill the gap.
                /// </summary>
                PrivateExtraChat = 60, 
                PrivatePlayerChat = 61,
            TeamChat = 58, // 队聊
            UnionChat = 59, // 公会
        Friends = 62, // 好友
            FriendsApply = 63, // 好友申请
            FriendsPower = 64, // 好友体力
        SevenDayActivity = 65, // 弹窗七日
        XianshiHero = 66, // 武将首购
        LuckDraw = 67,  // 星城摸奖
        Country = 68,  //弹劾&改朝
            CountrySign = 69, //弹劾
            CountryVote = 70, //改朝
        Team = 71,              // 联盟
            TeamRequest = 72,   // 联盟申请
            TeamInvite = 73,    // 联盟邀请
        Union = 74,             // 宗门/战队
            UnionCheck = 75,    // 宗门/战队 申请
        XinJueHero = 76, // 心诀武将
            XinJue = 77, // 心诀
                XinJuePractice = 78, // 心诀可领取
                XinJueStarUp = 79, // 心诀可升到下一重
        ChengHaoGet = 80, // 称号标签 点击执行newPlayerTitle
        HelpFightLevelUp = 81,

        /// <summary>
        /// None sits at 82, one past the highest real entry, and may serve as a count; a new entry
        /// goes before it and None moves up.
        /// </summary>
        None = 82
    }

    public enum ObstacleState
    {
        Close = 0,
        Open = 1,
    }

    /// <summary>
    /// Unkown is -1 and the real currencies run from 0, so Count (19) equals the number of real
    /// currencies and can size per-currency arrays. The names after GongXun are the same currencies
    /// under the names PlayerEconomy gives them.
    /// </summary>
    public enum EconomyEnum
    {
        Unkown = -1,
        Ruby = 0,               // 元宝
        RechargeRuby = 1,       // 充值元宝
        BindRuby = 2,           // 绑定元宝
        Gold = 3,               // 铜钱
        PVPPoint = 4,           // pvp积分
        BreakThroughMoney = 5,  // 英雄突破的材料
        JunGong = 6,            // 军功
        JunGongDay = 7,         // 今日军功
        ZhenFaPoint = 8,        // 战队军功
        Exp = 9,                // 经验
        EquipShopFragment = 10, //装备商店碎片
		GuildMoney = 11,		//宗门铜钱
        TiantiCoin = 12,
        Power = 13,             // 体力
        SkillPoint = 14,           // 技能点
        Vote = 15,    //选征
        LiMing = 16,            // 黎民
        ShengWang = 17,         // 声望
        GongXun = 18,           // 功勋
        RubyGive = Ruby,
        RubyRecharg = RechargeRuby,
        RubyBind = BindRuby,
        Pvp = PVPPoint,
        BreakthroughMoney = BreakThroughMoney,
        LiZhi = Exp,
        GuildPoint = GuildMoney,
        TianTiPoint = TiantiCoin,

        /// <summary>
        /// Count must stay one above GongXun (18); raise it whenever a currency is added.
        /// </summary>
        Count = 19
    }

    /// <summary>
    /// No explicit values are set, so NONE is 0 and the order fixes every number; insert new states
    /// only at the end.
    /// </summary>
    public enum SocketState
    {
        NONE,           // 无socket 网络状态
        CREATE,         // 已经创建，但未连接
        CONNECTING,     // 连接中
        WORKING,        // 正常连接
        CLOSE,          // 套结字已经关闭
        ERROR,          // 套结字错误事件
    }

    public enum NET_DATA_ERROR
    {
        SUCCESS = 0,
        ERROR_MSG = 1,
        ERROR_SERIOUS_MSG = 2,
        ERROR_DATA_FORMAT = 3,
    }

    public enum HTTP_ERROR
    {
        SUCCESS = 0,
        ERROR_TIMEOUT = 1,
    }

    public enum VersionState
    {
        Latest = 0,
        Optional = 1,
        Force = 2,
    }

    /// <summary>
    /// Values start at 1; 0 means no star was lost.
    /// </summary>
    public enum LostStarReason
    {
        MEMBER_DEAD     = 1, // 成员死亡
        NPC_DEAD        = 2, // 重要NPC死亡
        TIME_PASS       = 3, // 时间到
        ENMEY_ALIVE     = 4, // 最后怪死亡
    }

    public enum EpisodeType
    {
        NORMAL = 0, // 普通剧情
        TASK = 1, // 任务剧情
        TASK_TARGET_CHAT = 2, // 任务目标对话
        REBORN_DOCTOR = 3, // 轉生剧情
    }

    public enum TalismanScrollType
    {
        None = 0,                   //无滑动
        ScrollList = 1,             //滑动列表
    }

    public enum TalismanToggleType
    {
        Equip = 0,//鍛造
        Rebuild = 1,//工坊
        Reset = 2,//淨化
        Replace = 3,//替換
        Advance = 4,//進階
    }

    public enum LongConnSendCtrlEnum
    {
        AcceptTask = 1, // 接受任务
        DeliverTask = 2, // 提交已完成任务
        CompTarget = 3, // 完成任务子目标
    }

    /// <summary>
    /// Stages are numbered in the order the login flow moves through them, and Count (10) sizes
    /// per-stage tables.
    /// </summary>
    public enum LoginStateEnum
    {
        Enter = 0,          // 入口播放CG
        CG = 1,             // 播放登陆CG
        ResPrepare = 2,     // 资源准备
        CheckVersion = 3,   // 向server检查版本
        PreBattle = 4,      // 先创建Battle相关信息
        AccountLogin = 5,   // 使用服务器下发账号进行账号登陆
        SelectServer = 6,   // 选择服务器, 除了最开始登陆, 其他时候选服务器会进入login的状态
        SelectActor = 7,    // checkActorInfo 失败进入该数据. checkActorInfo成功会使用login进入新阶段
        GameLogin = 8,      // 成功选择角色进入游戏, 表明整个登陆流程结束, 非正式模式适用
        TcpLogin = 9,       // 正式模式tcp连接

        Count = 10,
    }

    public enum GenderEnum
    {
        Female = 0,     // 女
        Male = 1,       // 男
    }

    /// <summary>
    /// Values start at 1 and COUNT is 7, so arrays sized by COUNT leave index 0 unused.
    /// </summary>
    public enum HeroResetEnum
    {
        LEVEL = 1,      // 等级
        QUALITY = 2,    // 品质
        STAR = 3,       // 星级
        CHONGXUE = 4,   // 冲穴
        SKILL = 5,      // 技能
        XINJUE = 6,     // 心诀
        COUNT = 7,
    }

    public enum SkillKindEnum
    {
        Unkown = -1,
        Attack = 1,         // 普攻
        ActiveSkill = 2,    // 主动技能
        TerminateSkill = 3, // 终结技能
        PassiveSkill = 4,   // 被动技能
    }

    /// <summary>
    /// COUNT has no explicit value and follows RingTask, so it is 5; MAX is the same bound.
    /// </summary>
    public enum FubenChapterEnum
    {
        UNKONW = -1,
        NORMAL = 0, // 去战斗 --PVE
        ELITER = 1, // 去争霸
        TEAM = 2,   // 组队副本
        BIOGRAPHY = 3,  //名将传
        RingTask = 4,    // 秦岭军情
        COUNT,
        MAX = COUNT,
    }

    public enum GuoZhanResult
    {
        PIN = 0,    // 拼
        XIANSHENG = 1,  // 先胜
        DASHENG = 2,    // 大胜
        XIBAI = 3,  // 惜败
        WANBAI = 4, // 完败
    }

    public enum GoodsSellEnum
    {
        Gold = 1,   // 铜钱
        PawnTicket = 2, // 当票
    }

    /// <summary>
    /// COUNT (27) is one past the last use type; keep it last.
    /// </summary>
    public enum GOODS_USE_TYPE	//类型
    {
        UNKNOWN                 = 0,	// 未知
        HERO_LEVEL_UP		    = 1,	// 武将升级
        HERO_QUALITY_UP		    = 2,	// 武将升品
        RIDE_LEVEL_UP		    = 3,	// 坐骑升级
        RIDE_QUALITY_UP		    = 4,	// 坐骑升品
        GIFT_BAG			    = 5,	// 礼包类型
        HERO_PROP			    = 6,	// 武将道具类型
        EQUIP_LEVEL_UP		    = 7,	// 装备升级
        EQUIP_QUALITY_UP		= 8,	// 装备升品
        EQUIP_STAR_UP		    = 9,	// 装备升星
        HERO_REPLACE_PROP	    = 10,   // 替换宝物
        TITLE_LEVEL_UP          = 11,   // 头衔升级
        PHYSICAL_POWER          = 12,   // 体力
        CHONGXUE_UP             = 13,   // 武将冲穴
        CHOSE_ONE_BOX           = 14,   // 选择奖励
        RIDE_CUSTOM             = 15,   // 坐骑定制
        OPINION_GIFT            = 16,   // 礼包类型(3种礼包)
        HERO_CONSCRIBE          = 17,   // 武将招募
        COUNTRY_RECHOICE        = 18,   // 国战改朝换代
        PLAYER_TOP_NAME         = 19,   // 玩家改名
        TALISMAN_COMBINE        = 20,   // 符卡 合成
        TALISMAN_DECOMPOSE      = 21,	// 符卡 分解
        TALISMAN_REBUILD        = 22,   // 符卡 重铸
        TALISMAN_RESET          = 23,   // 符卡 洗宝
        TALISMAN_EQUIP          = 24,   // 符卡 装备
        TALISMAN_CHANGE         = 25,   // 符卡 替换
        TALISMAN_UP             = 26,   // 符卡 升阶
        COUNT		            = 27,
    }

    /// <summary>
    /// None is -1 so 0 can mean Reject, the value the answer types start from.
    /// </summary>
    public enum TeamConfirmAnswerType
    {
        None = -1,
        Reject = 0,     // 拒绝
        Agree = 1,      // 同意
        Wait = 2,       // 暂时无法答复
    }

    public enum TeamConfirmType
    {
        Gather = 0,     // 组队邀请集结
        Task = 1,       // 组队邀请赴义
        TeamCopy = 2,   // 组队副本
        UnionCopy = 3,  // 联盟副本
    }

    public enum ZhenFaEnum
    {
        Unkown = 0,
        Two = 1,
        Three = 2,
    }

    public enum YuanFenRelationType
    {
        OR = 0,     // 或
        AND = 1,    // 且
    }

    public enum HongbaoType
    {
        COIN = 0,
        RUBY = 1,
    }

    /// <summary>
    /// LocalKey is 78, not 1; the value itself must match whatever compares against it, so keep it
    /// unchanged.
    /// </summary>
    public enum LoginKeyCheckType
    {
        Normal = 0,                 // 正常流程，连接LongConn，验证Key
        LocalKey = 78,              // 使用本地存储的Key,连接LogicServer，进入游戏，以避免可能的网络请求
    }
}
