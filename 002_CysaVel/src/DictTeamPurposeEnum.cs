/// <summary>
/// Purposes run from 1 to 10, so zero matches no purpose.
/// </summary>
public enum DictTeamPurposeEnum
{
	Convoy					=	1,		// 押镖
	Destroy_The_Enemy		=	2,		// 破坏敌国
	Team_Copy				=	3,		// 组队副本
	MMO_Battle				=	4,		// 野外精英怪
	Ring_Task				=	5,		// 中原逐鹿
	Defend_Task				=	6,		// 守卫任务
	Challenge_Tian			=	7,		// 独孤求败
	Challenge_Di			=	8,		// 陆地神仙
	Dragon_Treasure			=	9,		// 龙珠探宝
    Qiecuo                	=	10,		// 切磋
}
