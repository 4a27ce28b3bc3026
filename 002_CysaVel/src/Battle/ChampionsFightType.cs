/*
 * Championship stages with explicit values 0 to 12; END is 11 and ShowTime comes after it.
 */
namespace Battle
{
	public enum ChampionsFightType
	{
NoStart = 0,
JiFenSaiOne = 1,
JiFenSaiTwo = 2,
JiFenSaiThree = 3,
JiFenSaiFour = 4,
JiFenSaiFive = 5,
JiFenSaiSix = 6,
JiFenSaiSeven = 7,
BaQiangSai = 8,
SiQiangSai = 9,
JueSai = 10,
END = 11,
ShowTime = 12,
	}
}
