/// <summary>
/// Shop kinds run from 1 to 10, so zero names no shop.
/// </summary>
public enum DictShopTypeEnum
{
	None				=	0,
	EquipShop			=	1,	//装备商店
	GroceriesShop		=	2,	//杂货商店
	GloryShop			=	3,	//荣耀商店
	BreakThroughShop	=	4,	//突破商店
	GuildShop			=	5,	//帮会商店
	CountryShop			=	6,	//国家商店
	MysteryShop			=	7,	//神秘商店
	FlowerShop			=	8,		//送花商店
	VipShop				=	9,		//VIP 商店
	CrossRaceShop		=	10		//跨服战商店
}
