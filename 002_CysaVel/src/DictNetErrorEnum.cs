/// <summary>
/// Every member has an explicit value because the number is what travels over the wire, so the
/// server and client only agree on an outcome when both sides use the same integer. Renaming a
/// member is harmless, but changing a number silently changes which message the player sees. The
/// underlying type is int, and the largest value here is 69812, so every code fits without
/// overflow. A code the server sends that has no member here still casts to this type without
/// error, but Enum.IsDefined reports false and ToString gives the bare number, so any lookup by
/// name must handle that case.
/// </summary>
public enum DictNetErrorEnum
{
	/// <summary>
	/// Zero is the only success value, and it is also the default of the enum type. An
	/// uninitialised field of this type therefore reads as success rather than as an error.
	/// </summary>
	SUCCESS = 0,//成功
	/// <summary>
	/// Codes 100 to 108 are general failures that any request can return, such as a system error,
	/// bad input, the server shutting down, a failed signature check or a missing gateway.
	/// </summary>
	SYSTEM_ERROR = 100,//系统发生错误
	INPUT_DATA_ERROR = 101,//输入数据错误
	MULTI_RECORD_ERROR = 102,//多条记录
	DICT_DATA_ERROR = 103,//符识据字表错误
	SERVER_STOP = 104,//服务器目前正被关闭，或者正在维护
	FUNCTION_IS_NOT_OPENED = 105,//功能没有开放
	NOT_FUND_IN_DICT = 106,//没有在字典里找到对应的数据
	SIG_ERROR = 107,/**签名验证失败*/
	NOT_FOUND_GATEWAY = 108,//找不到网关服务器
	/// <summary>
	/// The 1000 to 1021 block covers the arena and card draws. Several comments here repeat the
	/// numeric code at their start, which is the same number as the member's value.
	/// </summary>
	INFO_ARENA_IS_SENDREWARD = 1000,//1000是否已经领取
	INFO_ARENA_IS_ATTACKED = 1001,//1001赛时是否已被攻击
	INFO_ARENA_RANK_CHANGE = 1002,//1002排名是否变更
	INFO_IN_CD = 1003,//1003是否在cd（挑战CD*2时间内不可连续挑战）
	INFO_CHANGE_ARENA_TOO_FAST = 1004,//1004换排名间隔10分钟
	INFO_ARENA_PLAYER_NOT_IN_THE_FIRST_TEN = 1005,//1005今天的前十榜单,第10名以后的玩家
	LACK_OF_ARENA_WORSHIP = 1006,//今天膜拜次数不足
	INFO_ARENA_RANK_REWARD_CONDITION_FULFIL = 1007,//领取排名奖励条件不满足（排名没有还在第10或者20名）
	INFO_ARENA_POINT_REWARD_CONDITION_FULFIL = 1008,//领取声望奖励条件不满足（总声望不足）
	LACK_OF_ARENA_BUY_NUM = 1009,//竞技场挑战购买剩余次数不足
	INFO_ARENA_FIRST_ENTER = 1010,//进入2001玩家是否是第一次进入苍神试炼
	INFO_ARENA_RANK_NEED_FIRST_TWENTY = 1011,//领取前20奖励时，带上的玩家不是领取者自己
	LACK_OF_ARENA_ATTACK_NUM = 1012,//挑战次数不足
	LACK_OF_ARENA_REPORT = 1013,//没有可查看的战报
	INFO_ARENA_REPORT_ERROR = 1014,//不能从战报数据中找到指定的那条战报数据
	INFO_ARENA_SEED_ERROR = 1015,//1015战报ID不正确
	LACK_OF_ARENA_TEAM = 1016,//您没有设置竞技场阵容
	LACK_OF_GOLD_CHOUKA_FREE_COUNTS = 1017,//银币抽卡免费次数不足
	LACK_OF_RUBY_CHOUKA_FREE_COUNTS = 1018,//金币抽卡免费次数不足
	GOLD_CHOUKA_FREE_TIME_ERROR = 1019,//金币免费抽卡的CD时间并且还有次数(ChouKaXianZhiPHP)中存在，但是验证过了不在CD中如抽卡时间在CD中，则会报e070027错误码
	INFO_REWARD_HAS_BEENING_RECEIVED = 1020,//奖励已经被领取过了
	INFO_ATTACKED_PLAYER_IS_YOURSELF = 1021,//对方为自己
	/// <summary>
	/// The 1100 to 1126 block covers registration, nickname validation, sessions and login checks.
	/// </summary>
	INFO_SERVER_REGIST_LIMIT = 1100,//只提示服务器限制，数据库里面还能注册
	INFO_SERVER_FIXING = 1101,//服务器正在维护换成 服务器正在维护
	NICKNAME_EMPTY = 1102,//昵称不能为空
	NICKNAME_TOO_LONG = 1103,//昵称不能超过16个字符
	NICKNAME_CONTAINS_SPECIAL_CHARACTERS = 1104,//昵称不能包含特殊字符
	NICKNAME_IS_ALL_NUMERIC = 1105,//昵称不能纯数字
	NICKNAME_ALREADY_EXISTS = 1106,//昵称已被使用
	NICKNAME_CONTAINS_BAD_WORDS = 1107,//昵称包含敏感词汇，请更换个昵称重新试试
	INFO_SERVER_QUICK_REGIST_LIMIT = 1108,//已超过服务器快速注册限制，为了保护您的账号安全，请使用手机或邮箱重新注册
	INVALID_SESSION_KEY = 1109,//无效的sessionKey
	NOT_LOGIN_PLAYER = 1110,//非登录过的用户
	PLAYER_ID_NOT_EXISTS = 1111,//playerId未注册
	SESSION_TIME_OUT = 1112,//session超时
	OUT_OF_MAX_ROLE = 1113,//超过最大角色每个服务器限制远的5个
	COULD_NOT_FIND_PLATFORMID = 1114,//无法找到平台ID
	ACCOUNT_NAME_BAD_WORDS = 1115,//平台账户ID含有屏蔽词
	COULD_NOT_FIND_GATEWAY_CONFIG = 1116,//未找到网关配置
	COULD_NOT_FIND_SCENE_CONFIG = 1117,//未找到场景配置
	COULD_NOT_FIND_WEB_CONFIG = 1118,//未找到WEB配置
	VERIFY_LOGIN_DATA_ERROR = 1119,//验证登录数据错误	游客模式报此错误账户已存在，请使用该账户登录否则报此错误，
	VERIFY_LOGIN_DATA_ERROR_INTERNAL = 1120,//验证失败用户名不合法，重新输入
	VERIFY_LOGIN_DATA_ERROR_1 = 1121,//验证失败用户名已存在，直接使用别的用户名
	VERIFY_LOGIN_DATA_ERROR_2 = 1122,//验证失败提示”不允许注册游戏账户，请联系客服
	/// <summary>
	/// Despite the ERROR suffix, the comment on this member records a successful verification, so
	/// the name alone does not tell whether the outcome is a failure.
	/// </summary>
	VERIFY_LOGIN_DATA_ERROR_3 = 1123,//验证成功
	VERIFY_LOGIN_DATA_ERROR_4 = 1124,//邮箱已被注册，请直接登陆
	VERIFY_LOGIN_DATA_ERROR_5 = 1125,//不合法,请输入11位手机
	VERIFY_LOGIN_DATA_ERROR_6 = 1126,//不是用户ID请输入帐号
	/// <summary>
	/// The 1300 to 1314 block reports too little of one currency or resource, one member per
	/// resource kind.
	/// </summary>
	LACK_OF_MONEY_RUBY = 1300,//元宝不足
	LACK_OF_MONEY_BIND_RUBY = 1301,//绑定元宝不足
	LACK_OF_MONEY_GOLD = 1302,//银币不足
	LACK_OF_MONEY_PVP = 1303,//竞技点数不足
	LACK_OF_MONEY_BREAKTHROUTH = 1304,//突破点不足
	LACK_OF_GOODS = 1305,//物品不足
	LACK_OF_POWER = 1306,//体力不足
	LACK_OF_SKILL_POINT = 1307,//技能点不足
	LACK_OF_GOLD_FINGER = 1308,//金手指数不足
	/// <summary>
	/// Both this member and INFO_JUNGONG_LACK describe a shortage of the same resource, but they
	/// are different numbers (1309 and 1901). A handler matching one does not match the other.
	/// </summary>
	LACK_OF_JunGong = 1309,//军功不足
	LACK_OF_EquipMoney = 1310,//装备制造费不足
	LACK_OF_COUNTRY_TASK_POINT = 1311,//国家任务点不足
	LACK_OF_ENEMY_TASK_POINT = 1312,//仇人追杀守护点不足
	LACK_OF_ZHENFA_POINT = 1313,//阵法点不足
	LACK_OF_RIDE = 1314,//有回血坐骑不足
	/// <summary>
	/// This value is 131, not a four-digit code, so it sits far below the 1300 to 1314 currency
	/// group it is listed with. Numeric range checks such as "1300 to 1399 means lack of resources"
	/// would not include it.
	/// </summary>
	TRY_TO_USE_TO_MANY_GOODS = 131,//使用物品时选择的数量超过拥有的数量
	INFO_EQUIP_LESS_PLEVEL = 1401,//装备强化等级不能大于人物等级
	INFO_EQUIP_NEED_BREAK = 1402,//装备强化需要突破
	INFO_EQUIP_MAX_LEVEL = 1403,//装备达到满级
	INFO_NOTENOUGHGOLD_ERR = 1404,//铜钱不足
	/// <summary>
	/// Members are not declared in numeric order: this 1350 block follows the 1401 to 1404
	/// equipment codes. Only the explicit numbers matter, so sorting or moving lines changes
	/// nothing, but code that assumes declaration order follows numeric order would be wrong here.
	/// </summary>
	HERO_MAX_QUALITY = 1350,//英雄已经达到最大进阶品阶
	HERO_LEVEL_IS_TOO_LOW_TO_UPGRADE_QUALITY = 1351,//英雄等级不足无法进阶品阶
	HERO_MAX_LEVEL = 1352,//已达最大等级
	BATTLT_HERO_ERROR = 1353,//上阵英雄信息错误
	CHONG_XUE_QUALITY_LIMIT = 1354,//升级阵法需要3星橙色
	CHONG_XUE_MAX_LEVEL = 1355,//阵法达到当前可升级上限,请提高英雄品阶
	HERO_LEVEL_IS_TOO_LOW_TO_UPGRADE_STAR = 1356,//英雄等级提升到3星后才能使星级晋升到橙色
	HERO_SKILL_MAX_LEVEL = 1357,//技能已达最大等级
	HERO_XINJUE_MAX_LEVEL = 1358,//心决等级达到最大等级
	HERO_XINJUE_WILD_CARD_LIMIT = 1359,//心决万能道具（五色之心）数量不足
	HERO_XINJUE_UP_STAR_LIMIT = 1360,//心决晋升等级不足需要英雄达到提升等级
	HERO_XINJUE_UP_QUALITY_LIMIT = 1361,//心决品阶等级不足，需要心决进阶
	HERO_XINJUE_UP_XUE_LIMIT = 1362,//心决阵法等级不足，需要提升英雄阵法
	HERO_XINJUE_UP_XINJUE_LIMIT = 1363,//同名心决不足，需要英雄被其他红色品阶以上英雄吞噬
	HERO_XINJUE_OPEN_LIMIT = 1364,//心决升级需要可穿戴该装备
	/// <summary>
	/// The 1501 to 1511 block covers chapters, stages and sweeping. The names in brackets in the
	/// comments are the data-table fields each check reads.
	/// </summary>
	INFO_RESET_FUBEN_TIMES_ERR = 1501,//重置副本次数出错(Refresh_MaxTimes)
	INFO_CHAPTER_NOT_OPEN_PLAYER_LEVEL_LESS = 1502,//章节未开放,等级不足(Chapter_Level)
	INFO_CHAPTER_NOT_OPEN_PRE_STAGE_BLOCKED = 1503,//章节未开放，前置关卡卡住(Chapter_Prestage)
	INFO_STAGE_NOT_OPEN_PLAYER_LEVEL_LESS = 1504,//关卡未开放（Strategy_Exhibit）<=》Target_Lv
	INFO_STAGE_NOT_OPEN_PRE_STAGE_BLOCKED = 1505,//关卡未开放，前置关卡卡住（Strategy_Previous）<=》Target_Pre
	INFO_STAGE_DAILY_TIMES_LIMIT = 1506,//超过每日次数限制(Strategy_MaxTimes)
	INFO_FUBEN_SEED_ERROR = 1507,//战报ID 错误
	INFO_ONLY_PERFECTLY_PASSED_STAGE_CAN_JUMP = 1508,//需要满星通关(Strategy_3Star)
	INFO_FUBEN_JUMP_TIMES_LESS = 1509,//当日没有跳过次数(JumpBasis_Num);需要通关
	INFO_FUBEN_MULTI_JUMP_NOT_OPEN = 1510,//没有开启扫荡功能(Act_ForceJump)
	INFO_STAGE_NOT_OPEN_PRE_TASK_BLOCKED = 1511,//关卡未开放，前置任务卡住（Strategy_PreTask）<=》Target_PreMission
	/// <summary>
	/// The 1600 to 1604 block covers the shop and the diamond card draw.
	/// </summary>
	INFO_SHOP_REFRESH_MAXTIMES = 1600,//刷新商店超出限制次数
	INFO_SHOP_AUTH_LEVEL_ERR = 1601,//提升vip等级刷新商店
	INFO_SHOP_BUYITEM_SHOPITEMID_ERR = 1602,//获取商店物品出错
	SHOP_CHOUKA_FREE_TIME_ERROR = 1603,//钻石免费抽卡的CD时间并且还有次数(ChouKaXianZhiPHP中存在，但是验证过了不在CD中如抽卡时间在CD中，则会报e070030错误码
	INFO_SHOP_AUTH_TITLE_ERR = 1604,//玩家官衔不够
	/// <summary>
	/// The 1700 to 1724 block covers friends, stamina gifts and the blacklist.
	/// </summary>
	FRIEND_NOT_FOUND = 1700,//未找到好友
	FRIEND_RELATION_ERROR = 1701,//好友状态不符合预期
	SEND_POWER_TIMES_DAILY_LIMIT = 1702,//超过每日赠送体力次数上限
	ALREADY_SENT_POWER_TO_THIS_FRIEND = 1703,//已赠送体力好友
	NO_POWER_FROM_THIS_FRIEND = 1704,//没有体力可领取
	RECEIVE_POWER_TIMES_DAILY_LIMIT = 1705,//超过每日领取体力次数上限
	IS_FRIEND_ALREADY = 1706,//已经是好友了
	INFO_YOUR_FRIEND_COUNT_LIMITED = 1707,//你的好友数量已经达到上限
	INFO_THEIR_FRIEND_COUNT_LIMITED = 1708,//对方好友数量类型上限
	CAN_NOT_ADD_YOURSELF_AS_FRIEND = 1709,//不能添加自己为好友
	FRIEND_APPLY_WAS_SENT = 1710,//好友申请已发送
	FRIEND_PLAYER_NOT_EXISTS = 1711,//好友的玩家不存在
	FRIEND_APPLY_CONTENT_TOO_LONG = 1712,//好友申请内容超长
	SEARCH_FRIEND_NOT_FOUND = 1713,//未找到玩家
	FRIEND_DELETE_CD = 1714,//三分钟内添加不能删除
	FRIEND_REFUSE_CD = 1715,//三分钟内添加不能拒绝(OpBasis_AdaptTime)
	IN_FRIEND_BLACK_LIST = 1716,//当前处于黑名单危中添加不能重新添加
	POWER_FROM_THIS_FRIEND_HAVE_RECEIVE = 1717,//领取该好友的体力失败
	IS_ALREADY_REFUSE = 1718,//您已经拒绝好友添加你
	PLAYER_IN_BLACKLIST = 1719,//玩家在你的黑名单中
	BLACKLIST_ALTHOUGH_MAX = 1720,//黑名单已达上限
	PLAYER_APPLY_IN_BLACKLIST = 1721,//玩家申请在黑名单中
	FRIEND_NUM_MAX = 1722,//好友已经达到上限
	VIP_LIMIT_ONE_KEY_GIVE = 1723,//一键赠送，VIP等级不足
	VIP_LIMIT_ONE_KEY_GAIN = 1724,//3级，一键领取，VIP等级不足
	/// <summary>
	/// 1800 and 1801 cover sparring. The later 69601 to 69624 block covers sparring invitations in
	/// more detail.
	/// </summary>
	INFO_OPPONENT_TOO_YOUNG_TO_QIECUO = 1800,//对方等级不足对方等级大等于5级(Exchange_Level)
	INFO_OPPONENT_CAN_NOT_QIECUO_NOW = 1801,//对方切磋功能暂未开启访问对方切磋功能暂未开启
	INFO_MAX_TITLEID = 1900,//已经达到最高官阶
	INFO_JUNGONG_LACK = 1901,//军功不足
	INFO_HUFU_LACK = 1902,//虎符不足
	/// <summary>
	/// The 2000 to 2013 block covers country tasks and escort or bandit tasks.
	/// </summary>
	ERROR_TASK_TYPE_NOT_SUPPORTED_BY_THIS_MESSAGE = 2000,//协议不支持处理这个类型的任务
	COUNTRY_TASK_TYPE_ALREADY_GOING = 2001,//国家任务已经进行中了
	COUNTRY_TASK_FUNCTION_NOT_OPEN = 2002,//(国家)任务暂时未开放
	NOT_COUNTRY_TASK = 2003,//不是国家任务
	PLAYER_NO_COUNTRY_AND_CANT_PLAY_COUNTRY_TASK = 2004,//没有国家就不能做国家任务
	TASK_IS_AUTO_OPEN = 2005,//国家任务已经启动
	COUNTRY_TASK_POWER_LESS = 2006,//任务体力不足
	TASK_TARGET_NOT_OK = 2007,//参数不正确
	TASK_CONDITION_ERROR = 2008,//任务未办妥（时间还未到）
	CONVOY_IN_CD = 2009,//当前任务处理中
	CONVOY_DAILY_LIMIT = 2010,//超过上限
	TASK_NOT_ACCEPT = 2011,//没有领取任务
	DAMAGE_IN_CD = 2012,//剿匪任务未完成
	TASK_INVALID = 2013,//任务失效
	/// <summary>
	/// The 2100 to 2115 block covers the team system. The separate 52001 to 52033 block also covers
	/// teams, so a team failure may arrive from either range.
	/// </summary>
	ALREADY_IN_A_TEAM = 2100,//已经有队伍
	TEAM_ROOMS_MORE_THAN_WE_CAN_DEAL = 2101,//队伍超过队伍服务器所能处理的数量
	PROPER_TEAM_NOT_FOUND = 2102,//没有找到合适的队伍
	LEVEL_TOO_LOW_TO_JOIN_TEAM = 2103,//等级不足
	THIS_TEAM_NOT_EXIST = 2104,//队伍不存在
	TEAM_MEMBER_FULL = 2105,//队伍人数已满
	YOU_WERE_KICKED_FROM_THIS_TEAM = 2106,//被队长踢出队伍
	YOU_HAVE_NO_TEAM = 2107,//没有队伍
	BUY_TEAM_REWARD_DAILY_LIMIT_REACHED = 2108,//购买组队奖励，离线数量达到每日上限
	BUY_TEAM_LOAD_OFFLINE_DAILY_LIMIT_REACHED = 2109,//购买组队荒废挂机离线时间，离线数量达到每日上限
	ONLY_TEAM_LEADER_CAN_DO_THIS = 2110,//只有队长可以操作
	TEAM_MEMBER_LESS = 2111,//尝试启动队伍副本操作时，发现队伍不满足进入副本人数需求
	TEAM_IN_FUBEN = 2112,//队伍已经在副本中了
	TEAM_FUBEN_NOT_RIDE = 2113,//队伍战斗中没有上马
	YOUR_TEAM_FUBEN_BATTLE_END = 2114,//你的组队副本战斗结束了
	TEAM_FUBEN_NOT_ALLOWED_REBORN = 2115,//队伍副本中不允许复活
	DA_ZHAO_ERROR = 2200,//面对同一个玩家一天只能向他打招呼两次
	/// <summary>
	/// This value is 220, not 2200-something, so it falls outside the 2200 block it is listed
	/// beside. Range-based grouping by thousands or hundreds would place it with the low system
	/// codes.
	/// </summary>
	SKILL_POINT_BUY_LIMIT_REACHED = 220,//购买技能点次数达到上限
	WUSHENG_LEVEL_MAX_ALREADY = 2300,//武圣等级已经满级
	WUSHENG_UPGRADE_POWER_LESS = 2301,//武圣突破次数不足
	GOODS_NOT_EXIST = 2400,//物品不存在
	/// <summary>
	/// The 2439 to 2443 members carry their own number in the name rather than a meaning. Their
	/// comments describe the country recovery and war states they signal.
	/// </summary>
	COUNTRY_ERROR_2439 = 2439,//国家正在排队恢复
	COUNTRY_ERROR_2440 = 2440,//国家需要恢复
	COUNTRY_ERROR_2441 = 2441,//国家恢复中
	COUNTRY_ERROR_2442 = 2442,//国家攻击中
	COUNTRY_ERROR_2443 = 2443,//国家战争中
	COUNTRY_ERROR_ALREADY_VOTE = 2444,//您已经投票
	COUNTRY_ERROR_NO_VOTE_TIME = 2445,//【非歼】不是投票时间
	COUNTRY_ERROR_PLAYER_LEVEL_LOW = 2446,//【非歼】玩家等级过低
	COUNTRY_ERROR_ALREADY_SIGN = 2447,//【非歼】已经签约过
	COUNTRY_ERROR_FULL_PEOPLE = 2448,//【非歼】满人
	COUNTRY_ERROR_NO_SIGN_TIME = 2449,//【非歼】不是签约时间
	YOU_HAVE_CHOOSEN_COUNTRY = 2450,//已经选择过国家
	PLAYERS_IN_DIFFERENT_COUNTRIES = 2451,//玩家属于不同国家
	YOU_HAVE_NO_RIGHT_OF_SUCH_COUNTRY_OPTS = 2452,//没有此操作权利
	PLAYER_HAS_OTHER_OFFICIAL_TITLE = 2453,//此人已有其他官职
	CONTENT_CONTAINS_BAD_WORDS = 2454,//标题或内容含有敏感词
	THIS_OFFICIAL_ALREADY_OCCUPIED = 2455,//此职位已被任命
	NO_DISMISS_OPTION = 2456,//没有此官职，不可免职
	PLAYER_RANK_TOO_LOW_TO_BE_OFFICIAL = 2457,//该玩家官阶低于 骁勇校尉 ，无法为其设置官职
	PLAYER_RANK_TOO_LOW_TO_BE_KING = 2458,//该玩家官阶低于 威烈都尉 ，不是王的侯选人
	CANDIDATE_SIGNING_TIME_ERROR = 2459,//国王侯选人签约报名时间错误
	VOTING_TIME_ERROR = 2460,//国王侯选人签约报名时间非投票时间
	PLAYER_IS_NOT_SIGNED_AND_CANT_BE_KING = 2461,//该玩家未签约,不能选为国王备选
	YOU_HAVE_SIGNED_CANDIDATE = 2462,//已经为此人签约
	YOU_HAVE_NO_COUNTRY = 2463,//没有国家
	YOU_HAVE_VOTED = 2464,//已经投过票
	GOVERN_TIME_ERROR = 2465,//国家管理时间错误
	IT_S_NOT_TIME_OF_BEIZHANTUNLIANG = 2466,//不是备战屯粮时间
	HUANGENHAODANG_WAS_OPEND_ONCE_TODAY = 2467,//今天已经进入皇恩浩荡
	BEIZHANTUNLIANG_WAS_OPEND_ONCE_TODAY = 2468,//今天已经进入备战屯粮
	COUNTRY_WAR_DAILY_REWARD_ALREADY_RECEIVED = 2469,//今天已经领取过每日国战奖励
	COUNTRY_NOT_CHOSEN = 2470,//没有选择国家
	MIGRATE_FROM_NO_COUNTRY = 2471,//自己没有国家不能迁入其他国家
	CANNOT_MIGRATE_TO_OWN_COUNTRY = 2472,//不能迁入自己的国家
	LACK_OF_VISA_FOR_MIGRATE = 2473,//签证不足无法迁入
	/// <summary>
	/// The 2480 to 2493 block covers country war entry, siege weapons and official skills.
	/// </summary>
	COUNTRY_WAR_NOT_OPEN = 2480,//国战未开放
	COUNTRY_WAR_NOT_FOUND_LINE_BY_SERVER = 2481,//没有找到线路，服务器数据传输异常
	COUNTRY_WAR_USE_WEAPON_NOT_IN_RANGE = 2482,//使用攻城武器不在范围内
	COUNTRY_WAR_FIX_WEAPON_NOT_IN_RANGE = 2483,//修理武器不在范围内
	COUNTRY_WAR_PLAYER_NUM_MAX = 2484,//超过国战人数上限
	COUNTRY_WAR_USE_SKILL_TITLE_ERROR = 2485,//没有操作权限
	COUNTRY_WAR_WEAPON_FIX_MUST_GUANYUAN = 2486,//只有官员可以维修武器
	COUNTRY_WAR_WEAPON_USE_MUST_GUANYUAN = 2487,//战争武器技能管员可以使用
	COUNTRY_WAR_ENTER_NO_CHOOSE_COUNTRY = 2488,//国战进入时存在未选择国家的玩家
	COUNTRY_WAR_PLAYER_CHECK_TIME_OUT = 2489,//指挥使检查超时
	WAR_WEAPON_SKILL_CD_TIME = 2490,//武器和技能还处于cd中
	COUNTRY_WAR_ENTER_LEVEL_LIMIT = 2491,//等级未满足
	COUNTRY_WAR_GUANYUAN_SKILL_NO_TIMES = 2492,//所有官员的国战技能使用次数都已经达到国战场次数（国战技能使用次数）
	COUNTRY_WAR_GUANYUAN_SKILL_HERO_DEAD = 2493,//官员所上战英雄都死亡了
	ZHENFA_NO_INPUT_ZHENFA_POINT = 2500,//没有投入阵法点
	ZHENFA_ZHENYAN_MAX_LEVEL = 2501,//阵眼等级已达上限
	ZHENFA_ZHENFA_NOT_OPEN = 2502,//阵法未开启
	ZHENFA_ZHENYAN_NOT_OPEN = 2503,//阵眼未开启
	WORLD_BOSS_NOT_OPEN = 2600,//世界boss未开启
	WORLD_BOSS_NOT_FOUND_SCENEID = 2601,//没有找到该场景ID
	WORLD_BOSS_ERROR_COUNTRYTYPE = 2602,//参与boss的国家类型错误
	WORLD_BOSS_LOTTERY_ROUND_ERROR = 2603,//世界boss开启轮数错误
	WORLD_BOSS_NO_LOTTERY_ROUND = 2604,//没有满足开启世界boss的轮数
	WORLD_BOSS_REPEAT_LOTTERY = 2605,//世界boss已经开启完毕，不能重复开启
	BREAK_THROUGH_NOT_OPEN = 2700,//3100突破未开放(Advanced_Level)
	BREAK_THROUGH_NOT_JITI_CAVE = 2701,//不在击剔洞中
	BREAK_THROUGH_NOT_KUTI_CAVE = 2702,//不在苦剔洞中
	BREAK_THROUGH_NOT_MIETI_CAVE = 2703,//不在灭剔洞中
	BREAK_THROUGH_NOT_DAOTI_CAVE = 2704,//不在道剔洞中
	BREAK_THROUGH_BUF_IS_EXISTS = 2705,//突破精炼buf已存在
	LACK_OF_BREAK_THROUGH_STAR = 2706,//不够星次不能领取
	LACK_OF_BREAK_THROUGH_GET_REWARD = 2707,//3107不存在可领取的奖励
	BREAK_THROUGH_HAS_IN_TOP = 2708,//突破仙界武力已经榜上有名
	BREAK_THROUGH_NOT_ENOUGH_TO_GET_REWARD = 2709,//突破武力不足无法领取排行奖励
	BREAK_THROUGH_NOT_ENOUGH_TO_SWEEP = 2710,//通关记录不足，不能扫荡
	BREAK_THROUGH_HAS_SWEEPED = 2711,//3111已经通关扫荡了不能重复扫荡
	HERO_CLOSENESS_ALREADY_MAX = 2800,//亲密度已经足够不用赠送
	HERO_CLOSENESS_TIMES_LIMITED = 2801,//赠送就是消耗剩余次数达到日上限
	HERO_CLOSENESS_BUY_TIMES_LIMITED = 2802,//购买次数等于剩余次数+已购需小于（英雄各品阶英雄进“VIP权限”TIP·每日一键赠送上限）
	BIOGRAPHY_REWARD_ALREADY_GOT = 2850,//已经领取过该传记奖励
	BIOGRAPHY_NOT_PASSED = 2851,//获取传记未通关
	BIOGRAPHY_NOT_THREE_STARS = 2852,//获取传记未三星通关
	CHAT_CHANNEL_ERROR = 2900,//频道错误
	CHAT_CD = 2901,//数据字典里面的叫法为世界发言次数请修改成发言时间AddCDTime扣除CD时间后，总世界发言时间cd
	CHAT_CONTENT_OVER_LENGTH = 2902,//聊天内容长度超过限制
	CHAT_NO_CHOOSE_TARGET = 2903,//聊天对象未指定
	CHAT_FRIEND_NOT_ONLINE = 2904,//好友不在线
	CHAT_NOT_CHOOSE_COUNTRY = 2905,//聊天玩家没有选择国家
	CHAT_NOT_JOIN_UNION = 2906,//聊天玩家没有加入公会
	CHAT_CONTENT_IS_NULL = 2907,//聊天内容为空
	LACK_OF_WORLD_CHAT_TIMES = 2908,//世界聊天次数不足
	CHAT_FRIBID = 2909,//禁言中不能发聊天
	WORLD_CHAT_LEVEL_LIMIT = 2910,//世界聊天等级限制
	PRIVATE_CHAT_LIMIT_FRIEND = 2911,//私聊限制好友中
	THIS_ITEM_CANT_BE_SOLD = 2950,//物品不只失效出售数量无效
	PLAYER_LEVEL_TOO_LOW_TO_USE_GOODS = 2951,//使用的物品等级无效
	MAINLINE_TASK_LIMITED_MODULE = 3000,//没有需要的主线任务的模块
	PLAYER_LEVEL_LIMITED_MODULE = 3001,//没有需要的等级限制的模块
	TITLE_DAILY_REWARD_RECEIVED_ALREADY = 3050,//每日领取过奖励
	/// <summary>
	/// The 10001 to 10020 block comes from the gateway. The bracket tag in each comment shows
	/// whether the service or the web side raises it.
	/// </summary>
	GATEWAY_ERROR = 10001,//系统错误[服务]
	GATEWAY_NOT_LOGIN = 10002,//未登录[服务]
	GATEWAY_SCENE_NOT_LEAVE = 10003,//没有离开场景[服务]
	GATEWAY_WEB_NOT_LOGIN = 10004,//在\class\Controller_Abstract中判断登录状态没有找到玩家[网站]
	GATEWAY_WEB_SESSION_TIME_OUT = 10005,//网关超时[网站]
	GATEWAY_WEB_SESSION_KEY_IS_WRONG = 10006,//sessionKey错误[网站]
	GATEWAY_ALREADY_LOGIN = 10007,//已经登陆过了[服务]
	GATEWAY_ID_IS_WRONG = 10008,//玩家ID错误[服务]
	GATEWAY_COULD_NOT_FIND_LINE = 10009,//没有找到线路[服务]
	GATEWAY_TOO_MUCH_PLAYER_IN_THIS_LINE = 10010,//服务器人数超过[服务]
	GATEWAY_LINE_STATE_IS_WRONG = 10011,//线路状态不正确[服务]
	GATEWAY_NOT_FIND_COUNTRYWAR_SCENESERVERID = 10012,//没有找到国战服务器[服务]
	GATEWAY_PLAYER_REPEAT_LOGIN = 10013,//玩家重复登录[服务]
	GATEWAY_NOT_FIND_TEAMFUBEN_SCENESERVERID = 10014,//没有找到组队副本的服务器ID[服务]
	GATEWAY_NOT_FIND_WORLDBOSS_SCENESERVERID = 10015,//没有找到世界boss的服务器ID[服务]
	GATEWAY_NOT_FIND_RIGHT_SCENE_LINE = 10016,//没有找到可用场景线路[服务]
	GATEWAY_NOT_FIND_SCENE_BRIFE_INFO = 10017,//玩家请求场景简要信息[服务]
	GATEWAY_CLIENT_CHANNEL_WRITABLE_FALSE = 10018,//网关服处理GSClientChannel的写入异常[服务]
	GATEWAY_NOT_FIND_BLOOD_BATTLE_SCENESERVERID = 10019,//没有找到血战服务服服务ID[服务]
	GATEWAY_NOT_FIND_DRAGONTREASURE_SCENESERVERID = 10020,//没有找到龙脉服务器的服务ID[服务]
	/// <summary>
	/// The 20001 to 20117 block comes from the scene server and covers movement, rebirth, captain
	/// changes and lineup changes.
	/// </summary>
	WORLD_ERROR = 20001,//系统错误[服务器][服务]
	SCENE_TYPE_ERROR = 20002,//场景类型错误[服务器][服务]
	SCENE_MAINTOWN_REBORN_ERROR = 20003,//王城内复活错误[服务器][服务]
	SCENE_COULD_NOT_FIND_PLAYER = 20004,//找不到用户[服务器][服务]
	SCENE_COULD_NOT_FIND_PLAYER_TILE = 20005,//取得玩家所在块儿出错[服务器][服务]
	SCENE_COULD_NOT_FIND_POS_TILE = 20006,//取得玩家将要去的坐标所在的块儿出错[服务器][服务]
	SCENE_MOVE_CHECK_NOT_PASS = 20007,//玩家非法移动[服务器][服务]
	SCENE_SERVER_ID_ERROR = 20008,//找不到场景ID(GameServerMgr.game_server_id)
	MAIN_SERVER_CHECK_CDKEY_ERROR = 20009,//CDKEY服务器出错
	LEAVE_SCENE_FAIL_MESSAGE = 20010,//离开场景失败
	STAND_REBORN_HAVE_HERO_FAIL = 20011,//站立原地复活玩家的英雄已全部翘辫子
	CHANGE_CAPTAIN_FAIL_NO_LEAVE_BATTLE = 20012,//队长没走
	/// <summary>
	/// After 20012 the numbering jumps to 20113, so 20013 to 20112 have no member. A code in that
	/// gap arrives as an unnamed value.
	/// </summary>
	CHANGE_LINEUP_FAIL_NO_LEAVE_BATTLE = 20113,//阵容替换失败，某个英雄需要走
	CHANGE_LINEUP_FAIL_IN_WAR = 20114,//阵容替换中
	CHANGE_CAPTAIN_FAIL_HERO_IS_ALIVE = 20115,//队长这家伙还活着
	SCENE_REBORN_NO_DEAD_HERO = 20116,//没有死掉的英雄那来的复活
	CHANGE_CAPTAIN_FAIL_HERO_NO_ALIVE = 20117,//指定的队长不存在或没有活着[服务器][服务]
	/// <summary>
	/// The 30001 to 30010 block covers mounts and mount skills.
	/// </summary>
	INFO_RIDE_LEVEL_CAN_NOT_GT_PLAYER_LEVEL = 30001,//坐骑等级不能大于人物等级继续升级请先升级人物（Player_Level）等级
	INFO_RIDE_LEVEL_IS_MAX = 30002,//坐骑等级已满级
	LACK_OF_DICT_RIDE_LEVEL_INFO = 30003,//坐骑信息数据有错误
	INFO_RIDE_QUALITY_IS_MAX = 30004,//坐骑品质已满级
	INFO_RIDE_LEVEL_IS_TOO_LOW = 30005,//坐骑提升品质坐骑要求等级不足
	INFO_RIDE_SKILL_IS_LOCKED = 30006,//坐骑技能已经锁定
	LACK_OF_RIDE_SKILL_POINT = 30007,//坐骑技能点不足
	INFO_RIDE_CUSTOM_IS_USED = 30008,//坐骑技能定制战报正被使用
	LACK_OF_RIDE_CUSTOM = 30009,//坐骑技能定制战报不足
	INFO_RIDE_CUSTOM_LOSE_EFFICACY = 30010,//坐骑技能定制战报当前不可使用
	INFO_ARENA_LACK_THIRTY_THOUDAND_ROBOT = 40001,//竞技场机器人不足3万
	LACK_OF_BUY_POWER_TIMES = 40002,//购买体力次数不足
	VIP_GIFT_HAVE_BOUGHT = 40101,//VIP礼包已经购买过
	VIP_GIFT_VIP_LEVEL_LIMIT = 40102,//VIP等级不足
	NO_CONGIF_VIP_RIGHT = 40103,//VIP_right没找到配置失败找使用者
	VIP_RIGHT_CONFIG_IS_NULL = 40104,//VIP_right_Type配置获取错误失败找使用者
	VIP_RIGHT_CONFIG_ERROR = 40105,//VIP_right获取内容错误失败找使用者
	LEVEL_REWARD_LELVE_ERROR = 40106,//领取等级奖励出错
	LEVEL_REWARD_ALREADY_GET = 40107,//领取等级奖励已领取
	HERO_CLOSENESS_GOODS_INSUFFICIENT = 40108,//亲密赠送道具不足
	BLOOD_BATTLE_YET_END = 41001,//血战死亡到下一层
	BLOOD_BATTLE_NO_TIMES = 41002,//血战挑战次数用完
	BLOOD_BATTLE_CD_ING = 41003,//血战挑战CD还没结束
	BLOOD_BATTLE_MAX_PLAYER = 41004,//血战最大玩家数量限制了
	/// <summary>
	/// The 52001 to 52033 block is the team server's own code range. It overlaps in meaning with
	/// the 2100 team block but never in value.
	/// </summary>
	TEAM_ERROR = 52001,//系统错误
	TEAM_ERROR_INTEAM_CREATE_FAIL = 52002,//已在队伍中不能创建队伍
	TEAM_ERROR_FAIL = 52003,//组队失败
	TEAM_ERROR_INTEAM = 52004,//已在队伍中
	TEAM_ERROR_NOT_FIND = 52005,//无此队伍
	TEAM_ERROR_FULL = 52006,//队伍已满
	TEAM_ERROR_LEVEL_NOT_ENOUGH = 52007,//加入队伍等级不足
	TEAM_ERROR_NOT_COUNTRY_NOTIN = 52008,//还没有选择国家
	TEAM_ERROR_NOT_COUNTRY_NOTAPPLY = 52009,//违规匹配
	TEAM_ERROR_NOT_ONLINE = 52010,//玩家离线
	TEAM_ERROR_NOT_HAVE_TEAM = 52011,//还没有加入队伍
	TEAM_ERROR_NOT_LEADER = 52012,//不是队长
	TEAM_ERROR_NOT_MEMBER = 52013,//没有此队员
	TEAM_ERROR_IS_LEADER = 52014,//是队长
	TEAM_ERROR_LEADER_NOT_FOLLOW = 52015,//农场主正在战斗不能跟随
	TEAM_ERROR_LEADER_NOT_ONLINE = 52016,//农场主离线
	TEAM_ERROR_CONFIREING = 52017,//正在确认队名不能更改
	TEAM_ERROR_TASK_CD = 52018,//任务CD时间未到
	TEAM_ERROR_TASK_TIMES_DRAIN = 52019,//任务次数不足
	TEAM_ERROR_TASK_RUN = 52020,//队伍正在执行任务
	TEAM_ERROR_NOT_SCENE = 52021,//未发现此场景IDTEAM
	TEAM_ERROR_NOT_SCENE_LINE = 52022,//未发现此场景线
	TEAM_ERROR_NOT_COUNTRY_NOTINVITE = 52023,//被邀请人一国家
	TEAM_ERROR_NOT_ACCEPT_TRUCK_TASK = 52024,//阻截押送任务未接受
	TEAM_ERROR_NOT_ACCEPT_DAMAGE_TASK = 52025,//剿匪任务未接受
	TEAM_ERROR_NO_ACCEPT_CIRCULATION = 52026,//没有可追杀(或守护)的玩家
	TEAM_ERROR_NO_TIMES_CIRCULATION = 52027,//追杀(守护)次数不足
	TEAM_ERROR_NO_ONLYONE = 52028,//是否有唯一组队
	TEAM_ERROR_NO_SAME_UNION = 52029,//被邀请人与队长是同个公会
	TEAM_ERROR_NO_UNION = 52030,//被邀请人没有加入公会
	TEAM_ERROR_NOT_UNION_ACTIVITY_TIME = 52031,//不是公会活动时间
	/// <summary>
	/// These two codes reject joining or starting a team dungeon based on the ClientVersion the
	/// client sent. The client version reported must match what the team server expects, or the
	/// request fails with one of these codes.
	/// </summary>
	TEAM_ERROR_INTO_CLIENTVERSION_ERROR = 52032,//发送入队或者开启队伍副本过来的ClientVersion错误
	TEAM_ERROR_INTO_CLIENTVERSION_EROOR_3_0_0 = 52033,//发送入队或者开启队伍副本检测到队伍里面有人的者ClientVersion没有更新到3.0.0[队伍][网站]
	//支付
	PAYMENT_MAIN_SIGN = 66000,//验证失败
	PAYMENT_MAIN_PAYBACK_WHITE_IP = 66001,//异步白名单检测失败
	PAYMENT_MAIN_ORDER_ID_NULL = 66002,//orderId为空
	PAYMENT_MAIN_CHANNEL_ID_NULL = 66003,//channelId为空
	PAYMENT_MAIN_TRANSACTION_SYNC_NULL = 66004,//验证ReceiptData失败请拿真正充值流水与注入的一致
	PAYMENT_MAIN_TRANSACTION_SYNC_FAIL = 66005,//验证ReceiptData时给定的Sandbox参数设置错误请检查
	PAYMENT_MAIN_CHECK_ORDER_NULL = 66006,//没有找到订单
	PAYMENT_MAIN_CHECK_ORDER_PAYMENT_ID_UNEQUAL = 66007,//订单中的paymentId与提交数据中的不一致
	PAYMENT_MAIN_CHECK_ORDER_PLAYER_ID_UNEQUAL = 66008,//订单中的playerId与提交数据中的不一致
	PAYMENT_MAIN_CHECK_ORDER_SERVER_ID_UNEQUAL = 66009,//订单中的serverId与提交数据中的不一致
	PAYMENT_MAIN_ORDER_ID_EXISTS = 66010,//orderId已存在
	PAYMENT_UPDATE_TRANS_CONFLICT = 66300,//状态冲突
	PAYMENT_ORDER_ID_NOT_EXISTS = 66301,//orderId不存在
	PAYMENT_PLAYER_ID_UNEQUAL = 66302,//playerId不匹配
	PAYMENT_PULL_ORDER_FAIL_1 = 66303,//拉取订单失败一
	PAYMENT_PULL_ORDER_FAIL_2 = 66304,//拉取订单失败二
	PAYMENT_MONTH1_NOT_CLAIM = 66305,//先小月卡后大月卡的情况应该先领取完小月卡每日默认新建一条一个月0天的月卡
	PAYMENT_MONTH2_NOT_CLAIM = 66306,//先大月卡后小月卡的情况先领取完小月卡在领取大月卡
	PAYMENT_MONTH_TYPE_ERROR = 66307,//月卡类型错误
	/// <summary>
	/// Codes 66308 to 66312 are named as reserved. No meaning is attached to them beyond their
	/// number.
	/// </summary>
	PAYMENT_ERROR_RESERVE_1 = 66308,//系统保留错误1
	PAYMENT_ERROR_RESERVE_2 = 66309,//系统保留错误2
	PAYMENT_ERROR_RESERVE_3 = 66310,//系统保留错误3
	PAYMENT_ERROR_RESERVE_4 = 66311,//系统保留错误4
	PAYMENT_ERROR_RESERVE_5 = 66312,//系统保留错误5
	PAYMENT_EDITOR_GENERATE_NA = 66400,//生成错误
	PAYMENT_EDITOR_CHECK_NA = 66401,//检查错误
	//任务相关(使用1000以内的值为分支)
	TASK_ARGUMENT_1 = 67001,//1为分支1级任务ID
	TASK_ARGUMENT_2 = 67002,//2为分支2级任务ID
	TASK_ARGUMENT_3 = 67003,//3为分支3级任务ID
	TASK_ARGUMENT_4 = 67004,//4为分支4级任务ID
	TASK_ARGUMENT_5 = 67005,//5为分支5级任务ID
	TASK_ARGUMENT_6 = 67006,//6为分支6级任务ID
	TASK_ARGUMENT_7 = 67007,//7为分支7级任务ID
	TASK_ARGUMENT_8 = 67008,//8为分支8级任务ID
	TASK_ARGUMENT_9 = 67009,//9为分支9级任务ID
	TASK_ARGUMENT_10 = 67010,//10为分支10级任务ID
	TASK_ARGUMENT_11 = 67011,//11为分支1级物品ID
	TASK_ARGUMENT_12 = 67012,//12为分支2级物品ID
	TASK_ARGUMENT_13 = 67013,//13为分支3级物品ID
	TASK_ARGUMENT_14 = 67014,//14为分支4级物品ID
	TASK_ARGUMENT_15 = 67015,//15为分支5级物品ID
	TASK_ARGUMENT_16 = 67016,//16为分支6级物品ID
	TASK_ARGUMENT_17 = 67017,//17为分支7级物品ID
	TASK_ARGUMENT_18 = 67018,//18为分支8级物品ID
	TASK_ARGUMENT_19 = 67019,//19为分支9级物品ID
	TASK_ARGUMENT_20 = 67020,//20为分支10级物品ID
	TASK_ARGUMENT_21 = 67021,//21为分支1级物品数量
	TASK_ARGUMENT_22 = 67022,//22为分支2级物品数量
	TASK_ARGUMENT_23 = 67023,//23为分支3级物品数量
	TASK_ARGUMENT_24 = 67024,//24为分支4级物品数量
	TASK_ARGUMENT_25 = 67025,//25为分支5级物品数量
	TASK_ARGUMENT_26 = 67026,//26为分支6级物品数量
	TASK_ARGUMENT_27 = 67027,//27为分支7级物品数量
	TASK_ARGUMENT_28 = 67028,//28为分支8级物品数量
	TASK_ARGUMENT_29 = 67029,//29为分支9级物品数量
	TASK_ARGUMENT_30 = 67030,//30为分支10级物品数量
	TASK_ARGUMENT_31 = 67031,//31为分支1级物品道具ID
	TASK_ARGUMENT_32 = 67032,//32为分支2级物品道具ID
	TASK_ARGUMENT_33 = 67033,//33为分支3级物品道具ID
	TASK_ARGUMENT_34 = 67034,//34为分支4级物品道具ID
	TASK_ARGUMENT_35 = 67035,//35为分支5级物品道具ID
	TASK_ARGUMENT_36 = 67036,//36为分支6级物品道具ID
	TASK_ARGUMENT_37 = 67037,//37为分支7级物品道具ID
	TASK_ARGUMENT_38 = 67038,//38为分支8级物品道具ID
	TASK_ARGUMENT_39 = 67039,//39为分支9级物品道具ID
	TASK_ARGUMENT_40 = 67040,//40为分支10级物品道具ID
	TASK_ARGUMENT_41 = 67041,//41为分支1级物品道具数量
	TASK_ARGUMENT_42 = 67042,//42为分支2级物品道具数量
	TASK_ARGUMENT_43 = 67043,//43为分支3级物品道具数量
	TASK_ARGUMENT_44 = 67044,//44为分支4级物品道具数量
	TASK_ARGUMENT_45 = 67045,//45为分支5级物品道具数量
	TASK_ARGUMENT_46 = 67046,//46为分支6级物品道具数量
	TASK_ARGUMENT_47 = 67047,//47为分支7级物品道具数量
	TASK_ARGUMENT_48 = 67048,//48为分支8级物品道具数量
	TASK_ARGUMENT_49 = 67049,//49为分支9级物品道具数量
	TASK_ARGUMENT_50 = 67050,//50为分支10级物品道具数量
	/// <summary>
	/// Indexes 51 to 90 hold, in groups of ten per branch, the forced-battle report ID, battle ID,
	/// scene ID and line ID, in that order.
	/// </summary>
	TASK_ARGUMENT_51 = 67051,//51为分支1强制战斗战报ID
	TASK_ARGUMENT_52 = 67052,//52为分支2强制战斗战报ID
	TASK_ARGUMENT_53 = 67053,//53为分支3强制战斗战报ID
	TASK_ARGUMENT_54 = 67054,//54为分支4强制战斗战报ID
	TASK_ARGUMENT_55 = 67055,//55为分支5强制战斗战报ID
	TASK_ARGUMENT_56 = 67056,//56为分支6强制战斗战报ID
	TASK_ARGUMENT_57 = 67057,//57为分支7强制战斗战报ID
	TASK_ARGUMENT_58 = 67058,//58为分支8强制战斗战报ID
	TASK_ARGUMENT_59 = 67059,//59为分支9强制战斗战报ID
	TASK_ARGUMENT_60 = 67060,//60为分支10强制战斗战报ID
	TASK_ARGUMENT_61 = 67061,//61为分支1强制战斗战役ID
	TASK_ARGUMENT_62 = 67062,//62为分支2强制战斗战役ID
	TASK_ARGUMENT_63 = 67063,//63为分支3强制战斗战役ID
	TASK_ARGUMENT_64 = 67064,//64为分支4强制战斗战役ID
	TASK_ARGUMENT_65 = 67065,//65为分支5强制战斗战役ID
	TASK_ARGUMENT_66 = 67066,//66为分支6强制战斗战役ID
	TASK_ARGUMENT_67 = 67067,//67为分支7强制战斗战役ID
	TASK_ARGUMENT_68 = 67068,//68为分支8强制战斗战役ID
	TASK_ARGUMENT_69 = 67069,//69为分支9强制战斗战役ID
	TASK_ARGUMENT_70 = 67070,//70为分支10强制战斗战役ID
	TASK_ARGUMENT_71 = 67071,//71为分支1强制战斗战斗场景ID
	TASK_ARGUMENT_72 = 67072,//72为分支2强制战斗战斗场景ID
	TASK_ARGUMENT_73 = 67073,//73为分支3强制战斗战斗场景ID
	TASK_ARGUMENT_74 = 67074,//74为分支4强制战斗战斗场景ID
	TASK_ARGUMENT_75 = 67075,//75为分支5强制战斗战斗场景ID
	TASK_ARGUMENT_76 = 67076,//76为分支6强制战斗战斗场景ID
	TASK_ARGUMENT_77 = 67077,//77为分支7强制战斗战斗场景ID
	TASK_ARGUMENT_78 = 67078,//78为分支8强制战斗战斗场景ID
	TASK_ARGUMENT_79 = 67079,//79为分支9强制战斗战斗场景ID
	TASK_ARGUMENT_80 = 67080,//80为分支10强制战斗战斗场景ID
	TASK_ARGUMENT_81 = 67081,//81为分支1强制战斗战斗线ID
	TASK_ARGUMENT_82 = 67082,//82为分支2强制战斗战斗线ID
	TASK_ARGUMENT_83 = 67083,//83为分支3强制战斗战斗线ID
	TASK_ARGUMENT_84 = 67084,//84为分支4强制战斗战斗线ID
	TASK_ARGUMENT_85 = 67085,//85为分支5强制战斗战斗线ID
	TASK_ARGUMENT_86 = 67086,//86为分支6强制战斗战斗线ID
	TASK_ARGUMENT_87 = 67087,//87为分支7强制战斗战斗线ID
	TASK_ARGUMENT_88 = 67088,//88为分支8强制战斗战斗线ID
	TASK_ARGUMENT_89 = 67089,//89为分支9强制战斗战斗线ID
	TASK_ARGUMENT_90 = 67090,//90为分支10强制战斗战斗线ID
	TASK_ARGUMENT_91 = 67091,//91为分支1需求等级ID
	TASK_ARGUMENT_92 = 67092,//92为分支2需求等级ID
	TASK_ARGUMENT_93 = 67093,//93为分支3需求等级ID
	TASK_ARGUMENT_94 = 67094,//94为分支4需求等级ID
	TASK_ARGUMENT_95 = 67095,//95为分支5需求等级ID
	TASK_ARGUMENT_96 = 67096,//96为分支6需求等级ID
	TASK_ARGUMENT_97 = 67097,//97为分支7需求等级ID
	TASK_ARGUMENT_98 = 67098,//98为分支8需求等级ID
	TASK_ARGUMENT_99 = 67099,//99为分支9需求等级ID
	TASK_ARGUMENT_100 = 67100,//100为分支10需求等级ID
	TASK_ARGUMENT_101 = 67101,//101为分支1施法英雄免伤
	TASK_ARGUMENT_102 = 67102,//102为分支2施法英雄免伤
	TASK_ARGUMENT_103 = 67103,//103为分支3施法英雄免伤
	TASK_ARGUMENT_104 = 67104,//104为分支4施法英雄免伤
	TASK_ARGUMENT_105 = 67105,//105为分支5施法英雄免伤
	TASK_ARGUMENT_106 = 67106,//106为分支6施法英雄免伤
	TASK_ARGUMENT_107 = 67107,//107为分支7施法英雄免伤
	TASK_ARGUMENT_108 = 67108,//108为分支8施法英雄免伤
	TASK_ARGUMENT_109 = 67109,//109为分支9施法英雄免伤
	TASK_ARGUMENT_110 = 67110,//110为分支10施法英雄免伤
	TASK_ARGUMENT_111 = 67111,//111为分支1怪物普攻概率
	TASK_ARGUMENT_112 = 67112,//112为分支2怪物普攻概率
	TASK_ARGUMENT_113 = 67113,//113为分支3怪物普攻概率
	TASK_ARGUMENT_114 = 67114,//114为分支4怪物普攻概率
	TASK_ARGUMENT_115 = 67115,//115为分支5怪物普攻概率
	TASK_ARGUMENT_116 = 67116,//116为分支6怪物普攻概率
	TASK_ARGUMENT_117 = 67117,//117为分支7怪物普攻概率
	TASK_ARGUMENT_118 = 67118,//118为分支8怪物普攻概率
	TASK_ARGUMENT_119 = 67119,//119为分支9怪物普攻概率
	TASK_ARGUMENT_120 = 67120,//120为分支10怪物普攻概率
	/// <summary>
	/// 67201 interrupts the argument numbering: it is a plain outcome code, not an argument index.
	/// </summary>
	TASK_BRANCH_ALREADY_UNLOCKED = 67201,//分支已经解锁
	/// <summary>
	/// 67500 to 67519 restart the same scheme without branches. Suffix 500 to 509 is the task ID
	/// for levels 1 to 10, and 510 to 519 is the item ID. For example, TASK_ARGUMENT_505 is 67505,
	/// the level 6 task ID.
	/// </summary>
	TASK_ARGUMENT_500 = 67500,//500为1级任务ID
	TASK_ARGUMENT_501 = 67501,//501为2级任务ID
	TASK_ARGUMENT_502 = 67502,//502为3级任务ID
	TASK_ARGUMENT_503 = 67503,//503为4级任务ID
	TASK_ARGUMENT_504 = 67504,//504为5级任务ID
	TASK_ARGUMENT_505 = 67505,//505为6级任务ID
	TASK_ARGUMENT_506 = 67506,//506为7级任务ID
	TASK_ARGUMENT_507 = 67507,//507为8级任务ID
	TASK_ARGUMENT_508 = 67508,//508为9级任务ID
	TASK_ARGUMENT_509 = 67509,//509为10级任务ID
	TASK_ARGUMENT_510 = 67510,//510为1级物品ID
	TASK_ARGUMENT_511 = 67511,//511为2级物品ID
	TASK_ARGUMENT_512 = 67512,//512为3级物品ID
	TASK_ARGUMENT_513 = 67513,//513为4级物品ID
	TASK_ARGUMENT_514 = 67514,//514为5级物品ID
	TASK_ARGUMENT_515 = 67515,//515为6级物品ID
	TASK_ARGUMENT_516 = 67516,//516为7级物品ID
	TASK_ARGUMENT_517 = 67517,//517为8级物品ID
	TASK_ARGUMENT_518 = 67518,//518为9级物品ID
	TASK_ARGUMENT_519 = 67519,//519为10级物品ID
	TASK_ARGUMENT_520 = 67520,//520为任务未开启（TaskProgress<=状态的ID级别任务）
	/// <summary>
	/// From 67521 on, the codes are ordinary outcomes again even though they share the 67xxx range
	/// with the task arguments.
	/// </summary>
	ACTIVITY_TIME_END = 67521,//活动超时
	LACK_OF_ARENA_THIRTY_THOUSAND_RANK = 67522,//排名不满30000
	INFO_MYSTERIOUS_HAS_FINISHED = 67523,//秘术已制作完成
	LACK_OF_BREAK_THROUGH_HERO_INFO = 67524,//仙界突破武狂榜没有该英雄数据
	INFO_BREAK_THROUGH_IN_RESET_TIME = 67525,//仙界问鼎赛季刷新中
	/// <summary>
	/// The 68000 to 68008 block covers activities, including repeatable sub-activity counters.
	/// </summary>
	INFO_CAN_NOT_CLAIM_FREE_POWER = 68000,//不能领取免费体力没有正在进行的周期性活动不能领取
	ACTIVITY_NOT_EXISTS = 68001,//活动不存在
	ACTIVITY_TIME_IS_WRONG = 68002,//当前时间未命中活动期间
	ACTIVITY_HAS_NO_TIMES = 68003,//该活动每日可参与次数为0
	ACTIVITY_CONDITION_NOT_SATISFY = 68004,//领取条件未达成
	ACTIVITY_REPEATEAD_SUBACTIVITY_COUNT_ITEM_NOT_EXIST = 68005,//该可重复子活动计数条目不存在
	ACTIVITY_REPEATEAD_SUBACTIVITY_COUNT_ITEM_MISS_PRECONDITIONS = 68006,//该可重复子活动计数条目对应的条件（次数等）尚未达成
	ACTIVITY_REPEATEAD_SUBACTIVITY_COUNT_ITEM_ALREADY_RECEIVED_REWARD_ALL_TIMES = 68007,//该可重复子活动计数条目之前已经领取过全部次数对应的奖励
	ACTIVITY_REPEATEAD_SUBACTIVITY_COUNT_ITEM_COST_NOT_ENOUGH = 68008,//该可重复子活动计数条目相应的消耗不满足
	/// <summary>
	/// The 68501 to 68549 block covers unions: creation, naming, positions, donations and the join
	/// and leave cooldowns.
	/// </summary>
	LEVEL_NOT_ENOUGH_TO_CREATE_UNION = 68501,//创建公会等级不足
	IN_A_UNION = 68502,//已在公会中
	CANNOT_CREATE_MORE_UNION = 68503,//超过创建公会最大次数
	LACK_OF_MONEY_RUBY_TO_CREATE_UNION = 68504,//元宝不足
	LEVEL_NOT_ENOUGH_TO_JOIN_UNION = 68505,//等级不足
	NO_ENTRANCE_TO_UNION = 68506,//该公会未开通
	UNION_MEMBER_IS_FULL = 68507,//公会已满员
	NO_RIGHT = 68508,//没有权限
	CHAIRMAN_CANNOT_EXIT = 68509,//会长不能退出公会
	/// <summary>
	/// ALREADY_IN_UNION and IN_A_UNION (68502) have the same meaning but different values. Both
	/// need handling if the message should be the same.
	/// </summary>
	ALREADY_IN_UNION = 68510,//已在公会中
	UNION_NAME_CANNOT_BE_EMPTY = 68511,//公会名不为空
	UNION_NAME_TOO_LONG = 68512,//公会名不能超过6个字符
	UNION_NAME_HAS_SPECIAL_CHARACTERS = 68513,//公会名不能带特殊字符
	UNION_NAME_CANNOT_BE_ALL_NUMERIC = 68514,//不能是纯数字公会名
	UNION_NAME_HAS_BAD_WORDS = 68515,//公会名中有屏蔽词
	UNION_NAME_ALREADY_EXIST = 68516,//公会名已被使用
	ALREADY_BE_IN_THIS_POSITION = 68517,//已任职该职位
	NO_POSITION_LEFT = 68518,//该职位无剩余名额
	CANNOT_KICK_SELF = 68519,//不能踢自己
	CONTRIBUTE_TIMES_LIMIT = 68520,//超出当日捐赠次数上限
	ALREADY_RECEIVED = 68521,//福利限领取1次
	NOT_IN_A_UNION = 68522,//您不是公会成员无法施政
	ANNOUNCEMENT_LENGTH_EXCEED = 68523,//公会公告超出长度
	PLEASE_JSON_TOMORROW = 68524,//今日捐赠金额已满，请于00:00至次日23:30继续捐赠（弹出提示框）
	TIMES_NOT_ENOUGH = 68525,//次数不足
	NVDI_IS_ENOUGH = 68526,//公会经验已满
	IN_24_HOUR_CANNOT_RECEIVE_WAREFARE = 68527,//最近24小时内退会不允许领取战备补贴
	CANNOT_KICK_CHAIRMAN = 68528,//不能踢会长
	LACK_OF_GUIDE_MONEY = 68529,//捐钱不足
	NO_SCIENCE_IN_DICT = 68530,//字典中没有该国运数据
	CONTRIBUTE_EXP_LIMIT = 68531,//超出当日捐赠经验上限
	SEND_UNION_MSG_TIMES_LIMIT = 68532,//超出当日发送公会消息次数上限
	CANNOT_RECEIVE_WAREFARE_ON_POSITION_DAY = 68533,//今日已领取过战备补贴，明日再领取
	CANNOT_JOIN_UNION_CROSS_COUNTRY = 68534,//已跨国战不能加入公会
	NO_COUNTRY_CANNOT_CREATE_UNION = 68535,//选择国家后才能创建公会
	MAIL_LENGTH_EXCEED = 68536,//邮件内容超过长度
	MUST_EXIT_UNION_BEFORE_MIGRATE_COUNTRY = 68537,//迁国必须先退会
	CANNOT_APPLY_MORE_UNION = 68538,//超过最大申请公会个数
	LACK_OF_MONEY_RUBY_TO_CHANGE_UNION_NAME = 68539,//更名元宝不足
	FAST_JOIN_UNION_MATCH_FAILED = 68540,//快速入会随机匹配失败
	SELECT_COUNTRY_BEFORE_JOIN_UNION = 68541,//选择国家后才能加入公会
	EXP_FULL_CANNOT_DONATE = 68542,//经验或金钱已满不能捐献
	SCIENCE_LOCKED_CANNOT_DONATE = 68543,//国运未解锁不能捐献
	UNION_LEFT_CD_24_HOURS = 68544,//退出公会24小时冷却时间内
	UNION_LEFT_CD_2_HOURS = 68545,//直接加入公会2小时冷却时间内
	CANNOT_DISMISS_UNION_BECAUSE_OF_OTHERS = 68546,//存在成员，会长与副会长则不允许解散公会	赛季结束日期还有2周：提示“公会管理人员自10日起即不可解散公会”
	LEAST_LOW_LEVEL_TO_JOIN_UNION = 68547,//公会下限等级比加入公会人等级高
	THIS_UNION_NOT_EXIST = 68548,//公会不存在
	THIS_PLAYER_NOT_IN_UNION = 68549,//该玩家无公会
	/// <summary>
	/// The 69000 to 69022 block covers the championship, including signing up, betting and lineup
	/// changes.
	/// </summary>
	CHAMPION_CANNOT_APPLY = 69000,//只有当擂台赛报名状态时才能报名
	CHAMPION_ALREADY_APPLY = 69001,//已经报名了
	CHAMPION_NOT_FIND_BATTLE = 69002,//没找到战报
	CHAMPION_BOX_IS_OPEN = 69003,//宝箱已经领取了
	CHAMPION_ALREADY_YA_ZHU = 69004,//本场比赛已经押注了
	CHAMPION_ALREADY_END = 69005,//比赛已经结束了
	CHAMPION_NEXT_STEP_NOT_START = 69006,//下一轮比赛未开始
	CHAMPION_NEXT_STEP_NO_DATA = 69007,//下一轮比赛没有选手数据
	CHAMPION_TIME_NOT_YA_ZHU = 69008,//不是押注时间
	CHAMPION_TIME_NOT_CHANGE_HERO = 69009,//不是更换阵容时间
	CHAMPION_BATTLE_TIME_NOT_CHANGE_HERO = 69010,//战斗展示期间，报名状态不允许更换阵容
	CHAMPION_MUST_HAVE_ONE_HERO = 69011,//请至少设置（5个）不同的英雄
	CHAMPION_NOT_HAVE_HERO = 69012,//您没有这个英雄
	CHAMPION_OPEN_TIME_NOT_CHANGE = 69013,//当前阵容更换时间已经过期
	CHAMPION_ALREADY_USE_NOT_CHANGE = 69014,//第X届本赛季期间，不能更改阵容
	CHAMPION_NO_APPLY = 69015,//没有报名，不允许改变阵容
	CHAMPION_NOT_OPEN = 69016,//该赛事未开启
	CHAMPION_NOT_VIDEO = 69017,//录像生成失败
	CHAMPION_FIGHTING = 69018,//正在进行比赛
	CHAMPION_ZHENRONG_NO_PLAYER = 69019,//你要请求的玩家不存在
	CHAMPION_NO_ZHENRONG = 69020,//玩家阵容数据不存在
	CHAMPION_APPLY_MAX = 69021,//报名人数已满
	CHAMPION_DEAL_BATTLE_ING = 69022,//决赛已经开始
	CHAT_TOUSU_TIMES_LIMIT = 69100,//投诉次数受到限制
	CHANGENAME_IN_CD = 69101,//玩家还在cd时间内
	VOTE_TIME_LIMIT = 69102,//不是投票时间
	CHENGHAO_EXPIRE = 69103,//称号已过期
	CHENGHAO_OPERATION_ERROR = 69104,//称号操作错误
	PLAYER_PUNISH_LOGIN_FORBID = 69200,//玩家被禁止登录
	CAN_NOT_RESET_HERO = 69201,//不能重置英雄
	/// <summary>
	/// The 69301 to 69316 block covers red packets. The comments give a packet count of 1 to 20 and
	/// an amount of 10 to 100000.
	/// </summary>
	HONGBAO_NONE = 69301,//目前没有该类型红包
	HONGBAO_GRAB_FAILED = 69302,//手慢了
	HONGBAO_COUNTY_FIRST = 69303,//每日首次进入国家红包会弹此提示倒计时隐藏点击事件
	HONGBAO_UNION_FIRST = 69304,//进入公会红包会弹出此提示
	HONGBAO_MONEY_NOT_ENOUGH = 69305,//发送红包元宝不足
	HONGBAO_NO_SEND_TIMES_LEFT = 69306,//发送红包次数用完了
	HONGBAO_NUM_MUST_SMALLER_THAN_MONEY_NUM = 69307,//红包总数要大于红包元宝数量
	HONGBAO_GRAB_ONLY_ONCE = 69308,//不能重复抢同一个红包
	HONGBAO_NOT_IN_THE_SAME_COUNTRY = 69309,//不是同国家
	HONGBAO_NOT_IN_THE_SAME_UNION = 69310,//不是同工会
	HONGBAO_FUNCTIOn_NOT_OPEN = 69311,//功能没开放
	HONGBAO_NUM_IS_NOT_IN_RANGE = 69312,//红包数量要在1-20
	HONGBAO_MONEY_IS_NOT_IN_RANGE = 69313,//红包元宝数量要在10-100000
	HONGBAO_SEND_FAILED = 69314,//发送红包失败
	HONGBAO_LIST_FAILED = 69315,//获取抢红包列表失败
	RESET_HERO_CD_ING = 69316,//重置英雄cd中
	/// <summary>
	/// The 69400 to 69416 block covers the treasure activity, with one team code (69409) placed
	/// inside it.
	/// </summary>
	TREASURE_LEVEL_ERROR = 69400,//抢夺但是龙脉建筑等级未达到
	TREASURE_CUR_TIME_NO_OPEN = 69401,//没有开启龙脉活动
	TREASURE_APPLY_MUST_IN_APPLY_TIME = 69402,//不是申请时间
	TREASURE_APPLY_CANCEL_MUST_IN_APPLY_TIME = 69403,//不是申请时间
	TREASURE_APPLY_CANCEL_NO_APPLY = 69404,//还没有申请过
	TREASURE_APPLY_ALREADY_APPLY = 69405,//已经申请了
	TREASURE_CHAT_MUST_IN_SCENE = 69406,//不在聊天场景中
	TREASURE_GET_PLAYER_INFO_ONLY_SELF_SERVER = 69407,//只能获取自己服玩家信息
	TREASURE_SAFE_REBORN_CD_ING = 69408,//龙脉安全复活cd中
	TEAM_ERROR_NOT_SERVER_NOTAPPLY = 69409,//违规匹配国家服
	TREASURE_SCENE_ERROR = 69410,//进入的场景不是龙脉场景
	TREASURE_TEAM_NOT_IN_TREASURE_SCENE = 69411,//队伍不在龙脉场景中
	TREASURE_TEAM_NOT_IN_COMMON_SCENE = 69412,//玩家不在同服同国家同场景同分线中
	TREASURE_APPLY_MAX = 69413,//已达申报龙脉上限
	TREASURE_COUNTRY_PROTECT_CLOSE = 69414,//国家保护关闭
	TREASURE_NOT_SIGN = 69415,//未签约
	TREASURE_NOT_IN_CHANGE_TIME = 69416,//未到切换时间
	/// <summary>
	/// The 69500 to 69521 block covers talismans. A few unrelated codes are mixed into it, such as
	/// 69508 for payment and 69511 for country posts.
	/// </summary>
	TALISMAN_WARN_PLAYER_NOT_EXIST = 69500,//用户未找到
	TALISMAN_WARN_PLAYER_HAS_NOT_THE_HERO = 69501,//玩家尚未拥有该英雄
	TALISMAN_WARN_HERO_PART_IS_ALREADY_UNLOCKED = 69502,//符箓点已经解锁
	TALISMAN_WARN_NOT_ENOUGH_RESOURCE_TO_COST = 69503,//符箓点解锁 背包符箓不足无法解锁
	TALISMAN_WARN_HERO_PART_IS_LOCKED = 69504,//该符箓点未解锁
	TALISMAN_WARN_PLAYER_HAS_NOT_THE_TALISMAN = 69505,//请求属性的符箓在背包中找到
	TALISMAN_WARN_HERO_EQUIPPED_NO_TALISMAN = 69506,//卸下时发现在该位置没有符箓
	TALISMAN_WARN_TALISMAN_HAS_NOT_CONFIG = 69507,//符箓dict数据找不到
	PAYMENT_ERROR_CROWDFUNDING_SELL_OUT = 69508,//活动卖完不能购买
	TALISMAN_ERROR_CONFIGNOTFIND = 69509,//dict找不到
	TALISMAN_WARN_TALISMAN_HAS_BEEQUIPED = 69510,//进阶材料id背包被装备不足
	PLAYER_RANK_TOO_LOW_TO_BE_PICKET = 69511,//该玩家官阶低于 执金吾 ，无法为其设置官职
	TALISMAN_WARN_TALISMAN_FULL_LEVEL = 69512,//满级不能继续升级
	TALISMAN_WARN_TALISMAN_CANT_LEVELUP = 69513,//服务器刷新出错
	TALISMAN_ERROR_TALISMAN_HEROTYPE_NOTMATCH = 69514,//英雄类型不符合
	TALISMAN_ERROR_TALISMAN_NOCANUSE = 69515,//历史遗留问题
	TALISMAN_WARN_TALISMAN_PUTIN_MATERIAL = 69516,//不能投入重复的道具升级
	TALISMAN_ERROR_TALISMAN_CANNOT_REPAIR = 69517,//4级升5级需要突破不允许使用高级道具
	TALISMAN_WARN_TALISMAN_NONEED_REPAIR = 69518,//加速突破的CD未刷新
	TALISMAN_ERROR_TALISMAN_CANNOT_SELF = 69519,//不能领养自己
	TALISMAN_ERROR_TALISMAN_NOONE_CHOOSE = 69520,//没人领养你
	TALISMAN_ERROR_TALISMAN_NOT_OPEN = 69521,//符箓未开启
	COUNTRY_NOT_PERMIT_JOIN = 69522,//国家人口数超过国家择入上限
	HERO_NONEED_ONEKEY_LEVELUP = 69523,//英雄不在阵中不需要一键提升
	KING_NOT_IN_SCENE = 69524,//国王不在场景中
	PLAYER_NOT_IN_SCENE = 69525,//玩家不在场景中
	QIECUO_CAN_NOT_INVITE_SELF = 69601,//不能邀请自己切磋
	QIECUO_CAN_NOT_INVITE = 69602,//邀请他人切磋失败
	QIECUO_INVITER_IN_CD_TIME = 69603,//邀请者切磋CD还没结束
	QIECUOER_IS_ALREADY_BEEN_INVITED = 69604,//被邀请者已经被邀请切磋了
	QIECUO_MUST_BE_IN_COMMON_SCENE = 69605,//切磋时候邀请者和被邀请者必须在一个线上
	QIECUOER_CANNOT_BE_IN_BATTLE = 69606,//被邀请的不能进行战斗
	QIECUO_DROPLINE_BUT_RETURN_NOT_IN_TIME = 69607,//玩家断线重连没有在规定时间内重新登录
	QIECUO_INVITEE_IN_CD_TIME = 69608,//被切磋者CD时间未过
	QIECUO_START_TICK_THREAD_FAILED = 69609,//切磋战报生成出错
	QIECUO_PREPARE_SCENE_FAILED = 69610,//切磋战报生成出错
	QIECUO_PLAYER_NOT_FIND_LINE = 69611,//玩家当前没有已知线路
	QIECUO_SCENE_NOT_EXIST = 69612,//切磋的场景不存在
	QIECUO_PLAYER_ENTER_WRONG_SCENE = 69613,//切磋玩家进入线路错误
	QIECUOER_SESSION_NOT_EXIST = 69614,//被邀请的不在线
	QIECUOER_LOCATION_NOT_EXIST = 69615,//被邀请玩家的坐标丢失
	QIECUOER_NOT_EXIST = 69616,//被邀请的未找到
	QIECUOER_HERO_NOT_EXIST = 69617,//被邀请的玩家没有上阵
	QIECUOER_CANNOT_CHAT = 69618,//被邀请的玩家不能聊天
	QIECUO_INVITATION_TIME_EXPIRED = 69619,//邀请时间失效
	QIECUO_SCENE_SERVER_NOT_FIND = 69620,//切磋时候找不到场景服务器
	QIECUO_DROPLINE_OR_IN_SINGLE_COPY = 69621,//玩家断线了或者在副本中
	QIECUOER_IS_CONVOY = 69622,//正在押送玩家
	QIECUOER_FUNCTION_NOT_OPEN = 69623,//本玩家未开启切磋功能
	QIECUO_WHOSE_FUNCTION_NOT_OPEN = 69624,//邀请者邀请了未开启功能的玩家
	PLAYER_NOT_CALLED = 69714,//没有启用传召
	KING_CALL_MAX_LIMIT = 69715,//王城内，已有两位国王在线，仅存的第三国王不允许通过点击技能键召集人马	当前无可用召集令
	TONGXUAN_CANT_FIND_LEVELUP_RECORD = 69716,//通玄一直升级没成功
	TONGXUAN_XINJUE_LEVEL_NOT_ENOUGH = 69717,//通玄各个阶提升条件未达到
	TONGXUAN_TONGXUAN_LEVEL_NOT_ENOUGH = 69718,//通玄各个阶提升条件未达到
	TONGXUAN_RESET_TIME_ERROR = 69719,//重置时间错误
	NOT_IN_PK_SCENE = 69720,//不在PK场景中
	ONLY_KING_CAN_CALL = 69721,//除了皇上谁都不可以传召
	IN_BATTLE_CANNOT_ANSWER_CALL = 69722,//战斗中无法回应传召
	XUNDA_LOGIN_CHECK_CHANNEL = 69723,//迅达登录检查渠道
	BLOOD_BATTLE_LEVEL_LIMIT = 69724,//血战等级限制
	BLOOD_BATTLE_STAR_LIMIT = 69725,//血战星级限制
	TONGXUAN_NOT_OPEN = 69726,//通玄未开启
	NEW_FUNCTION_NOT_OPEN = 69727,//新功能未开启
	/// <summary>
	/// 69728 to 69730 are payment codes placed outside the 66000 payment block. A check for payment
	/// failures by range alone would not catch them.
	/// </summary>
	PAYMENT_MAIN__WINDOWS_PAYBACK_WHITE_IP = 69728,//windows异步白名单检测失败
	PAYMENT_MAIN_ORDER_ID_NOT_EXISTS = 69729,//订单不存在
	PAYMENT_MAIN_ORDER_WINDOWS_CHECK = 69730,//windows订单校验失败
	/// <summary>
	/// The 69731 to 69741 block covers helper heroes.
	/// </summary>
	HELPFIGHT_CANT_HELP = 69731,//不能申请助阵
	HELPFIGHT_CAREER_NOT_SAME = 69732,//助阵武将职业不匹配
	HELPFIGHT_NOT_EQUIP = 69733,//助阵武将技能未装备
	HELPFIGHT_EXCEED_MAXLEVEL = 69734,//助阵武将等级超过玩家等级
	HELPFIGHT_XILIAN_NOTLEVEL = 69735,//助阵武将洗练等级不达标
	HELPFIGHT_XILIAN_LEVELNOTEQUAL = 69736,//助阵武将对应洗练技能等级不匹配
	HELPFIGHT_RESET_INCD = 69737,//助阵武将重置CD中
	HELPFIGHT_IN_ZHENRONG = 69738,//助阵武将已经上阵
	HELPFIGHT_IS_ZHUZHEN = 69739,//助阵武将当前是主阵武将
	HELPFIGHT_HAS_ZHUZHENHERO = 69740,//助阵武将已经拥有该武将
	HELPFIGHT_XILIAN_MAXSTAR = 69741,//助阵武将洗练满星
	/// <summary>
	/// The 69801 to 69812 block covers the cross-server arena.
	/// </summary>
	CROSS_RACE_SCENE_SERVER_NOT_FIND = 69801,//没有找到跨服竞技场服务器相关信息
	CROSS_RACE_NO_TIMES_LEFT_TO_BUY_CHALLENGE = 69802,//跨服竞技场没有购买挑战次数了
	CROSS_RACE_IS_NOT_ARENA = 69803,//该玩家不是跨服竞技场场景
	CROSS_RACE_NOT_ENOUGH_MONEY = 69804,//钱不够发起挑战
	CROSS_RACE_NOT_ENTER_ARENA = 69805,//玩家不在跨服竞技场中不能挑战
	CROSS_RACE_SHOP_NOT_ENOUGH_MONEY = 69806,//兑换商店钱不够
	CROSS_RACE_NOT_ENOUGH_TIMES = 69807,//副本次数不够
	CROSS_RACE_IN_CD_TIME = 69808,//在cd时间内
	CROSS_RACE_IN_CHALLENGE = 69809,//正在挑战
	CROSS_RACE_PLAYER_CHALLENGED_NOT_ENTER_ARENA = 69810,//被挑战的玩家没有进入跨服竞技场
	CAN_NOT_REQUEST_PROMOTION_LIST = 69811,//当前假期不能请求晋升榜
	CROSS_RACE_NO_TIMES_LEFT_TO_BUY_ADJUST_LINEUP = 69812,//跨服竞技场没有购买调整阵容的次数
}
