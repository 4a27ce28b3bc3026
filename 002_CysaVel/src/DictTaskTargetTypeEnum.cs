/// <summary>
/// Task target kinds run from 1 to 54 without gaps, so new kinds go after 54 and existing numbers
/// must stay fixed.
/// </summary>
public enum DictTaskTargetTypeEnum
{
	CHAT_WITH_NPC				=	1,		//与NPC对话
	KILL_MONSTER				=	2,		//杀怪
	GET_ITEM					=	3,		//获得道具
	GO_DO						=	4,		//前往地点
	CONVOY						=	5,		//押镖
	CLEAR_COPY					=	6,		//扫荡副本
	LEVEL_UP					=	7,		//君主等级提升
	COPY_COUNT					=	8,		//闯关副本
	ELITE_COPY_COUNT			=	9,		//饮血江湖
	KILL_PLAYER					=	10,		//击杀玩家
	OWN_HERO					=	11,		//拥有伙伴
	TEAM_POWER_REACH			=	12,		//战力提升到
	HERO_QUALITY_AND_COUNT		=	13,		//伙伴达到品阶数量
	HERO_STAR_AND_COUNT			=	14,		//伙伴达到星阶数量
	CONSUME_RUBY				=	15,		//累计消费钻石
	HERO_XUE_LEVEL_SUM			=	16,		//伙伴重穴达到等级
	TITLE_REACH					=	17,		//君主称号达到
	EQUIP_STAR_AND_COUNT		=	18,		//兵法达到星阶数量
	GANG_LEVEL					=	19,		//公会等级
	COUNTRY_WAR_COUNT			=	20,		//国战次数
	TUNLIANG_COUNT				=	21,		//屯粮次数
	FRIEND_COUNT				=	22,		//好友数量
	TEAM_FUBEN_COUNT			=	23,		//组队副本次数
	COUNTRY_WAR_CONT_KILL		=	24,		//国战连续击杀次数
	WORLD_BOSS_RANK				=	25,		//世界Boss排名
	REXUE_COUNT					=	26,		//热血江湖次数
	RIDE_LEVEL					=	27,		//坐骑达到阶数
	RIDE_QUALITY				=	28,		//坐骑达到星数
	XIAKE_TUPO					=	29,		//侠客进行突破
	JINENG_SHENGJI				=	30,		//侠客技能升级
	ZUOJI_PEIYU					=	31,		//坐骑培育
	LINGQU_BAOXIANG				=	32,		//领取宝箱
	XIAKE_SHENGXING				=	33,		//侠客升星
	POHUAIDIYING				=	34,		//破坏敌国
	BUY_POWER_COUNT				=	35,		//购买体力次数
	CHOUKA_COUNT				=	36,		//抽卡
	XIAKE_SHEGNJI_COUNT			=	37,		//侠客升阶
	EQUIP_QIANGHUA_COUNT		=	38,		//兵法强化次数
	ARENA_COUNT					=	39,		//比武场挑战次数
	BREAKTHROUGH_COUNT			=	40,		//突破次数
	COUNTRY_WAR_DAILY_REWARD	=	41,		//领取每日国战补贴
	ANY_SELF_COUNTRY_TASK		=	42,		// 我国任务		[其中有一个即可，不是全部]
	ANY_ENEMY_COUNTRY_TASK		=	43,		// 敌国任务		[其中有一个即可，不是全部]
	PATROL_COUNT				=	44,		//巡城
	UNION_DONATE_COUNT			=	45,		//帮派捐赠
	MONTHLY_CARD				=	46,		//月卡
	/// <summary>
	/// FREE_POWER_AT_SOME_TIME is separate from BUY_POWER_COUNT (35): one is a timed free claim and
	/// the other counts purchases.
	/// </summary>
	FREE_POWER_AT_SOME_TIME		=	47,		//某个时间点免费领取体力
	CHOOSE_COUNTRY				=	48,		// 选国成功
	ENTER_REXUE					=	49,		//进入玩法
	TONGTIANTA					=	50,
	REQUEST_REMOTE_TASK			=	51,
	CHECK_OFFLINE_REWARD		=	52,
	CHALLENGE_TEAM_PLAYER		=	53,
	OPEN_BAIBIANQIYU			=	54,
}
