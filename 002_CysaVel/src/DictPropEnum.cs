using System;
/// <summary>
/// Every member has an explicit number, so the order of lines does not matter, but changing a
/// number changes which ID the name stands for.
/// </summary>
public enum DictPropEnum
{
	//物品通用属性ID
	//基础属性
	Exp = 0,          //0,经验
	Gold = 1,
	Ruby = 2,
	STR = 3,
	AGI = 4,
	INT = 5,
	PhyATK = 6,           //物理攻击力
	MagATK = 7,           //魔法攻击力
	PhyDEF = 8,           //物理防御力
	MagDEF = 9,           //魔法防御力
	HP = 10,           //血量       10
	Crit = 11,           //暴击
	WithStood = 12,
	CoolCD = 13,           //冷却CD
	HPResotre = 14,           //HP恢复
	EnergyResotre = 15,          //怒气恢复
	Energy = 16,
	EVA = 17,          //躲闪
	PhyDEFIgnore = 18,       //物理防御无视
	MagDEFIgnore = 19,        //魔法防御无视
	VamprieLevel = 20,
	//战力相关
	FightScore = 21,
	/// <summary>
	/// DayOfTheWeek (22) and DayOfWeek (54) are separate IDs, so using one for the other reads a
	/// different entry.
	/// </summary>
	DayOfTheWeek = 22,
	//治疗加成
	TreatUp = 23,

	Power = 24,              // 体力 or 行动值

	/// <summary>
	/// Skill-point IDs are spread out: the cap is 60, the buy count 61 and the refresh time 240.
	/// </summary>
	SkillPoint = 25,           //技巧点

	Level = 26,                //角色等级

	PVPPoint = 27,             //PVP点

	YZMoney = 28,              //银子

	RechargeRuby = 29,         //充值所得钻石

	Lunch = 30,

	Supper = 31,

	MonthCard = 32,

	GetPassCopyReel = 33,     //副本扫荡

	SkillUpdate = 34,
	//强化相关
	EquipStrengthen = 35,      //装备强化

	BuyMoney = 36,             //交易券  13003

	Lottery = 37,             //彩券  13004

	Mercenary = 38,            //佣金  13005

	EvolutionRoad = 39,           //进化之路

	GuildMoney = 40,              // 成员贡献度，公会经验

	SignIn = 41,              //签到

	GoldHeroBox = 42,         //金钱英雄碎片

	RubyHeroBox = 43,         //钻石英雄碎片

	SoulBox = 44,             //武魂碎片

	ShaDiBoss = 45,          //沙漠突袭BOSSVIP

	JinBiBoss = 46,          //金币突袭BOSSVIP

	YanJiangBoss = 47,        //体力突袭BOSSVIP

	TianKongBoss = 48,        //太虚突袭BOSSVIP

	FemaleWarlord = 49,       //女武魂

	PlayerHero = 50,          //等级

	Monster = 51,             //怪物

	WorldBoss = 52,           //世界BOSS

	BuyPower = 53,            //购买体力次数

	DayOfWeek = 54,         //星期几

	HourOfDay = 55,         //几点

	Male = 56,        //男

	Female = 57,      //女

	RefreshPower = 58,      //体力恢复刷新次数

	ResetCopyTimes = 59,      //副本重置次数

    MaxSkillPointNum = 60,    //技巧点上限

    BuySkillPointNum = 61,    //技巧点购买次数

	BuySkillFunction = 62,    //购买技巧点

    BuyArenaTimes = 63,      //购买竞技场挑战次数

	ResetArenaCD = 64,      //重置竞技场CD

	EquipAddProp = 65,    //装备洗练

	CallDJShopFunction = 66,    //武魂商店

	CallBlackBossShop = 67,    //黑市商店

	ExpeditionOutputAdd = 68,    //远征产出加成

	ExpeditionOutputTimes = 69,    //远征每日挑战次数

    MoveSpeed = 70,    //移动速度加成

	AttackSpeed = 71,    //攻击速度加成

    LessPDamage = 72,    //物理伤害减免

	LessMDamage = 73,    //魔法伤害减免

	Expedition = 74,    //远征功能是否开启

	Task = 75,    //任务功能

	PowerConsumeLow = 76,    //减少体力消耗

	AttackArenaTimes = 77,    //购买pvp挑战次数

    ShopRe = 78,     //商城刷新

	YZShopRe = 79,    //银子商店刷新

	PVPShopRe = 80,    //pvp商店刷新

	GoblinShopRe = 81,    //集市商店刷新

	BlackMarketRe = 82,    //黑市商店刷新

	MaxEnergyLess =83,    //减少最大怒气

	ChangeNikeName = 84,    //玩家改名

	Mineral = 85,    //矿产等级

	SearchMineral = 86,    //寻找矿产

	OwnMineralNum = 87,    //可拥有矿数量

	GoldMineral = 88,    //金币矿产

	RubyMineral = 89,    //宝石矿产

    ExpMineral = 90,    //经验矿产

	ArenaWinNum = 91,    //竞技场连胜次数

	UnionWorship = 92,    //三子会崇拜次数

    YK = 93,           //远慨活动

	EquipTask = 94,    //装备任务

	VIPWorship = 95,    //玩家崇拜VIP等级

	CopyMutiJump = 96,    //副本自动跳转记录

	GoldGambleTimes = 97,    //金币每日抽卡次数

	TenGambleTimes = 98,    //金币10次每日抽卡次数

	YeXiao = 99,           //夜宵活动
	
	VIPRewardState = 100,    //领取vip奖励

	LevelGift = 101,    //等级礼包

	ResetCopy = 102,    //重置副本次数

	TuMo = 103,    //突破可领BUFF

	GuYong = 104,    //雇佣BUFF

	WorldBossRankReward = 105,    //世界BOSS领取排名奖励

	/// <summary>
	/// 106 stays taken by this member, so a new property must not reuse that number.
	/// </summary>
	XXXXXX = 106,    //预留接口

	WorldBossShopRe = 107,    //世界BOSS商店刷新

	WLRankReward = 108,    //帮派试炼领取排名奖励

	MengZhu = 109,    //成为帮派盟主

	WLShopRe = 110,    //帮派试炼商道刷新

	Hit = 111,    //命炼

	RandomReward = 112,    //随机成就奖励
	
	LimitedHeroRankReward = 113, //限定伙伴击杀排名

	DuboRankReward = 114,    //赌石领取排名奖励

	DuboSelectReward = 115,    //免费赌石翻牌次数

	OpenServer = 116,    //开服天数

	LoginTime = 117,    //上次登陆时间

	DamageIgnore = 118,    //穿透

	SilenceImmunityRatio = 119,    //免沉默

	SkillExtraAnger = 120,    //技怒

	AuyiMagicAddtion = 121,    //奥义攻击加成

	AuyiPhysicAddtion = 122,

	AuyiMagicReduce = 123,    //奥义魔御加成

	AuyiPhysicReduce = 124,    //奥义御加成

	jinengshengjie = 125,    //缴纳技能升阶金币

	StarWarLifeTimes = 126,  //挑战星战次数

	StarWarBattleTimes = 127,  //战斗星战次数

	MoMoVistor = 128,   //陌陌拜访次数

	StarWarUpdate = 129,    //星战达到次数

	BuyMysteryAttackTimes = 130,  //购买奇遇袭击挑战次数

	TimeLimitBattle = 131, // 限时次数战斗

	LiveBattle = 132, // 活动战斗

	SpiritBattle  = 133, // 犒赏军马战斗

	NintendoBattle = 134, // 任天堂战斗

	DragonballBattle = 135, // 七龙珠战斗

	MiscellaneousBattle = 136, // 杂项

	RubyExclusiveBox = 137,//  显示宝石专属宝箱（活动）

    ResetMysteryAttackCD = 138,//  袭击CD重置

	MysteryFreeBattleTime = 139,// 袭击免费挑战次数

	MysteryAttackTimes = 140,  // 总共挑战次数

	/// <summary>
	/// MaxHP (141) is a separate ID from HP (10).
	/// </summary>
	MaxHP = 141,  // 生命值上限

	MysteryAttackBuyTimes = 142, // 奇遇挑战次数购买次数

	DraonRround = 143, //八龙轮盘可领次数

	DragonRefreshNum = 144,// 八龙刷新元宝消耗

	RubyExclusiveTenGambleTimes =145,//宝石专属10次抽奖次数

	BreakthroughMoney = 146,

	MysteriesMoney = 147, // 神秘商店刷新货币

	RefreshMineralPower = 148, // 刷新矿产的行动值消耗

	BuyMineralPowerTimes = 149, // 购买矿产的行动值次数

	MysteryPower = 150,  // 神秘商店的行动力

	BuyMysteryPowerCount = 151, //  购买神秘商店行动力的次数

	MaxMysteryPower = 152, // 神秘商店行动力的最大值

	RefreshMysteryPower = 153, // 刷新神秘商店的行动力

	FriendMaxNum = 154, // 好友数量的最大值

	GetEnduranceTimes = 155, // 获得体力的次数

	SendEnduranceTimes = 156, // 赠送体力的次数

	FoodCoin = 157, // 食魂钱币

	MaxFoodCoin = 158, // 食魂钱币的数量上限

	RefreshFoodCoin = 159, // 刷新食魂钱币的行动力

	BuyFoodCoin = 160, // 购买食魂钱币

	WorldChatTimes = 161, // 世界聊天次数

	MysteryActiveState = 162, // 奇遇行动力活动是否开启

	MysteryShopRe = 163, // 奇遇贸易行会商店是否可刷新

	BreakthroughShopRe = 164, // 突破奖励商店是否可以刷新

	TenGoldZhuanshuChou =165,//金币专属10抽计数

	ZhuanshuChouTimes = 166,//英雄专属抽奖次数

	MysteryReclaimCost = 167,//奇遇贸易行会回收价格

	NormalChouTimes = 168, //招财进宝小玩法抽奖次数

	TenRubyGambleTimes = 169, //元宝抽10次抽奖次数

	TenRubyZhuanshuGambleTimes = 170, //元宝抽10次专属抽奖次数

	FirstAttackExpedition = 171,//首次伸手征伐

	FirrstAttackMineral = 172,//首次伸手获得矿产

	FirstAttaxkArena = 173,//首次伸手挑战比武

	QiyuXiangziGamble = 174,//气宇英雄箱子抽奖

	QiyuZhuanshuGamble = 175,//气宇英雄专属碎片抽奖
	
	QiyuPieceGamble = 176,//气宇英雄箱子碎片抽奖

	GetOnlineGift = 177, // 在线礼物 

	FirstAttackStarWar = 178, //首次伸手挑战星战

	Quality 	= 179,	// 品阶
	Star 		= 180,	// 阶数

	ArenaRank   = 181,  //比武场排名

	DaQiCheTimes 	 = 182, // 打柒车次数
	DuoBiHuanJingTimes = 183, // 夺彼环境次数
	JieJinBiTimes 	 = 184, // 竭晋笔次数

	ActivePowerAndQiyu = 185, // 显示奇遇行动力及奇遇战斗功能

	HeroCardGatcha = 186, // 卡牌是否开启了伙缘功能
	EquipCardGatcha = 187, // 装备是否开启了伙缘功能

	QuickMysteryAttack = 188,

	/// <summary>
	/// BuyEndurance (189) is a separate ID from BuyPower (53), and each name reads its own entry.
	/// </summary>
	BuyEndurance = 189,   // 购买体力购买次数

   WatchRadius = 190,     //综合视力

	OrderEnemyDead = 191,                          //战场杀敌-积分获取规则  
	OrderEnemyBorn = 192,                          //战场杀敌-积分获取下降规则

	CritDamage			=	193,							//暴击伤害

	ClothesMoney		=	194,							// 臭皮囊

	PurpleLucky 		= 	195, 							// 紫金福

	GoldLucky 			=	196,							// 金光福

	OrangeLucky 		= 	197,							// 橙华福

	RedLucky			=	198,							// 红云福

	HeroSoul            =   199,                            // 武魂

	EquipCoupons		=	200,

	Title 				=   201,                           //激活称号

	BigCopyCount = 202, // 大型副本购买次数

	HeroShop = 203, // 伙伴商店刷新次数

	EquipShop = 204, // 兵法商店刷新次数

	HeroReturnRatio = 205, // 伙伴返还比

	GuildFinance = 206, // 帮派财富
	SweepNVipLevel = 207, // 一键扫荡所需VIP等级
	GuildDonateCount = 208, // 成员捐赠次数

	QxzbScore = 209,    // 神格活动积分

	GroupShopRe = 210, // 明日乔神商店刷新
    UB_AUTO=211, //武林战霸免费连战次数
	Qxzb_Auto = 212,  //神格活动免费自动战斗次数

	ExpeditionInfoReqTime = 213, //远征请求怪物信息后多长时间允许再次请求

	HpDropTimesPercent = 214,	//气血减少次数减免

	MineralHeroReviveTimes	=	215,	// 矿产伙伴死亡复活次数

	DMG_ADD_RADIO = 216,	//总受伤害增幅比例

	DMG_SUB_RADIO = 217,	//总受伤害减免比例

	ChangeArenaEnemyCount = 218, // 购买 比武场 朝堂 斗气小屋 玩法中的挑战次数

	ArenaPoints = 219, // 比武积分

	Summon = 220, // 召唤

    HasHero=221,   //拥有伙伴个数

	HeroStarUp = 222, // 伙伴升星次数
    HeroQulityUp = 223, //伙伴升阶次数


	PartUnitExp	= 224,	//获得碎片的功勋
	LimitHeroBox	= 225,	//抽限时伙伴

	SkillCDTime = 226, // 技能CD时间
	HPCalculateResotreFactor = 227, // HP恢复系数
	/// <summary>
	/// These four reset counters follow the order of the bosses at 45 to 48: ShaDi, JinBi,
	/// YanJiang, TianKong.
	/// </summary>
	ShaDiBossResetTimes =228, // 沙漠boss免费重置次数
	JinBiBossResetTimes = 229, // 金币洞窟重置次数
	YanJiangBossResetTimes = 230, // 炎疆重置次数
	TianKongBossResetTimes = 231, // 天空重置次数

	Breakfast = 232, // 早餐

	LoginDays = 233, // 登陆天数

	StarWarResetHpTimes = 234,

	StarWarBoxGetHero = 235, // 得到英雄

	BloxRandomItemRecord = 236, // 砸蛋中随机出的物品

	StarTaskTimesRecord = 237, // 星战护送次数

	StarWarRank = 238, // 星战排名


    JunGong = 239,  //军功；和磨刀官有关


	RefreshSkillPoint = 240, // 技巧点刷新时间

	MyCountryTaskPoint = 241, // 使用通用道具直接给我国的积分
	EnemyCountryTaskPoint = 242, // 使用通用道具直接给敌国的积分

	RefreshMyCountryTaskPoint = 243, // 刷新我国的刷新度
	RefreshEnemyCountryTaskPoint = 244, // 刷新敌国的刷新度

	JunGongToday = 245,  //今日获得的军功
	ZhenFaPoint = 246, // 篇在国战地图上的阵法点数量
	CountryWarDailyRewardTime = 247, // 国战每日领奖次数
	LoadOfflineMembersDailyTimes = 248, // 每日加载离线的小伙伴次数
	TeamFubenRewardDailyTimes = 249, // 每日可领取组队副本奖励次数
	LoadOfflineMembersDailyBuyTimes = 250, // 每日加载离线的小伙伴购买次数
	TeamFubenRewardDailyBuyTimes = 251, // 每日可领取组队副本奖励购买次数

	ArenaWorshipNum              = 252, //比武膜拜上限次数
	ArenaExtraAttackNum       =  253, //比武额外挑战次数

	BreakThroughNum                   = 254, //突破界面领取次数
	MaxBreakThroughLevel      = 255, //突破最高层次
	BreakThroughHistoryPoint    = 256, //突破历史战功
	BreakThroughCurrentPoint  = 257, //突破剩余未分配战功
	BreakThroughTodayStarNum =258,//本届星数-取消
	BreakThroughHistoryTopLevel = 259,//突破历史计算获得星数用排重

	HeroDoCloseTimes = 260, // 伙伴点化次数
	BuyHeroDoCloseTimes = 261, // 伙伴点化购买次数

	/// <summary>
	/// Shop refresh counters also sit at 78 to 82, 107, 110, 163, 164, 203, 204 and 210, and all of
	/// these are separate IDs.
	/// </summary>
	GroceriesShopRefresh = 262, // 天宫杂货商店刷新次数
	GloryShopRefresh = 263, //擂台荣誉商店刷新
	BreakThroughShopRefresh = 264, //突破型银子商店刷新次数
	GuildShopRefresh = 265, // 帮派商会商店刷新次数
	CountryShopRefresh = 266, // 国家商会商店刷新次数
	MysteryShopRefresh = 267, // 商会商店刷新次数
	EquipShopFragment = 268, // 兵法商店的碎片次数

	StandingRebornTimes = 269, // 1和得到的数字相反则替死复活生效

	TitleDailyRewardTime = 270, // 称号可以领取的时间

	CountryHuangEnOpenTimes = 271, // 国家开启皇恩今天开启的次数

	CountryTunLiangOpenTimes = 272, // 国家开启屯粮今天开启的次数

	/// <summary>
	/// RechargeCanCostRuby (273) is a separate ID from RechargeRuby (29).
	/// </summary>
	RechargeCanCostRuby = 273, // 充值元宝

	/// <summary>
	/// The paired IDs at 241 to 244 and at 274 to 275 list the own country first and the enemy
	/// second.
	/// </summary>
	RefreshHourMyCountry			= 274, // 刷新时间国成员计数
	RefreshHourEnemyCountry 		= 275, // 刷新时间国成员计数

	vote = 276,//国家投票

	/// <summary>
	/// Numbers 277 to 299 are unused, and this member jumps straight to 300.
	/// </summary>
	RideSkillsResetPatch = 300, // 重置连击等坐骑技能的标记

	KingSendCall					= 301,				// 禁止玩家被征召次数
	CountryWarLoseCount				= 302, // 国战失败次数

	CrossRaceShopRefresh			= 303,						// 跨服战商店次数

	/// <summary>
	/// New IDs go above the highest one, GongXun (307).
	/// </summary>
	TiantiCoin					= 304,						//通天塔币

	LiMing						= 305,						// 黎民
	ShengWang					= 306,						// 声望
	GongXun						= 307,						// 功勋
}
