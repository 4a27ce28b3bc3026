/// <summary>
/// Scene IDs fall in ranges: 100 to 107, 1001 to 1005, battle scenes at 200, 300, 400 and 500, then
/// 601 to 604. The listing order does not follow numeric order.
/// </summary>
public enum DictSceneEnum{
	
	MainScene = 100,
	JinJunDaYing = 101,
    QiJunDaYing = 102,
    JiaYeSiJun = 103,
    BianZhou = 104,
    FengXiang = 105,
	JiaYeSiQi = 106,
	XuanWuShan = 107,

	YuZhouJiaoWai = 1001,	// 鱼舟交歪
	CangBingGu = 1002,	// 仓吃谷
	XiaGuShanKou = 1003,	// 峡谷山口
	TongWenGuan = 1004,	// 潼纹贯
	HuanYinFang = 1005,	// 幻因访

	CountryWar = 200,
	BloodBattle = 500,
	WorldBoss = 300,
	TeamFuben = 400,

	DragonTreasure1	= 601,	// 龙珠探秘1
	DragonTreasure2	= 602,	// 龙珠探秘2
	DragonTreasure3	= 603,	// 龙珠探秘3
	比武场 = 604	//比武场
}
