/// <summary>
/// Conditions are numbered from 1, so zero matches none of them.
/// </summary>
public enum DictPushPayConditionEnum
{
	FubenFail			= 	1,	//副本
	ArenaFail			= 	2,	//比武场
	AdventureFail		= 	3,	//奇遇
	GetHero				= 	4,	//伙伴
	GetJadeMaterial		= 	5,	//玉佩
	GetWeaponMaterial	= 	6,	//兵魂
	GetEquipQualityMaterial	= 7, //兵法品质
	LackWeaponStarUpMaterial	= 8, //兵魂材料不足
	LackHeroStarUpMaterial		= 9, // 名将升星材料不足
	LackEquipStarUpMaterial		= 10, //兵法升星材料
}
