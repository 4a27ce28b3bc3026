/// <summary>
/// Four channel keys numbered 1 to 4, so a default zero matches none.
/// </summary>
public enum DictTipChannelTypeEnum
{
	Main      = 1,
	Turnplate = 2,
	Recruit   = 3,
	Treasure  = 4
}
