/// <summary>
/// Hero logic types as the hero table's heroLogicType column holds them: 0 is a player's hero,
/// 6 a country war flag.
/// </summary>
public enum DictHeroLogicTypeEnum
{
	PlayerHero = 0,
	HERO_FLAG = 6
}
