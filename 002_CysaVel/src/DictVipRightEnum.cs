/// <summary>
/// Right keys run from 1 to 31 with one gap: 13 is skipped between ChatTitleColor (12) and
/// ChatWorldSayCount (14). Zero, the default, matches no key. Every value is written out, so
/// reordering the lines renumbers nothing, and a new key that reuses a number becomes an alias of
/// the existing member.
/// </summary>
public enum DictVipRightEnum
{
	BuyPowerCount = 1,
	UseGoldFingerCount = 2,
	BuyEliteCount = 3,
	BuyArenaCount = 4,
	OpenOneKeyGivePower = 5,
	OpenOneKeyGetPower = 6,
	SkillRecoveryTime = 7,
	OpenFubenSweepTen = 8,
	OpenArenaFightSkip = 9,
	BreakThroughPointExtra = 10,
	ArenaCD = 11,
	ChatTitleColor = 12,
	ChatWorldSayCount = 14,
	SkillPointMax = 15,
	OpenGrowPlan = 16,
	TeamFubenCount = 17,
	FriendMaxNum = 18,
	BuySkillPointCount = 19,
	CountryTaskRecoveryTime = 20,
	DamageAwardExpExtra = 21,
	TruckAwardExpExtra = 22,
	BloodBattleChallengeCount = 23,
	BloodBattleAwardExpExtra = 24,
	CirculationTaskAwardExpExtra = 25,
	HongbaoCoinSendTimesEveryday = 26,
	HongbaoRubySendTimesEveryday = 27,
	CirculationTaskBaseRewardExtra = 28,
	CountryTask5StarCost = 29,
	CountryTaskDirectCost = 30,
	TreasureTimeAwardExtra = 31
}
