/*
 * Builds the client's table of incoming-packet handlers: Init works through a fixed list and, for
 * each OpDefineEnum member, creates one handler object and passes the pair to AddPacketHander,
 * which this class inherits from PacketHandlerFactory. The constructor only chains to the base
 * constructor, so a caller must construct the instance and then call Init for any of these pairs
 * to be registered. The registrations share no state: each handler is built with a parameterless
 * constructor and receives nothing from this class or from another handler. Init always returns
 * true once every call has completed.
 */
using UnityEngine;

namespace CysaVel.PB
{
	/// <summary>
	/// Its only added behaviour is the registration list in Init; AddPacketHander is called
	/// unqualified and is not declared here, so it comes from the base type along with whatever
	/// storage and lookup it performs.
	/// </summary>
	public class PacketFactoryManagerInstance : PacketHandlerFactory
	{
		/// <summary>
		/// Takes no arguments and adds nothing to the base constructor, so none of the pairs listed
		/// in Init has been passed to AddPacketHander when construction finishes.
		/// </summary>
		public PacketFactoryManagerInstance() : base()
		{
		}
		
		/// <summary>
		/// Registers 554 opcode and handler pairs, one per line, in the order written, with no
		/// branches and an unconditional true at the end. If a handler constructor or
		/// AddPacketHander throws, the exception leaves Init before the return, so the pairs before
		/// the failing line are already added and those after it never are: a throw on the
		/// SCEquipBreak line would leave 87 earlier pairs added and every later one absent. Init
		/// has no guard against a second call, which would pass every opcode again with a fresh
		/// handler instance.
		/// </summary>
		public override bool Init()
		{
			// ErrorMessage is the only key here without the SC prefix. Every line pairs an opcode
			// with a new handler whose class name is that opcode's name followed by Handler, and
			// that pattern is how an entry is added: a new OpDefineEnum member, a matching handler
			// class, and one more line in this method.
			AddPacketHander(OpDefineEnum.ErrorMessage, new ErrorMessageHandler());
			// Each handler object is created once, here, so any fields a handler class keeps
			// belong to that single instance for as long as the base keeps it, and every use of
			// this registration sees that one instance.
			AddPacketHander(OpDefineEnum.SCLoginTcp, new SCLoginTcpHandler());
			AddPacketHander(OpDefineEnum.SCGetGatewayInfo, new SCGetGatewayInfoHandler());
			AddPacketHander(OpDefineEnum.SCCheckVersion, new SCCheckVersionHandler());
			AddPacketHander(OpDefineEnum.SCLoginCheck, new SCLoginCheckHandler());
			AddPacketHander(OpDefineEnum.SCGetServerInfos, new SCGetServerInfosHandler());
			// SCHeartBeat, SCPing further down and SCGatewayBeat near the end are three separate
			// keys, each with its own handler object; registering one of them does nothing for the
			// other two.
			AddPacketHander(OpDefineEnum.SCHeartBeat, new SCHeartBeatHandler());
			// SCPreBeginGame and SCBeginGame are distinct opcodes with distinct handlers; nothing
			// in this method routes one reply type to the other's handler.
			AddPacketHander(OpDefineEnum.SCPreBeginGame, new SCPreBeginGameHandler());
			AddPacketHander(OpDefineEnum.SCBeginGame, new SCBeginGameHandler());
			// Configuration and player-data replies follow. No line reads anything another line
			// sets, so moving a call only changes the order in which AddPacketHander receives the
			// pairs.
			AddPacketHander(OpDefineEnum.SCConfigInfo, new SCConfigInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetPlayerInfo, new SCGetPlayerInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetPlayerMainGrowInfo, new SCGetPlayerMainGrowInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetPlayerOtherGrowInfo, new SCGetPlayerOtherGrowInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetPlayerFubenInfo, new SCGetPlayerFubenInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetPlayerTaskInfo, new SCGetPlayerTaskInfoHandler());
			// SCGuideStepChangeBeforeLogin is a different key from SCGuideStepChange further down,
			// and each has its own handler class, so a change to one handler does not affect the
			// other.
			AddPacketHander(OpDefineEnum.SCGuideStepChangeBeforeLogin, new SCGuideStepChangeBeforeLoginHandler());
			AddPacketHander(OpDefineEnum.SCGetTredemptionInfoMsg, new SCGetTredemptionInfoMsgHandler());
			AddPacketHander(OpDefineEnum.SCTredemption, new SCTredemptionHandler());
			AddPacketHander(OpDefineEnum.SCTredemptionTotal, new SCTredemptionTotalHandler());
			AddPacketHander(OpDefineEnum.SCClientStage, new SCClientStageHandler());
			AddPacketHander(OpDefineEnum.SCEveryTimeConfigInfo, new SCEveryTimeConfigInfoHandler());
			// The change-notification opcodes in this block are registered individually; each kind
			// of change has its own key and handler, and none of them is shared.
			AddPacketHander(OpDefineEnum.SCWorldAnnunciate, new SCWorldAnnunciateHandler());
			AddPacketHander(OpDefineEnum.SCItemChangeMessage, new SCItemChangeMessageHandler());
			AddPacketHander(OpDefineEnum.SCPowerChangeMessage, new SCPowerChangeMessageHandler());
			AddPacketHander(OpDefineEnum.SCRideCustumeChangeMessage, new SCRideCustumeChangeMessageHandler());
			AddPacketHander(OpDefineEnum.SCHeroFightPowerChangeMessage, new SCHeroFightPowerChangeMessageHandler());
			AddPacketHander(OpDefineEnum.SCGetPlayerDetailInfoMessage, new SCGetPlayerDetailInfoMessageHandler());
			AddPacketHander(OpDefineEnum.SCStandingRebornPanelMessage, new SCStandingRebornPanelMessageHandler());
			AddPacketHander(OpDefineEnum.SCHttpNoticeSocketMessage, new SCHttpNoticeSocketMessageHandler());
			AddPacketHander(OpDefineEnum.SCVipChangeMessage, new SCVipChangeMessageHandler());
			AddPacketHander(OpDefineEnum.SCActivtyRedTipUpdate, new SCActivtyRedTipUpdateHandler());
			AddPacketHander(OpDefineEnum.SCFacebookInvite, new SCFacebookInviteHandler());
			AddPacketHander(OpDefineEnum.SCShare, new SCShareHandler());
			// Scene entry, movement, leave and per-player scene data opcodes. SCScenePlayerInfo
			// and SCGetScenePlayerInfo are separate keys with separate handlers.
			AddPacketHander(OpDefineEnum.SCEnterScene, new SCEnterSceneHandler());
			AddPacketHander(OpDefineEnum.SCScenePlayerOperate, new SCScenePlayerOperateHandler());
			AddPacketHander(OpDefineEnum.SCLeaveScene, new SCLeaveSceneHandler());
			AddPacketHander(OpDefineEnum.SCAttributeEventData, new SCAttributeEventDataHandler());
			AddPacketHander(OpDefineEnum.SCPing, new SCPingHandler());
			AddPacketHander(OpDefineEnum.SCQueryLinesInfo, new SCQueryLinesInfoHandler());
			AddPacketHander(OpDefineEnum.SCChangeLine, new SCChangeLineHandler());
			AddPacketHander(OpDefineEnum.SCScenePlayerInfo, new SCScenePlayerInfoHandler());
			AddPacketHander(OpDefineEnum.SCScenePlayerRequestReborn, new SCScenePlayerRequestRebornHandler());
			AddPacketHander(OpDefineEnum.SCRefreshScenePlayerData, new SCRefreshScenePlayerDataHandler());
			AddPacketHander(OpDefineEnum.SCGetScenePlayerInfo, new SCGetScenePlayerInfoHandler());
			AddPacketHander(OpDefineEnum.SCPlayerSkillOperateFail, new SCPlayerSkillOperateFailHandler());
			AddPacketHander(OpDefineEnum.SCPlayerSkillInterrupt, new SCPlayerSkillInterruptHandler());
			// Arena opcodes run from here to SCArenaRecordPlay, apart from SCArenaSweep, which is
			// registered last in the method; grouping here is only for reading, because the calls
			// are independent.
			AddPacketHander(OpDefineEnum.SCInitArenaTeam, new SCInitArenaTeamHandler());
			AddPacketHander(OpDefineEnum.SCEnterArena, new SCEnterArenaHandler());
			AddPacketHander(OpDefineEnum.SCChangeArenaEnemy, new SCChangeArenaEnemyHandler());
			AddPacketHander(OpDefineEnum.SCBuyArenaAttackNum, new SCBuyArenaAttackNumHandler());
			AddPacketHander(OpDefineEnum.SCResetArenaAttackCd, new SCResetArenaAttackCdHandler());
			AddPacketHander(OpDefineEnum.SCWriteArenaSlogan, new SCWriteArenaSloganHandler());
			AddPacketHander(OpDefineEnum.SCArenaWorshipPlayer, new SCArenaWorshipPlayerHandler());
			AddPacketHander(OpDefineEnum.SCArenaWorshipOneKey, new SCArenaWorshipOneKeyHandler());
			AddPacketHander(OpDefineEnum.SCGetArenaTopRankRewardsInfo, new SCGetArenaTopRankRewardsInfoHandler());
			AddPacketHander(OpDefineEnum.SCReceiveArenaTopRankReward, new SCReceiveArenaTopRankRewardHandler());
			AddPacketHander(OpDefineEnum.SCGetArenaPointRewardsInfo, new SCGetArenaPointRewardsInfoHandler());
			AddPacketHander(OpDefineEnum.SCReceiveArenaPointReward, new SCReceiveArenaPointRewardHandler());
			AddPacketHander(OpDefineEnum.SCGetArenaBattleLogs, new SCGetArenaBattleLogsHandler());
			AddPacketHander(OpDefineEnum.SCArenaChangeTeam, new SCArenaChangeTeamHandler());
			AddPacketHander(OpDefineEnum.SCArenaAttack, new SCArenaAttackHandler());
			AddPacketHander(OpDefineEnum.SCArenaResult, new SCArenaResultHandler());
			AddPacketHander(OpDefineEnum.SCLookArenaPlayerInfo, new SCLookArenaPlayerInfoHandler());
			// SCChangeCaptainHeroId and SCUseHpRecoverItem sit among the arena entries but are
			// keyed by their own enum members, so their placement has no tie to the arena lines
			// around them.
			AddPacketHander(OpDefineEnum.SCChangeCaptainHeroId, new SCChangeCaptainHeroIdHandler());
			AddPacketHander(OpDefineEnum.SCUseHpRecoverItem, new SCUseHpRecoverItemHandler());
			AddPacketHander(OpDefineEnum.SCArenaRecordPlay, new SCArenaRecordPlayHandler());
			// BreakThrough opcodes run from here through SCGetMyBreakThroughRankInfo. The rank
			// reply for this mode appears twice under different keys: here and as
			// SCGetBreakThroughRankInfo in the ranking block below, each with its own handler.
			AddPacketHander(OpDefineEnum.SCBreakThroughGetState, new SCBreakThroughGetStateHandler());
			AddPacketHander(OpDefineEnum.SCBreakThroughGetPlayerEnemyLevel, new SCBreakThroughGetPlayerEnemyLevelHandler());
			AddPacketHander(OpDefineEnum.SCBreakThroughGetMonsterLevel, new SCBreakThroughGetMonsterLevelHandler());
			AddPacketHander(OpDefineEnum.SCBreakThroughGetBuffLevel, new SCBreakThroughGetBuffLevelHandler());
			AddPacketHander(OpDefineEnum.SCBreakThroughGetRewardLevel, new SCBreakThroughGetRewardLevelHandler());
			// Each break action and its Result reply are two keys with two handler objects, as
			// with the player-enemy and monster pairs here, so a change to one handler does not
			// reach the other.
			AddPacketHander(OpDefineEnum.SCBreakThroughBreakPlayerEnemyLevel, new SCBreakThroughBreakPlayerEnemyLevelHandler());
			AddPacketHander(OpDefineEnum.SCBreakThroughBreakPlayerEnemyLevelResult, new SCBreakThroughBreakPlayerEnemyLevelResultHandler());
			AddPacketHander(OpDefineEnum.SCBreakThroughBreakMonsterLevel, new SCBreakThroughBreakMonsterLevelHandler());
			AddPacketHander(OpDefineEnum.SCBreakThroughBreakMonsterLevelResult, new SCBreakThroughBreakMonsterLevelResultHandler());
			AddPacketHander(OpDefineEnum.SCBreakThroughBuyBuff, new SCBreakThroughBuyBuffHandler());
			AddPacketHander(OpDefineEnum.SCBreakThroughOpenExtraReward, new SCBreakThroughOpenExtraRewardHandler());
			AddPacketHander(OpDefineEnum.SCBreakThroughEndCurLevel, new SCBreakThroughEndCurLevelHandler());
			AddPacketHander(OpDefineEnum.SCBreakThroughGetPointRewardsInfo, new SCBreakThroughGetPointRewardsInfoHandler());
			AddPacketHander(OpDefineEnum.SCBreakThroughReceivePointReward, new SCBreakThroughReceivePointRewardHandler());
			// The three sweep opcodes, for the start, the state and the next step, are separate
			// keys, each with its own handler object.
			AddPacketHander(OpDefineEnum.SCBreakThroughSweep, new SCBreakThroughSweepHandler());
			AddPacketHander(OpDefineEnum.SCBreakThroughSweepState, new SCBreakThroughSweepStateHandler());
			AddPacketHander(OpDefineEnum.SCBreakThroughSweepNextStep, new SCBreakThroughSweepNextStepHandler());
			AddPacketHander(OpDefineEnum.SCBreakThroughChangeTeam, new SCBreakThroughChangeTeamHandler());
			AddPacketHander(OpDefineEnum.SCGetMyBreakThroughRankInfo, new SCGetMyBreakThroughRankInfoHandler());
			// Equipment operations: level-up, batch level-up, break, star-up and star-down each
			// have their own opcode and handler rather than one shared equipment handler.
			AddPacketHander(OpDefineEnum.SCEquipLevelUp, new SCEquipLevelUpHandler());
			AddPacketHander(OpDefineEnum.SCEquipBatchLevelUp, new SCEquipBatchLevelUpHandler());
			AddPacketHander(OpDefineEnum.SCEquipBreak, new SCEquipBreakHandler());
			AddPacketHander(OpDefineEnum.SCEquipStarUp, new SCEquipStarUpHandler());
			AddPacketHander(OpDefineEnum.SCEquipStarDown, new SCEquipStarDownHandler());
			// Hero growth opcodes follow. SCUseExpGoodsToHeros and SCGiveHeroExpGoodses are
			// distinct keys with distinct handlers.
			AddPacketHander(OpDefineEnum.SCUpgradeHeroQuality, new SCUpgradeHeroQualityHandler());
			AddPacketHander(OpDefineEnum.SCUpgradeHeroStar, new SCUpgradeHeroStarHandler());
			AddPacketHander(OpDefineEnum.SCSummonHero, new SCSummonHeroHandler());
			AddPacketHander(OpDefineEnum.SCUseExpGoodsToHeros, new SCUseExpGoodsToHerosHandler());
			AddPacketHander(OpDefineEnum.SCGiveHeroExpGoodses, new SCGiveHeroExpGoodsesHandler());
			AddPacketHander(OpDefineEnum.SCGetOneMoreBoxReward, new SCGetOneMoreBoxRewardHandler());
			// The single and ten-time variants are separate keys; nothing here sends a ten-time
			// reply through the single-use handler.
			AddPacketHander(OpDefineEnum.SCUseGoldFinger, new SCUseGoldFingerHandler());
			AddPacketHander(OpDefineEnum.SCUseGoldFingerTenTime, new SCUseGoldFingerTenTimeHandler());
			AddPacketHander(OpDefineEnum.SCGetBuyGoldInfo, new SCGetBuyGoldInfoHandler());
			AddPacketHander(OpDefineEnum.SCActiveBranchStar, new SCActiveBranchStarHandler());
			// Gamble, dungeon battle and shop opcodes. The regular and VIP shop lists are separate
			// keys: SCAskShopItemList here and SCAskVipShopItemList a few lines down.
			AddPacketHander(OpDefineEnum.SCGetGambleList, new SCGetGambleListHandler());
			AddPacketHander(OpDefineEnum.SCPlayGamble, new SCPlayGambleHandler());
			AddPacketHander(OpDefineEnum.SCBeginFubenBattle, new SCBeginFubenBattleHandler());
			AddPacketHander(OpDefineEnum.SCEndFubenBattle, new SCEndFubenBattleHandler());
			AddPacketHander(OpDefineEnum.SCJumpFuben, new SCJumpFubenHandler());
			AddPacketHander(OpDefineEnum.SCResetEliteFubenTimes, new SCResetEliteFubenTimesHandler());
			AddPacketHander(OpDefineEnum.SCGetChapterBoxReward, new SCGetChapterBoxRewardHandler());
			AddPacketHander(OpDefineEnum.SCAskShopItemList, new SCAskShopItemListHandler());
			AddPacketHander(OpDefineEnum.SCRefreshShop, new SCRefreshShopHandler());
			AddPacketHander(OpDefineEnum.SCBuyItemInShop, new SCBuyItemInShopHandler());
			AddPacketHander(OpDefineEnum.SCOpenVipShop, new SCOpenVipShopHandler());
			AddPacketHander(OpDefineEnum.SCBuyVipShop, new SCBuyVipShopHandler());
			AddPacketHander(OpDefineEnum.SCBuyFlower, new SCBuyFlowerHandler());
			AddPacketHander(OpDefineEnum.SCChangePveTeam, new SCChangePveTeamHandler());
			AddPacketHander(OpDefineEnum.SCRefreshFubenInfo, new SCRefreshFubenInfoHandler());
			AddPacketHander(OpDefineEnum.SCAskVipShopItemList, new SCAskVipShopItemListHandler());
			AddPacketHander(OpDefineEnum.SCResetMysteryShop, new SCResetMysteryShopHandler());
			// Social opcodes follow in sub-groups: friends, feuds, blacklist, then titles and
			// rankings. Each page-open reply is registered apart from the matching action reply.
			AddPacketHander(OpDefineEnum.SCOpenFriendPage, new SCOpenFriendPageHandler());
			AddPacketHander(OpDefineEnum.SCOpenApplyPage, new SCOpenApplyPageHandler());
			AddPacketHander(OpDefineEnum.SCChangeOtherPlayers, new SCChangeOtherPlayersHandler());
			AddPacketHander(OpDefineEnum.SCApplyFriendApproval, new SCApplyFriendApprovalHandler());
			AddPacketHander(OpDefineEnum.SCOpenSearchFriendPage, new SCOpenSearchFriendPageHandler());
			AddPacketHander(OpDefineEnum.SCSearchFriend, new SCSearchFriendHandler());
			AddPacketHander(OpDefineEnum.SCSendApply, new SCSendApplyHandler());
			AddPacketHander(OpDefineEnum.SCDeleteFriend, new SCDeleteFriendHandler());
			AddPacketHander(OpDefineEnum.SCStartQiecuo, new SCStartQiecuoHandler());
			AddPacketHander(OpDefineEnum.SCGivePower, new SCGivePowerHandler());
			AddPacketHander(OpDefineEnum.SCReceivePower, new SCReceivePowerHandler());
			AddPacketHander(OpDefineEnum.SCGetLevelRankInfo, new SCGetLevelRankInfoHandler());
			AddPacketHander(OpDefineEnum.SCOpenFeudPage, new SCOpenFeudPageHandler());
			AddPacketHander(OpDefineEnum.SCClearFeuds, new SCClearFeudsHandler());
			AddPacketHander(OpDefineEnum.SCDeleteFeud, new SCDeleteFeudHandler());
			AddPacketHander(OpDefineEnum.SCAddBlacklist, new SCAddBlacklistHandler());
			AddPacketHander(OpDefineEnum.SCOpenBlackListPage, new SCOpenBlackListPageHandler());
			AddPacketHander(OpDefineEnum.SCDeleteBlackList, new SCDeleteBlackListHandler());
			AddPacketHander(OpDefineEnum.SCClearBlackLists, new SCClearBlackListsHandler());
			// SCUseTianLuoDiWang and SCLoseTianLuoDiWang are two keys with two handlers, with
			// SCGetFeudLocation registered between them.
			AddPacketHander(OpDefineEnum.SCUseTianLuoDiWang, new SCUseTianLuoDiWangHandler());
			AddPacketHander(OpDefineEnum.SCGetFeudLocation, new SCGetFeudLocationHandler());
			AddPacketHander(OpDefineEnum.SCLoseTianLuoDiWang, new SCLoseTianLuoDiWangHandler());
			AddPacketHander(OpDefineEnum.SCUpdateTitle, new SCUpdateTitleHandler());
			AddPacketHander(OpDefineEnum.SCChangeShowTitle, new SCChangeShowTitleHandler());
			// The ranking replies from here to SCGetPlayerDetailRankInfos are one key per ranking,
			// each mapped to its own handler class.
			AddPacketHander(OpDefineEnum.SCGetTeamPowerRankInfo, new SCGetTeamPowerRankInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetEliteFubenRankInfo, new SCGetEliteFubenRankInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetHeroRankInfo, new SCGetHeroRankInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetForeignerHeadsRankInfo, new SCGetForeignerHeadsRankInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetUnionRankInfo, new SCGetUnionRankInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetWarHeadsRankInfo, new SCGetWarHeadsRankInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetContinuousKillingRankInfo, new SCGetContinuousKillingRankInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetArenaRankInfo, new SCGetArenaRankInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetBreakThroughRankInfo, new SCGetBreakThroughRankInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetPlayerDetailRankInfos, new SCGetPlayerDetailRankInfosHandler());
			AddPacketHander(OpDefineEnum.SCOpenReceivePowerPage, new SCOpenReceivePowerPageHandler());
			AddPacketHander(OpDefineEnum.SCOpenOnlineFriendPage, new SCOpenOnlineFriendPageHandler());
			// Task opcodes. SCRefreshTaskInfo, SCTaskInfoUpdate and SCYouShouldRefreshTaskList are
			// three separate keys, each with its own handler.
			AddPacketHander(OpDefineEnum.SCRefreshTaskInfo, new SCRefreshTaskInfoHandler());
			AddPacketHander(OpDefineEnum.SCTaskInfoUpdate, new SCTaskInfoUpdateHandler());
			AddPacketHander(OpDefineEnum.SCFinishTaskTarget, new SCFinishTaskTargetHandler());
			AddPacketHander(OpDefineEnum.SCBuyTaskStar, new SCBuyTaskStarHandler());
			AddPacketHander(OpDefineEnum.SCFinishCountryTaskByMoney, new SCFinishCountryTaskByMoneyHandler());
			AddPacketHander(OpDefineEnum.SCTestFinishTask, new SCTestFinishTaskHandler());
			AddPacketHander(OpDefineEnum.SCGetCountryTaskInfo, new SCGetCountryTaskInfoHandler());
			AddPacketHander(OpDefineEnum.SCFinishCountryTask, new SCFinishCountryTaskHandler());
			AddPacketHander(OpDefineEnum.SCYouShouldRefreshTaskList, new SCYouShouldRefreshTaskListHandler());
			// SCAddObject is registered between the task and hero-skill blocks; its position
			// carries no meaning because the calls are independent.
			AddPacketHander(OpDefineEnum.SCAddObject, new SCAddObjectHandler());
			AddPacketHander(OpDefineEnum.SCHeroSkillUpLevel, new SCHeroSkillUpLevelHandler());
			AddPacketHander(OpDefineEnum.SCBuyHeroSkillPoint, new SCBuyHeroSkillPointHandler());
			AddPacketHander(OpDefineEnum.SCGetHeroSkillPointBuyTimes, new SCGetHeroSkillPointBuyTimesHandler());
			AddPacketHander(OpDefineEnum.SCChangeHeroSkillPos, new SCChangeHeroSkillPosHandler());
			// Team-dungeon opcodes run through SCOtherLeaveTeamFuben. SCLeaveTeamFuben and
			// SCOtherLeaveTeamFuben are distinct keys, so the two leave replies are handled by
			// different objects.
			AddPacketHander(OpDefineEnum.SCMyTeamInfo, new SCMyTeamInfoHandler());
			AddPacketHander(OpDefineEnum.SCShowSomeTeams, new SCShowSomeTeamsHandler());
			AddPacketHander(OpDefineEnum.SCInvitableTeamPlayers, new SCInvitableTeamPlayersHandler());
			AddPacketHander(OpDefineEnum.SCCaptainTryBegin, new SCCaptainTryBeginHandler());
			AddPacketHander(OpDefineEnum.SCTeamInvitation, new SCTeamInvitationHandler());
			AddPacketHander(OpDefineEnum.SCInvitationRefused, new SCInvitationRefusedHandler());
			AddPacketHander(OpDefineEnum.SCHaveTeamFubenRewardsTimes, new SCHaveTeamFubenRewardsTimesHandler());
			AddPacketHander(OpDefineEnum.SCBuyTeamFubenRewardTimes, new SCBuyTeamFubenRewardTimesHandler());
			AddPacketHander(OpDefineEnum.SCBuyTeamOfflineLoadingTimes, new SCBuyTeamOfflineLoadingTimesHandler());
			AddPacketHander(OpDefineEnum.SCTeamFubenBegin, new SCTeamFubenBeginHandler());
			AddPacketHander(OpDefineEnum.SCLeaveTeam, new SCLeaveTeamHandler());
			AddPacketHander(OpDefineEnum.SCTeamPlayerOperate, new SCTeamPlayerOperateHandler());
			AddPacketHander(OpDefineEnum.SCEndTeamFubenBattle, new SCEndTeamFubenBattleHandler());
			AddPacketHander(OpDefineEnum.SCLeaveTeamFuben, new SCLeaveTeamFubenHandler());
			AddPacketHander(OpDefineEnum.SCUrgeTeamFubenStart, new SCUrgeTeamFubenStartHandler());
			AddPacketHander(OpDefineEnum.SCTeamFubenTimesInfo, new SCTeamFubenTimesInfoHandler());
			AddPacketHander(OpDefineEnum.SCObstacleStateChange, new SCObstacleStateChangeHandler());
			AddPacketHander(OpDefineEnum.SCTeamFubenWaveInfo, new SCTeamFubenWaveInfoHandler());
			AddPacketHander(OpDefineEnum.SCOtherLeaveTeamFuben, new SCOtherLeaveTeamFubenHandler());
			// The two level-up opcodes here differ only in their suffix, Goods or Ruby, and are
			// registered as separate keys with separate handlers.
			AddPacketHander(OpDefineEnum.SCLevelUpXueUseGoods, new SCLevelUpXueUseGoodsHandler());
			AddPacketHander(OpDefineEnum.SCLevelUpXueUseRuby, new SCLevelUpXueUseRubyHandler());
			AddPacketHander(OpDefineEnum.SCGetWushengInfo, new SCGetWushengInfoHandler());
			AddPacketHander(OpDefineEnum.SCWushengUpgrade, new SCWushengUpgradeHandler());
			// Ride opcodes run through SCSummonRideCustume. SCRideCustumeChangeMessage, registered
			// near the top, is a different key from these.
			AddPacketHander(OpDefineEnum.SCRideLevelUp, new SCRideLevelUpHandler());
			AddPacketHander(OpDefineEnum.SCRideQualityUp, new SCRideQualityUpHandler());
			AddPacketHander(OpDefineEnum.SCRideSkillLevelUp, new SCRideSkillLevelUpHandler());
			AddPacketHander(OpDefineEnum.SCRideSkillsReset, new SCRideSkillsResetHandler());
			AddPacketHander(OpDefineEnum.SCRideUseCustume, new SCRideUseCustumeHandler());
			AddPacketHander(OpDefineEnum.SCRideChangeUseCustumeShowState, new SCRideChangeUseCustumeShowStateHandler());
			AddPacketHander(OpDefineEnum.SCRideUseState, new SCRideUseStateHandler());
			AddPacketHander(OpDefineEnum.SCSummonRideCustume, new SCSummonRideCustumeHandler());
			// SCBuyPower and SCGetBuyPowerInfo are separate from SCGivePower and SCReceivePower in
			// the social block and from SCUsePowerItem further down.
			AddPacketHander(OpDefineEnum.SCGetItemForTask, new SCGetItemForTaskHandler());
			AddPacketHander(OpDefineEnum.SCBuyPower, new SCBuyPowerHandler());
			AddPacketHander(OpDefineEnum.SCGetBuyPowerInfo, new SCGetBuyPowerInfoHandler());
			// Mail opcodes: list, read, attachment and delete each get their own handler.
			AddPacketHander(OpDefineEnum.SCMailList, new SCMailListHandler());
			AddPacketHander(OpDefineEnum.SCMailRead, new SCMailReadHandler());
			AddPacketHander(OpDefineEnum.SCMailGetAttachment, new SCMailGetAttachmentHandler());
			AddPacketHander(OpDefineEnum.SCDeleteMail, new SCDeleteMailHandler());
			// Country opcodes run through SCMigrateCountry. SCChooseCountry and
			// SCChooseCountryBySystem are separate keys with separate handlers.
			AddPacketHander(OpDefineEnum.SCChooseCountry, new SCChooseCountryHandler());
			AddPacketHander(OpDefineEnum.SCMyCountryState, new SCMyCountryStateHandler());
			AddPacketHander(OpDefineEnum.SCGetKingCadidateInfo, new SCGetKingCadidateInfoHandler());
			AddPacketHander(OpDefineEnum.SCCandidateApply, new SCCandidateApplyHandler());
			AddPacketHander(OpDefineEnum.SCVoteKing, new SCVoteKingHandler());
			AddPacketHander(OpDefineEnum.SCGetCanAppointOfficials, new SCGetCanAppointOfficialsHandler());
			AddPacketHander(OpDefineEnum.SCAppointOrDismissOfficials, new SCAppointOrDismissOfficialsHandler());
			AddPacketHander(OpDefineEnum.SCWriteHuangbang, new SCWriteHuangbangHandler());
			AddPacketHander(OpDefineEnum.SCWriteGuanbang, new SCWriteGuanbangHandler());
			AddPacketHander(OpDefineEnum.SCGetCountryHistory, new SCGetCountryHistoryHandler());
			AddPacketHander(OpDefineEnum.SCChooseCountryBySystem, new SCChooseCountryBySystemHandler());
			AddPacketHander(OpDefineEnum.SCHuangEnHaoDang, new SCHuangEnHaoDangHandler());
			AddPacketHander(OpDefineEnum.SCBeiZhanTunLiang, new SCBeiZhanTunLiangHandler());
			AddPacketHander(OpDefineEnum.SCSearchCountryCadidatePlayer, new SCSearchCountryCadidatePlayerHandler());
			AddPacketHander(OpDefineEnum.SCGetMigrateCost, new SCGetMigrateCostHandler());
			AddPacketHander(OpDefineEnum.SCMigrateCountry, new SCMigrateCountryHandler());
			// Country-war opcodes run through SCCountryWarKingCommand. SCEnterCountryWar and
			// SCCheckEnterCountryWar are separate keys, as are the operation and broadcast opcodes
			// on the next lines.
			AddPacketHander(OpDefineEnum.SCEnterCountryWar, new SCEnterCountryWarHandler());
			AddPacketHander(OpDefineEnum.SCCheckEnterCountryWar, new SCCheckEnterCountryWarHandler());
			AddPacketHander(OpDefineEnum.SCWarSmallMapInfo, new SCWarSmallMapInfoHandler());
			AddPacketHander(OpDefineEnum.SCWarFlagInfo, new SCWarFlagInfoHandler());
			AddPacketHander(OpDefineEnum.SCWarFixWeapon, new SCWarFixWeaponHandler());
			AddPacketHander(OpDefineEnum.SCWarUseWeapon, new SCWarUseWeaponHandler());
			AddPacketHander(OpDefineEnum.SCWarGuanYuanSkillOperation, new SCWarGuanYuanSkillOperationHandler());
			AddPacketHander(OpDefineEnum.SCWarGuanYuanSkillBroadcast, new SCWarGuanYuanSkillBroadcastHandler());
			AddPacketHander(OpDefineEnum.SCWarEndResultPanel, new SCWarEndResultPanelHandler());
			AddPacketHander(OpDefineEnum.SCWarSituation, new SCWarSituationHandler());
			AddPacketHander(OpDefineEnum.SCWarPlayerSituation, new SCWarPlayerSituationHandler());
			AddPacketHander(OpDefineEnum.SCCountryWarInfo, new SCCountryWarInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetCountryWarDailyReward, new SCGetCountryWarDailyRewardHandler());
			AddPacketHander(OpDefineEnum.SCLeaveCountryWar, new SCLeaveCountryWarHandler());
			AddPacketHander(OpDefineEnum.SCCountryWarPlayerReborn, new SCCountryWarPlayerRebornHandler());
			AddPacketHander(OpDefineEnum.SCCountryWarPlayerOperate, new SCCountryWarPlayerOperateHandler());
			AddPacketHander(OpDefineEnum.SCGetCountryWarResultRank, new SCGetCountryWarResultRankHandler());
			AddPacketHander(OpDefineEnum.SCCountryWarKingCommand, new SCCountryWarKingCommandHandler());
			// Mixed entries follow: formation, image refresh, item use, and the truck and NPC
			// generation opcodes, each keyed on its own.
			AddPacketHander(OpDefineEnum.SCZhenYanUpLevel, new SCZhenYanUpLevelHandler());
			AddPacketHander(OpDefineEnum.SCZhenFaReset, new SCZhenFaResetHandler());
			AddPacketHander(OpDefineEnum.SCRefreshImageData, new SCRefreshImageDataHandler());
			AddPacketHander(OpDefineEnum.SCUseBloodBottleItem, new SCUseBloodBottleItemHandler());
			AddPacketHander(OpDefineEnum.SCUsePowerItem, new SCUsePowerItemHandler());
			AddPacketHander(OpDefineEnum.SCGenerateTruck, new SCGenerateTruckHandler());
			AddPacketHander(OpDefineEnum.SCConvoyTimesCdInfo, new SCConvoyTimesCdInfoHandler());
			AddPacketHander(OpDefineEnum.SCGenerateNPC, new SCGenerateNPCHandler());
			// World-boss opcodes run through SCCheckWorldBossEnter; SCWorldBossLotteryRound and
			// SCWorldBossLottery are two keys with two handlers.
			AddPacketHander(OpDefineEnum.SCEnterWorldBossScene, new SCEnterWorldBossSceneHandler());
			AddPacketHander(OpDefineEnum.SCLeaveWorldBoss, new SCLeaveWorldBossHandler());
			AddPacketHander(OpDefineEnum.SCWorldBossResult, new SCWorldBossResultHandler());
			AddPacketHander(OpDefineEnum.SCWorldBossLotteryRound, new SCWorldBossLotteryRoundHandler());
			AddPacketHander(OpDefineEnum.SCWorldBossLottery, new SCWorldBossLotteryHandler());
			AddPacketHander(OpDefineEnum.SCWorldBossIsKilled, new SCWorldBossIsKilledHandler());
			AddPacketHander(OpDefineEnum.SCWorldBossRankSmart, new SCWorldBossRankSmartHandler());
			AddPacketHander(OpDefineEnum.SCWorldBossHurtData, new SCWorldBossHurtDataHandler());
			AddPacketHander(OpDefineEnum.SCCheckWorldBossEnter, new SCCheckWorldBossEnterHandler());
			// SCGenerateDamage, SCDamageFinish and SCDamageTimesCdInfo are registered together,
			// each with its own handler.
			AddPacketHander(OpDefineEnum.SCGenerateDamage, new SCGenerateDamageHandler());
			AddPacketHander(OpDefineEnum.SCDamageFinish, new SCDamageFinishHandler());
			AddPacketHander(OpDefineEnum.SCDamageTimesCdInfo, new SCDamageTimesCdInfoHandler());
			// Hero closeness and biography opcodes. SCBeginBiographiesBattle and
			// SCEndBiographiesBattle are separate from SCBeginFubenBattle and SCEndFubenBattle
			// above.
			AddPacketHander(OpDefineEnum.SCAddHeroCloseness, new SCAddHeroClosenessHandler());
			AddPacketHander(OpDefineEnum.SCBuyHeroClosenessTimes, new SCBuyHeroClosenessTimesHandler());
			AddPacketHander(OpDefineEnum.SCHeroClosenessTimesInfo, new SCHeroClosenessTimesInfoHandler());
			AddPacketHander(OpDefineEnum.SCHeroGatherGiveGift, new SCHeroGatherGiveGiftHandler());
			AddPacketHander(OpDefineEnum.SCGetBiographyReward, new SCGetBiographyRewardHandler());
			AddPacketHander(OpDefineEnum.SCGetBiographyChapterList, new SCGetBiographyChapterListHandler());
			AddPacketHander(OpDefineEnum.SCGetBiographyMissionList, new SCGetBiographyMissionListHandler());
			AddPacketHander(OpDefineEnum.SCClaimBiographyMissionReward, new SCClaimBiographyMissionRewardHandler());
			AddPacketHander(OpDefineEnum.SCBeginBiographiesBattle, new SCBeginBiographiesBattleHandler());
			AddPacketHander(OpDefineEnum.SCEndBiographiesBattle, new SCEndBiographiesBattleHandler());
			// Chat opcodes: send, push, broadcast, list and complaint replies are five keys with
			// five handlers, followed by the red-packet opcodes.
			AddPacketHander(OpDefineEnum.SCChatSend, new SCChatSendHandler());
			AddPacketHander(OpDefineEnum.SCChatPush, new SCChatPushHandler());
			AddPacketHander(OpDefineEnum.SCChatBroadcast, new SCChatBroadcastHandler());
			AddPacketHander(OpDefineEnum.SCChatList, new SCChatListHandler());
			AddPacketHander(OpDefineEnum.SCChatTousu, new SCChatTousuHandler());
			AddPacketHander(OpDefineEnum.SCGetHongbaoList, new SCGetHongbaoListHandler());
			AddPacketHander(OpDefineEnum.SCGrabHongbao, new SCGrabHongbaoHandler());
			AddPacketHander(OpDefineEnum.SCGetHongbaoInfo, new SCGetHongbaoInfoHandler());
			AddPacketHander(OpDefineEnum.SCSendHongbao, new SCSendHongbaoHandler());
			// Card-draw opcodes. Gold and Ruby, one-time and ten-time, and the shop variants are
			// all distinct keys; registering one does not cover any other.
			AddPacketHander(OpDefineEnum.SCChouKaQuery, new SCChouKaQueryHandler());
			AddPacketHander(OpDefineEnum.SCGoldOneTime, new SCGoldOneTimeHandler());
			AddPacketHander(OpDefineEnum.SCGoldTenTime, new SCGoldTenTimeHandler());
			AddPacketHander(OpDefineEnum.SCRubyOneTime, new SCRubyOneTimeHandler());
			AddPacketHander(OpDefineEnum.SCRubyTenTime, new SCRubyTenTimeHandler());
			AddPacketHander(OpDefineEnum.SCShopChouKaShowInfo, new SCShopChouKaShowInfoHandler());
			AddPacketHander(OpDefineEnum.SCShopChouKaQuery, new SCShopChouKaQueryHandler());
			AddPacketHander(OpDefineEnum.SCShopChouKaOneTime, new SCShopChouKaOneTimeHandler());
			AddPacketHander(OpDefineEnum.SCShopChouKaTenTime, new SCShopChouKaTenTimeHandler());
			AddPacketHander(OpDefineEnum.SCSellGoods, new SCSellGoodsHandler());
			AddPacketHander(OpDefineEnum.SCUseRandomBox, new SCUseRandomBoxHandler());
			// Battle synchronisation opcodes: one cast, full attributes, simple attributes,
			// position and battle state are each synced under their own key and handler.
			AddPacketHander(OpDefineEnum.SCBattleOneCastData, new SCBattleOneCastDataHandler());
			AddPacketHander(OpDefineEnum.SCBattleCellAttributeSync, new SCBattleCellAttributeSyncHandler());
			AddPacketHander(OpDefineEnum.SCBattleCellSimpleAttributeSync, new SCBattleCellSimpleAttributeSyncHandler());
			AddPacketHander(OpDefineEnum.SCBattleCellPositionSync, new SCBattleCellPositionSyncHandler());
			AddPacketHander(OpDefineEnum.SCBattleCellBattleStateSync, new SCBattleCellBattleStateSyncHandler());
			AddPacketHander(OpDefineEnum.SCComboNumData, new SCComboNumDataHandler());
			AddPacketHander(OpDefineEnum.SCGetPlayMethodBaseInfo, new SCGetPlayMethodBaseInfoHandler());
			// SCRandomNickname and SCRandomNicknames differ by one trailing letter and are two
			// separate keys with two handler classes, so each line must name exactly the enum
			// member its handler belongs to.
			AddPacketHander(OpDefineEnum.SCRandomNickname, new SCRandomNicknameHandler());
			AddPacketHander(OpDefineEnum.SCChangeNickname, new SCChangeNicknameHandler());
			AddPacketHander(OpDefineEnum.SCRandomNicknames, new SCRandomNicknamesHandler());
			AddPacketHander(OpDefineEnum.SCUseCDKey, new SCUseCDKeyHandler());
			AddPacketHander(OpDefineEnum.SCGuideUnitDone, new SCGuideUnitDoneHandler());
			AddPacketHander(OpDefineEnum.SCGuideStepChange, new SCGuideStepChangeHandler());
			AddPacketHander(OpDefineEnum.SCRefreshTitleDailyInfo, new SCRefreshTitleDailyInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetTitleDailyReward, new SCGetTitleDailyRewardHandler());
			// SCRedHintUpdate and SCRedHaveRead are registered apart from SCActivtyRedTipUpdate
			// near the top; the three are independent keys.
			AddPacketHander(OpDefineEnum.SCRedHintUpdate, new SCRedHintUpdateHandler());
			AddPacketHander(OpDefineEnum.SCRedHaveRead, new SCRedHaveReadHandler());
			AddPacketHander(OpDefineEnum.SCSerTime, new SCSerTimeHandler());
			// Payment opcodes. SCGenerateOrderEditor and SCCheckOrderEditor below are keys
			// separate from SCGenerateOrder and SCCheckOrder here, and each pair has its own
			// handlers.
			AddPacketHander(OpDefineEnum.SCGetPaymentInfo, new SCGetPaymentInfoHandler());
			AddPacketHander(OpDefineEnum.SCGenerateOrder, new SCGenerateOrderHandler());
			AddPacketHander(OpDefineEnum.SCCheckOrder, new SCCheckOrderHandler());
			AddPacketHander(OpDefineEnum.SCBuyVipGift, new SCBuyVipGiftHandler());
			AddPacketHander(OpDefineEnum.SCMonthStatus, new SCMonthStatusHandler());
			AddPacketHander(OpDefineEnum.SCClaimMonth, new SCClaimMonthHandler());
			AddPacketHander(OpDefineEnum.SCGenerateOrderEditor, new SCGenerateOrderEditorHandler());
			AddPacketHander(OpDefineEnum.SCCheckOrderEditor, new SCCheckOrderEditorHandler());
			// SCCheckPushPay and SCCancelPushPay are separate keys with separate handlers.
			AddPacketHander(OpDefineEnum.SCCheckPushPay, new SCCheckPushPayHandler());
			AddPacketHander(OpDefineEnum.SCCancelPushPay, new SCCancelPushPayHandler());
			// Activity opcodes run through SCGetActivityCumulationRechargeGift. The Ask and Get
			// opcodes for each gift type are separate keys.
			AddPacketHander(OpDefineEnum.SCActivityList, new SCActivityListHandler());
			AddPacketHander(OpDefineEnum.SCActivityGrowthPlan, new SCActivityGrowthPlanHandler());
			AddPacketHander(OpDefineEnum.SCGetActivityGrowthPlanReward, new SCGetActivityGrowthPlanRewardHandler());
			AddPacketHander(OpDefineEnum.SCAskActivityRechargeGift, new SCAskActivityRechargeGiftHandler());
			AddPacketHander(OpDefineEnum.SCGetActivityRechargeGiftReward, new SCGetActivityRechargeGiftRewardHandler());
			AddPacketHander(OpDefineEnum.SCGetActivityLevelGiftRewardList, new SCGetActivityLevelGiftRewardListHandler());
			AddPacketHander(OpDefineEnum.SCGetActivityLevelGiftReward, new SCGetActivityLevelGiftRewardHandler());
			AddPacketHander(OpDefineEnum.SCAskActivityConsumeGift, new SCAskActivityConsumeGiftHandler());
			AddPacketHander(OpDefineEnum.SCGetActivityConsumeGiftReward, new SCGetActivityConsumeGiftRewardHandler());
			AddPacketHander(OpDefineEnum.SCAskActivityCumulationRechargeGift, new SCAskActivityCumulationRechargeGiftHandler());
			AddPacketHander(OpDefineEnum.SCGetActivityCumulationRechargeGift, new SCGetActivityCumulationRechargeGiftHandler());
			// Scene-team opcodes run through SCTeamPlayersPos. SCGetTeamDieInfo and
			// SCGetMMOTeamDieInfo are distinct keys with distinct handlers.
			AddPacketHander(OpDefineEnum.SCGetTeamDieInfo, new SCGetTeamDieInfoHandler());
			AddPacketHander(OpDefineEnum.SCFindSceneTeam, new SCFindSceneTeamHandler());
			AddPacketHander(OpDefineEnum.SCSceneTeamInfoChange, new SCSceneTeamInfoChangeHandler());
			AddPacketHander(OpDefineEnum.SCApplySceneTeamRequst, new SCApplySceneTeamRequstHandler());
			AddPacketHander(OpDefineEnum.SCInviteSceneTeamRequst, new SCInviteSceneTeamRequstHandler());
			AddPacketHander(OpDefineEnum.SCTeamConfirmStatus, new SCTeamConfirmStatusHandler());
			AddPacketHander(OpDefineEnum.SCTeamConfirmRequst, new SCTeamConfirmRequstHandler());
			AddPacketHander(OpDefineEnum.SCGetMMOTeamDieInfo, new SCGetMMOTeamDieInfoHandler());
			AddPacketHander(OpDefineEnum.SCQuitSceneTeam, new SCQuitSceneTeamHandler());
			AddPacketHander(OpDefineEnum.SCSyncTeamMemberHp, new SCSyncTeamMemberHpHandler());
			AddPacketHander(OpDefineEnum.SCTeamChangeScene, new SCTeamChangeSceneHandler());
			AddPacketHander(OpDefineEnum.SCTeamChangeRequest, new SCTeamChangeRequestHandler());
			AddPacketHander(OpDefineEnum.SCTeamGetRequestList, new SCTeamGetRequestListHandler());
			AddPacketHander(OpDefineEnum.SCTeamInvitePlayerNearby, new SCTeamInvitePlayerNearbyHandler());
			AddPacketHander(OpDefineEnum.SCTeamPlayersPos, new SCTeamPlayersPosHandler());
			// Sign-in opcodes: daily and monthly sign, their rewards, and the monthly re-sign each
			// have their own handler.
			AddPacketHander(OpDefineEnum.SCCirculationTaskInfo, new SCCirculationTaskInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetDaySign, new SCGetDaySignHandler());
			AddPacketHander(OpDefineEnum.SCGetDaySignReward, new SCGetDaySignRewardHandler());
			AddPacketHander(OpDefineEnum.SCGetMonthDaySign, new SCGetMonthDaySignHandler());
			AddPacketHander(OpDefineEnum.SCGetMonthDaySignReward, new SCGetMonthDaySignRewardHandler());
			AddPacketHander(OpDefineEnum.SCResignMonthDaySignReward, new SCResignMonthDaySignRewardHandler());
			// Blood-battle opcodes run through SCBloodBattleOneKey; SCBloodWarSituation in this
			// block is separate from SCWarSituation in the country-war block.
			AddPacketHander(OpDefineEnum.SCBloodBattleInfo, new SCBloodBattleInfoHandler());
			AddPacketHander(OpDefineEnum.SCBloodBattleReady, new SCBloodBattleReadyHandler());
			AddPacketHander(OpDefineEnum.SCBloodBattleStart, new SCBloodBattleStartHandler());
			AddPacketHander(OpDefineEnum.SCBloodBattleEnd, new SCBloodBattleEndHandler());
			AddPacketHander(OpDefineEnum.SCLeaveBloodBattle, new SCLeaveBloodBattleHandler());
			AddPacketHander(OpDefineEnum.SCBloodBattlePlayerReborn, new SCBloodBattlePlayerRebornHandler());
			AddPacketHander(OpDefineEnum.SCBloodWarSituation, new SCBloodWarSituationHandler());
			AddPacketHander(OpDefineEnum.SCBloodBattleBuyTimes, new SCBloodBattleBuyTimesHandler());
			AddPacketHander(OpDefineEnum.SCCheckEnterBloodBattle, new SCCheckEnterBloodBattleHandler());
			AddPacketHander(OpDefineEnum.SCBloodBattleOneKey, new SCBloodBattleOneKeyHandler());
			AddPacketHander(OpDefineEnum.SCGetDailyGiftInfo, new SCGetDailyGiftInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetDailyGiftReward, new SCGetDailyGiftRewardHandler());
			// SCTeamAllDeadChangeSword sits between the daily-gift and limit-hero entries; it
			// depends on neither.
			AddPacketHander(OpDefineEnum.SCTeamAllDeadChangeSword, new SCTeamAllDeadChangeSwordHandler());
			AddPacketHander(OpDefineEnum.SCGetLimitHeroInfo, new SCGetLimitHeroInfoHandler());
			AddPacketHander(OpDefineEnum.SCRefreshLimitInfo, new SCRefreshLimitInfoHandler());
			AddPacketHander(OpDefineEnum.SCLimitHeroLottery, new SCLimitHeroLotteryHandler());
			AddPacketHander(OpDefineEnum.SCOpenLimitHeroBox, new SCOpenLimitHeroBoxHandler());
			// Luck-draw opcodes. SCRefreshRank is registered here, separately from the many
			// rank-info replies elsewhere.
			AddPacketHander(OpDefineEnum.SCGetLuckDrawInfo, new SCGetLuckDrawInfoHandler());
			AddPacketHander(OpDefineEnum.SCRefreshRank, new SCRefreshRankHandler());
			AddPacketHander(OpDefineEnum.SCLuckDrawLottery, new SCLuckDrawLotteryHandler());
			AddPacketHander(OpDefineEnum.SCGetRewardByType, new SCGetRewardByTypeHandler());
			AddPacketHander(OpDefineEnum.SCGetLuckDrawScoreReward, new SCGetLuckDrawScoreRewardHandler());
			AddPacketHander(OpDefineEnum.SCGetSevenTargetInfo, new SCGetSevenTargetInfoHandler());
			AddPacketHander(OpDefineEnum.SCClaimReward, new SCClaimRewardHandler());
			// Field-boss and drop opcodes. SCSceneBossDropItem and SCSceneDropItem are distinct
			// keys, and so are SCAdditionalDrop and SCDragonTreasureDropItem further down.
			AddPacketHander(OpDefineEnum.SCGetYewaiBossInfo, new SCGetYewaiBossInfoHandler());
			AddPacketHander(OpDefineEnum.SCSceneBossDropItem, new SCSceneBossDropItemHandler());
			AddPacketHander(OpDefineEnum.SCSceneDropItem, new SCSceneDropItemHandler());
			// Fight-capacity, crowdfunding, exchange, total-login and double-activity opcodes.
			// SCGetCrowdFundingActivityReward comes after the double-activity list rather than
			// beside the other crowdfunding entries, which has no effect because the calls are
			// independent.
			AddPacketHander(OpDefineEnum.SCGetFightCapacityActivityInfo, new SCGetFightCapacityActivityInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetCrowdFundingActivityInfo, new SCGetCrowdFundingActivityInfoHandler());
			AddPacketHander(OpDefineEnum.SCBuyCrowdFundingActivityItem, new SCBuyCrowdFundingActivityItemHandler());
			AddPacketHander(OpDefineEnum.SCGetExchangeActivityInfo, new SCGetExchangeActivityInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetExchangeActivityReward, new SCGetExchangeActivityRewardHandler());
			AddPacketHander(OpDefineEnum.SCGetTotalLoginActivityInfo, new SCGetTotalLoginActivityInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetTotalLoginActivityReward, new SCGetTotalLoginActivityRewardHandler());
			AddPacketHander(OpDefineEnum.SCGetAllDoubleActivityList, new SCGetAllDoubleActivityListHandler());
			AddPacketHander(OpDefineEnum.SCGetCrowdFundingActivityReward, new SCGetCrowdFundingActivityRewardHandler());
			// Union opcodes run through SCApplyUnionCount. SCGetUnionInfo, SCOpenUnionInfoPage and
			// SCLookUnionInfo are three separate keys with three handlers.
			AddPacketHander(OpDefineEnum.SCGetUnionInfo, new SCGetUnionInfoHandler());
			AddPacketHander(OpDefineEnum.SCOpenUnionPage, new SCOpenUnionPageHandler());
			AddPacketHander(OpDefineEnum.SCCreateUnion, new SCCreateUnionHandler());
			AddPacketHander(OpDefineEnum.SCSendUnionApply, new SCSendUnionApplyHandler());
			AddPacketHander(OpDefineEnum.SCGetBangZhuRewardList, new SCGetBangZhuRewardListHandler());
			AddPacketHander(OpDefineEnum.SCGetBangZhuReward, new SCGetBangZhuRewardHandler());
			AddPacketHander(OpDefineEnum.SCGetUnionNotice, new SCGetUnionNoticeHandler());
			AddPacketHander(OpDefineEnum.SCChangeUnionNotice, new SCChangeUnionNoticeHandler());
			AddPacketHander(OpDefineEnum.SCExitUnion, new SCExitUnionHandler());
			AddPacketHander(OpDefineEnum.SCOpenUnionInfoPage, new SCOpenUnionInfoPageHandler());
			AddPacketHander(OpDefineEnum.SCDismissUnion, new SCDismissUnionHandler());
			// SCOpenPlayerInfo and SCSendMsg are registered among the union entries and are keys
			// in their own right, separate from SCGetPlayerInfo and the chat opcodes.
			AddPacketHander(OpDefineEnum.SCOpenPlayerInfo, new SCOpenPlayerInfoHandler());
			AddPacketHander(OpDefineEnum.SCSendMsg, new SCSendMsgHandler());
			AddPacketHander(OpDefineEnum.SCKickOutUnion, new SCKickOutUnionHandler());
			AddPacketHander(OpDefineEnum.SCPromotePlayer, new SCPromotePlayerHandler());
			AddPacketHander(OpDefineEnum.SCOpenCheckPage, new SCOpenCheckPageHandler());
			AddPacketHander(OpDefineEnum.SCAgreeApply, new SCAgreeApplyHandler());
			AddPacketHander(OpDefineEnum.SCLimitSetting, new SCLimitSettingHandler());
			AddPacketHander(OpDefineEnum.SCGetJuYingTingLog, new SCGetJuYingTingLogHandler());
			AddPacketHander(OpDefineEnum.SCCangJingGe, new SCCangJingGeHandler());
			AddPacketHander(OpDefineEnum.SCDonate, new SCDonateHandler());
			AddPacketHander(OpDefineEnum.SCFastJoin, new SCFastJoinHandler());
			AddPacketHander(OpDefineEnum.SCLookUnionInfo, new SCLookUnionInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetLimitInfo, new SCGetLimitInfoHandler());
			// The union gamble opcodes, for info, play, finish and rank, are separate from
			// SCGetGambleList and SCPlayGamble earlier.
			AddPacketHander(OpDefineEnum.SCGetUnionGambleInfo, new SCGetUnionGambleInfoHandler());
			AddPacketHander(OpDefineEnum.SCUnionGamblePlay, new SCUnionGamblePlayHandler());
			AddPacketHander(OpDefineEnum.SCUnionGambleFinishPlay, new SCUnionGambleFinishPlayHandler());
			AddPacketHander(OpDefineEnum.SCGetUnionGambleRank, new SCGetUnionGambleRankHandler());
			AddPacketHander(OpDefineEnum.SCOpenDonate, new SCOpenDonateHandler());
			AddPacketHander(OpDefineEnum.SCChangeUnionLogo, new SCChangeUnionLogoHandler());
			AddPacketHander(OpDefineEnum.SCChangeUnionName, new SCChangeUnionNameHandler());
			AddPacketHander(OpDefineEnum.SCOpenUnionActivity, new SCOpenUnionActivityHandler());
			AddPacketHander(OpDefineEnum.SCUnionActivityDes, new SCUnionActivityDesHandler());
			AddPacketHander(OpDefineEnum.SCJoinUnionActivity, new SCJoinUnionActivityHandler());
			AddPacketHander(OpDefineEnum.SCStartUnionActivity, new SCStartUnionActivityHandler());
			AddPacketHander(OpDefineEnum.SCOnlineUnionPlayer, new SCOnlineUnionPlayerHandler());
			AddPacketHander(OpDefineEnum.SCApplyUnionCount, new SCApplyUnionCountHandler());
			AddPacketHander(OpDefineEnum.SCGetPlayerTypeInfo, new SCGetPlayerTypeInfoHandler());
			// SCGetCountActivityInfo and SCGetCountActivityReward are registered together,
			// followed by SCXinJuePromote.
			AddPacketHander(OpDefineEnum.SCGetCountActivityInfo, new SCGetCountActivityInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetCountActivityReward, new SCGetCountActivityRewardHandler());
			AddPacketHander(OpDefineEnum.SCXinJuePromote, new SCXinJuePromoteHandler());
			// Champions opcodes run through SCGetChampionRewardInfo. Each key here must match its
			// OpDefineEnum member exactly as spelled, since the compiler ties the opcode name and
			// the handler class name to their declarations.
			AddPacketHander(OpDefineEnum.SCMainChampions, new SCMainChampionsHandler());
			AddPacketHander(OpDefineEnum.SCMainChampionsNoStart, new SCMainChampionsNoStartHandler());
			AddPacketHander(OpDefineEnum.SCChampionRequestZhanBao, new SCChampionRequestZhanBaoHandler());
			AddPacketHander(OpDefineEnum.SCChampionReqestBaQiang, new SCChampionReqestBaQiangHandler());
			AddPacketHander(OpDefineEnum.SCApplyChampions, new SCApplyChampionsHandler());
			AddPacketHander(OpDefineEnum.SCSelfChampionsSaiCheng, new SCSelfChampionsSaiChengHandler());
			AddPacketHander(OpDefineEnum.SCRequestChampionsZhenRong, new SCRequestChampionsZhenRongHandler());
			AddPacketHander(OpDefineEnum.SCSaveChampionsZhenRong, new SCSaveChampionsZhenRongHandler());
			AddPacketHander(OpDefineEnum.SCRequestChampionsResult, new SCRequestChampionsResultHandler());
			AddPacketHander(OpDefineEnum.SCOpenChampionsBox, new SCOpenChampionsBoxHandler());
			AddPacketHander(OpDefineEnum.SCChampionsPlayback, new SCChampionsPlaybackHandler());
			AddPacketHander(OpDefineEnum.SCGetChampionsGamble, new SCGetChampionsGambleHandler());
			AddPacketHander(OpDefineEnum.SCChampionsGambleDone, new SCChampionsGambleDoneHandler());
			AddPacketHander(OpDefineEnum.SCRefrehsChampionsGamble, new SCRefrehsChampionsGambleHandler());
			AddPacketHander(OpDefineEnum.SCGetChampionRankInfo, new SCGetChampionRankInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetChampionHuiGuInfo, new SCGetChampionHuiGuInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetChampionRewardInfo, new SCGetChampionRewardInfoHandler());
			// SCGetOnHookMessage, SCAdditionalDrop, SCGatewayBeat and the hero-reset pair are
			// unrelated entries grouped only by position.
			AddPacketHander(OpDefineEnum.SCGetOnHookMessage, new SCGetOnHookMessageHandler());
			AddPacketHander(OpDefineEnum.SCAdditionalDrop, new SCAdditionalDropHandler());
			AddPacketHander(OpDefineEnum.SCGatewayBeat, new SCGatewayBeatHandler());
			AddPacketHander(OpDefineEnum.SCQueryResetHeroGet, new SCQueryResetHeroGetHandler());
			AddPacketHander(OpDefineEnum.SCResetHero, new SCResetHeroHandler());
			AddPacketHander(OpDefineEnum.SCGetWelfareActivityInfo, new SCGetWelfareActivityInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetWelfareActivityReward, new SCGetWelfareActivityRewardHandler());
			// Title opcodes here are separate from SCUpdateTitle, SCChangeShowTitle and the
			// daily-title entries registered earlier.
			AddPacketHander(OpDefineEnum.SCGetTitleList, new SCGetTitleListHandler());
			AddPacketHander(OpDefineEnum.SCPurposeTitle, new SCPurposeTitleHandler());
			AddPacketHander(OpDefineEnum.SCGetTopTitle, new SCGetTopTitleHandler());
			// Dragon-treasure opcodes run through SCDragonTreasureHeroChange. The enter,
			// check-enter and leave replies are three keys with three handlers.
			AddPacketHander(OpDefineEnum.SCGetDragonTreasureTime, new SCGetDragonTreasureTimeHandler());
			AddPacketHander(OpDefineEnum.SCGetDragonTreasureInfo, new SCGetDragonTreasureInfoHandler());
			AddPacketHander(OpDefineEnum.SCDragonTreasureSign, new SCDragonTreasureSignHandler());
			AddPacketHander(OpDefineEnum.SCDragonTreasureCancleSign, new SCDragonTreasureCancleSignHandler());
			AddPacketHander(OpDefineEnum.SCDragonTreasureSetProtect, new SCDragonTreasureSetProtectHandler());
			AddPacketHander(OpDefineEnum.SCGetDragonTreasureCurLayerInfo, new SCGetDragonTreasureCurLayerInfoHandler());
			AddPacketHander(OpDefineEnum.SCDragonTreasurePlayerOperate, new SCDragonTreasurePlayerOperateHandler());
			AddPacketHander(OpDefineEnum.SCDragonTreasureClickBox, new SCDragonTreasureClickBoxHandler());
			AddPacketHander(OpDefineEnum.SCDragonTreasureClickBuilding, new SCDragonTreasureClickBuildingHandler());
			AddPacketHander(OpDefineEnum.SCDragonTreasureClickDrop, new SCDragonTreasureClickDropHandler());
			AddPacketHander(OpDefineEnum.SCDragonTreasureStartCD, new SCDragonTreasureStartCDHandler());
			AddPacketHander(OpDefineEnum.SCDragonTreasureActivityBegin, new SCDragonTreasureActivityBeginHandler());
			AddPacketHander(OpDefineEnum.SCEnterDragonTreasureScene, new SCEnterDragonTreasureSceneHandler());
			AddPacketHander(OpDefineEnum.SCCheckEnterDragonTreasureScene, new SCCheckEnterDragonTreasureSceneHandler());
			AddPacketHander(OpDefineEnum.SCLeaveDragonTreasure, new SCLeaveDragonTreasureHandler());
			AddPacketHander(OpDefineEnum.SCDragonTreasureDropItem, new SCDragonTreasureDropItemHandler());
			AddPacketHander(OpDefineEnum.SCDragonTreasureStateChange, new SCDragonTreasureStateChangeHandler());
			AddPacketHander(OpDefineEnum.SCDragonTreasureHaveTreasureCountChange, new SCDragonTreasureHaveTreasureCountChangeHandler());
			AddPacketHander(OpDefineEnum.SCDragonTreasureHeroChange, new SCDragonTreasureHeroChangeHandler());
			// Talisman opcodes run through SCRefreshTalismanDurability, with the list variants at
			// SCDecomposeTalismanList and SCSellTalismanList further down. Reset, save and replace
			// replies are registered separately for the basic attributes and for the fixed and
			// random attributes.
			AddPacketHander(OpDefineEnum.SCUnlockTalisman, new SCUnlockTalismanHandler());
			AddPacketHander(OpDefineEnum.SCEquipTalisman, new SCEquipTalismanHandler());
			AddPacketHander(OpDefineEnum.SCUnequipTalisman, new SCUnequipTalismanHandler());
			AddPacketHander(OpDefineEnum.SCGetTalismanDecomposeResult, new SCGetTalismanDecomposeResultHandler());
			AddPacketHander(OpDefineEnum.SCDecomposeTalisman, new SCDecomposeTalismanHandler());
			AddPacketHander(OpDefineEnum.SCComposeTalisman, new SCComposeTalismanHandler());
			AddPacketHander(OpDefineEnum.SCRepairTalisman, new SCRepairTalismanHandler());
			AddPacketHander(OpDefineEnum.SCResetTalismanBasicAttr, new SCResetTalismanBasicAttrHandler());
			AddPacketHander(OpDefineEnum.SCSaveTalismanBasicAttrResetResult, new SCSaveTalismanBasicAttrResetResultHandler());
			AddPacketHander(OpDefineEnum.SCResetTalismanFixedAndRandomAttr, new SCResetTalismanFixedAndRandomAttrHandler());
			AddPacketHander(OpDefineEnum.SCAutoResetTalismanFixedAndRandomAttr, new SCAutoResetTalismanFixedAndRandomAttrHandler());
			AddPacketHander(OpDefineEnum.SCSaveTalismanFixedAndRandomAttrResetResult, new SCSaveTalismanFixedAndRandomAttrResetResultHandler());
			AddPacketHander(OpDefineEnum.SCReplaceTalismanFixedAndRandomAttr, new SCReplaceTalismanFixedAndRandomAttrHandler());
			AddPacketHander(OpDefineEnum.SCSaveTalismanFixedAndRandomAttrReplaceResult, new SCSaveTalismanFixedAndRandomAttrReplaceResultHandler());
			AddPacketHander(OpDefineEnum.SCLevelupTalisman, new SCLevelupTalismanHandler());
			AddPacketHander(OpDefineEnum.SCGetComposeList, new SCGetComposeListHandler());
			// The opcode name and the handler class name here follow the same naming pattern as
			// every other line, so renaming one needs the other renamed to match.
			AddPacketHander(OpDefineEnum.SCetAllTalismanInfo, new SCetAllTalismanInfoHandler());
			AddPacketHander(OpDefineEnum.SCSellTalisman, new SCSellTalismanHandler());
			AddPacketHander(OpDefineEnum.SCGetTalismanInfos, new SCGetTalismanInfosHandler());
			AddPacketHander(OpDefineEnum.SCGetRubyExchageList, new SCGetRubyExchageListHandler());
			AddPacketHander(OpDefineEnum.SCRefreshTalismanDurability, new SCRefreshTalismanDurabilityHandler());
			// SCGetModulesOnOffList and SCCheckOppoVipReward are standalone entries placed inside
			// the talisman block.
			AddPacketHander(OpDefineEnum.SCGetModulesOnOffList, new SCGetModulesOnOffListHandler());
			AddPacketHander(OpDefineEnum.SCCheckOppoVipReward, new SCCheckOppoVipRewardHandler());
			AddPacketHander(OpDefineEnum.SCDecomposeTalismanList, new SCDecomposeTalismanListHandler());
			AddPacketHander(OpDefineEnum.SCSellTalismanList, new SCSellTalismanListHandler());
			// Qiecuo opcodes continue here; SCStartQiecuo, registered in the social block, is a
			// separate key.
			AddPacketHander(OpDefineEnum.SCCheckQiecuo, new SCCheckQiecuoHandler());
			AddPacketHander(OpDefineEnum.SCGetQiecuoInfo, new SCGetQiecuoInfoHandler());
			AddPacketHander(OpDefineEnum.SCAcceptQiecuo, new SCAcceptQiecuoHandler());
			AddPacketHander(OpDefineEnum.SCNotifyQiecuoScene, new SCNotifyQiecuoSceneHandler());
			AddPacketHander(OpDefineEnum.SCEnterQiecuoScene, new SCEnterQiecuoSceneHandler());
			AddPacketHander(OpDefineEnum.SCLeaveQiecuoScene, new SCLeaveQiecuoSceneHandler());
			AddPacketHander(OpDefineEnum.SCNoticePlayerQieStage, new SCNoticePlayerQieStageHandler());
			// King-call opcodes: check situation, check scene, send, receive and answer each get
			// their own handler.
			AddPacketHander(OpDefineEnum.SCCheckKingCallSituation, new SCCheckKingCallSituationHandler());
			AddPacketHander(OpDefineEnum.SCCheckKingsScene, new SCCheckKingsSceneHandler());
			AddPacketHander(OpDefineEnum.SCSendKingCall, new SCSendKingCallHandler());
			AddPacketHander(OpDefineEnum.SCRecvKingCall, new SCRecvKingCallHandler());
			AddPacketHander(OpDefineEnum.SCAnswerKingCall, new SCAnswerKingCallHandler());
			// Tongxuan opcodes, followed by statistics and payment-window entries.
			AddPacketHander(OpDefineEnum.SCTongxuanMainInfo, new SCTongxuanMainInfoHandler());
			AddPacketHander(OpDefineEnum.SCTongxuanUpLevel, new SCTongxuanUpLevelHandler());
			AddPacketHander(OpDefineEnum.SCTongxuanReset, new SCTongxuanResetHandler());
			AddPacketHander(OpDefineEnum.SCGetStatisticsInfo, new SCGetStatisticsInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetPaymentWindowInfo, new SCGetPaymentWindowInfoHandler());
			AddPacketHander(OpDefineEnum.SCPaymentWindowCheckBox, new SCPaymentWindowCheckBoxHandler());
			// SCWindowsSdkLoginCheck is a different key from SCLoginCheck at the top, with its own
			// handler.
			AddPacketHander(OpDefineEnum.SCWindowsSdkLoginCheck, new SCWindowsSdkLoginCheckHandler());
			// TianTi opcodes run through SCTiantiWorshipPlayer. They mirror several arena opcodes
			// but have separate keys and handlers, so arena handlers are not reused for them.
			AddPacketHander(OpDefineEnum.SCEnterKuafuTianTi, new SCEnterKuafuTianTiHandler());
			AddPacketHander(OpDefineEnum.SCRulesReward, new SCRulesRewardHandler());
			AddPacketHander(OpDefineEnum.SCBuyTiantiAttackNum, new SCBuyTiantiAttackNumHandler());
			AddPacketHander(OpDefineEnum.SCChangeTianTiEnemy, new SCChangeTianTiEnemyHandler());
			AddPacketHander(OpDefineEnum.SCResetTianTiAttackCd, new SCResetTianTiAttackCdHandler());
			AddPacketHander(OpDefineEnum.SCGetTianTiBattleLogs, new SCGetTianTiBattleLogsHandler());
			AddPacketHander(OpDefineEnum.SCTianTiChangeTeam, new SCTianTiChangeTeamHandler());
			AddPacketHander(OpDefineEnum.SCTianTiAttack, new SCTianTiAttackHandler());
			AddPacketHander(OpDefineEnum.SCTianTiResult, new SCTianTiResultHandler());
			AddPacketHander(OpDefineEnum.SCBuyChangeTeam, new SCBuyChangeTeamHandler());
			AddPacketHander(OpDefineEnum.SCTiantiWorshipPlayer, new SCTiantiWorshipPlayerHandler());
			// Kuafu activity and global-battle opcodes run through SCKuafuGlobalBattleMyBet. The
			// notify-enter, enter-scene, ready, start and end replies are separate keys.
			AddPacketHander(OpDefineEnum.SCGetKuafuActivityInfo, new SCGetKuafuActivityInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetKuafuPromotionList, new SCGetKuafuPromotionListHandler());
			AddPacketHander(OpDefineEnum.SCGetKuafuPreviousInfoList, new SCGetKuafuPreviousInfoListHandler());
			AddPacketHander(OpDefineEnum.SCGetKuafuPreviousAgainstInfo, new SCGetKuafuPreviousAgainstInfoHandler());
			AddPacketHander(OpDefineEnum.SCGetKuafuAgainstRecordList, new SCGetKuafuAgainstRecordListHandler());
			AddPacketHander(OpDefineEnum.SCGetKuafuActivityTime, new SCGetKuafuActivityTimeHandler());
			AddPacketHander(OpDefineEnum.SCGetKuafuPlayerDetailInfo, new SCGetKuafuPlayerDetailInfoHandler());
			AddPacketHander(OpDefineEnum.SCKuafuGlobalBattleInfo, new SCKuafuGlobalBattleInfoHandler());
			AddPacketHander(OpDefineEnum.SCKuafuGlobalBattleRoundInfo, new SCKuafuGlobalBattleRoundInfoHandler());
			AddPacketHander(OpDefineEnum.SCKuafuGlobalBattleNotifyEnter, new SCKuafuGlobalBattleNotifyEnterHandler());
			AddPacketHander(OpDefineEnum.SCEnterKuafuGlobalBattleScene, new SCEnterKuafuGlobalBattleSceneHandler());
			AddPacketHander(OpDefineEnum.SCLeaveKuafuGlobalBattleScene, new SCLeaveKuafuGlobalBattleSceneHandler());
			AddPacketHander(OpDefineEnum.SCKuafuGlobalBattleReady, new SCKuafuGlobalBattleReadyHandler());
			AddPacketHander(OpDefineEnum.SCKuafuGlobalBattleStart, new SCKuafuGlobalBattleStartHandler());
			AddPacketHander(OpDefineEnum.SCKuafuGlobalBattleEnd, new SCKuafuGlobalBattleEndHandler());
			AddPacketHander(OpDefineEnum.SCKuafuGlobalBattleChampinInfo, new SCKuafuGlobalBattleChampinInfoHandler());
			AddPacketHander(OpDefineEnum.SCKuafuGlobalBattleBetToPlayer, new SCKuafuGlobalBattleBetToPlayerHandler());
			AddPacketHander(OpDefineEnum.SCKuafuGlobalBattleMyBet, new SCKuafuGlobalBattleMyBetHandler());
			// Help-fight opcodes: equip, unequip, level-up, star, reset info, reset, info change
			// and id list are eight keys with eight handlers.
			AddPacketHander(OpDefineEnum.SCEquipHeroHelpFight, new SCEquipHeroHelpFightHandler());
			AddPacketHander(OpDefineEnum.SCUnEquipHeroHelpFight, new SCUnEquipHeroHelpFightHandler());
			AddPacketHander(OpDefineEnum.SCLevelupHeroHelpFight, new SCLevelupHeroHelpFightHandler());
			AddPacketHander(OpDefineEnum.SCXilianHeroHelpFightStar, new SCXilianHeroHelpFightStarHandler());
			AddPacketHander(OpDefineEnum.SCGetHeroHelpFightResetReturnInfo, new SCGetHeroHelpFightResetReturnInfoHandler());
			AddPacketHander(OpDefineEnum.SCResetHeroHelpFight, new SCResetHeroHelpFightHandler());
			AddPacketHander(OpDefineEnum.SCHelpFightXiaHunPuInfoChange, new SCHelpFightXiaHunPuInfoChangeHandler());
			AddPacketHander(OpDefineEnum.SCGetHeroHelpFightIdList, new SCGetHeroHelpFightIdListHandler());
			// SCArenaSweep is registered after the help-fight entries rather than with the arena
			// block; because no line depends on another, its position only affects the order of
			// the AddPacketHander calls.
			AddPacketHander(OpDefineEnum.SCArenaSweep, new SCArenaSweepHandler());
			// Reached only if none of the calls above threw. Anything AddPacketHander might return
			// is discarded, so true does not report whether any single pair was accepted.
			return true;
		}
	}
}
