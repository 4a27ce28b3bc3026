/// <summary>
/// Subtypes run from 1 to 14 in groups of two, four and eight members.
/// </summary>
public enum DictTongxuanSubTypeEnum
{
	//阴阳
	YANG = 1,
	YIN = 2,

	//四象
	QINGLONG = 3,
	BAIHU = 4,
	ZHUQUE = 5,
	XUANWU = 6,

	//八卦
	QIAN = 7,
	KUN = 8,
	XUN = 9,
	ZHEN = 10,
	KAN = 11,
	LI = 12,
	GEN = 13,
	DUI = 14,
	
}
