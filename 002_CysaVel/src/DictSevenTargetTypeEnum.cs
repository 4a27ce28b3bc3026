/// <summary>
/// Targets run from 1 to 12 without gaps, ending at Target_Final_Reward.
/// </summary>
public enum DictSevenTargetTypeEnum
{
	Target_Level		=	1,		//国王等级
	Target_King			=	2,		//国王开创
	Target_Elite		=	3,		//饮血江湖
	Target_Hero_Grade	=	4,		//天将争霸阶数
	Target_Hero_Star	=	5,		//天将争霸星数
	Target_Equip_Grade	=	6,		//兵法争霸阶数
	Target_Equip_Star	=	7,		//兵法争霸升星数量
	Target_Area_Score 	= 	8, 		//领地战积分
	Target_Area_Rank =	9,			//领地稳名次
	Target_Pass_Score	=	10,		//排行争霸积分
	Target_pass_Rank	=	11,		//排行争霸名次
	Target_Final_Reward = 	12,		//期日领取最终奖励
}
