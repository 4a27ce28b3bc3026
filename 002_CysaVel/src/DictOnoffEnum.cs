/// <summary>
/// Switch keys are numbered 1 to 34 without gaps, for example VoiceChat at 9 and ArenaSweepOnOff at
/// 34. Zero, the default value, names no switch. Every value is written out, so reordering the
/// lines changes no number, and a new key that reuses a number becomes an alias of an existing one.
/// </summary>
public enum DictOnoffEnum
{
	HongbaoOnoff=1,
	FenghaoOnoff=2,
	SpeedCheckOnoff=3,
	TeamBattleMsgSendToOther=4,
	WarBattleMsgSendToOther=5,
	WorldBossHpByLevel=6,
	Treasure=7,
	Talisman=8,
	VoiceChat=9,
	TreasureInTeam=10,
	TreasureCountryProtectClose=11,
	TreasureHeroDeadDrop=12,
	TitleSystem=13,
	WuLinZhengBa=14,
	HeroReborn=15,
	XinJueSystem=16,
	JoinCountryNumLimit=17,
	KingCallOnOff=18,
	TongXuanOnOff=19,
	QiecuoOnOff=20,
	WeakCountryTaskOnOff=21,
	WeakCountryWarOnOff=22,
	BloodBattleOneKeyOnOff=23,
	CountryVoteIconOnOff=24,
	CommonSceneBattleLogOnOff=25,
	CountryWarBattleLogOnOff=26,
	TeamFubenBattleLogOnOff=27,
	WorldBossBattleLogOnOff=28,
	BloodBattleLogOnOff=29,
	QieCuoBattleLogOnOff=30,
	TreasureBattleLogOnOff=31,
	APMOnOff=32,
	KuafuOnOff=33,
	ArenaSweepOnOff=34
}
