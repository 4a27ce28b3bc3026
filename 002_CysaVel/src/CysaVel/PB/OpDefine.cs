/*
 * Defines a flat table of named integer constants, split by comment headings into separate numeric
 * ranges, one range per feature such as login, scene, arena or union. In most groups a CS-prefixed
 * name and the SC-prefixed name with the same stem sit on neighbouring numbers, so the two values
 * differ by one. Several groups break that pattern with unpaired names, pairs whose parity flips,
 * gaps, or values declared out of numeric order. The class has no state and no methods, so no call
 * order matters; any code can only read these values.
 */
namespace CysaVel.PB{
    /// <summary>
    /// Holds only public const int fields and no instance members, so creating an instance gives
    /// nothing useful; fields are read through the class name, as in OpDefine.CSLoginTcp. Because
    /// these are const rather than static readonly, C# copies each literal into every assembly that
    /// references it at compile time. A changed value therefore takes effect in those assemblies
    /// only after they are rebuilt. C# also does not check const values for uniqueness, so a
    /// repeated number would compile here without warning.
    /// </summary>
    public class OpDefine {
	/// <summary>
	/// ErrorMessage and QueueUpMessage stand outside every feature heading, in the 10000s below the
	/// first login value of 20001. They have no CS or SC prefix and no partner. The values between
	/// 10001 and 10010 are not given to any constant in this class.
	/// </summary>
	public const int ErrorMessage = 10001;
	public const int QueueUpMessage = 10010;
	
    //login
    public const int CSLoginTcp = 20001;
    /// <summary>
    /// The login group pairs a CS name on an odd number with its SC name on the next even number,
    /// with no gaps from 20001 to 20040. For example, CSLoginTcp is 20001 and SCLoginTcp is 20002,
    /// and CSEveryTimeConfigInfo 20039 pairs with SCEveryTimeConfigInfo 20040. Within this group
    /// the SC value can be found as the CS value plus one.
    /// </summary>
    public const int SCLoginTcp = 20002;
    public const int CSGetGatewayInfo = 20003;
    public const int SCGetGatewayInfo = 20004;
    public const int CSCheckVersion = 20005;
    public const int SCCheckVersion = 20006;
    public const int CSLoginCheck = 20007;
    public const int SCLoginCheck = 20008;
    public const int CSGetServerInfos = 20009;
    public const int SCGetServerInfos = 20010;
    public const int CSHeartBeat = 20011;
    public const int SCHeartBeat = 20012;
    public const int CSPreBeginGame = 20013;
    public const int SCPreBeginGame = 20014;
    public const int CSBeginGame = 20015;
    public const int SCBeginGame = 20016;
    public const int CSConfigInfo = 20017;
    public const int SCConfigInfo = 20018;
    public const int CSGetPlayerInfo = 20019;
    public const int SCGetPlayerInfo = 20020;
    public const int CSGetPlayerMainGrowInfo = 20021;
    public const int SCGetPlayerMainGrowInfo = 20022;
    public const int CSGetPlayerOtherGrowInfo = 20023;
    public const int SCGetPlayerOtherGrowInfo = 20024;
    public const int CSGetPlayerFubenInfo = 20025;
    public const int SCGetPlayerFubenInfo = 20026;
    public const int CSGetPlayerTaskInfo = 20027;
    public const int SCGetPlayerTaskInfo = 20028;
    public const int CSGuideStepChangeBeforeLogin = 20029;
    public const int SCGuideStepChangeBeforeLogin = 20030;
    public const int CSGetTredemptionInfoMsg = 20031;
    public const int SCGetTredemptionInfoMsg = 20032;
    public const int CSTredemption = 20033;
    public const int SCTredemption = 20034;
    public const int CSTredemptionTotal = 20035;
    public const int SCTredemptionTotal = 20036;
    public const int CSClientStage = 20037;
    public const int SCClientStage = 20038;
    public const int CSEveryTimeConfigInfo = 20039;
    /// <summary>
    /// This is the highest login value. No other constant in this class uses the 20000s, so a new
    /// login pair after it would take 20041 and 20042 without meeting another group.
    /// </summary>
    public const int SCEveryTimeConfigInfo = 20040;
	

  
    //player
    public const int ItemChangeMessage = 30001;
    /// <summary>
    /// The player group starts at 30001 but does not pair like the login group. Four unprefixed
    /// names take 30001 to 30004 and SCWorldAnnunciate takes 30005. The SC names with the same
    /// stems follow at 30006 to 30009, so ItemChangeMessage 30001 and SCItemChangeMessage 30006
    /// differ by five, not one.
    /// </summary>
    public const int PowerChangeMessage = 30002;
    public const int RideCustumeChangeMessage = 30003;
    public const int HeroFightPowerChangeMessage = 30004;
    public const int SCWorldAnnunciate = 30005;
    public const int SCItemChangeMessage = 30006;
    public const int SCPowerChangeMessage = 30007;
    public const int SCRideCustumeChangeMessage = 30008;
    public const int SCHeroFightPowerChangeMessage = 30009;
    /// <summary>
    /// From here the pairs resume, but the CS name sits on the even number and the SC name on the
    /// next odd one, as in CSGetPlayerDetailInfoMessage 30010 and SCGetPlayerDetailInfoMessage
    /// 30011. Parity alone therefore does not tell a CS value from an SC value in this class.
    /// </summary>
    public const int CSGetPlayerDetailInfoMessage = 30010;
    public const int SCGetPlayerDetailInfoMessage = 30011;
    public const int CSStandingRebornPanelMessage = 30012;
    public const int SCStandingRebornPanelMessage = 30013;
    public const int CSHttpNoticeSocketMessage = 30014;
    public const int SCHttpNoticeSocketMessage = 30015;
    /// <summary>
    /// SCVipChangeMessage 30016 and SCActivtyRedTipUpdate 30017 have no CS partner, and
    /// CSRefreshEconomy 30018 has no SC partner. These three single entries shift the parity back,
    /// so the pairs at 30019/30020 and 30021/30022 again put the CS name on the odd number.
    /// </summary>
    public const int SCVipChangeMessage = 30016;
    public const int SCActivtyRedTipUpdate = 30017;
    public const int CSRefreshEconomy = 30018;
    public const int CSFacebookInvite = 30019;
    public const int SCFacebookInvite = 30020;
    public const int CSShare = 30021;
    public const int SCShare = 30022;
	

  
    //scene
    public const int CSEnterScene = 40001;
    /// <summary>
    /// The scene group fills 40001 to 40029 with no gaps, but only some neighbours are partners.
    /// CSEnterScene 40001 and SCEnterScene 40002 pair on odd/even. Then 40003 and 40004 are both CS
    /// names, and 40005 is a lone SC name with a different stem.
    /// </summary>
    public const int SCEnterScene = 40002;
    public const int CSSceneMoveOperate = 40003;
    public const int CSSceneStayOperate = 40004;
    public const int SCScenePlayerOperate = 40005;
    /// <summary>
    /// After those three singles, CSLeaveScene 40006 and SCLeaveScene 40007 pair with the CS name
    /// on the even number. The next pair starts only after the two CS entries at 40008 and 40009
    /// and the single SC entry at 40010.
    /// </summary>
    public const int CSLeaveScene = 40006;
    public const int SCLeaveScene = 40007;
    public const int CSSceneAttackOperate = 40008;
    public const int CSScenePlayerHeroStartSkillOperation = 40009;
    public const int SCAttributeEventData = 40010;
    /// <summary>
    /// CSPing 40011 and SCPing 40012 bring the CS name back to an odd number. The pairs at
    /// 40013/40014 and 40015/40016 follow the same odd/even pattern.
    /// </summary>
    public const int CSPing = 40011;
    public const int SCPing = 40012;
    public const int CSQueryLinesInfo = 40013;
    public const int SCQueryLinesInfo = 40014;
    public const int CSChangeLine = 40015;
    public const int SCChangeLine = 40016;
    /// <summary>
    /// CSScenePlayerRequestReborn 40017 is matched by SCScenePlayerRequestReborn at 40019, two
    /// higher, because SCScenePlayerInfo takes 40018 between them. Code that derives a partner by
    /// adding one would land on 40018 here.
    /// </summary>
    public const int CSScenePlayerRequestReborn = 40017;
    public const int SCScenePlayerInfo = 40018;
    public const int SCScenePlayerRequestReborn = 40019;
    public const int CSSceneRideHorseOperate = 40020;
    public const int CSRefreshScenePlayerData = 40021;
    public const int SCRefreshScenePlayerData = 40022;
    public const int CSGetScenePlayerInfo = 40023;
    public const int SCGetScenePlayerInfo = 40024;
    /// <summary>
    /// SCPlayerSkillOperateFail 40025 and SCPlayerSkillInterrupt 40026 are SC entries without CS
    /// partners in this group.
    /// </summary>
    public const int SCPlayerSkillOperateFail = 40025;
    public const int SCPlayerSkillInterrupt = 40026;
    /// <summary>
    /// 40027 to 40029 are three CS entries in a row, and no SC constant in this class shares their
    /// stems. 40029 is the last scene value.
    /// </summary>
    public const int CSAppEnterBackground = 40027;
    public const int CSAppEnterForeground = 40028;
    public const int CSSceneMoveTarget = 40029;
	

  
    //arena
    public const int CSInitArenaTeam = 50101;
    /// <summary>
    /// The arena group uses 50101 to 50140 in twenty odd/even pairs with no gaps, CS on the odd
    /// number. It starts at 50101, not 50001; no constant here uses 50001 to 50100. The next free
    /// value inside this hundred is 50141.
    /// </summary>
    public const int SCInitArenaTeam = 50102;
    public const int CSEnterArena = 50103;
    public const int SCEnterArena = 50104;
    public const int CSChangeArenaEnemy = 50105;
    public const int SCChangeArenaEnemy = 50106;
    public const int CSBuyArenaAttackNum = 50107;
    public const int SCBuyArenaAttackNum = 50108;
    public const int CSResetArenaAttackCd = 50109;
    public const int SCResetArenaAttackCd = 50110;
    public const int CSWriteArenaSlogan = 50111;
    public const int SCWriteArenaSlogan = 50112;
    public const int CSArenaWorshipPlayer = 50113;
    public const int SCArenaWorshipPlayer = 50114;
    public const int CSArenaWorshipOneKey = 50115;
    public const int SCArenaWorshipOneKey = 50116;
    public const int CSGetArenaTopRankRewardsInfo = 50117;
    public const int SCGetArenaTopRankRewardsInfo = 50118;
    public const int CSReceiveArenaTopRankReward = 50119;
    public const int SCReceiveArenaTopRankReward = 50120;
    public const int CSGetArenaPointRewardsInfo = 50121;
    public const int SCGetArenaPointRewardsInfo = 50122;
    public const int CSReceiveArenaPointReward = 50123;
    public const int SCReceiveArenaPointReward = 50124;
    public const int CSGetArenaBattleLogs = 50125;
    public const int SCGetArenaBattleLogs = 50126;
    public const int CSArenaChangeTeam = 50127;
    public const int SCArenaChangeTeam = 50128;
    public const int CSArenaAttack = 50129;
    public const int SCArenaAttack = 50130;
    public const int CSArenaResult = 50131;
    public const int SCArenaResult = 50132;
    public const int CSLookArenaPlayerInfo = 50133;
    public const int SCLookArenaPlayerInfo = 50134;
    public const int CSChangeCaptainHeroId = 50135;
    public const int SCChangeCaptainHeroId = 50136;
    public const int CSUseHpRecoverItem = 50137;
    public const int SCUseHpRecoverItem = 50138;
    public const int CSArenaRecordPlay = 50139;
    public const int SCArenaRecordPlay = 50140;
	

  
    //breakthrough
    public const int CSBreakThroughGetState = 50201;
    /// <summary>
    /// The breakthrough group runs from 50201 to 50238 as nineteen odd/even pairs with CS on the
    /// odd number. Steps with a Result suffix get their own pair, so
    /// CSBreakThroughBreakPlayerEnemyLevel is 50211 and its Result counterpart starts at 50213.
    /// </summary>
    public const int SCBreakThroughGetState = 50202;
    public const int CSBreakThroughGetPlayerEnemyLevel = 50203;
    public const int SCBreakThroughGetPlayerEnemyLevel = 50204;
    public const int CSBreakThroughGetMonsterLevel = 50205;
    public const int SCBreakThroughGetMonsterLevel = 50206;
    public const int CSBreakThroughGetBuffLevel = 50207;
    public const int SCBreakThroughGetBuffLevel = 50208;
    public const int CSBreakThroughGetRewardLevel = 50209;
    public const int SCBreakThroughGetRewardLevel = 50210;
    public const int CSBreakThroughBreakPlayerEnemyLevel = 50211;
    public const int SCBreakThroughBreakPlayerEnemyLevel = 50212;
    public const int CSBreakThroughBreakPlayerEnemyLevelResult = 50213;
    public const int SCBreakThroughBreakPlayerEnemyLevelResult = 50214;
    public const int CSBreakThroughBreakMonsterLevel = 50215;
    public const int SCBreakThroughBreakMonsterLevel = 50216;
    public const int CSBreakThroughBreakMonsterLevelResult = 50217;
    public const int SCBreakThroughBreakMonsterLevelResult = 50218;
    public const int CSBreakThroughBuyBuff = 50219;
    public const int SCBreakThroughBuyBuff = 50220;
    public const int CSBreakThroughOpenExtraReward = 50221;
    public const int SCBreakThroughOpenExtraReward = 50222;
    public const int CSBreakThroughEndCurLevel = 50223;
    public const int SCBreakThroughEndCurLevel = 50224;
    public const int CSBreakThroughGetPointRewardsInfo = 50225;
    public const int SCBreakThroughGetPointRewardsInfo = 50226;
    public const int CSBreakThroughReceivePointReward = 50227;
    public const int SCBreakThroughReceivePointReward = 50228;
    public const int CSBreakThroughSweep = 50229;
    public const int SCBreakThroughSweep = 50230;
    public const int CSBreakThroughSweepState = 50231;
    public const int SCBreakThroughSweepState = 50232;
    public const int CSBreakThroughSweepNextStep = 50233;
    public const int SCBreakThroughSweepNextStep = 50234;
    public const int CSBreakThroughChangeTeam = 50235;
    public const int SCBreakThroughChangeTeam = 50236;
    public const int CSGetMyBreakThroughRankInfo = 50237;
    public const int SCGetMyBreakThroughRankInfo = 50238;
	

  
    //equip
    public const int CSEquipLevelUp = 50301;
    /// <summary>
    /// The equip group is five odd/even pairs, 50301 to 50310. No group in this class uses 50401 to
    /// 50500; the hero group that follows starts at 50501.
    /// </summary>
    public const int SCEquipLevelUp = 50302;
    public const int CSEquipBatchLevelUp = 50303;
    public const int SCEquipBatchLevelUp = 50304;
    public const int CSEquipBreak = 50305;
    public const int SCEquipBreak = 50306;
    public const int CSEquipStarUp = 50307;
    public const int SCEquipStarUp = 50308;
    public const int CSEquipStarDown = 50309;
    public const int SCEquipStarDown = 50310;
	

  
    //hero
    public const int CSUpgradeHeroQuality = 50501;
    /// <summary>
    /// The hero group pairs on odd/even from 50501 to 50520, CS on the odd number, as in
    /// CSUpgradeHeroQuality 50501 and SCUpgradeHeroQuality 50502.
    /// </summary>
    public const int SCUpgradeHeroQuality = 50502;
    public const int CSUpgradeHeroStar = 50503;
    public const int SCUpgradeHeroStar = 50504;
    public const int CSSummonHero = 50505;
    public const int SCSummonHero = 50506;
    public const int CSUseExpGoodsToHeros = 50507;
    public const int SCUseExpGoodsToHeros = 50508;
    public const int CSGiveHeroExpGoodses = 50509;
    public const int SCGiveHeroExpGoodses = 50510;
    public const int CSGetOneMoreBoxReward = 50511;
    public const int SCGetOneMoreBoxReward = 50512;
    public const int CSUseGoldFinger = 50513;
    public const int SCUseGoldFinger = 50514;
    public const int CSUseGoldFingerTenTime = 50515;
    public const int SCUseGoldFingerTenTime = 50516;
    public const int CSGetBuyGoldInfo = 50517;
    public const int SCGetBuyGoldInfo = 50518;
    public const int CSActiveBranchStar = 50519;
    public const int SCActiveBranchStar = 50520;
    /// <summary>
    /// CSHeroLevelUpOnekey ends the hero group at 50521 and has no SC counterpart in this class. No
    /// constant here takes 50522.
    /// </summary>
    public const int CSHeroLevelUpOnekey = 50521;
	

  
    //gamble
    public const int CSGetGambleList = 50601;
    /// <summary>
    /// The gamble group is two odd/even pairs, 50601 to 50604, CS on the odd number.
    /// </summary>
    public const int SCGetGambleList = 50602;
    public const int CSPlayGamble = 50603;
    public const int SCPlayGamble = 50604;
	

  
    //fuben
    public const int CSBeginFubenBattle = 50701;
    /// <summary>
    /// The fuben group is fifteen odd/even pairs with no gaps from 50701 to 50730. Names that
    /// mention shop, vip or team sit here by position only, because a heading line is a plain
    /// comment and has no effect on any value.
    /// </summary>
    public const int SCBeginFubenBattle = 50702;
    public const int CSEndFubenBattle = 50703;
    public const int SCEndFubenBattle = 50704;
    public const int CSJumpFuben = 50705;
    public const int SCJumpFuben = 50706;
    public const int CSResetEliteFubenTimes = 50707;
    public const int SCResetEliteFubenTimes = 50708;
    public const int CSGetChapterBoxReward = 50709;
    public const int SCGetChapterBoxReward = 50710;
    public const int CSAskShopItemList = 50711;
    public const int SCAskShopItemList = 50712;
    public const int CSRefreshShop = 50713;
    public const int SCRefreshShop = 50714;
    public const int CSBuyItemInShop = 50715;
    public const int SCBuyItemInShop = 50716;
    public const int CSOpenVipShop = 50717;
    public const int SCOpenVipShop = 50718;
    public const int CSBuyVipShop = 50719;
    public const int SCBuyVipShop = 50720;
    public const int CSBuyFlower = 50721;
    public const int SCBuyFlower = 50722;
    public const int CSChangePveTeam = 50723;
    public const int SCChangePveTeam = 50724;
    public const int CSRefreshFubenInfo = 50725;
    public const int SCRefreshFubenInfo = 50726;
    public const int CSAskVipShopItemList = 50727;
    public const int SCAskVipShopItemList = 50728;
    public const int CSResetMysteryShop = 50729;
    public const int SCResetMysteryShop = 50730;
	

  
    //friend
    public const int CSOpenFriendPage = 50801;
    /// <summary>
    /// The friend group pairs on odd/even, CS on the odd number, from 50801 through
    /// CSGetFeudLocation 50841 and SCGetFeudLocation 50842.
    /// </summary>
    public const int SCOpenFriendPage = 50802;
    public const int CSOpenApplyPage = 50803;
    public const int SCOpenApplyPage = 50804;
    public const int CSChangeOtherPlayers = 50805;
    public const int SCChangeOtherPlayers = 50806;
    public const int CSApplyFriendApproval = 50807;
    public const int SCApplyFriendApproval = 50808;
    public const int CSOpenSearchFriendPage = 50809;
    public const int SCOpenSearchFriendPage = 50810;
    public const int CSSearchFriend = 50811;
    public const int SCSearchFriend = 50812;
    public const int CSSendApply = 50813;
    public const int SCSendApply = 50814;
    public const int CSDeleteFriend = 50815;
    public const int SCDeleteFriend = 50816;
    public const int CSStartQiecuo = 50817;
    public const int SCStartQiecuo = 50818;
    public const int CSGivePower = 50819;
    public const int SCGivePower = 50820;
    public const int CSReceivePower = 50821;
    public const int SCReceivePower = 50822;
    public const int CSGetLevelRankInfo = 50823;
    public const int SCGetLevelRankInfo = 50824;
    public const int CSOpenFeudPage = 50825;
    public const int SCOpenFeudPage = 50826;
    public const int CSClearFeuds = 50827;
    public const int SCClearFeuds = 50828;
    public const int CSDeleteFeud = 50829;
    public const int SCDeleteFeud = 50830;
    public const int CSAddBlacklist = 50831;
    public const int SCAddBlacklist = 50832;
    public const int CSOpenBlackListPage = 50833;
    public const int SCOpenBlackListPage = 50834;
    public const int CSDeleteBlackList = 50835;
    public const int SCDeleteBlackList = 50836;
    public const int CSClearBlackLists = 50837;
    public const int SCClearBlackLists = 50838;
    public const int CSUseTianLuoDiWang = 50839;
    public const int SCUseTianLuoDiWang = 50840;
    public const int CSGetFeudLocation = 50841;
    public const int SCGetFeudLocation = 50842;
    /// <summary>
    /// SCLoseTianLuoDiWang 50843 has no CS partner. After it the parity flips, so from
    /// CSUpdateTitle 50844 and SCUpdateTitle 50845 up to the last pair, 50870/50871, the CS name
    /// sits on the even number.
    /// </summary>
    public const int SCLoseTianLuoDiWang = 50843;
    public const int CSUpdateTitle = 50844;
    public const int SCUpdateTitle = 50845;
    public const int CSChangeShowTitle = 50846;
    public const int SCChangeShowTitle = 50847;
    public const int CSGetTeamPowerRankInfo = 50848;
    public const int SCGetTeamPowerRankInfo = 50849;
    public const int CSGetEliteFubenRankInfo = 50850;
    public const int SCGetEliteFubenRankInfo = 50851;
    public const int CSGetHeroRankInfo = 50852;
    public const int SCGetHeroRankInfo = 50853;
    public const int CSGetForeignerHeadsRankInfo = 50854;
    public const int SCGetForeignerHeadsRankInfo = 50855;
    public const int CSGetUnionRankInfo = 50856;
    public const int SCGetUnionRankInfo = 50857;
    public const int CSGetWarHeadsRankInfo = 50858;
    public const int SCGetWarHeadsRankInfo = 50859;
    public const int CSGetContinuousKillingRankInfo = 50860;
    public const int SCGetContinuousKillingRankInfo = 50861;
    public const int CSGetArenaRankInfo = 50862;
    public const int SCGetArenaRankInfo = 50863;
    public const int CSGetBreakThroughRankInfo = 50864;
    public const int SCGetBreakThroughRankInfo = 50865;
    public const int CSGetPlayerDetailRankInfos = 50866;
    public const int SCGetPlayerDetailRankInfos = 50867;
    public const int CSOpenReceivePowerPage = 50868;
    public const int SCOpenReceivePowerPage = 50869;
    public const int CSOpenOnlineFriendPage = 50870;
    public const int SCOpenOnlineFriendPage = 50871;
	

  
    //task
    public const int CSRefreshTaskInfo = 50901;
    /// <summary>
    /// The task group starts with CSRefreshTaskInfo 50901 and SCRefreshTaskInfo 50902 on the usual
    /// odd/even pattern.
    /// </summary>
    public const int SCRefreshTaskInfo = 50902;
    public const int CSChangeTaskState = 50903;
    /// <summary>
    /// CSChangeTaskState 50903 and SCTaskInfoUpdate 50904 sit on a pair's numbers but have
    /// different stems. Odd/even pairing by matching stem resumes at 50905 and runs to 50916.
    /// </summary>
    public const int SCTaskInfoUpdate = 50904;
    public const int CSFinishTaskTarget = 50905;
    public const int SCFinishTaskTarget = 50906;
    public const int CSBuyTaskStar = 50907;
    public const int SCBuyTaskStar = 50908;
    public const int CSFinishCountryTaskByMoney = 50909;
    public const int SCFinishCountryTaskByMoney = 50910;
    public const int CSTestFinishTask = 50911;
    public const int SCTestFinishTask = 50912;
    public const int CSGetCountryTaskInfo = 50913;
    public const int SCGetCountryTaskInfo = 50914;
    public const int CSFinishCountryTask = 50915;
    public const int SCFinishCountryTask = 50916;
    /// <summary>
    /// SCYouShouldRefreshTaskList 50917 has no CS partner. It is the last value in the task group's
    /// continuous run.
    /// </summary>
    public const int SCYouShouldRefreshTaskList = 50917;
    /// <summary>
    /// CSAddObject and SCAddObject jump to 50990 and 50991, leaving 50918 to 50989 unassigned in
    /// this class while staying below the hero_skill group at 51001.
    /// </summary>
    public const int CSAddObject = 50990;
    public const int SCAddObject = 50991;
	

  
    //hero_skill
    public const int CSHeroSkillUpLevel = 51001;
    /// <summary>
    /// The hero_skill group is four odd/even pairs, 51001 to 51008, CS on the odd number.
    /// </summary>
    public const int SCHeroSkillUpLevel = 51002;
    public const int CSBuyHeroSkillPoint = 51003;
    public const int SCBuyHeroSkillPoint = 51004;
    public const int CSGetHeroSkillPointBuyTimes = 51005;
    public const int SCGetHeroSkillPointBuyTimes = 51006;
    public const int CSChangeHeroSkillPos = 51007;
    public const int SCChangeHeroSkillPos = 51008;
	

  
    //team_room
    public const int CSMyTeamInfo = 51101;
    /// <summary>
    /// The team_room group opens with CSMyTeamInfo 51101/SCMyTeamInfo 51102 and CSShowSomeTeams
    /// 51103/SCShowSomeTeams 51104, both CS on the odd number.
    /// </summary>
    public const int SCMyTeamInfo = 51102;
    public const int CSShowSomeTeams = 51103;
    public const int SCShowSomeTeams = 51104;
    public const int CSCreateTeam = 51105;
    /// <summary>
    /// 51105 to 51110 are six CS names in a row with no SC partner next to them. The only SC name
    /// sharing one of their stems is SCLeaveTeam, much further down.
    /// </summary>
    public const int CSJoinRandomTeam = 51106;
    public const int CSJoinChosenTeam = 51107;
    public const int CSFillOfflinePlayer = 51108;
    public const int CSLeaveTeam = 51109;
    public const int CSKickOut = 51110;
    public const int CSInvitableTeamPlayers = 51111;
    public const int SCInvitableTeamPlayers = 51112;
    public const int CSInviteTeam = 51113;
    public const int CSCaptainTryBegin = 51114;
    public const int SCCaptainTryBegin = 51115;
    /// <summary>
    /// SCTeamInvitation 51116 and SCInvitationRefused 51118 have stems unlike their CS neighbours.
    /// CSRefuseInvitation 51117 sits between them, so these three numbers hold no CS/SC pair with
    /// matching stems.
    /// </summary>
    public const int SCTeamInvitation = 51116;
    public const int CSRefuseInvitation = 51117;
    public const int SCInvitationRefused = 51118;
    public const int CSHaveTeamFubenRewardsTimes = 51119;
    public const int SCHaveTeamFubenRewardsTimes = 51120;
    public const int CSBuyTeamFubenRewardTimes = 51121;
    public const int SCBuyTeamFubenRewardTimes = 51122;
    public const int CSBuyTeamOfflineLoadingTimes = 51123;
    public const int SCBuyTeamOfflineLoadingTimes = 51124;
    public const int CSTeamFubenBegin = 51125;
    public const int SCTeamFubenBegin = 51126;
    /// <summary>
    /// SCLeaveTeam is 51127, eighteen above CSLeaveTeam 51109. SCTeamPlayerOperate 51128 and
    /// SCEndTeamFubenBattle 51129 are further SC entries without CS partners.
    /// </summary>
    public const int SCLeaveTeam = 51127;
    public const int SCTeamPlayerOperate = 51128;
    public const int SCEndTeamFubenBattle = 51129;
    /// <summary>
    /// CSLeaveTeamFuben 51130 and SCLeaveTeamFuben 51131 pair with the CS name on the even number.
    /// The same holds for 51132/51133 and 51134/51135.
    /// </summary>
    public const int CSLeaveTeamFuben = 51130;
    public const int SCLeaveTeamFuben = 51131;
    public const int CSUrgeTeamFubenStart = 51132;
    public const int SCUrgeTeamFubenStart = 51133;
    public const int CSTeamFubenTimesInfo = 51134;
    public const int SCTeamFubenTimesInfo = 51135;
    public const int CSReturnTeamRoom = 51136;
    /// <summary>
    /// 51137 to 51139 are SC entries without CS partners. CSTeamFubenReborn 51140 ends the group,
    /// and no constant in this class uses 51141 to 51300.
    /// </summary>
    public const int SCObstacleStateChange = 51137;
    public const int SCTeamFubenWaveInfo = 51138;
    public const int SCOtherLeaveTeamFuben = 51139;
    public const int CSTeamFubenReborn = 51140;
	

  
    //xue
    public const int CSLevelUpXueUseGoods = 51301;
    /// <summary>
    /// The xue group is two odd/even pairs, 51301 to 51304. It is the only group in the 513xx
    /// hundred.
    /// </summary>
    public const int SCLevelUpXueUseGoods = 51302;
    public const int CSLevelUpXueUseRuby = 51303;
    public const int SCLevelUpXueUseRuby = 51304;
	

  
    //wusheng
    public const int CSGetWushengInfo = 51401;
    /// <summary>
    /// The wusheng group is two odd/even pairs, 51401 to 51404.
    /// </summary>
    public const int SCGetWushengInfo = 51402;
    public const int CSWushengUpgrade = 51403;
    public const int SCWushengUpgrade = 51404;
	

  
    //ride
    public const int CSRideLevelUp = 51501;
    /// <summary>
    /// The ride group is eight odd/even pairs with no gaps from 51501 to 51516, CS on the odd
    /// number.
    /// </summary>
    public const int SCRideLevelUp = 51502;
    public const int CSRideQualityUp = 51503;
    public const int SCRideQualityUp = 51504;
    public const int CSRideSkillLevelUp = 51505;
    public const int SCRideSkillLevelUp = 51506;
    public const int CSRideSkillsReset = 51507;
    public const int SCRideSkillsReset = 51508;
    public const int CSRideUseCustume = 51509;
    public const int SCRideUseCustume = 51510;
    public const int CSRideChangeUseCustumeShowState = 51511;
    public const int SCRideChangeUseCustumeShowState = 51512;
    public const int CSRideUseState = 51513;
    public const int SCRideUseState = 51514;
    public const int CSSummonRideCustume = 51515;
    public const int SCSummonRideCustume = 51516;
	

  
    //item
    public const int CSGetItemForTask = 51601;
    /// <summary>
    /// The first group headed item is a single pair, 51601 and 51602. Another group further down
    /// carries the same heading with its own values.
    /// </summary>
    public const int SCGetItemForTask = 51602;
	

  
    //power
    public const int CSBuyPower = 51701;
    /// <summary>
    /// The power group is two odd/even pairs, 51701 to 51704. After it, no value is used before the
    /// mail group at 52001.
    /// </summary>
    public const int SCBuyPower = 51702;
    public const int CSGetBuyPowerInfo = 51703;
    public const int SCGetBuyPowerInfo = 51704;
	

  
    //mail
    public const int CSMailList = 52001;
    /// <summary>
    /// The mail group is four odd/even pairs, 52001 to 52008, CS on the odd number.
    /// </summary>
    public const int SCMailList = 52002;
    public const int CSMailRead = 52003;
    public const int SCMailRead = 52004;
    public const int CSMailGetAttachment = 52005;
    public const int SCMailGetAttachment = 52006;
    public const int CSDeleteMail = 52007;
    public const int SCDeleteMail = 52008;
	

  
    //country
    public const int CSChooseCountry = 52101;
    /// <summary>
    /// The country group is sixteen odd/even pairs with no gaps from 52101 to 52132. The 522xx to
    /// 527xx hundreds are unused before country_war at 52801.
    /// </summary>
    public const int SCChooseCountry = 52102;
    public const int CSMyCountryState = 52103;
    public const int SCMyCountryState = 52104;
    public const int CSGetKingCadidateInfo = 52105;
    public const int SCGetKingCadidateInfo = 52106;
    public const int CSCandidateApply = 52107;
    public const int SCCandidateApply = 52108;
    public const int CSVoteKing = 52109;
    public const int SCVoteKing = 52110;
    public const int CSGetCanAppointOfficials = 52111;
    public const int SCGetCanAppointOfficials = 52112;
    public const int CSAppointOrDismissOfficials = 52113;
    public const int SCAppointOrDismissOfficials = 52114;
    public const int CSWriteHuangbang = 52115;
    public const int SCWriteHuangbang = 52116;
    public const int CSWriteGuanbang = 52117;
    public const int SCWriteGuanbang = 52118;
    public const int CSGetCountryHistory = 52119;
    public const int SCGetCountryHistory = 52120;
    public const int CSChooseCountryBySystem = 52121;
    public const int SCChooseCountryBySystem = 52122;
    public const int CSHuangEnHaoDang = 52123;
    public const int SCHuangEnHaoDang = 52124;
    public const int CSBeiZhanTunLiang = 52125;
    public const int SCBeiZhanTunLiang = 52126;
    public const int CSSearchCountryCadidatePlayer = 52127;
    public const int SCSearchCountryCadidatePlayer = 52128;
    public const int CSGetMigrateCost = 52129;
    public const int SCGetMigrateCost = 52130;
    public const int CSMigrateCountry = 52131;
    public const int SCMigrateCountry = 52132;
	

  
    //country_war
    public const int CSEnterCountryWar = 52801;
    /// <summary>
    /// The country_war group starts with two odd/even pairs at 52801 to 52804. SCWarSmallMapInfo
    /// 52805 and SCWarFlagInfo 52806 have no CS partners, and the odd/even pairs resume at
    /// 52807/52808 and 52809/52810.
    /// </summary>
    public const int SCEnterCountryWar = 52802;
    public const int CSCheckEnterCountryWar = 52803;
    public const int SCCheckEnterCountryWar = 52804;
    public const int SCWarSmallMapInfo = 52805;
    public const int SCWarFlagInfo = 52806;
    public const int CSWarFixWeapon = 52807;
    public const int SCWarFixWeapon = 52808;
    public const int CSWarUseWeapon = 52809;
    public const int SCWarUseWeapon = 52810;
    public const int CSWarGuanYuanSkillOperation = 52811;
    /// <summary>
    /// SCWarGuanYuanSkillOperation is 52825, not 52812, so it is fourteen above its CS partner at
    /// 52811. SCWarGuanYuanSkillBroadcast follows at 52826. Declaration order here differs from
    /// numeric order, so choosing a new number in this group requires checking every value, not
    /// just the line above.
    /// </summary>
    public const int SCWarGuanYuanSkillOperation = 52825;
    public const int SCWarGuanYuanSkillBroadcast = 52826;
    /// <summary>
    /// Numbering picks up again at 52812 after the two out-of-order entries. From 52813 the CS
    /// names sit on odd numbers, except for SCWarPlayerSituation 52815 and
    /// SCCountryWarPlayerOperate 52824, which have no CS partner.
    /// </summary>
    public const int SCWarEndResultPanel = 52812;
    public const int CSWarSituation = 52813;
    public const int SCWarSituation = 52814;
    public const int SCWarPlayerSituation = 52815;
    public const int CSCountryWarInfo = 52816;
    public const int SCCountryWarInfo = 52817;
    public const int CSGetCountryWarDailyReward = 52818;
    public const int SCGetCountryWarDailyReward = 52819;
    public const int CSLeaveCountryWar = 52820;
    public const int SCLeaveCountryWar = 52821;
    public const int CSCountryWarPlayerReborn = 52822;
    public const int SCCountryWarPlayerReborn = 52823;
    public const int SCCountryWarPlayerOperate = 52824;
    /// <summary>
    /// 52827 is not given to any constant in this class. The group resumes at 52828 with two more
    /// odd/even pairs, ending at 52831.
    /// </summary>
    public const int CSGetCountryWarResultRank = 52828;
    public const int SCGetCountryWarResultRank = 52829;
    public const int CSCountryWarKingCommand = 52830;
    public const int SCCountryWarKingCommand = 52831;
	

  
    //zhenyan
    public const int CSZhenYanUpLevel = 53001;
    /// <summary>
    /// The zhenyan group is two odd/even pairs, 53001 to 53004, each with different stems in the
    /// two pairs.
    /// </summary>
    public const int SCZhenYanUpLevel = 53002;
    public const int CSZhenFaReset = 53003;
    public const int SCZhenFaReset = 53004;
	

  
    //image
    public const int CSRefreshImageData = 54001;
    /// <summary>
    /// The image group is one pair, 54001 and 54002. The 540xx hundred holds nothing else here.
    /// </summary>
    public const int SCRefreshImageData = 54002;
	

  
    //item
    public const int CSUseBloodBottleItem = 55001;
    /// <summary>
    /// This second group headed item starts at 55001, far from the first item group at 51601.
    /// Headings do not have to be unique, so a group is best located by its values rather than by
    /// its heading.
    /// </summary>
    public const int SCUseBloodBottleItem = 55002;
    /// <summary>
    /// CSUsePowerItem and SCUsePowerItem skip ahead to 55051 and 55052, leaving 55003 to 55050
    /// unassigned in this class.
    /// </summary>
    public const int CSUsePowerItem = 55051;
    public const int SCUsePowerItem = 55052;
	

  
    //convoy
    public const int CSGenerateTruck = 55501;
    /// <summary>
    /// The convoy group has two odd/even pairs, 55501 to 55504. SCGenerateNPC 55505 has no CS
    /// partner.
    /// </summary>
    public const int SCGenerateTruck = 55502;
    public const int CSConvoyTimesCdInfo = 55503;
    public const int SCConvoyTimesCdInfo = 55504;
    public const int SCGenerateNPC = 55505;
	

  
    //world_boss
    public const int CSEnterWorldBoss = 55601;
    /// <summary>
    /// The world_boss group pairs 55601/55602 by number even though the SC stem adds Scene. 55605
    /// and 55606 are SC entries without CS partners, and so are 55611 and 55612. The other entries
    /// pair on odd/even up to 55613/55614.
    /// </summary>
    public const int SCEnterWorldBossScene = 55602;
    public const int CSLeaveWorldBoss = 55603;
    public const int SCLeaveWorldBoss = 55604;
    public const int SCWorldBossResult = 55605;
    public const int SCWorldBossLotteryRound = 55606;
    public const int CSWorldBossLottery = 55607;
    public const int SCWorldBossLottery = 55608;
    public const int CSGetWolrdBossIsKilled = 55609;
    public const int SCWorldBossIsKilled = 55610;
    public const int SCWorldBossRankSmart = 55611;
    public const int SCWorldBossHurtData = 55612;
    public const int CSCheckWorldBossEnter = 55613;
    public const int SCCheckWorldBossEnter = 55614;
	

  
    //gold
    public const int CSGenerateDamage = 55701;
    /// <summary>
    /// The gold group is three odd/even pairs, 55701 to 55706, CS on the odd number.
    /// </summary>
    public const int SCGenerateDamage = 55702;
    public const int CSDamageFinish = 55703;
    public const int SCDamageFinish = 55704;
    public const int CSDamageTimesCdInfo = 55705;
    public const int SCDamageTimesCdInfo = 55706;
	

  
    //hero_closeness
    public const int CSAddHeroCloseness = 55801;
    /// <summary>
    /// The hero_closeness group is four odd/even pairs, 55801 to 55808.
    /// </summary>
    public const int SCAddHeroCloseness = 55802;
    public const int CSBuyHeroClosenessTimes = 55803;
    public const int SCBuyHeroClosenessTimes = 55804;
    public const int CSHeroClosenessTimesInfo = 55805;
    public const int SCHeroClosenessTimesInfo = 55806;
    public const int CSHeroGatherGiveGift = 55807;
    public const int SCHeroGatherGiveGift = 55808;
	

  
    //biography
    public const int CSGetBiographyReward = 55901;
    /// <summary>
    /// The biography group pairs on odd/even from 55901 to 55906, CS on the odd number.
    /// </summary>
    public const int SCGetBiographyReward = 55902;
    public const int CSGetBiographyChapterList = 55903;
    public const int SCGetBiographyChapterList = 55904;
    public const int CSGetBiographyMissionList = 55905;
    public const int SCGetBiographyMissionList = 55906;
    /// <summary>
    /// The biography numbering skips 55907 and 55908, which no constant in this class uses, and
    /// continues with pairs from 55909 to 55914.
    /// </summary>
    public const int CSClaimBiographyMissionReward = 55909;
    public const int SCClaimBiographyMissionReward = 55910;
    public const int CSBeginBiographiesBattle = 55911;
    public const int SCBeginBiographiesBattle = 55912;
    public const int CSEndBiographiesBattle = 55913;
    public const int SCEndBiographiesBattle = 55914;
	

  
    //chat
    public const int CSChatSend = 56001;
    /// <summary>
    /// The chat group starts with an odd/even pair at 56001/56002. SCChatPush 56003 and
    /// SCChatBroadcast 56004 have no CS partners. The pairs from 56005 to 56016 keep the CS name on
    /// the odd number.
    /// </summary>
    public const int SCChatSend = 56002;
    public const int SCChatPush = 56003;
    public const int SCChatBroadcast = 56004;
    public const int CSChatList = 56005;
    public const int SCChatList = 56006;
    public const int CSChatTousu = 56007;
    public const int SCChatTousu = 56008;
    public const int CSGetHongbaoList = 56009;
    public const int SCGetHongbaoList = 56010;
    public const int CSGrabHongbao = 56011;
    public const int SCGrabHongbao = 56012;
    public const int CSGetHongbaoInfo = 56013;
    public const int SCGetHongbaoInfo = 56014;
    public const int CSSendHongbao = 56015;
    public const int SCSendHongbao = 56016;
	

  
    //chouka
    public const int CSChouKaQuery = 56101;
    /// <summary>
    /// The chouka group is nine odd/even pairs with no gaps from 56101 to 56118. The 562xx hundred
    /// is unused before goods at 56301.
    /// </summary>
    public const int SCChouKaQuery = 56102;
    public const int CSGoldOneTime = 56103;
    public const int SCGoldOneTime = 56104;
    public const int CSGoldTenTime = 56105;
    public const int SCGoldTenTime = 56106;
    public const int CSRubyOneTime = 56107;
    public const int SCRubyOneTime = 56108;
    public const int CSRubyTenTime = 56109;
    public const int SCRubyTenTime = 56110;
    public const int CSShopChouKaShowInfo = 56111;
    public const int SCShopChouKaShowInfo = 56112;
    public const int CSShopChouKaQuery = 56113;
    public const int SCShopChouKaQuery = 56114;
    public const int CSShopChouKaOneTime = 56115;
    public const int SCShopChouKaOneTime = 56116;
    public const int CSShopChouKaTenTime = 56117;
    public const int SCShopChouKaTenTime = 56118;
	

  
    //goods
    public const int CSSellGoods = 56301;
    /// <summary>
    /// The goods group is two odd/even pairs, 56301 to 56304.
    /// </summary>
    public const int SCSellGoods = 56302;
    public const int CSUseRandomBox = 56303;
    public const int SCUseRandomBox = 56304;
	

  
    //battle
    public const int SCBattleOneCastData = 56401;
    /// <summary>
    /// Six of the seven battle entries carry the SC prefix, and only CSBattleOnceCastData 56406
    /// carries CS, so this group does not follow the pairing pattern. The declared values are not
    /// in a single ascending run.
    /// </summary>
    public const int SCBattleCellAttributeSync = 56402;
    public const int SCBattleCellSimpleAttributeSync = 564021;
    public const int SCBattleCellPositionSync = 56403;
    public const int SCBattleCellBattleStateSync = 56404;
    public const int SCComboNumData = 56405;
    public const int CSBattleOnceCastData = 56406;
	

  
    //play_method
    public const int CSGetPlayMethodBaseInfo = 56501;
    /// <summary>
    /// The play_method group is one pair, 56501 and 56502.
    /// </summary>
    public const int SCGetPlayMethodBaseInfo = 56502;
	

  
    //name_random
    public const int CSRandomNickname = 56601;
    /// <summary>
    /// The name_random group is three odd/even pairs, 56601 to 56606, CS on the odd number.
    /// </summary>
    public const int SCRandomNickname = 56602;
    public const int CSChangeNickname = 56603;
    public const int SCChangeNickname = 56604;
    public const int CSRandomNicknames = 56605;
    public const int SCRandomNicknames = 56606;
	

  
    //cdkey
    public const int CSUseCDKey = 56702;
    /// <summary>
    /// The cdkey group starts at 56702, not 56701, so its CS name sits on the even number. 56701 is
    /// not used by any constant in this class.
    /// </summary>
    public const int SCUseCDKey = 56703;
	

  
    //guide
    public const int CSGuideUnitDone = 56802;
    /// <summary>
    /// The guide group also starts on an even value, 56802. CS names sit on even numbers through
    /// 56805, and 56801 is unused here.
    /// </summary>
    public const int SCGuideUnitDone = 56803;
    public const int CSGuideStepChange = 56804;
    public const int SCGuideStepChange = 56805;
	

  
    //title_daily
    public const int CSRefreshTitleDailyInfo = 56901;
    /// <summary>
    /// The title_daily group is two odd/even pairs, 56901 to 56904.
    /// </summary>
    public const int SCRefreshTitleDailyInfo = 56902;
    public const int CSGetTitleDailyReward = 56903;
    public const int SCGetTitleDailyReward = 56904;
	

  
    //red
    public const int CSRedHintUpdate = 56951;
    /// <summary>
    /// The red group shares the 569xx hundred with title_daily and starts at 56951, leaving 56905
    /// to 56950 unused. It has two odd/even pairs up to 56954.
    /// </summary>
    public const int SCRedHintUpdate = 56952;
    public const int CSRedHaveRead = 56953;
    public const int SCRedHaveRead = 56954;
	

  
    //TIME
    public const int CSSerTime = 57001;
    /// <summary>
    /// The TIME group is one pair, 57001 and 57002.
    /// </summary>
    public const int SCSerTime = 57002;
	

  
    //payment
    public const int CSGetPaymentInfo = 58001;
    /// <summary>
    /// The payment group is ten odd/even pairs with no gaps from 58001 to 58020, CS on the odd
    /// number.
    /// </summary>
    public const int SCGetPaymentInfo = 58002;
    public const int CSGenerateOrder = 58003;
    public const int SCGenerateOrder = 58004;
    public const int CSCheckOrder = 58005;
    public const int SCCheckOrder = 58006;
    public const int CSBuyVipGift = 58007;
    public const int SCBuyVipGift = 58008;
    public const int CSMonthStatus = 58009;
    public const int SCMonthStatus = 58010;
    public const int CSClaimMonth = 58011;
    public const int SCClaimMonth = 58012;
    public const int CSGenerateOrderEditor = 58013;
    public const int SCGenerateOrderEditor = 58014;
    public const int CSCheckOrderEditor = 58015;
    public const int SCCheckOrderEditor = 58016;
    public const int CSCheckPushPay = 58017;
    public const int SCCheckPushPay = 58018;
    public const int CSCancelPushPay = 58019;
    public const int SCCancelPushPay = 58020;
	

  
    //activity
    public const int CSActivityList = 59001;
    /// <summary>
    /// The activity group is eleven odd/even pairs with no gaps from 59001 to 59022.
    /// </summary>
    public const int SCActivityList = 59002;
    public const int CSActivityGrowthPlan = 59003;
    public const int SCActivityGrowthPlan = 59004;
    public const int CSGetActivityGrowthPlanReward = 59005;
    public const int SCGetActivityGrowthPlanReward = 59006;
    public const int CSAskActivityRechargeGift = 59007;
    public const int SCAskActivityRechargeGift = 59008;
    public const int CSGetActivityRechargeGiftReward = 59009;
    public const int SCGetActivityRechargeGiftReward = 59010;
    public const int CSGetActivityLevelGiftRewardList = 59011;
    public const int SCGetActivityLevelGiftRewardList = 59012;
    public const int CSGetActivityLevelGiftReward = 59013;
    public const int SCGetActivityLevelGiftReward = 59014;
    public const int CSAskActivityConsumeGift = 59015;
    public const int SCAskActivityConsumeGift = 59016;
    public const int CSGetActivityConsumeGiftReward = 59017;
    public const int SCGetActivityConsumeGiftReward = 59018;
    public const int CSAskActivityCumulationRechargeGift = 59019;
    public const int SCAskActivityCumulationRechargeGift = 59020;
    public const int CSGetActivityCumulationRechargeGift = 59021;
    public const int SCGetActivityCumulationRechargeGift = 59022;
	

  
    //team_die
    public const int CSGetTeamDieInfo = 60001;
    /// <summary>
    /// The team_die group is one pair, 60001 and 60002.
    /// </summary>
    public const int SCGetTeamDieInfo = 60002;
	

  
    //mmo_team
    public const int CSCreateSceneTeam = 61001;
    /// <summary>
    /// The mmo_team group fills 61001 to 61046 with no gaps, but most entries have no neighbour
    /// with a matching stem. CSCreateSceneTeam 61001 is a single CS entry, which puts the first
    /// matched pair, CSFindSceneTeam 61002 and SCFindSceneTeam 61003, on even/odd.
    /// </summary>
    public const int CSFindSceneTeam = 61002;
    public const int SCFindSceneTeam = 61003;
    public const int CSSceneTeamChat = 61004;
    public const int SCSceneTeamInfoChange = 61005;
    public const int CSApplySceneTeam = 61006;
    public const int SCApplySceneTeamRequst = 61007;
    /// <summary>
    /// 61008 to 61010 are three CS entries in a row. SCInviteSceneTeamRequst 61011 follows them,
    /// then 61012 to 61017 are six more CS entries.
    /// </summary>
    public const int CSAgreeApplySceneTeam = 61008;
    public const int CSRejectApplySceneTeam = 61009;
    public const int CSInviteSceneTeam = 61010;
    public const int SCInviteSceneTeamRequst = 61011;
    public const int CSAgreeInviteSceneTeam = 61012;
    public const int CSRejectInviteSceneTeam = 61013;
    public const int CSRemoveSceneTeamMember = 61014;
    public const int CSChangeSceneTeamLeader = 61015;
    public const int CSSceneTeamMmberFollow = 61016;
    /// <summary>
    /// SCTeamConfirmStatus 61018 and SCTeamConfirmRequst 61019 come after CSTeamConfirm 61017.
    /// CSTeamConfirmRequest sits after them at 61020, so matching stems here are not neighbours in
    /// any fixed order.
    /// </summary>
    public const int CSTeamConfirm = 61017;
    public const int SCTeamConfirmStatus = 61018;
    public const int SCTeamConfirmRequst = 61019;
    public const int CSTeamConfirmRequest = 61020;
    /// <summary>
    /// CSGetMMOTeamDieInfo 61021 and SCGetMMOTeamDieInfo 61022 restore an odd/even pair with CS on
    /// the odd number, and 61023/61024 follow the same pattern.
    /// </summary>
    public const int CSGetMMOTeamDieInfo = 61021;
    public const int SCGetMMOTeamDieInfo = 61022;
    public const int CSQuitSceneTeam = 61023;
    public const int SCQuitSceneTeam = 61024;
    public const int CSGetSceneTeam = 61025;
    public const int SCSyncTeamMemberHp = 61026;
    public const int SCTeamChangeScene = 61027;
    public const int SCTeamChangeRequest = 61028;
    /// <summary>
    /// 61029 to 61036 are eight CS entries in a row. Of these, only CSTeamGetRequestList 61036 has
    /// an SC partner, at 61037.
    /// </summary>
    public const int CSGetTeamChage = 61029;
    public const int CSTeamMemberLevelChange = 61030;
    public const int CSTeamMemberOffline = 61031;
    public const int CSTeamPurposeOrLevelChange = 61032;
    public const int CSTeamTrustModeChange = 61033;
    public const int CSTeamMemberStopFollow = 61034;
    public const int CSTeamLeaderStopFollow = 61035;
    public const int CSTeamGetRequestList = 61036;
    public const int SCTeamGetRequestList = 61037;
    public const int CSTeamClearRequestList = 61038;
    public const int CSTeamInvitePlayerNearby = 61039;
    public const int SCTeamInvitePlayerNearby = 61040;
    public const int CSTeamPlayersPos = 61041;
    public const int SCTeamPlayersPos = 61042;
    public const int CSAcceptCirculationTask = 61043;
    /// <summary>
    /// CSAcceptCirculationTask 61043 and CSStartCirculationTeamCopy 61044 are single CS entries.
    /// CSCirculationTaskInfo 61045 and SCCirculationTaskInfo 61046 close the group as an odd/even
    /// pair.
    /// </summary>
    public const int CSStartCirculationTeamCopy = 61044;
    public const int CSCirculationTaskInfo = 61045;
    public const int SCCirculationTaskInfo = 61046;
	

  
    //day_sign
    public const int CSGetDaySign = 62001;
    /// <summary>
    /// The day_sign group is five odd/even pairs with no gaps from 62001 to 62010.
    /// </summary>
    public const int SCGetDaySign = 62002;
    public const int CSGetDaySignReward = 62003;
    public const int SCGetDaySignReward = 62004;
    public const int CSGetMonthDaySign = 62005;
    public const int SCGetMonthDaySign = 62006;
    public const int CSGetMonthDaySignReward = 62007;
    public const int SCGetMonthDaySignReward = 62008;
    public const int CSResignMonthDaySignReward = 62009;
    public const int SCResignMonthDaySignReward = 62010;
	

  
    //blood_battle
    public const int CSBloodBattleInfo = 63001;
    /// <summary>
    /// The blood_battle group starts with an odd/even pair at 63001/63002.
    /// </summary>
    public const int SCBloodBattleInfo = 63002;
    /// <summary>
    /// CSBloodBattleReady and SCBloodBattleReady take 63008 and 63009 but are declared before
    /// 63003. Declaration order is not numeric order here, so every value in the group must be read
    /// before choosing a new one.
    /// </summary>
    public const int CSBloodBattleReady = 63008;
    public const int SCBloodBattleReady = 63009;
    public const int CSBloodBattleStart = 63003;
    public const int SCBloodBattleStart = 63004;
    public const int SCBloodBattleEnd = 63005;
    public const int CSLeaveBloodBattle = 63006;
    public const int SCLeaveBloodBattle = 63007;
    public const int CSBloodBattleWarPlayerReborn = 63010;
    public const int SCBloodBattlePlayerReborn = 63011;
    public const int CSBloodWarSituation = 63012;
    public const int SCBloodWarSituation = 63013;
    public const int CSBloodBattleBuyTimes = 63014;
    public const int SCBloodBattleBuyTimes = 63015;
    public const int CSCheckEnterBloodBattle = 63016;
    public const int SCCheckEnterBloodBattle = 63017;
    public const int CSBloodBattleOneKey = 63018;
    public const int SCBloodBattleOneKey = 63019;
	

  
    //daily_gift
    public const int CSGetDailyGiftInfo = 64001;
    /// <summary>
    /// The daily_gift group is two odd/even pairs, 64001 to 64004. SCTeamAllDeadChangeSword 64005
    /// has no CS partner.
    /// </summary>
    public const int SCGetDailyGiftInfo = 64002;
    public const int CSGetDailyGiftReward = 64003;
    public const int SCGetDailyGiftReward = 64004;
    public const int SCTeamAllDeadChangeSword = 64005;
	

  
    //limit_hero
    public const int CSGetLimitHeroInfo = 64101;
    /// <summary>
    /// The limit_hero group is four odd/even pairs, 64101 to 64108.
    /// </summary>
    public const int SCGetLimitHeroInfo = 64102;
    public const int CSRefreshLimitInfo = 64103;
    public const int SCRefreshLimitInfo = 64104;
    public const int CSLimitHeroLottery = 64105;
    public const int SCLimitHeroLottery = 64106;
    public const int CSOpenLimitHeroBox = 64107;
    public const int SCOpenLimitHeroBox = 64108;
	

  
    //snatch
    public const int CSGetLuckDrawInfo = 64201;
    /// <summary>
    /// The snatch group is five odd/even pairs, 64201 to 64210, CS on the odd number.
    /// </summary>
    public const int SCGetLuckDrawInfo = 64202;
    public const int CSRefreshRank = 64203;
    public const int SCRefreshRank = 64204;
    public const int CSLuckDrawLottery = 64205;
    public const int SCLuckDrawLottery = 64206;
    public const int CSGetRewardByType = 64207;
    public const int SCGetRewardByType = 64208;
    public const int CSGetLuckDrawScoreReward = 64209;
    public const int SCGetLuckDrawScoreReward = 64210;
	

  
    //seven_target
    public const int CSGetSevenTargetInfo = 64301;
    /// <summary>
    /// The seven_target group is two odd/even pairs, 64301 to 64304.
    /// </summary>
    public const int SCGetSevenTargetInfo = 64302;
    public const int CSClaimReward = 64303;
    public const int SCClaimReward = 64304;
	

  
    //yewai
    public const int CSGetYewaiBossInfo = 64401;
    /// <summary>
    /// The yewai group has one odd/even pair at 64401/64402. SCSceneBossDropItem 64403 and
    /// SCSceneDropItem 64404 have no CS partners.
    /// </summary>
    public const int SCGetYewaiBossInfo = 64402;
    public const int SCSceneBossDropItem = 64403;
    public const int SCSceneDropItem = 64404;
	

  
    //fight_activity
    public const int CSGetFightCapacityActivityInfo = 64501;
    /// <summary>
    /// The fight_activity group is one pair, 64501 and 64502.
    /// </summary>
    public const int SCGetFightCapacityActivityInfo = 64502;
	

  
    //active
    public const int CSGetCrowdFundingActivityInfo = 64601;
    /// <summary>
    /// The active group is eight odd/even pairs, 64601 to 64616. CSGetCrowdFundingActivityReward
    /// comes last at 64615, away from the other crowd-funding entries.
    /// </summary>
    public const int SCGetCrowdFundingActivityInfo = 64602;
    public const int CSBuyCrowdFundingActivityItem = 64603;
    public const int SCBuyCrowdFundingActivityItem = 64604;
    public const int CSGetExchangeActivityInfo = 64605;
    public const int SCGetExchangeActivityInfo = 64606;
    public const int CSGetExchangeActivityReward = 64607;
    public const int SCGetExchangeActivityReward = 64608;
    public const int CSGetTotalLoginActivityInfo = 64609;
    public const int SCGetTotalLoginActivityInfo = 64610;
    public const int CSGetTotalLoginActivityReward = 64611;
    public const int SCGetTotalLoginActivityReward = 64612;
    public const int CSGetAllDoubleActivityList = 64613;
    public const int SCGetAllDoubleActivityList = 64614;
    public const int CSGetCrowdFundingActivityReward = 64615;
    public const int SCGetCrowdFundingActivityReward = 64616;
	

  
    //union
    public const int CSGetUnionInfo = 64701;
    /// <summary>
    /// The union group pairs on odd/even with CS on the odd number from 64701 through CSAgreeApply
    /// 64733 and SCAgreeApply 64734.
    /// </summary>
    public const int SCGetUnionInfo = 64702;
    public const int CSOpenUnionPage = 64703;
    public const int SCOpenUnionPage = 64704;
    public const int CSCreateUnion = 64705;
    public const int SCCreateUnion = 64706;
    public const int CSSendUnionApply = 64707;
    public const int SCSendUnionApply = 64708;
    public const int CSGetBangZhuRewardList = 64709;
    public const int SCGetBangZhuRewardList = 64710;
    public const int CSGetBangZhuReward = 64711;
    public const int SCGetBangZhuReward = 64712;
    public const int CSGetUnionNotice = 64713;
    public const int SCGetUnionNotice = 64714;
    public const int CSChangeUnionNotice = 64715;
    public const int SCChangeUnionNotice = 64716;
    public const int CSExitUnion = 64717;
    public const int SCExitUnion = 64718;
    public const int CSOpenUnionInfoPage = 64719;
    public const int SCOpenUnionInfoPage = 64720;
    public const int CSDismissUnion = 64721;
    public const int SCDismissUnion = 64722;
    public const int CSOpenPlayerInfo = 64723;
    public const int SCOpenPlayerInfo = 64724;
    public const int CSSendMsg = 64725;
    public const int SCSendMsg = 64726;
    public const int CSKickOutUnion = 64727;
    public const int SCKickOutUnion = 64728;
    public const int CSPromotePlayer = 64729;
    public const int SCPromotePlayer = 64730;
    public const int CSOpenCheckPage = 64731;
    public const int SCOpenCheckPage = 64732;
    public const int CSAgreeApply = 64733;
    public const int SCAgreeApply = 64734;
    /// <summary>
    /// CSRecruitPlayers 64735 has no SC partner. After it the parity flips, so from CSLimitSetting
    /// 64736 and SCLimitSetting 64737 up to 64774/64775 the CS name sits on the even number.
    /// </summary>
    public const int CSRecruitPlayers = 64735;
    public const int CSLimitSetting = 64736;
    public const int SCLimitSetting = 64737;
    public const int CSGetJuYingTingLog = 64738;
    public const int SCGetJuYingTingLog = 64739;
    public const int CSCangJingGe = 64740;
    public const int SCCangJingGe = 64741;
    public const int CSDonate = 64742;
    public const int SCDonate = 64743;
    public const int CSFastJoin = 64744;
    public const int SCFastJoin = 64745;
    public const int CSLookUnionInfo = 64746;
    public const int SCLookUnionInfo = 64747;
    public const int CSGetLimitInfo = 64748;
    public const int SCGetLimitInfo = 64749;
    public const int CSGetUnionGambleInfo = 64750;
    public const int SCGetUnionGambleInfo = 64751;
    public const int CSUnionGamblePlay = 64752;
    public const int SCUnionGamblePlay = 64753;
    public const int CSUnionGambleFinishPlay = 64754;
    public const int SCUnionGambleFinishPlay = 64755;
    public const int CSGetUnionGambleRank = 64756;
    public const int SCGetUnionGambleRank = 64757;
    public const int CSOpenDonate = 64758;
    public const int SCOpenDonate = 64759;
    public const int CSChangeUnionLogo = 64760;
    public const int SCChangeUnionLogo = 64761;
    public const int CSChangeUnionName = 64762;
    public const int SCChangeUnionName = 64763;
    public const int CSOpenUnionActivity = 64764;
    public const int SCOpenUnionActivity = 64765;
    public const int CSUnionActivityDes = 64766;
    public const int SCUnionActivityDes = 64767;
    public const int CSJoinUnionActivity = 64768;
    public const int SCJoinUnionActivity = 64769;
    public const int CSStartUnionActivity = 64770;
    public const int SCStartUnionActivity = 64771;
    public const int CSOnlineUnionPlayer = 64772;
    public const int SCOnlineUnionPlayer = 64773;
    public const int CSApplyUnionCount = 64774;
    public const int SCApplyUnionCount = 64775;
    /// <summary>
    /// CSRefreshUnionData 64776 has no SC partner and is the last union value.
    /// </summary>
    public const int CSRefreshUnionData = 64776;
	

  
    //weapon
    public const int CSGetPlayerTypeInfo = 64801;
    /// <summary>
    /// The weapon group is one pair, 64801 and 64802.
    /// </summary>
    public const int SCGetPlayerTypeInfo = 64802;
	

  
    //shichang
    public const int CSGetCountActivityInfo = 64901;
    /// <summary>
    /// The shichang group is two odd/even pairs, 64901 to 64904.
    /// </summary>
    public const int SCGetCountActivityInfo = 64902;
    public const int CSGetCountActivityReward = 64903;
    public const int SCGetCountActivityReward = 64904;
	

  
    //xinjue
    public const int CSXinJuePromote = 65001;
    /// <summary>
    /// The xinjue group is one pair, 65001 and 65002. No constant in this class falls between 65002
    /// and 70001.
    /// </summary>
    public const int SCXinJuePromote = 65002;
	

  
    //main_champions
    public const int CSMainChampions = 70001;
    /// <summary>
    /// The main_champions group is seventeen odd/even pairs with no gaps from 70001 to 70034, CS on
    /// the odd number.
    /// </summary>
    public const int SCMainChampions = 70002;
    public const int CSMainChampionsNoStart = 70003;
    public const int SCMainChampionsNoStart = 70004;
    public const int CSChampionRequestZhanBao = 70005;
    public const int SCChampionRequestZhanBao = 70006;
    public const int CSChampionReqestBaQiang = 70007;
    public const int SCChampionReqestBaQiang = 70008;
    public const int CSApplyChampions = 70009;
    public const int SCApplyChampions = 70010;
    public const int CSSelfChampionsSaiCheng = 70011;
    public const int SCSelfChampionsSaiCheng = 70012;
    public const int CSRequestChampionsZhenRong = 70013;
    public const int SCRequestChampionsZhenRong = 70014;
    public const int CSSaveChampionsZhenRong = 70015;
    public const int SCSaveChampionsZhenRong = 70016;
    public const int CSRequestChampionsResult = 70017;
    public const int SCRequestChampionsResult = 70018;
    public const int CSOpenChampionsBox = 70019;
    public const int SCOpenChampionsBox = 70020;
    public const int CSChampionsPlayback = 70021;
    public const int SCChampionsPlayback = 70022;
    public const int CSGetChampionsGamble = 70023;
    public const int SCGetChampionsGamble = 70024;
    public const int CSChampionsGambleDone = 70025;
    public const int SCChampionsGambleDone = 70026;
    public const int CSRefrehsChampionsGamble = 70027;
    public const int SCRefrehsChampionsGamble = 70028;
    public const int CSGetChampionRankInfo = 70029;
    public const int SCGetChampionRankInfo = 70030;
    public const int CSGetChampionHuiGuInfo = 70031;
    public const int SCGetChampionHuiGuInfo = 70032;
    public const int CSGetChampionRewardInfo = 70033;
    public const int SCGetChampionRewardInfo = 70034;
	

  
    //hook
    public const int CSGetOnHookMessage = 70101;
    /// <summary>
    /// The hook group is two odd/even pairs, 70101 to 70104.
    /// </summary>
    public const int SCGetOnHookMessage = 70102;
    public const int CSAdditionalDrop = 70103;
    public const int SCAdditionalDrop = 70104;
	

  
    //gateway
    public const int CSGatewayBeat = 70200;
    /// <summary>
    /// The gateway group starts at 70200, so CSGatewayBeat takes the even number and SCGatewayBeat
    /// the odd one, 70201.
    /// </summary>
    public const int SCGatewayBeat = 70201;
	

  
    //reset_hero
    public const int CSQueryResetHeroGet = 70301;
    /// <summary>
    /// The reset_hero group is two odd/even pairs, 70301 to 70304.
    /// </summary>
    public const int SCQueryResetHeroGet = 70302;
    public const int CSResetHero = 70303;
    public const int SCResetHero = 70304;
	

  
    //welfare_activity
    public const int CSGetWelfareActivityInfo = 70401;
    /// <summary>
    /// The welfare_activity group is two odd/even pairs, 70401 to 70404.
    /// </summary>
    public const int SCGetWelfareActivityInfo = 70402;
    public const int CSGetWelfareActivityReward = 70403;
    public const int SCGetWelfareActivityReward = 70404;
	

  
    //title
    public const int CSGetTitleList = 70500;
    /// <summary>
    /// The title group also starts on a round hundred, 70500, so its three pairs up to 70505 put
    /// the CS name on the even number.
    /// </summary>
    public const int SCGetTitleList = 70501;
    public const int CSPurposeTitle = 70502;
    public const int SCPurposeTitle = 70503;
    public const int CSGetTopTitle = 70504;
    public const int SCGetTopTitle = 70505;
	

  
    //dragon_treasure
    public const int CSGetDragonTreasureTime = 70601;
    /// <summary>
    /// The dragon_treasure group pairs on odd/even, CS on the odd number, from 70601 through 70630.
    /// </summary>
    public const int SCGetDragonTreasureTime = 70602;
    public const int CSGetDragonTreasureInfo = 70603;
    public const int SCGetDragonTreasureInfo = 70604;
    public const int CSDragonTreasureSign = 70605;
    public const int SCDragonTreasureSign = 70606;
    public const int CSDragonTreasureCancleSign = 70607;
    public const int SCDragonTreasureCancleSign = 70608;
    public const int CSDragonTreasureSetProtect = 70609;
    public const int SCDragonTreasureSetProtect = 70610;
    public const int CSGetDragonTreasureCurLayerInfo = 70611;
    public const int SCGetDragonTreasureCurLayerInfo = 70612;
    public const int CSDragonTreasurePlayerOperate = 70613;
    public const int SCDragonTreasurePlayerOperate = 70614;
    public const int CSDragonTreasureClickBox = 70615;
    public const int SCDragonTreasureClickBox = 70616;
    public const int CSDragonTreasureClickBuilding = 70617;
    public const int SCDragonTreasureClickBuilding = 70618;
    public const int CSDragonTreasureClickDrop = 70619;
    public const int SCDragonTreasureClickDrop = 70620;
    public const int CSDragonTreasureStartCD = 70621;
    public const int SCDragonTreasureStartCD = 70622;
    public const int CSDragonTreasureActivityBegin = 70623;
    public const int SCDragonTreasureActivityBegin = 70624;
    public const int CSEnterDragonTreasureScene = 70625;
    public const int SCEnterDragonTreasureScene = 70626;
    public const int CSCheckEnterDragonTreasureScene = 70627;
    public const int SCCheckEnterDragonTreasureScene = 70628;
    public const int CSLeaveDragonTreasure = 70629;
    public const int SCLeaveDragonTreasure = 70630;
    /// <summary>
    /// SCDragonTreasureDropItem 70631 and SCDragonTreasureStateChange 70632 have no CS partners.
    /// </summary>
    public const int SCDragonTreasureDropItem = 70631;
    public const int SCDragonTreasureStateChange = 70632;
    public const int CSDragonTreasureTeamChange = 70633;
    /// <summary>
    /// CSDragonTreasureTeamChange 70633 and SCDragonTreasureHaveTreasureCountChange 70634 sit on a
    /// pair's numbers but have different stems. 70635/70636 ends the group as a matched odd/even
    /// pair.
    /// </summary>
    public const int SCDragonTreasureHaveTreasureCountChange = 70634;
    public const int CSDragonTreasureHeroChange = 70635;
    public const int SCDragonTreasureHeroChange = 70636;
	

  
    //talisman
    public const int CSUnlockTalisman = 70703;
    /// <summary>
    /// The talisman group starts at 70703, leaving 70701 and 70702 unused in this class. Its pairs
    /// run odd/even, CS on the odd number, up to 70730.
    /// </summary>
    public const int SCUnlockTalisman = 70704;
    public const int CSEquipTalisman = 70705;
    public const int SCEquipTalisman = 70706;
    public const int CSUnequipTalisman = 70707;
    public const int SCUnequipTalisman = 70708;
    public const int CSGetTalismanDecomposeResult = 70709;
    public const int SCGetTalismanDecomposeResult = 70710;
    public const int CSDecomposeTalisman = 70711;
    public const int SCDecomposeTalisman = 70712;
    public const int CSComposeTalisman = 70713;
    public const int SCComposeTalisman = 70714;
    public const int CSRepairTalisman = 70715;
    public const int SCRepairTalisman = 70716;
    public const int CSResetTalismanBasicAttr = 70717;
    public const int SCResetTalismanBasicAttr = 70718;
    public const int CSSaveTalismanBasicAttrResetResult = 70719;
    public const int SCSaveTalismanBasicAttrResetResult = 70720;
    public const int CSResetTalismanFixedAndRandomAttr = 70721;
    public const int SCResetTalismanFixedAndRandomAttr = 70722;
    public const int CSAutoResetTalismanFixedAndRandomAttr = 70723;
    public const int SCAutoResetTalismanFixedAndRandomAttr = 70724;
    public const int CSSaveTalismanFixedAndRandomAttrResetResult = 70725;
    public const int SCSaveTalismanFixedAndRandomAttrResetResult = 70726;
    public const int CSReplaceTalismanFixedAndRandomAttr = 70727;
    public const int SCReplaceTalismanFixedAndRandomAttr = 70728;
    public const int CSSaveTalismanFixedAndRandomAttrReplaceResult = 70729;
    public const int SCSaveTalismanFixedAndRandomAttrReplaceResult = 70730;
    /// <summary>
    /// 70731 and 70732 are skipped, and CSLevelupTalisman and SCLevelupTalisman take 70733 and
    /// 70734.
    /// </summary>
    public const int CSLevelupTalisman = 70733;
    public const int SCLevelupTalisman = 70734;
    /// <summary>
    /// CSRefreshTalismanData 70735 has no SC partner. From 70736 the CS names sit on even numbers,
    /// up to the pair at 70744/70745.
    /// </summary>
    public const int CSRefreshTalismanData = 70735;
    public const int CSGetComposeList = 70736;
    public const int SCGetComposeList = 70737;
    public const int CSGetAllTalismanInfo = 70738;
    public const int SCetAllTalismanInfo = 70739;
    public const int CSSellTalisman = 70740;
    public const int SCSellTalisman = 70741;
    public const int CSGetTalismanInfos = 70742;
    public const int SCGetTalismanInfos = 70743;
    public const int CSGetRubyExchageList = 70744;
    public const int SCGetRubyExchageList = 70745;
    /// <summary>
    /// SCRefreshTalismanDurability jumps to 70750, and CSRefreshScenePlayerDataByType to 70760. The
    /// entries from 70760 to 70768 sit under the talisman heading by position only. The pairs from
    /// 70761 keep the CS name on the odd number.
    /// </summary>
    public const int SCRefreshTalismanDurability = 70750;
    public const int CSRefreshScenePlayerDataByType = 70760;
    public const int CSGetModulesOnOffList = 70761;
    public const int SCGetModulesOnOffList = 70762;
    public const int CSCheckOppoVipReward = 70763;
    public const int SCCheckOppoVipReward = 70764;
    public const int CSDecomposeTalismanList = 70765;
    public const int SCDecomposeTalismanList = 70766;
    public const int CSSellTalismanList = 70767;
    public const int SCSellTalismanList = 70768;
	

  
    //qiecuo
    public const int CSCheckQiecuo = 70801;
    /// <summary>
    /// The qiecuo group has three odd/even pairs from 70801 to 70806, CS on the odd number.
    /// </summary>
    public const int SCCheckQiecuo = 70802;
    public const int CSGetQiecuoInfo = 70803;
    public const int SCGetQiecuoInfo = 70804;
    public const int CSAcceptQiecuo = 70805;
    public const int SCAcceptQiecuo = 70806;
    /// <summary>
    /// Numbering skips 70807 to 70809 and resumes at 70810, so the pairs up to 70815 put the CS
    /// name on the even number. SCNoticePlayerQieStage 70816 has no CS partner.
    /// </summary>
    public const int CSNotifyQiecuoScene = 70810;
    public const int SCNotifyQiecuoScene = 70811;
    public const int CSEnterQiecuoScene = 70812;
    public const int SCEnterQiecuoScene = 70813;
    public const int CSLeaveQiecuoScene = 70814;
    public const int SCLeaveQiecuoScene = 70815;
    public const int SCNoticePlayerQieStage = 70816;
	

  
    //king_call
    public const int CSCheckKingCallSituation = 70900;
    /// <summary>
    /// The king_call group starts at 70900, so its first two pairs put the CS name on the even
    /// number, as in CSCheckKingCallSituation 70900 and SCCheckKingCallSituation 70901.
    /// </summary>
    public const int SCCheckKingCallSituation = 70901;
    public const int CSCheckKingsScene = 70902;
    public const int SCCheckKingsScene = 70903;
    public const int CSSendKingCall = 70904;
    public const int SCSendKingCall = 70905;
    /// <summary>
    /// SCRecvKingCall 70906 has no CS partner and flips the parity, so CSAnswerKingCall 70907 and
    /// SCAnswerKingCall 70908 pair odd/even.
    /// </summary>
    public const int SCRecvKingCall = 70906;
    public const int CSAnswerKingCall = 70907;
    public const int SCAnswerKingCall = 70908;
    /// <summary>
    /// CSFollowTheKing 70909 has no SC partner and ends the group.
    /// </summary>
    public const int CSFollowTheKing = 70909;
	

  
    //tongxuan
    public const int CSTongxuanMainInfo = 71000;
    /// <summary>
    /// The tongxuan group starts at 71000 and holds three pairs up to 71005, CS on the even number.
    /// </summary>
    public const int SCTongxuanMainInfo = 71001;
    public const int CSTongxuanUpLevel = 71002;
    public const int SCTongxuanUpLevel = 71003;
    public const int CSTongxuanReset = 71004;
    public const int SCTongxuanReset = 71005;
	

  
    //statistics
    public const int CSGetStatisticsInfo = 71020;
    /// <summary>
    /// The statistics group is one pair, 71020 and 71021, CS on the even number.
    /// </summary>
    public const int SCGetStatisticsInfo = 71021;
	

  
    //payment_window
    public const int CSGetPaymentWindowInfo = 71030;
    /// <summary>
    /// The payment_window group is three pairs, 71030 to 71035, CS on the even number. After it,
    /// nothing is used before 72001.
    /// </summary>
    public const int SCGetPaymentWindowInfo = 71031;
    public const int CSPaymentWindowCheckBox = 71032;
    public const int SCPaymentWindowCheckBox = 71033;
    public const int CSWindowsSdkLoginCheck = 71034;
    public const int SCWindowsSdkLoginCheck = 71035;
	

  
    //kuafu_tianti
    public const int CSEnterKuafuTianTi = 72001;
    /// <summary>
    /// The kuafu_tianti group is eleven odd/even pairs with no gaps from 72001 to 72022, CS on the
    /// odd number.
    /// </summary>
    public const int SCEnterKuafuTianTi = 72002;
    public const int CSRulesReward = 72003;
    public const int SCRulesReward = 72004;
    public const int CSBuyTiantiAttackNum = 72005;
    public const int SCBuyTiantiAttackNum = 72006;
    public const int CSChangeTianTiEnemy = 72007;
    public const int SCChangeTianTiEnemy = 72008;
    public const int CSResetTianTiAttackCd = 72009;
    public const int SCResetTianTiAttackCd = 72010;
    public const int CSGetTianTiBattleLogs = 72011;
    public const int SCGetTianTiBattleLogs = 72012;
    public const int CSTianTiChangeTeam = 72013;
    public const int SCTianTiChangeTeam = 72014;
    public const int CSTianTiAttack = 72015;
    public const int SCTianTiAttack = 72016;
    public const int CSTianTiResult = 72017;
    public const int SCTianTiResult = 72018;
    public const int CSBuyChangeTeam = 72019;
    public const int SCBuyChangeTeam = 72020;
    public const int CSTiantiWorshipPlayer = 72021;
    public const int SCTiantiWorshipPlayer = 72022;
	

  
    //kuafu_global_battle
    public const int CSGetKuafuActivityInfo = 72101;
    /// <summary>
    /// The kuafu_global_battle group is seven odd/even pairs, 72101 to 72114.
    /// </summary>
    public const int SCGetKuafuActivityInfo = 72102;
    public const int CSGetKuafuPromotionList = 72103;
    public const int SCGetKuafuPromotionList = 72104;
    public const int CSGetKuafuPreviousInfoList = 72105;
    public const int SCGetKuafuPreviousInfoList = 72106;
    public const int CSGetKuafuPreviousAgainstInfo = 72107;
    public const int SCGetKuafuPreviousAgainstInfo = 72108;
    public const int CSGetKuafuAgainstRecordList = 72109;
    public const int SCGetKuafuAgainstRecordList = 72110;
    public const int CSGetKuafuActivityTime = 72111;
    public const int SCGetKuafuActivityTime = 72112;
    public const int CSGetKuafuPlayerDetailInfo = 72113;
    public const int SCGetKuafuPlayerDetailInfo = 72114;
	

  
    //kuafu_global_battle2
    public const int CSKuafuGlobalBattleInfo = 72201;
    /// <summary>
    /// The kuafu_global_battle2 group pairs on odd/even, CS on the odd number, from 72201 through
    /// 72212.
    /// </summary>
    public const int SCKuafuGlobalBattleInfo = 72202;
    public const int CSKuafuGlobalBattleRoundInfo = 72203;
    public const int SCKuafuGlobalBattleRoundInfo = 72204;
    public const int CSKuafuGlobalBattleNotifyEnter = 72205;
    public const int SCKuafuGlobalBattleNotifyEnter = 72206;
    public const int CSEnterKuafuGlobalBattleScene = 72207;
    public const int SCEnterKuafuGlobalBattleScene = 72208;
    public const int CSLeaveKuafuGlobalBattleScene = 72209;
    public const int SCLeaveKuafuGlobalBattleScene = 72210;
    public const int CSKuafuGlobalBattleReady = 72211;
    public const int SCKuafuGlobalBattleReady = 72212;
    /// <summary>
    /// SCKuafuGlobalBattleStart 72213 and SCKuafuGlobalBattleEnd 72214 have no CS partners. Three
    /// more odd/even pairs follow up to 72220.
    /// </summary>
    public const int SCKuafuGlobalBattleStart = 72213;
    public const int SCKuafuGlobalBattleEnd = 72214;
    public const int CSKuafuGlobalBattleChampinInfo = 72215;
    public const int SCKuafuGlobalBattleChampinInfo = 72216;
    public const int CSKuafuGlobalBattleBetToPlayer = 72217;
    public const int SCKuafuGlobalBattleBetToPlayer = 72218;
    public const int CSKuafuGlobalBattleMyBet = 72219;
    public const int SCKuafuGlobalBattleMyBet = 72220;
	

  
    //help_fight_hero
    public const int CSEquipHeroHelpFight = 72301;
    /// <summary>
    /// The help_fight_hero group pairs on odd/even from 72301 to 72312, CS on the odd number.
    /// </summary>
    public const int SCEquipHeroHelpFight = 72302;
    public const int CSUnEquipHeroHelpFight = 72303;
    public const int SCUnEquipHeroHelpFight = 72304;
    public const int CSLevelupHeroHelpFight = 72305;
    public const int SCLevelupHeroHelpFight = 72306;
    public const int CSXilianHeroHelpFightStar = 72307;
    public const int SCXilianHeroHelpFightStar = 72308;
    public const int CSGetHeroHelpFightResetReturnInfo = 72309;
    public const int SCGetHeroHelpFightResetReturnInfo = 72310;
    public const int CSResetHeroHelpFight = 72311;
    public const int SCResetHeroHelpFight = 72312;
    /// <summary>
    /// SCHelpFightXiaHunPuInfoChange 72313 has no CS partner. This flips the parity, so
    /// CSGetHeroHelpFightIdList 72314 and SCGetHeroHelpFightIdList 72315 put the CS name on the
    /// even number.
    /// </summary>
    public const int SCHelpFightXiaHunPuInfoChange = 72313;
    public const int CSGetHeroHelpFightIdList = 72314;
    public const int SCGetHeroHelpFightIdList = 72315;
	

  
    //arena_sweep
    public const int CSArenaSweep = 72324;
    /// <summary>
    /// The arena_sweep group sits at 72324 and 72325, in the same hundred as help_fight_hero and
    /// far from the 501xx arena group. Related headings do not imply neighbouring numbers. 72316 to
    /// 72323 are unused in this class.
    /// </summary>
    public const int SCArenaSweep = 72325;
    }
}
