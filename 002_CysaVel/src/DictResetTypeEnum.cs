/// <summary>
/// Reset kinds are numbered 1 to 6, so a default zero matches none.
/// </summary>
public enum DictResetTypeEnum
{
	RESET_HERO_LEVEL					= 1,
	RESET_HERO_QUALITY					= 2,
	RESET_HERO_STAR						= 3,
	RESET_HERO_CHONGXUE					= 4,
	RESET_HERO_SKILL					= 5,
	RESET_HERO_XINJUE					= 6
}
