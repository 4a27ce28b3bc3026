/// <summary>
/// Box kinds are numbered 1 to 3, so zero names none.
/// </summary>
public enum DictTreasureBoxTypeEnum
{
	NoNeedReadProgressBar = 1,	//单人使用的宝箱
	OnceReadProgressBar = 2,	//多人使用的宝箱
	MultiReadProgressBar = 3	//一次性多人使用宝箱
}
