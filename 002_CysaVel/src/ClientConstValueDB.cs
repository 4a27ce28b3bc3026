/// <summary>
/// Defines integer-coded enums that name battle, goods, chat, country, hero and configuration
/// entries, each as its own independent numbering. Every member is given an explicit number, so
/// reordering declarations changes nothing, but changing a number changes what that member matches.
/// Many enums reuse the same small integers, starting at 1, for unrelated entries, so a bare int
/// only has a meaning once it is cast to the right enum type. A cast from an int that no member
/// uses still succeeds and gives an unnamed value, which Enum.IsDefined reports as false. Some
/// enums define a member at 0, which then becomes the default of an unassigned field, and others
/// have no 0 member at all.
/// </summary>
public enum DictBattleConfigEnum
{
    /// <summary>
    /// Members run from 1 to 24 with no gaps and no 0, so default(DictBattleConfigEnum), an
    /// unassigned field, is 0, which matches no named member.
    /// </summary>
    PVE_MEMBER_AI = 1,
    PVP_AI = 2,
    SkillDamageCalcuA = 3,
    SkillDamageCalcuB = 4,
    SkillDamageCalcuC = 5,
    DeadReturnAnger = 6,
    ComboBreakTime = 7,
    MainHeroWanderSpace = 8,
    TeammemberWanderSpace = 9,
    RotationRadiusSpeed = 10,
    FloatHPLossPercentBreak = 11,
    FloatComboLossBreak = 12,
    MinSpeedFactor = 13,
    MinDistanceFactor = 14,
    SkillConditionTargetTime = 15,
    SendServerSpaceTime = 16,
    /// <summary>
    /// The three BuffHitFactor members are consecutive (17, 18, 19), so BuffHitFactor1 + 2 equals
    /// BuffHitFactor3 under C# enum-plus-int arithmetic.
    /// </summary>
    BuffHitFactor1 = 17,
    BuffHitFactor2 = 18,
    BuffHitFactor3 = 19,
    NewGuideAttack = 20,
    NewGuideDefence = 21,
    ClientAreaSpace = 22,
    NEW_GUIDE_FUBEN_ID = 23,
    NEW_FUBEN_HEROID = 24,
}

public enum DictBattleTypeEnum
{
    /// <summary>
    /// All is 0, so it is what an unassigned DictBattleTypeEnum field holds, and the name All is
    /// what that default prints as.
    /// </summary>
    All = 0,
    Fuben = 1,
    MMO = 2,
    Arena = 3,
    BreakThrough = 4,
    CountryBattle = 5,	// 国战
    RexueBattle = 6,	// 热血战场
    WorldBoss = 7,	// 世界Boss
    TeamFuben = 8,	// 组队副本
    Biography = 9,	// 名人传副本
    /// <summary>
    /// Champions is 10 here, while DictClassEnum has no Champions member and
    /// DictChampionsConfigEnum numbers its own entries separately from 1.
    /// </summary>
    Champions = 10,     // 武林争霸
    UnionFuben = 11,	// 仙盟副本
    DragonTreasure = 12,// 九龙探宝本
    /// <summary>
    /// QieCuo is 13 here, 8 in DictChatEnum and 37 in DictClassEnum; the shared name does not mean
    /// a shared value, so converting between these enums by integer gives the wrong member.
    /// </summary>
    QieCuo = 13,	// 切磋
    KuafuTianti = 14,	// 跨服天梯
    /// <summary>
    /// NewGuide stands apart at 100, so 15 through 99 name no member, and Enum.IsDefined returns
    /// false for any of them.
    /// </summary>
    NewGuide = 100,
}

public enum DictBiographyRewardTypeEnum
{
    /// <summary>
    /// Members run 1 to 3 with no 0, so an unassigned field of this type holds an unnamed 0.
    /// </summary>
    FirstPass = 1,
    ThreeStars = 2,
    Chacpter = 3,
}

public enum DictBloodBattleConfigEnum
{
    /// <summary>
    /// The three keys are 1, 2 and 3, the same integers as the first keys of
    /// DictBiographyRewardTypeEnum and DictBattleConfigEnum, so the enum type alone tells them
    /// apart.
    /// </summary>
    BloodBattleOneKeyLevelLimit = 1,
    BloodBattleOneKeyStarLimit = 2,
    BloodBattleOneKeyCost = 3,
}

public enum DictBreakThroughLevelTypeEnum
{
    /// <summary>
    /// Members run 1 to 4 with no gap and no 0 member.
    /// </summary>
    PlayerEnemyLevel = 1,
    MonsterLevel = 2,
    BuyBuffLevel = 3,
    GetRewardLevel = 4,
}

public enum DictCareerEnum
{
    /// <summary>
    /// Members run 1 to 4 with no 0, so a field of this type left unassigned matches none of the
    /// four entries.
    /// </summary>
    Tanker = 1,
    Attacker = 2,
    Supporter = 3,
    Controller = 4,
}

public enum DictChampionsConfigEnum
{
    /// <summary>
    /// Keys run 1 to 25 with no gap; IsOpen (8) and OpenServerDaysStart (9) sit between unrelated
    /// entries, since the order follows the numbers, not any grouping by topic.
    /// </summary>
    MaxApplyPlayerNum = 1,
    MaxHeroNum = 2,
    NormalYaZhuGold = 3,
    HigherYaZhuGold = 4,
    YaZhuChouShui = 5,
    YaZhuTiaoZheng = 6,
    HurtPointProp = 7,
    IsOpen = 8,
    OpenServerDaysStart = 9,
    AutoApplyMinVipLv = 10,
    PlaybackSceneId = 11,
    NormalCameraPositionZ = 12,
    CameraTargetPos = 13,
    CameraAngle = 14,
    RectCenterPoint = 15,
    OneVSOnePos = 16,
    TwoVsTwoPos = 17,
    RectLength = 18,
    RectWidth = 19,
    YaZhuInitValue = 20,
    YaZhuReturnMaxRate = 21,
    YaZhuPlayerNum = 22,
    YaZhuSuiXiaoValue = 23,
    YaZhuFangDaValue = 24,
    KeepDataDays = 25,
}

public enum DictChatEnum
{
    /// <summary>
    /// Members run 1 to 8 with no 0, so a default-initialized DictChatEnum matches none of them.
    /// </summary>
    System = 1,
    World = 2,
    Union = 3,
    Country = 4,
    Person = 5,
    Team = 6,
    TreasureScene = 7,
    QieCuo = 8,
}

public enum DictClassEnum
{
    /// <summary>
    /// Player is 0 and therefore the default value; members then run up to 74 with no gap, giving
    /// 75 members.
    /// </summary>
    Player = 0,
    Hero = 1,
    Goods = 2,
    Fuben = 3,
    DTime = 4,
    CopyLev = 5,
    Skill = 6,
    Buff = 7,
    Projectile = 8,
    BigCopy = 9,
    Shop = 10,
    EquipCopy = 11,
    GOLDCOPY = 12,
    Week = 13,
    BlackMarket = 14,
    GoblinShop = 15,
    YZShop = 16,
    PVPShop = 17,
    VipOpenFunction = 18,
    PVP = 19,
    EliteCopy = 20,
    LongCopy = 21,
    NormalCopy = 22,
    Sex = 23,
    Mineral = 24,
    Share = 25,
    /// <summary>
    /// WorldBoss is 26 here but 7 in DictBattleTypeEnum, so the two must not be converted into each
    /// other by integer value.
    /// </summary>
    WorldBoss = 26,    //世界boss
    WorldBossShop = 27,    //世界boss
    WLShop = 28,    //基金礼包
    WLDH = 29,    //世界经验兑换
    ActivityTime = 30,
    Breakthrough = 31,
    Exclusive = 32,
    Mysteries = 33,
    ZhenRong = 34,
    BreakthroughShop = 35,
    MysteriesShop = 36,    //猎鬼商店
    QieCuo = 37,    //切磋挑战次数描述
    Friend = 38,
    SuperPrize = 39,    //奖券抽奖
    VipShop = 40,    //vip商店
    JieBaQiChe = 41,    //捆绑起车购买等级
    DiaoJinBi = 42,    //掉金币概率描述
    DuoBiHuanJing = 43,    //活动描述
    QYQIECUO = 44,
    Login = 45,
    Gamble = 46,
    HeroTask = 47,
    OBSTRUCTION = 48,
    Battleing = 49,
    YANJIANG_COPY = 50,
    HERO_SHOP = 51,
    Equip_shop = 52,    //装备商店
    /// <summary>
    /// From Supplication (53) to Talisman (74) the numbering continues one by one, so the highest
    /// value, 74, also marks the end of this enum's range.
    /// </summary>
    Supplication = 53,	//祈福
    Pvp1v1 = 54,
    ChatTask = 55,
    XingzhenTask = 56,
    UnionTask = 57,
    GROUP_SHOP = 58,    //公会商店
    UNION_BOSS_BATTLE = 59,
    NEW_GPS = 60,    //夺宝
    Star_Array = 61,
    NEW_TITLE = 62,    //头衔
    ConsumeTask = 63,
    RechargeTask = 64,
    Page = 65,
    EnHanceWorldBoss = 66,   //增强世界boss
    HERO_Lottery = 67,    //招募抽卡
    Exclusive_Lottery = 68,    //专属神将抽卡
    RideCustume = 69,    //坐骑皮肤
    Ride = 70,    //坐骑
    MultiplayerCopy = 71,    //多人副本(名人传)
    BiographyCopy = 72,    //多人副本(名人传)
    RingTaskCopy = 73,    //环任务多人副本
    Talisman = 74,    //符石抽奖
}

public enum DictCommonConfigEnum
{
    /// <summary>
    /// No member is 0, so an unassigned DictCommonConfigEnum is an unnamed value; the keys start at
    /// PlayerMaxLev = 1.
    /// </summary>
    PlayerMaxLev = 1,
    AddSkillPoint = 2,
    MaxSkillPoint = 3,
    DefaultHeroId = 4,
    DefaultInitTime = 5,
    BuyPower = 6,
    BuySkillPointCost = 7,
    BuySkillPointNum = 8,
    ActiveCopyCD = 9,
    ArenaParm1 = 10,
    ArenaAttackNum = 11,
    ArenaCountDown = 12,
    BuyArenaTimesCost = 13,
    SearchPlayerMineralRate = 14,
    MineralProtectHour = 15,
    ChangeNikeNameCost = 16,
    ChangeNikeNameGoods = 17,
    SearchMaxTimes = 18,
    DefendFailPowerNum = 19,
    CurrentVersion = 20,
    MustChangeVersion = 21,
    AttackMineralPower = 22,
    /// <summary>
    /// Values 23 and 24 are skipped between AttackMineralPower (22) and SqliteUpdateUrl (25), so
    /// casting either integer gives an unnamed value.
    /// </summary>
    SqliteUpdateUrl = 25,
    UnzipSqlitePwd = 26,
    DefaultMineralNum = 27,
    WorldBossKillCD = 28,
    MysteryAttackTimes = 29,
    BuyMysteryAttackTimesCost = 30,
    MysteryFreeBattleGold = 31,
    MysteryFreeBattleGoldCost = 32,
    MysteryFreeBattleRuby = 33,
    MysteryFreeBattleRubyCost = 34,
    DragonRefreshPrice = 35,
    DragonRefreshNum = 36,
    DragonEquipPosition = 37,
    DragonCostThings = 38,
    BuyMineralPowerCost = 39,
    MaxMineralPower = 40,
    MaxRecieveMysteryPower = 41,
    InitMaxEndurance = 42,
    MaxGetEnduranceTimes = 43,
    MaxSendEnduranceTimes = 44,
    MysteryBattleCost = 45,
    /// <summary>
    /// Value 46 is skipped before BuyFoodCoin (47), and 48 and 49 are skipped before
    /// NewPlayerGiveThings (50).
    /// </summary>
    BuyFoodCoin = 47,
    NewPlayerGiveThings = 50,
    NewGuildStepRecord = 51,
    GOLD_EQUP_COOLDOWN = 52,
    OpenNoticeWhenEnterGame = 53,
    CostRubyBySupplicationBox = 54,
    ADPopup = 55,
    GiveHeroPopup = 56,
    FeudListLimit = 57,
    CountryTaskMaxPower = 58,
    CountryTaskPowerRecoverDurance = 59,
    CountryTaskPowerRestoreHour = 60,
    CountryTaskPowerRestoreValue = 61,
    CountryTaskUpStarCost = 62,
    CountryTaskFinishCost = 63,
    CountryTaskKingBuffExpPercent = 64,
    CountryTaskKingBuffDurance = 65,
    HeroId = 66,
    TaskDictDataModifyTime = 67,
    ReplaceHeroStarUpGoodsId = 68,
    PartUnitExpCostGold = 69,
    SkillBuyDayMaxCount = 70,
    RecoveryPowerTime = 71,
    PowerBuyDayMaxCount = 72,
    PowerBuyRecoveryPoint = 73,
    MultiRoleCount = 74,
    MultiRoleInternal = 75,
    ScenePlayerRebornCost = 76,
    TeamTaskDailyLimit = 77,
    TeamMonsterLifespan = 78,
    TeamMonsterAppearRadius = 79,
    DefaultRideId = 80,
    DisconnectAutoRemoveInternal = 81,
    ZhenFaResetCostRuby = 82,
    ZhenFaResetGetCostParam = 83,
    RideQuality2GrowRate = 84,
    JoinKingElectionCost = 85,
    CountryTunliangBuffDurance = 86,
    HeroRideTime = 87,
    ArenaResetCDCostRuby = 88,
    ChangeArenaEnemyCostRuby = 89,
    BuyArenaAttackNum = 90,
    ArenaWorshipNum = 91,
    ArenaCanAttackTenRankNeedRank = 92,
    ArenaWorshipGetCoin = 93,
    MaxFubenTeamCount = 94,
    TeamOfflineFillingFreeTimes = 95,
    TeamFubenDefaultRewardTimes = 96,
    TeamFubenRewardIncreaseTime = 97,
    TeamFubenRewardIncreaseRate = 98,
    BreakThroughRandRewardMaxCount = 99,
    BreakThroughRandRewardCost = 100,
    BreakThroughHistoryPointRate = 101,
    BreakThroughHeroLevelLimit = 102,
    ArenaBattleSceneId = 103,
    ArenaBattleBornPoints = 104,
    ArenaBattleTotleTime = 105,
    ConvoyChallengeDailyTimes = 106,
    ConvoyChallengeCDSeconds = 107,
    TruckToPlayerMaxDistance = 108,
    TruckStopMaxTime = 109,
    TruckCheckTime = 110,
    ObstacleShowDis = 111,
    DamageChallengeCDSeconds = 112,
    DamageChallengeDailyTimes = 113,
    JunGongPerLimit = 114,
    JunGongPerPlayer = 115,
    JunGongDeltaLevel = 116,
    MonsterHpRecover = 117,
    DamageDis = 118,
    PlayerHpRecover = 119,
    CountryTaskStarsWeight = 120,
    HeroGatherBuyGiftMaxCount = 121,
    HeroGatherGiftDayCount = 122,
    BlackListMaxNum = 123,
    ChouKaGoldFreeCounts = 124,
    ChouKaGoldOneCost = 125,
    ChouKaGoldTenCost = 126,
    ChouKaGoldCountsLimit = 127,
    ChouKaGoldDeltaTime = 128,
    ChouKaRubyFreshTime = 129,
    ChouKaRubyOneCost = 130,
    ChouKaRubyTenCost = 131,
    ChouKaRubyCountsLimit = 132,
    ShopChouKaOneTime = 133,
    ShopChouKaRefreshTime = 134,
    ShopChouKaTenTime = 135,
    ChatContentMaxLength = 136,
    ChatMsgCountLimit = 137,
    BagSaleTipQualityLimit = 138,
    TruckStopDistance = 139,
    GetAngerFromKillPlayer = 140,
    FubenDelayResultTime = 141,
    FubenDropGetTime = 142,
    MonsterLeaveBattleTime = 143,
    Gspeed = 144,
    LittleUpNormalHeight = 145,
    LittleUpAttenuationHeight = 146,
    BigUpNormalHeight = 147,
    BigUpAttenuationHeight = 148,
    RideHeight = 149,
    SafeRebornMaxTime = 150,
    FloatProtectTime = 151,
    FloatClearTime = 152,
    MmoFloatProtectTime = 153,
    FollowDelayedTime = 154,
    FollowAngle = 155,
    CamerRotationSpeed = 156,
    CreateAccountFristEnterCameraAngle = 157,
    CalcKillMaxDistance = 158,
    MailMaxNum = 159,
    MailExpireTime = 160,
    FriendApplyNum = 161,
    FriendSearchMaxNum = 162,
    FriendApplyRefuseCd = 163,
    FriendDeleteCd = 164,
    FriendApplyExpireTime = 165,
    ChatSystemExpireTime = 166,
    ChatInfoMaxNum = 167,
    FriendRecommendLastLoginTime = 168,
    BreakThroughMaxAttackNum = 169,
    FubenFailLevelTime = 170,
    CountrySignPlayerLevelLimit = 171,
    TaskGuideEndId = 172,
    TruckNPCToPlayerMaxDistance = 173,
    TruckMinMoveDistance = 174,
    MonsterLeaveCircleTime = 175,
    OtherPlayerSkillVolumnFactor = 176,
    ClientSendMoveInterval = 177,
    BreakThroughSweepNeedContinueLevelNum = 178,
    ArenaPlayerPointResetTime = 179,
    ArenaPlayerGetRankInfoTime = 180,
    ArenaPlayerRankRewardSendTime = 181,
    ReceivePowerMaxTimes = 182,
    FriendGivePowerUnit = 183,
    BossMonsterRewardLimit = 184,
    LoginQuickWhiteIpList = 185,
    PaymentPayBackWhiteIpList = 186,
    PaymentRate = 187,
    PaymentFirstRechargeGiftRate = 188,
    PeaceSceneRecoverPosParam = 189,
    DispatchOtherHeroMaxTime = 190,
    TredemptionMaxDay = 191,
    /// <summary>
    /// The three CountryTaskPowerRecoverDuration variants take 192, 193 and 194 and are separate
    /// keys from CountryTaskPowerRecoverDurance at 59.
    /// </summary>
    CountryTaskPowerRecoverDuranceV5 = 192,
    CountryTaskPowerRecoverDuranceV8 = 193,
    CountryTaskPowerRecoverDuranceV11 = 194,
    TeamOneKeyChatColdTime = 195,
    TeamAgreeJoinRequestWaitTime = 196,
    TeamGatherColdTime = 197,
    TeamAnswerLeaderWaitTime = 198,
    TeamFollowLeaderColdTime = 199,
    PaymentRechargeGiftCount = 200,
    CountryHuangEnTime = 201,
    CountryTunliangTime = 202,
    OpenHuangEnCostRuby = 203,
    QueueUpPlayerNumLow = 204,
    QueueUpPlayerNumHigh = 205,
    BloodBattleDailyTimes = 206,
    BloodBattleCDSeconds = 207,
    WorldChatOverMaxCost = 208,
    NormalAwardMultiple = 209,
    DifficultyAwardMultiple = 210,
    GrowthPlanGiveRubyNeedPlayerLevel = 211,
    BloodBattleDailyMaxJunGong = 212,
    BloodBattleAddRobotInterval = 213,
    BloodBattleTime = 214,
    BloodBattleCheckFlagEndTime = 215,
    CountryRayalTitlesEnd = 216,
    CountryCandidatesSigningEnd = 217,
    CountryVotingEnd = 218,
    FubenCheckSwitch = 219,
    BossMonsterAttackRankReward = 220,
    BossMonsterKeyAttackReward = 221,
    BossMonsterLaskAttackReward = 222,
    BossMonsterNeedAdditionReward = 223,
    BossMonsterRewardDistenc = 224,
    FirstPayGiftHeroStar = 225,
    DefaultQualityLevel = 226,
    TeamMaxCount = 227,
    TeamConfirmTime = 228,
    TeamAutoConfirmTime = 229,
    LimitHeroOneRuby = 230,
    LimitHeroTenRuby = 231,
    LimitHeroFreeTime = 232,
    MemberOfflineAutoQuitTime = 233,
    BreakThroughGetRankInfoTime = 234,
    BreakThroughRankRewardSendTime = 235,
    MoveSkillTimeOut = 236,
    PlayerRefreshBattleState = 237,
    LuckyLotteryOneRuby = 238,
    LuckyLotteryTenRuby = 239,
    TeamDamageTaskRewardAddition = 240,
    TeamConvoyTaskRewardAddition = 241,
    TransferTaskId = 242,
    BossMonsterRewardMax = 243,
    TaskAutoFixFlag = 244,
    BloodBattleOffRobotNum = 245,
    BloodBattleDefRobotNum = 246,
    CommonSceneSubSpeedBuffId = 247,
    IsNeedBloodEffectPercent = 248,
    CdkeySwitch = 249,
    TeamConfirmTaskTime = 250,
    CountryWarMaxJunGong = 251,
    BreakThroughInitRandomRewardMaxCount = 252,
    AnnunciateKillPersonMaxCount = 253,
    AnnunciateWeaponExchangeMaxCount = 254,
    AnnunciateWeaponExtractCardMaxCount = 255,
    AnnunciateHeroExtractCardMaxCount = 256,
    AnnunciateOtherMaxCount = 257,
    CountryVoteCostRuby = 258,
    WeaponClothStarUpPropAddition = 259,
    CountryWarDailyRewardLvLimit = 260,
    DefaultQualityLevel4OperatingSystem = 261,
    SceneOpenMoveSpeedCheck = 262,
    SceneMoveCheckCanErrorTime = 263,
    TwoMoveDisDiffMax = 264,
    HpCheckMaxRate = 265,
    EnemyCheckFailMaxRate = 266,
    FubenThreeStarNeedCheck = 267,
    HpCheckFailMaxRate = 268,
    PvpCheckFailRate = 269,
    MoveDistanceRate = 270,
    MoveOffsetMax = 271,
    CountryRechoiceGoods = 272,
    IndianaCount = 273,
    CountryWarEndKillRankRewardTime = 274,
    ChatPrivateInfoMaxNum = 275,
    yewaibossNoRefreshTime = 276,
    IndianaBoxReward = 277,
    CrowdFundingOpenOrNot = 278,
    noLimityewaibossNoRefreshTime = 279,
    YewaiBossDoubleRewardTime = 280,
    CrowdFundingBuyCount = 281,
    FubenChapterlockOrderid = 282,
    YeWaiBossRewardCount = 283,
    EnterSceneGetBuffId = 284,
    NoPlayerCanAddRobot = 285,
    CodeNumber = 286,
    CountryWarUseGuanYuanSkillConsume = 287,
    NvdiFakeTimes = 288,
    UnionCreateLevelLimit = 289,
    NumOfCreateUnion = 290,
    CostRubyByCreateUnion = 291,
    UnionNameLength = 292,
    UnionAnnouncementLength = 293,
    UnionScienceDonateTimes = 294,
    UnionScienceDonateExpLimit = 295,
    TeamCirculationTaskRewardAddition = 296,
    KingThroneRide = 297,
    CountryNameJin = 298,
    CountryNameQi = 299,
    CostRubyByChangeUnionName = 300,
    AdditionalGoodsDropShowNum = 301,
    AdditionalGoldDropDistance = 302,
    ChouKaRubyBuyGoodsId = 303,
    ChouKaGoldBuyGoodsId = 304,
    GoldAdditionalDropOpenOrNot = 305,
    GoodsAdditionalDropOpenOrNot = 306,
    UnionListPageSize = 307,
    UnionApplyNumLimit = 308,
    UnionMailNumLimit = 309,
    UnionMailLengthLimit = 310,
    UnionAnnouncementDefault = 311,
    UnionFeedNumPerMsg = 312,
    UnionMailType = 313,
    UnionChairmanAbsentTime = 314,
    UnionBangZhongAbsentTime = 315,
    UnionLeftCD24Hours = 316,
    UnionLeftCD2Hours = 317,
    UnionRecentEnterHours = 318,
    TeamFubenUnionRewardTimes = 319,
    TeamUnionCopyRewardAddition = 320,
    MonsterDeadDisappearTime = 321,
    ChatTousuTimesDays = 322,
    ChampionsBattlePlaybackTime = 323,
    CountryWarSkillIsOpen = 324,
    TeamClientVersionSeparate = 325,
    TeamFollowLoadingTime = 326,
    LowVersionClosePlayMethod = 327,
    ClientMaxResLoadCount = 328,
    ClientResUnloadCheckInterval = 329,
    ChatLevelLimit = 330,
    UnionClientVersionSeparateForListShowFixed = 331,
    MoveCSTimeDiffMax = 332,
    KingVoteLimitTime = 333,
    ChangeNameCdDays = 334,
    MoveSpeedMaxValue = 335,
    SceneMoveCheckCanErrorRate = 336,
    CheckPlayerIdArray = 337,
    BloodBattleRobotRankRate = 338,
    BloodBattleLockPlayerRobotNum = 339,
    ChongxueReturnGoodsId = 340,
    TitleFightValueFirst = 341,
    TitleFightValueSecond = 342,
    TitleFightValueThird = 343,
    TitleArenaFirst = 344,
    TitleArenaSecond = 345,
    BreakThroughSweepRatio = 346,
    HongbaoListSize = 347,
    HongbaoGrabFailedTimes = 348,
    /// <summary>
    /// SystemDefineLine is 349, one of the single keys in the long unbroken run from 50 to 395.
    /// </summary>
    SystemDefineLine = 349,
    WorldBossFalloffTimes = 350,
    WorldBossLevelHpPercent = 351,
    WorldBossMaxLevel = 352,
    YeWaiBossClearDamageInterval = 353,
    HeroReset14AptitudeReplaceRate = 354,
    HeroResetCDTime = 355,
    PriceForDurability = 356,
    DurabilityReducedByHurt = 357,
    DurabilityReducedByAttack = 358,
    ScoreForResetFixedAndRandomAttr = 359,
    PartUnlockCost = 360,
    MmoBattleWordsCount = 361,
    MmoBattleSwordount = 362,
    MmoShowMaxModelCount = 363,
    MoveExceptionMaxTimes = 364,
    ParamOfPower2Score = 365,
    HeroBeKilledLossNJ = 366,
    RubyToGoldExchangeRate = 367,
    CountryVotePlayerLevelLimit = 368,
    MmoSimpleModelMaxCount = 369,
    DelayedClearModelListTime = 370,
    SameHeroIdMaxCount = 371,
    MaxSkillLevel = 372,
    ClientPlayerMaxLev = 373,
    TeamClientVersionSeparateNew = 374,
    ClientVersionMaskFunction = 375,
    VoiceSpeechTimeLimit = 376,
    RalvilorAwardIntefaceSender = 377,
    JoinCountryLimitPlayerNum = 378,
    JoinCountryLimitMax = 379,
    JoinCountryLimitMin = 380,
    TongxuanLevelSpac = 381,
    TongxuanStepsSpac = 382,
    ScenceForAthletics = 383,
    PlayerNameLengthLimit = 384,
    QiecuoInvitationValidTime = 385,
    QiecuoInviterCDTime = 386,
    QiecuoInviteeCDTime = 387,
    QiecuoTickTime = 388,
    QiecuoTime = 389,
    QiecuoDroplineTime = 390,
    QiecuoCampOfflineTime = 391,
    QiecuoSceneId = 392,
    TongxuanResetCost = 393,
    TongxuanResetInterval = 394,
    TalismanOneKeyQuality = 395,
    /// <summary>
    /// Values 396 through 399 are skipped between TalismanOneKeyQuality (395) and EIQURL (400), and
    /// numbering then runs on without gaps.
    /// </summary>
    EIQURL = 400,
    EIQLevel = 401,
    /// <summary>
    /// The eight QiecuoBornPos members take 402 to 409 in order, so QiecuoBornPos1 + (n − 1) gives
    /// QiecuoBornPosn for n from 1 to 8; for example, QiecuoBornPos1 + 4 is 406, QiecuoBornPos5.
    /// </summary>
    QiecuoBornPos1 = 402,
    QiecuoBornPos2 = 403,
    QiecuoBornPos3 = 404,
    QiecuoBornPos4 = 405,
    QiecuoBornPos5 = 406,
    QiecuoBornPos6 = 407,
    QiecuoBornPos7 = 408,
    QiecuoBornPos8 = 409,
    NewPropMinValue = 410,
    switchGuozhanFluencyMode = 411,
    switchBattleShowEffect = 412,
    switchSimpleMode = 413,
    SwitchMonsterPosition = 414,
    WindowGiftPolicy = 415,
    YeWaiPKLevelLimit = 416,
    Hgarchievement = 417,
    WindowsPaymentPayBackWhiteIpList = 418,
    ZhuzhenResetCost = 419,
    ZhuzhenResetInterval = 420,
    KuafuTiantiBattleAllTime = 421,
    /// <summary>
    /// At 422 this is the highest value in the enum, so any integer above 422 cast to this type
    /// names no member.
    /// </summary>
    ArenaSweepTimesLimit = 422, // 竞技场快速扫荡VIP条件
}
public enum DictCommonEffectEnum
{
    /// <summary>
    /// No member is 0, so a default-initialized DictCommonEffectEnum names no effect.
    /// </summary>
    FubenDropGoldGround = 1,
    FubenDropGoldFly = 2,
    Protal = 3,
    MonsterSign = 4,
    PlayerSign = 5,
    SquareEarly = 6,
    CircleEarly30 = 7,
    CircleEarly60 = 8,
    CircleEarly90 = 9,
    CircleEarly120 = 10,
    CircleEarly160 = 11,
    CircleEarly360 = 12,
    FubenType = 13,
    FubenStrongEnemy = 14,
    DamageEffect = 15,
    FloatProtect = 16,
    FubenDropLvQuality = 17,
    FubenDropLanQuality = 18,
    FubenDropZiQuality = 19,
    FubenDropChengQuality = 20,
    PlayerLevelUp = 21,
    /// <summary>
    /// Value 22 is skipped between PlayerLevelUp (21) and LikeyongFuhuo (23).
    /// </summary>
    LikeyongFuhuo = 23,
    TransferEffect = 24,
    /// <summary>
    /// FubenDropHongQuality is 25, apart from the other FubenDrop quality members at 17 to 20, so
    /// the drop-quality members do not form one run of consecutive numbers.
    /// </summary>
    FubenDropHongQuality = 25,
    /// <summary>
    /// A second block begins at 1002, with 1001 unused, and it runs to 1005; values 26 through 1001
    /// name no member.
    /// </summary>
    DuiMieDaBaoJian = 1002,
    DropItemName = 1003,
    ComboBar = 1004,
    WordTip = 1005,
}

public enum DictCopyTargetEnum
{
    /// <summary>
    /// Members run 1 to 8 with no 0.
    /// </summary>
    KillAllEnemy = 1,
    TimeLimitedPass = 2,
    NoOneDie = 3,
    NpcDie = 4,
    NpcLife = 5,
    AllPlayerLife = 6,
    KillBossTime = 7,
    EvtNum = 8,
}

public enum DictCountryEnum
{
    /// <summary>
    /// ZhongLi is declared last but holds 0, so it is the default value of the enum, and
    /// Enum.GetValues, which sorts by value, lists it first.
    /// </summary>
    Jin = 1,
    Qi = 2,
    /// <summary>
    /// Liang is 3 here but 5 in DictGangEnum, so a value from one enum cast to the other by integer
    /// names a different entry.
    /// </summary>
    Liang = 3,
    ZhongLi = 0,
}

public enum DictCountryOperationTemplateEnum
{
    /// <summary>
    /// Members run 1 to 7 with no 0, so a default value matches no template.
    /// </summary>
    OurKingIsKinderThanAnything = 1,
    PrepareFoodsAndReadyForStrike = 2,
    WelcomeOurNewKing = 3,
    WelcomeOurNewTaishi = 4,
    WelcomeOurNewTaifu = 5,
    WelcomeOurNewTaibao = 6,
    WelcomeOurNewTaiwei = 7,
}

public enum DictCountryTitleEnum
{
    /// <summary>
    /// NONE is 0 and is what an unassigned DictCountryTitleEnum holds; titles run 1 to 6 after it.
    /// </summary>
    NONE = 0,
    TAISHI = 1,
    TAIFU = 2,
    TAIBAO = 3,
    TAIWEI = 4,
    JINWANG = 5,
    QIWANG = 6,
}

public enum DictCountryWarConfigEnum
{
    /// <summary>
    /// Keys run 1 to 62 with no gap; the defense positions take 1 to 3 and the attack positions 4
    /// to 6.
    /// </summary>
    DefPos1 = 1,
    DefPos2 = 2,
    DefPos3 = 3,
    OffPos1 = 4,
    OffPos2 = 5,
    OffPos3 = 6,
    WeekToStartTimeQiOff = 7,
    RandomScopeRadius = 8,	// 给予奖励半径
    KillOneMark = 9,    // 杀死一名玩家国战积分加成
    BeKlllMark = 10,    // 被击杀玩家国战积分扣除
    MidLvMinMark = 11,    // 15-19级国战积分最低值
    UpperLvMinMark = 12,	// 20-29级国战积分最低值
    ContinuousTime = 13,	// 持续时间
    MaxPlayerNum = 14,  //单服玩家数量上限
    AddRobotOneNum = 15,    //每一批增加的机器人数量
    AddRobotTimes = 16,    //报名时间到开始时间是多少分钟
    AddRobotStartTime = 17,    //国战开始时间过后多少分钟
    AddRobotInterval = 18,    //加入机器人时间间隔
    UpdateMapPosTime = 19,    //更新小地图上位置的时间间隔
    WeaponFixSingTime = 20,    // 武器维修施法时间
    WeaponFixTime = 21,    // 武器维修生效时间
    WeaponShowTime = 22,    // 武器持续时间
    WeaponUseSingTime = 23,    // 武器使用投石机施法时间
    KingAwardMultiple = 24,    // 胜利国王奖励倍数
    OfficialsAwardMultiple = 25,    // 胜利官员奖励倍数
    WeaponUseRadius = 26,    // 武器传送范围
    WeaponFixRadius = 27,    // 维修武器范围
    ContinuousKillTime = 28,    //连续击杀持续时间
    KingSkillRadius = 29,    //国王处决剩余血量阀值
    RobotLeaveBattleRadius = 30,    //机器人离开战斗坐标点
    FirstLianzhanCount = 31,  // 杀死十人连斩数量(旧，每杀死10人连战提示清理)
    AccumulationLianzhanCount = 32, // 国战击杀播报一次间隔(新，会一直累计杀人数)
    TriggerStartAnnunciate = 33,    // 国战开始播报场景
    /// <summary>
    /// The obstacle keys take 34 to 45 in three groups of four, so for attacker group g (1 to 3)
    /// and obstacle k (1 to 4) the key is 34 + 4 × (g − 1) + (k − 1); for example, Off2Obstacle3 is
    /// 34 + 4 + 2 = 40.
    /// </summary>
    Off1Obstacle1 = 34,    // 攻防战1攻障碍1
    Off1Obstacle2 = 35,    // 攻防战1攻障碍2
    Off1Obstacle3 = 36,    // 攻防战1攻障碍3
    Off1Obstacle4 = 37,    // 攻防战1攻障碍4
    Off2Obstacle1 = 38,    // 攻防战2攻障碍1
    Off2Obstacle2 = 39,    // 攻防战2攻障碍2
    Off2Obstacle3 = 40,    // 攻防战2攻障碍3
    Off2Obstacle4 = 41,    // 攻防战2攻障碍4
    Off3Obstacle1 = 42,    // 攻防战3攻障碍1
    Off3Obstacle2 = 43,    // 攻防战3攻障碍2
    Off3Obstacle3 = 44,    // 攻防战3攻障碍3
    Off3Obstacle4 = 45,    // 攻防战3攻障碍4
    BloodBattleOffPos = 46,    // 热血战场进攻点
    /// <summary>
    /// The four BloodBattleDefPos members take 47 to 50 in order, right after BloodBattleOffPos at
    /// 46.
    /// </summary>
    BloodBattleDefPos1 = 47,    // 热血战场防守点1
    BloodBattleDefPos2 = 48,    // 热血战场防守点2
    BloodBattleDefPos3 = 49,    // 热血战场防守点3
    BloodBattleDefPos4 = 50,    // 热血战场防守点4
    CountryWarFlagRate = 51,    // 旗帜占领加成
    CountryWarHpRecoverUnitTime = 52,    //每单位时间自动回血时间
    CountryWarMpRecoverUnitTime = 53,    //每单位时间自动回蓝时间
    CountryWarHpRecoverUnitRate = 54,    //每单位时间自动回血百分比
    CountryWarMpRecoverUnitRate = 55,    //每单位时间自动回蓝百分比
    CountryWarIsNeedAddRobot = 56,    //国战是否需要增加机器人
    EndRankNum = 57,    // 获得奖励的最终击杀排行数量
    StraightLossCountLimit = 58, // 跨服国战连胜次数不加积分最大值
    AdditionTime = 59,    // 加成时间
    CountryWarAnnunciateTime = 60,   // 国战跑马灯时间
    CountryWarAnnunciateInternal = 61,   // 国战跑马灯出现间隔
    CountryWarLoseCount = 62,    // 连败次数到达这个条件之后增加全能值和暴击率
}

public enum DictCountryWarFlagEnum
{
    /// <summary>
    /// Flags take 1001 to 1005 with no 0 member, so a default-initialized field names no flag.
    /// </summary>
    MainFlag = 1001,
    MidInFlag = 1002,
    MidOutFlag = 1003,
    LeftFlag = 1004,
    RightFlag = 1005,
}

public enum DictCountryWarWeaponEnum
{
    /// <summary>
    /// The two weapons take 101 and 102, and every other integer cast to this type is unnamed,
    /// including the default 0.
    /// </summary>
    OffWeapon = 101,
    DefWeapon = 102,
}

public enum DictGangEnum
{
    /// <summary>
    /// QiTa is 0, so it is the default value of an unassigned DictGangEnum.
    /// </summary>
    QiTa = 0,	// 其他
    BuLiangRen = 1,	// 不良人
    HuanYinFang = 2,	// 宦阴坊
    TongWenGuan = 3,	// 同文馆
    XuanMingJiao = 4,	// 玄冥教
    /// <summary>
    /// Liang is 5 here but 3 in DictCountryEnum; values of the two enums must not be converted into
    /// each other by integer value.
    /// </summary>
    Liang = 5,	// 梁
}

/// <summary>
/// Goods types below 100 and from 101 up form two numbered groups, and no member uses 11 to 100.
/// The names after StarGoods are the same types under the names GoodsManager gives them.
/// </summary>
public enum DictGoodsTypeEnum
{
    /// <summary>
    /// HeroStone and HeroGoods both hold 1, so a switch cannot use both as case labels, because C#
    /// rejects duplicate case values.
    /// </summary>
    HeroStone = 1,
    ExpPotion = 2,
    Consumables = 3,
    Equipment = 4,
    EquipmentStone = 5,
    WeaponExp = 6,
    ClothExp = 7,
    EquipmentAwaken = 8,
    RideStone = 9,
    /// <summary>
    /// UpgradeMaterial, at 10, is the highest value in the low group, and HeroQualityStone shares
    /// it.
    /// </summary>
    UpgradeMaterial = 10,	// 突破材料
    RandomGiftBag = 101,
    SuperRandomGiftBag = 102,
    DrawCardCoin = 103,
    EquipmentExchangeCoin = 104,
    ArenaScroll = 105,
    HeroReplaceStone = 106,	//侠客替换石
    PowerPotion = 107,
    BloodBottle = 108,
    OneMoreBox = 109,
    OpinionGift = 110,
    RideCustom = 111,	// 坐骑皮肤
    NoviceGiftBag = 112,	// 新手礼盒
    HeroExp = 113,	//英雄经验宝箱
    VipShopBox = 114,	//vip商店物品
    ActivityIcon = 115,	//活动需要的道具
    /// <summary>
    /// NewRandomBox is 116, placed by number within the run that goes from 101 to 131 with no gap.
    /// </summary>
    NewRandomBox = 116,	//随机宝箱(结算掉落)
    XinjueBreakthrough = 117,	//心决突破道具
    AutoSell = 118,	//随机自动出售道具
    ChengHao = 119,	//称号道具
    baowu = 120,	// 宝物道具
    baowuhecheng = 121,	// 宝物合成道具
    baowuRebuild = 122,	// 宝物重铸道具
    baowuReset = 123,	// 宝物洗练道具
    baowuChange = 124,	// 宝物转换道具
    baowuEquip = 125,	// 宝物装备
    baowuUP = 126,	// 宝物升级道具
    zhuzhenReset = 127,
    SkinReplaceGift = 128,
    SkinPieceGift = 129,
    QualityGoods = 130,
    /// <summary>
    /// StarGoods is 131, the highest distinct value; no alias below it introduces a new number.
    /// </summary>
    StarGoods = 131,
    /// <summary>
    /// Each alias holds the same integer as the member it names, so Enum.GetNames lists both names
    /// while Enum.GetValues repeats the value, and ToString on that value may print either name.
    /// </summary>
    HeroGoods = HeroStone,	// 武将碎片，可召唤武将
    /// <summary>
    /// HeroQualityStone equals UpgradeMaterial, which is 10.
    /// </summary>
    HeroQualityStone = UpgradeMaterial,
    RandomGift = RandomGiftBag,
    /// <summary>
    /// ChestGift equals NoviceGiftBag, which is 112.
    /// </summary>
    ChestGift = NoviceGiftBag,	// 112是宝箱
    PowerGoods = PowerPotion,
    /// <summary>
    /// RideQuaGoods equals RideCustom (111), and PlayerTopNameGoods on the next line equals
    /// ChengHao (119).
    /// </summary>
    RideQuaGoods = RideCustom,
    PlayerTopNameGoods = ChengHao,
    /// <summary>
    /// The seven Talisman aliases map one to one onto the baowu members in order: TalismanDecompose
    /// is 120, TalismanCombine 121, and so on up to TalismanUp at 126.
    /// </summary>
    TalismanDecompose = baowu,
    TalismanCombine = baowuhecheng,
    TalismanRebuild = baowuRebuild,
    TalismanReset = baowuReset,
    TalismanChange = baowuChange,
    TalismanEquip = baowuEquip,
    TalismanUp = baowuUP,
}

public enum DictHeroAttrTypeEnum
{
    /// <summary>
    /// Hp is 0, so it is the default value, and members run from 0 to 31 with no gap, 32 in all.
    /// </summary>
    Hp = 0,
    Mp = 1,
    Anger = 2,
    PhysicsAttack = 3,
    MagicAttack = 4,
    PhysicsDefence = 5,
    MagicDefence = 6,
    CriteRate = 7,
    AntiCriteRate = 8,
    CriteDamage = 9,
    BlockRate = 10,
    AntiBlockRate = 11,
    BlockMitigate = 12,
    AccuRate = 13,
    DodgeRate = 14,
    DamageRate = 15,
    Mitigate = 16,
    Speed = 17,
    HpRecover = 18,
    MpRecover = 19,
    /// <summary>
    /// From 20 to 31 members come in Add and Sub pairs, with Add on the even value and Sub on the
    /// odd one, so adding 1 to an Add member gives its Sub partner; for example, AddMenDamage (22)
    /// + 1 is SubMenDamage (23).
    /// </summary>
    AddWomenDamage = 20,
    SubWomenDamage = 21,
    AddMenDamage = 22,
    SubMenDamage = 23,
    AddAttackerDamage = 24,
    SubAttackerDamage = 25,
    AddControlerDamage = 26,
    SubControlerDamage = 27,
    AddAssistDamage = 28,
    SubAssistDamage = 29,
    AddDefenseDamage = 30,
    SubDefenseDamage = 31,
}

public enum DictHeroSkillKindTypeEnum
{
    /// <summary>
    /// Members run 1 to 4 with no 0, so a default-initialized value names no skill kind.
    /// </summary>
    PuGong = 1,
    JiNeng = 2,
    DaZhao = 3,
    BeiDong = 4,
}

public enum DictHeroSkillPosTypeEnum
{
    /// <summary>
    /// DaZhaoPos is 0 and is the default value, and positions run 0 to 4 with no gap, five in all.
    /// </summary>
    DaZhaoPos = 0,
    FirstSkillPos = 1,
    SecondSkillPos = 2,
    ThirdSkillPos = 3,
    FourthPos = 4,
}
