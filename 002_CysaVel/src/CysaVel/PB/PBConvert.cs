using UnityEngine;
using ProtoBuf;

namespace CysaVel.PB
{
    /// <summary>
    /// Maps numeric operation codes to Protocol Buffers message types, in both directions. All
    /// members are static and share no state, so calls do not depend on each other.
    /// </summary>
    public class PBConvert
    {
        /// <summary>
        /// Decodes a payload that fills the whole array. A null array throws here, at the Length
        /// read, before any lookup. An unknown opCode returns null rather than throwing.
        /// </summary>
        public static object toObject(int opCode, byte[] objectBytes)
        {
            // Forwards the full range, so for a 12-byte array this is the same as passing start 0
            // and count 12.
            return toObject(opCode, objectBytes, 0, objectBytes.Length);
        }

        /// <summary>
        /// Decodes count bytes of objectBytes, beginning at start, into the message type registered
        /// for opCode. start and count must describe a range inside the array, or the stream
        /// constructor throws before the switch runs. For example, a 100-byte array with start 90
        /// and count 20 throws. A count of 0 is accepted, and the chosen type is then built only
        /// from its default field values, since an empty protobuf payload carries no fields. The
        /// result is null when no case in this method, or in toObject1, matches opCode. Callers
        /// must check for null before casting.
        /// </summary>
        public static object toObject(int opCode, byte[] objectBytes, int start, int count)
        {
            object obj = null;                      //定义要返回的对象
            // The stream wraps the caller's array over the given range and does not copy it. The
            // caller must not change those bytes until decoding returns.
            System.IO.MemoryStream ms = new System.IO.MemoryStream(objectBytes, start, count);      //将二进制数组转换为内存流
            // Every case label across this switch, including the ones after default, must be a
            // distinct constant, or the file does not compile. A code that also appears in the
            // nested switch below is always matched here first, so the nested entry for it is
            // never reached.
            switch (opCode)
            {
                // Both the client-to-server and server-to-client types are registered, so the same
                // table can decode either direction of a message pair.
                case ResponseCodes.CS_LOGIN_TCP: obj = Serializer.Deserialize<CSLoginTcp>(ms); break;
                case ResponseCodes.SC_LOGIN_TCP: obj = Serializer.Deserialize<SCLoginTcp>(ms); break;
                case ResponseCodes.CS_GET_GATEWAY_INFO: obj = Serializer.Deserialize<CSGetGatewayInfo>(ms); break;
                case ResponseCodes.SC_GET_GATEWAY_INFO: obj = Serializer.Deserialize<SCGetGatewayInfo>(ms); break;
                case ResponseCodes.CS_CHECK_VERSION: obj = Serializer.Deserialize<CSCheckVersion>(ms); break;
                case ResponseCodes.SC_CHECK_VERSION: obj = Serializer.Deserialize<SCCheckVersion>(ms); break;
                case ResponseCodes.CS_LOGIN_CHECK: obj = Serializer.Deserialize<CSLoginCheck>(ms); break;
                case ResponseCodes.SC_LOGIN_CHECK: obj = Serializer.Deserialize<SCLoginCheck>(ms); break;
                case ResponseCodes.CS_GET_SERVER_INFOS: obj = Serializer.Deserialize<CSGetServerInfos>(ms); break;
                case ResponseCodes.SC_GET_SERVER_INFOS: obj = Serializer.Deserialize<SCGetServerInfos>(ms); break;
                case ResponseCodes.CS_HEART_BEAT: obj = Serializer.Deserialize<CSHeartBeat>(ms); break;
                case ResponseCodes.SC_HEART_BEAT: obj = Serializer.Deserialize<SCHeartBeat>(ms); break;
                case ResponseCodes.CS_PRE_BEGIN_GAME: obj = Serializer.Deserialize<CSPreBeginGame>(ms); break;
                case ResponseCodes.SC_PRE_BEGIN_GAME: obj = Serializer.Deserialize<SCPreBeginGame>(ms); break;
                case ResponseCodes.CS_BEGIN_GAME: obj = Serializer.Deserialize<CSBeginGame>(ms); break;
                case ResponseCodes.SC_BEGIN_GAME: obj = Serializer.Deserialize<SCBeginGame>(ms); break;
                case ResponseCodes.CS_CONFIG_INFO: obj = Serializer.Deserialize<CSConfigInfo>(ms); break;
                case ResponseCodes.SC_CONFIG_INFO: obj = Serializer.Deserialize<SCConfigInfo>(ms); break;
                case ResponseCodes.CS_GET_PLAYER_INFO: obj = Serializer.Deserialize<CSGetPlayerInfo>(ms); break;
                case ResponseCodes.SC_GET_PLAYER_INFO: obj = Serializer.Deserialize<SCGetPlayerInfo>(ms); break;
                case ResponseCodes.CS_GET_PLAYER_MAIN_GROW_INFO: obj = Serializer.Deserialize<CSGetPlayerMainGrowInfo>(ms); break;
                case ResponseCodes.SC_GET_PLAYER_MAIN_GROW_INFO: obj = Serializer.Deserialize<SCGetPlayerMainGrowInfo>(ms); break;
                case ResponseCodes.CS_GET_PLAYER_OTHER_GROW_INFO: obj = Serializer.Deserialize<CSGetPlayerOtherGrowInfo>(ms); break;
                case ResponseCodes.SC_GET_PLAYER_OTHER_GROW_INFO: obj = Serializer.Deserialize<SCGetPlayerOtherGrowInfo>(ms); break;
                case ResponseCodes.CS_GET_PLAYER_FUBEN_INFO: obj = Serializer.Deserialize<CSGetPlayerFubenInfo>(ms); break;
                case ResponseCodes.SC_GET_PLAYER_FUBEN_INFO: obj = Serializer.Deserialize<SCGetPlayerFubenInfo>(ms); break;
                case ResponseCodes.CS_GET_PLAYER_TASK_INFO: obj = Serializer.Deserialize<CSGetPlayerTaskInfo>(ms); break;
				case ResponseCodes.SC_GET_PLAYER_TASK_INFO: obj = Serializer.Deserialize<SCGetPlayerTaskInfo>(ms); break;
                case ResponseCodes.CS_GUIDE_STEP_CHANGE_BEFORE_LOGIN: obj = Serializer.Deserialize<CSGuideStepChangeBeforeLogin>(ms); break;
                case ResponseCodes.SC_GUIDE_STEP_CHANGE_BEFORE_LOGIN: obj = Serializer.Deserialize<SCGuideStepChangeBeforeLogin>(ms); break;
                case ResponseCodes.CS_GET_TREDEMPTION_INFO: obj = Serializer.Deserialize<CSGetTredemptionInfoMsg>(ms); break;
                case ResponseCodes.SC_GET_TREDEMPTION_INFO: obj = Serializer.Deserialize<SCGetTredemptionInfoMsg>(ms); break;
                case ResponseCodes.CS_TREDEMPTION: obj = Serializer.Deserialize<CSTredemption>(ms); break;
                case ResponseCodes.SC_TREDEMPTION: obj = Serializer.Deserialize<SCTredemption>(ms); break;
                case ResponseCodes.CS_TREDEMPTION_TOTAL: obj = Serializer.Deserialize<CSTredemptionTotal>(ms); break;
                case ResponseCodes.SC_TREDEMPTION_TOTAL: obj = Serializer.Deserialize<SCTredemptionTotal>(ms); break;
                case ResponseCodes.CS_CLIENT_STAGE: obj = Serializer.Deserialize<CSClientStage>(ms); break;
                case ResponseCodes.SC_CLIENT_STAGE: obj = Serializer.Deserialize<SCClientStage>(ms); break;
                case ResponseCodes.CS_EVERYTIME_CONFIG: obj = Serializer.Deserialize<CSEveryTimeConfigInfo>(ms); break;
                case ResponseCodes.SC_EVERYTIME_CONFIG: obj = Serializer.Deserialize<SCEveryTimeConfigInfo>(ms); break;
                case ResponseCodes.CS_MY_TEAM_INFO: obj = Serializer.Deserialize<CSMyTeamInfo>(ms); break;
                case ResponseCodes.SC_MY_TEAM_INFO: obj = Serializer.Deserialize<SCMyTeamInfo>(ms); break;
                case ResponseCodes.CS_SHOW_SOME_TEAMS: obj = Serializer.Deserialize<CSShowSomeTeams>(ms); break;
                case ResponseCodes.SC_SHOW_SOME_TEAMS: obj = Serializer.Deserialize<SCShowSomeTeams>(ms); break;
                case ResponseCodes.CS_CREATE_TEAM: obj = Serializer.Deserialize<CSCreateTeam>(ms); break;
                case ResponseCodes.CS_JOIN_RANDOM_TEAM: obj = Serializer.Deserialize<CSJoinRandomTeam>(ms); break;
                case ResponseCodes.CS_JOIN_CHOSEN_TEAM: obj = Serializer.Deserialize<CSJoinChosenTeam>(ms); break;
                case ResponseCodes.CS_FILL_OFFLINE_PLAYER: obj = Serializer.Deserialize<CSFillOfflinePlayer>(ms); break;
                case ResponseCodes.CS_LEAVE_TEAM: obj = Serializer.Deserialize<CSLeaveTeam>(ms); break;
                case ResponseCodes.CS_KICKOUT: obj = Serializer.Deserialize<CSKickOut>(ms); break;
                case ResponseCodes.CS_INVITABLE_TEAM_PLAYERS: obj = Serializer.Deserialize<CSInvitableTeamPlayers>(ms); break;
                case ResponseCodes.SC_INVITABLE_TEAM_PLAYERS: obj = Serializer.Deserialize<SCInvitableTeamPlayers>(ms); break;
                case ResponseCodes.CS_INVITE_TEAM: obj = Serializer.Deserialize<CSInviteTeam>(ms); break;
                case ResponseCodes.CS_CAPTAIN_TRY_BEGIN: obj = Serializer.Deserialize<CSCaptainTryBegin>(ms); break;
                case ResponseCodes.SC_CAPTAIN_TRY_BEGIN: obj = Serializer.Deserialize<SCCaptainTryBegin>(ms); break;
                case ResponseCodes.SC_TEAM_INVITATION: obj = Serializer.Deserialize<SCTeamInvitation>(ms); break;
                case ResponseCodes.CS_REFUSE_INVITATION: obj = Serializer.Deserialize<CSRefuseInvitation>(ms); break;
                case ResponseCodes.SC_INVITATION_REFUSED: obj = Serializer.Deserialize<SCInvitationRefused>(ms); break;
                case ResponseCodes.CS_HAVE_TEAM_FUBEN_REWARDS_TIMES: obj = Serializer.Deserialize<CSHaveTeamFubenRewardsTimes>(ms); break;
                case ResponseCodes.SC_HAVE_TEAM_FUBEN_REWARDS_TIMES: obj = Serializer.Deserialize<SCHaveTeamFubenRewardsTimes>(ms); break;
                case ResponseCodes.CS_BUY_TEAM_FUBEN_REWARD_TIMES: obj = Serializer.Deserialize<CSBuyTeamFubenRewardTimes>(ms); break;
                case ResponseCodes.SC_BUY_TEAM_FUBEN_REWARD_TIMES: obj = Serializer.Deserialize<SCBuyTeamFubenRewardTimes>(ms); break;
                case ResponseCodes.CS_BUY_TEAM_OFFLINE_LOADING_TIMES: obj = Serializer.Deserialize<CSBuyTeamOfflineLoadingTimes>(ms); break;
                case ResponseCodes.SC_BUY_TEAM_OFFLINE_LOADING_TIMES: obj = Serializer.Deserialize<SCBuyTeamOfflineLoadingTimes>(ms); break;
                case ResponseCodes.CS_TEAM_FUBEN_BEGIN: obj = Serializer.Deserialize<CSTeamFubenBegin>(ms); break;
                case ResponseCodes.SC_TEAM_FUBEN_BEGIN: obj = Serializer.Deserialize<SCTeamFubenBegin>(ms); break;
                case ResponseCodes.SC_LEAVE_TEAM: obj = Serializer.Deserialize<SCLeaveTeam>(ms); break;
                case ResponseCodes.SC_TEAM_PLAYER_OPERATE: obj = Serializer.Deserialize<SCTeamPlayerOperate>(ms); break;
                case ResponseCodes.SC_END_TEAM_FUBEN_BATTLE: obj = Serializer.Deserialize<SCEndTeamFubenBattle>(ms); break;
                case ResponseCodes.CS_LEAVE_TEAM_FUBEN: obj = Serializer.Deserialize<CSLeaveTeamFuben>(ms); break;
                case ResponseCodes.SC_LEAVE_TEAM_FUBEN: obj = Serializer.Deserialize<SCLeaveTeamFuben>(ms); break;
                case ResponseCodes.CS_URGE_TEAM_FUBEN_START: obj = Serializer.Deserialize<CSUrgeTeamFubenStart>(ms); break;
                case ResponseCodes.SC_URGE_TEAM_FUBEN_START: obj = Serializer.Deserialize<SCUrgeTeamFubenStart>(ms); break;
                case ResponseCodes.CS_TEAM_FUBEN_TIMES_INFO: obj = Serializer.Deserialize<CSTeamFubenTimesInfo>(ms);break;
                case ResponseCodes.SC_TEAM_FUBEN_TIMES_INFO: obj = Serializer.Deserialize<SCTeamFubenTimesInfo>(ms);break;
                case ResponseCodes.CS_RETURN_TEAM_ROOM: obj = Serializer.Deserialize<CSReturnTeamRoom>(ms); break;
                case ResponseCodes.SC_OBSTACLE_STATE_CHANGE: obj = Serializer.Deserialize<SCObstacleStateChange>(ms); break;
                case ResponseCodes.SC_TEAM_FUBEN_WAVE_INFO: obj = Serializer.Deserialize<SCTeamFubenWaveInfo>(ms); break;
                case ResponseCodes.SC_OTHER_LEAVE_TEAM_FUBEN: obj = Serializer.Deserialize<SCOtherLeaveTeamFuben>(ms); break;
                case ResponseCodes.CS_TEAM_FUBEN_REBORN: obj = Serializer.Deserialize<CSTeamFubenReborn>(ms); break;   
                case ResponseCodes.CS_CHOOSE_COUNTRY: obj = Serializer.Deserialize<CSChooseCountry>(ms); break;
                case ResponseCodes.SC_CHOOSE_COUNTRY: obj = Serializer.Deserialize<SCChooseCountry>(ms); break;
                case ResponseCodes.CS_MY_COUNTRY_STATE: obj = Serializer.Deserialize<CSMyCountryState>(ms); break;
                case ResponseCodes.SC_MY_COUNTRY_STATE: obj = Serializer.Deserialize<SCMyCountryState>(ms); break;
                case ResponseCodes.CS_GET_KING_CADIDATE_INFO: obj = Serializer.Deserialize<CSGetKingCadidateInfo>(ms); break;
                case ResponseCodes.SC_GET_KING_CADIDATE_INFO: obj = Serializer.Deserialize<SCGetKingCadidateInfo>(ms); break;
                case ResponseCodes.CS_CANDIDATE_APPLY: obj = Serializer.Deserialize<CSCandidateApply>(ms); break;
                case ResponseCodes.SC_CANDIDATE_APPLY: obj = Serializer.Deserialize<SCCandidateApply>(ms); break;
                case ResponseCodes.CS_VOTE_KING: obj = Serializer.Deserialize<CSVoteKing>(ms); break;
                case ResponseCodes.SC_VOTE_KING: obj = Serializer.Deserialize<SCVoteKing>(ms); break;
                case ResponseCodes.CS_GET_CAN_APPOINT_OFFICIALS: obj = Serializer.Deserialize<CSGetCanAppointOfficials>(ms); break;
                case ResponseCodes.SC_GET_CAN_APPOINT_OFFICIALS: obj = Serializer.Deserialize<SCGetCanAppointOfficials>(ms); break;
                case ResponseCodes.CS_APPOINT_OR_DISMISS_OFFICIALS: obj = Serializer.Deserialize<CSAppointOrDismissOfficials>(ms); break;
                case ResponseCodes.SC_APPOINT_OR_DISMISS_OFFICIALS: obj = Serializer.Deserialize<SCAppointOrDismissOfficials>(ms); break;
                case ResponseCodes.CS_WRITE_HUANGBANG: obj = Serializer.Deserialize<CSWriteHuangbang>(ms); break;
                case ResponseCodes.SC_WRITE_HUANGBANG: obj = Serializer.Deserialize<SCWriteHuangbang>(ms); break;
                case ResponseCodes.CS_WRITE_GUANBANG: obj = Serializer.Deserialize<CSWriteGuanbang>(ms); break;
                case ResponseCodes.SC_WRITE_GUANBANG: obj = Serializer.Deserialize<SCWriteGuanbang>(ms); break;
                case ResponseCodes.CS_GET_COUNTRY_HISTORY: obj = Serializer.Deserialize<CSGetCountryHistory>(ms); break;
                case ResponseCodes.SC_GET_COUNTRY_HISTORY: obj = Serializer.Deserialize<SCGetCountryHistory>(ms); break;
                case ResponseCodes.CS_CHOOSE_COUNTRY_BY_SYSTEM: obj = Serializer.Deserialize<CSChooseCountryBySystem>(ms); break;
                case ResponseCodes.SC_CHOOSE_COUNTRY_BY_SYSTEM: obj = Serializer.Deserialize<SCChooseCountryBySystem>(ms); break;
                case ResponseCodes.CS_HUANG_EN_HAO_DANG: obj = Serializer.Deserialize<CSHuangEnHaoDang>(ms); break;
                case ResponseCodes.SC_HUANG_EN_HAO_DANG: obj = Serializer.Deserialize<SCHuangEnHaoDang>(ms); break;
                case ResponseCodes.CS_BEIZHAN_TUNLIANG: obj = Serializer.Deserialize<CSBeiZhanTunLiang>(ms); break;
                case ResponseCodes.SC_BEIZHAN_TUNLIANG: obj = Serializer.Deserialize<SCBeiZhanTunLiang>(ms); break;
                case ResponseCodes.CS_SEARCH_COUNTRY_CADIDATE_PLAYER: obj = Serializer.Deserialize<CSSearchCountryCadidatePlayer>(ms); break;
                case ResponseCodes.SC_SEARCH_COUNTRY_CADIDATE_PLAYER: obj = Serializer.Deserialize<SCSearchCountryCadidatePlayer>(ms); break;
                case ResponseCodes.CS_GET_MIGRATE_COST: obj = Serializer.Deserialize<CSGetMigrateCost>(ms); break;
                case ResponseCodes.SC_GET_MIGRATE_COST: obj = Serializer.Deserialize<SCGetMigrateCost>(ms); break;
                case ResponseCodes.CS_MIGRATE_COUNTRY: obj = Serializer.Deserialize<CSMigrateCountry>(ms); break;
                case ResponseCodes.SC_MIGRATE_COUNTRY: obj = Serializer.Deserialize<SCMigrateCountry>(ms); break;
                case ResponseCodes.CS_ENTEr_COUNTRY_WAR: obj = Serializer.Deserialize<CSEnterCountryWar>(ms); break;
                case ResponseCodes.SC_ENTEr_COUNTRY_WAR: obj = Serializer.Deserialize<SCEnterCountryWar>(ms); break;
                case ResponseCodes.CS_CHECK_ENTEr_COUNTRY_WAR: obj = Serializer.Deserialize<CSCheckEnterCountryWar>(ms); break;
                case ResponseCodes.SC_CHECK_ENTEr_COUNTRY_WAR: obj = Serializer.Deserialize<SCCheckEnterCountryWar>(ms); break;
                case ResponseCodes.SC_WAR_SMALLMAP_INFO: obj = Serializer.Deserialize<SCWarSmallMapInfo>(ms); break;
                case ResponseCodes.SC_WAR_FLAG_INFO: obj = Serializer.Deserialize<SCWarFlagInfo>(ms); break;
                case ResponseCodes.CS_WAR_FIX_WEAPON: obj = Serializer.Deserialize<CSWarFixWeapon>(ms); break;
                case ResponseCodes.SC_WAR_FIX_WEAPON: obj = Serializer.Deserialize<SCWarFixWeapon>(ms); break;
                case ResponseCodes.CS_WAR_USE_WEAPON: obj = Serializer.Deserialize<CSWarUseWeapon>(ms); break;
                case ResponseCodes.SC_WAR_USE_WEAPON: obj = Serializer.Deserialize<SCWarUseWeapon>(ms); break;
                case ResponseCodes.CS_WAR_GUANYUAN_SKILL_OPERATION: obj = Serializer.Deserialize<CSWarGuanYuanSkillOperation>(ms); break;
                case ResponseCodes.SC_WAR_GUANYUAN_SKILL_OPERATION: obj = Serializer.Deserialize<SCWarGuanYuanSkillOperation>(ms); break;
                case ResponseCodes.SC_WAR_GUANYUAN_SKILL_BROADCAST: obj = Serializer.Deserialize<SCWarGuanYuanSkillBroadcast>(ms); break;
                case ResponseCodes.SC_WAR_END_RESULT_PANEL: obj = Serializer.Deserialize<SCWarEndResultPanel>(ms); break;
                case ResponseCodes.CS_WAR_SITUATION: obj = Serializer.Deserialize<CSWarSituation>(ms); break;
                case ResponseCodes.SC_WAR_SITUATION: obj = Serializer.Deserialize<SCWarSituation>(ms); break;
                case ResponseCodes.SC_WAR_PLAYER_SITUATION: obj = Serializer.Deserialize<SCWarPlayerSituation>(ms); break;
                case ResponseCodes.CS_COUNTYR_WAR_INFO: obj = Serializer.Deserialize<CSCountryWarInfo>(ms); break;
                case ResponseCodes.SC_COUNTYR_WAR_INFO: obj = Serializer.Deserialize<SCCountryWarInfo>(ms); break;
                case ResponseCodes.CS_GET_COUNTRY_WAR_DAILY_REWARD: obj = Serializer.Deserialize<CSGetCountryWarDailyReward>(ms); break;
                case ResponseCodes.SC_GET_COUNTRY_WAR_DAILY_REWARD: obj = Serializer.Deserialize<SCGetCountryWarDailyReward>(ms); break;
                case ResponseCodes.CS_LEAVE_COUNTRY_WAR: obj = Serializer.Deserialize<CSLeaveCountryWar>(ms); break;
                case ResponseCodes.SC_LEAVE_COUNTRY_WAR: obj = Serializer.Deserialize<SCLeaveCountryWar>(ms); break;
                case ResponseCodes.CS_COUNTRY_WAR_PLAYER_REBORN: obj = Serializer.Deserialize<CSCountryWarPlayerReborn>(ms); break;
                case ResponseCodes.SC_COUNTRY_WAR_PLAYER_REBORN: obj = Serializer.Deserialize<SCCountryWarPlayerReborn>(ms); break;
                case ResponseCodes.SC_COUNTRY_WAR_PLAYER_OPERATE: obj = Serializer.Deserialize<SCCountryWarPlayerOperate>(ms); break;
                case ResponseCodes.CS_GET_COUTNRY_WAR_RESULT_RANK: obj = Serializer.Deserialize<CSGetCountryWarResultRank>(ms); break;
                case ResponseCodes.SC_GET_COUTNRY_WAR_RESULT_RANK: obj = Serializer.Deserialize<SCGetCountryWarResultRank>(ms); break;
                case ResponseCodes.CS_COUNTRY_WAR_KING_COMMAND: obj = Serializer.Deserialize<CSCountryWarKingCommand>(ms); break;
                case ResponseCodes.SC_COUNTRY_WAR_KING_COMMAND: obj = Serializer.Deserialize<SCCountryWarKingCommand>(ms); break;

                // From here, bare numeric literals are used instead of named constants. They still
                // share the label space of this switch, so a ResponseCodes constant with the same
                // value would be a compile error.
                case 40001: obj = Serializer.Deserialize<CSEnterScene>(ms); break;
                case 40002: obj = Serializer.Deserialize<SCEnterScene>(ms); break;
                case 40003: obj = Serializer.Deserialize<CSSceneMoveOperate>(ms); break;
                case 40004: obj = Serializer.Deserialize<CSSceneStayOperate>(ms); break;
                case 40005: obj = Serializer.Deserialize<SCScenePlayerOperate>(ms); break;
                case 40006: obj = Serializer.Deserialize<CSLeaveScene>(ms); break;
                case 40007: obj = Serializer.Deserialize<SCLeaveScene>(ms); break;
                case 40008: obj = Serializer.Deserialize<CSSceneAttackOperate>(ms); break;
                case 40009: obj = Serializer.Deserialize<CSScenePlayerHeroStartSkillOperation>(ms); break;
                case 40010: obj = Serializer.Deserialize<SCAttributeEventData>(ms); break;
                case 40011: obj = Serializer.Deserialize<CSPing>(ms); break;
                case 40012: obj = Serializer.Deserialize<SCPing>(ms); break;
                case 40013: obj = Serializer.Deserialize<CSQueryLinesInfo>(ms); break;
                case 40014: obj = Serializer.Deserialize<SCQueryLinesInfo>(ms); break;
                case 40015: obj = Serializer.Deserialize<CSChangeLine>(ms); break;
                case 40016: obj = Serializer.Deserialize<SCChangeLine>(ms); break;
                case 40017: obj = Serializer.Deserialize<CSScenePlayerRequestReborn>(ms); break;
                case 40018: obj = Serializer.Deserialize<SCScenePlayerInfo>(ms); break;
                case 40019: obj = Serializer.Deserialize<SCScenePlayerRequestReborn>(ms); break;
                case 40020: obj = Serializer.Deserialize<CSSceneRideHorseOperate>(ms); break;
                case 40021: obj = Serializer.Deserialize<CSRefreshScenePlayerData>(ms); break;
                case 40022: obj = Serializer.Deserialize<SCRefreshScenePlayerData>(ms); break;
                case 40023: obj = Serializer.Deserialize<CSGetScenePlayerInfo>(ms); break;
                case 40024: obj = Serializer.Deserialize<SCGetScenePlayerInfo>(ms); break;
                case 40025: obj = Serializer.Deserialize<SCPlayerSkillOperateFail>(ms); break;
                case 40026: obj = Serializer.Deserialize<SCPlayerSkillInterrupt>(ms); break;
                case 40027: obj = Serializer.Deserialize<CSAppEnterBackground>(ms); break;
                case 40028: obj = Serializer.Deserialize<CSAppEnterForeground>(ms); break;
                case 40029: obj = Serializer.Deserialize<CSSceneMoveTarget>(ms); break;

				// Codes that match none of the labels above go to a second switch. If that switch
				// does not match either, they go to toObject1. Keeping the tables in stages limits
				// the size of each switch. It also means the lookup order is: this outer switch,
				// then the nested one, then toObject1.
				default:
					// This switch sees only codes that the outer switch did not match, so a code
					// listed both here and above always decodes as the outer type.
					switch (opCode)
                	{
                		// The *_MSG codes and the plain SC_* codes below are separate codes mapped
                		// to separate types. Moving an entry between these two groups changes
                		// which type a payload becomes.
                		case ResponseCodes.SC_ITEM_CHANGE_MSG: obj = Serializer.Deserialize<ItemChangeMessage>(ms); break;
                		case ResponseCodes.SC_POWER_CHANGE_MSG: obj = Serializer.Deserialize<PowerChangeMessage>(ms); break;
                		case ResponseCodes.SC_RIDE_CHANGE_MSG: obj = Serializer.Deserialize<RideCustumeChangeMessage>(ms); break;
                		case ResponseCodes.SC_HERO_FIGHT_POWER_CHANGE_MSG: obj = Serializer.Deserialize<HeroFightPowerChangeMessage>(ms); break;
                		case ResponseCodes.SC_WORLD_ANNUNCIATE: obj = Serializer.Deserialize<SCWorldAnnunciate>(ms); break;
						case ResponseCodes.SC_ITEM_CHANGE: obj = Serializer.Deserialize<SCItemChangeMessage >(ms); break;
                		case ResponseCodes.SC_POWER_CHANGE: obj = Serializer.Deserialize<SCPowerChangeMessage >(ms); break;
                		case ResponseCodes.SC_RIDE_CHANGE: obj = Serializer.Deserialize<SCRideCustumeChangeMessage >(ms); break;
                		case ResponseCodes.SC_HERO_FIGHT_POWER_CHANGE: obj = Serializer.Deserialize<SCHeroFightPowerChangeMessage >(ms); break;
                		case ResponseCodes.CS_GET_PLAYER_DETAIL_INFO: obj = Serializer.Deserialize<CSGetPlayerDetailInfoMessage >(ms); break;
                		case ResponseCodes.SC_GET_PLAYER_DETAIL_INFO: obj = Serializer.Deserialize<SCGetPlayerDetailInfoMessage >(ms); break;
                		case ResponseCodes.CS_STANDING_REBORN_PANEL: obj = Serializer.Deserialize<CSStandingRebornPanelMessage >(ms); break;
                		case ResponseCodes.SC_STANDING_REBORN_PANEL: obj = Serializer.Deserialize<SCStandingRebornPanelMessage >(ms); break;
                		case ResponseCodes.CS_HTTP_NOTICE_SOCKET: obj = Serializer.Deserialize<CSHttpNoticeSocketMessage >(ms); break;
                		case ResponseCodes.SC_HTTP_NOTICE_SOCKET: obj = Serializer.Deserialize<SCHttpNoticeSocketMessage >(ms); break;
                		case ResponseCodes.SC_VIP_CHANGE: obj = Serializer.Deserialize<SCVipChangeMessage >(ms); break;
                		case ResponseCodes.SC_ACTIVTY_RED_TIP_UPDATE: obj = Serializer.Deserialize<SCActivtyRedTipUpdate >(ms); break;
                		case ResponseCodes.CS_REFRESH_ECONOMY: obj = Serializer.Deserialize<CSRefreshEconomy >(ms); break;
                		case ResponseCodes.CS_FACEBOOK_INVITE: obj = Serializer.Deserialize<CSFacebookInvite >(ms); break;
                		case ResponseCodes.SC_FACEBOOK_INVITE: obj = Serializer.Deserialize<SCFacebookInvite >(ms); break;
                		case ResponseCodes.CS_SHARE: obj = Serializer.Deserialize<CSShare >(ms); break;
                		case ResponseCodes.SC_SHARE: obj = Serializer.Deserialize<SCShare >(ms); break;

                        // Numeric blocks are grouped by hundreds: 501xx, 502xx, 503xx, 505xx and
                        // so on. Within each block, odd codes are client requests and even codes
                        // are the server replies that follow them. In 50101/50102, for example,
                        // the request is CSInitArenaTeam and the reply is SCInitArenaTeam.
                        case 50101: obj = Serializer.Deserialize<CSInitArenaTeam>(ms); break;
                        case 50102: obj = Serializer.Deserialize<SCInitArenaTeam>(ms); break;
                        case 50103: obj = Serializer.Deserialize<CSEnterArena>(ms); break;
                        case 50104: obj = Serializer.Deserialize<SCEnterArena>(ms); break;
                        case 50105: obj = Serializer.Deserialize<CSChangeArenaEnemy>(ms); break;
                        case 50106: obj = Serializer.Deserialize<SCChangeArenaEnemy>(ms); break;
                        case 50107: obj = Serializer.Deserialize<CSBuyArenaAttackNum>(ms); break;
                        case 50108: obj = Serializer.Deserialize<SCBuyArenaAttackNum>(ms); break;
                        case 50109: obj = Serializer.Deserialize<CSResetArenaAttackCd>(ms); break;
                        case 50110: obj = Serializer.Deserialize<SCResetArenaAttackCd>(ms); break;
                        case 50111: obj = Serializer.Deserialize<CSWriteArenaSlogan>(ms); break;
                        case 50112: obj = Serializer.Deserialize<SCWriteArenaSlogan>(ms); break;
                        case 50113: obj = Serializer.Deserialize<CSArenaWorshipPlayer>(ms); break;
                        case 50114: obj = Serializer.Deserialize<SCArenaWorshipPlayer>(ms); break;
                        case 50115: obj = Serializer.Deserialize<CSArenaWorshipOneKey>(ms); break;
                        case 50116: obj = Serializer.Deserialize<SCArenaWorshipOneKey>(ms); break;
                        case 50117: obj = Serializer.Deserialize<CSGetArenaTopRankRewardsInfo>(ms); break;
                        case 50118: obj = Serializer.Deserialize<SCGetArenaTopRankRewardsInfo>(ms); break;
                        case 50119: obj = Serializer.Deserialize<CSReceiveArenaTopRankReward>(ms); break;
                        case 50120: obj = Serializer.Deserialize<SCReceiveArenaTopRankReward>(ms); break;
                        case 50121: obj = Serializer.Deserialize<CSGetArenaPointRewardsInfo>(ms); break;
                        case 50122: obj = Serializer.Deserialize<SCGetArenaPointRewardsInfo>(ms); break;
                        case 50123: obj = Serializer.Deserialize<CSReceiveArenaPointReward>(ms); break;
                        case 50124: obj = Serializer.Deserialize<SCReceiveArenaPointReward>(ms); break;
                        case 50125: obj = Serializer.Deserialize<CSGetArenaBattleLogs>(ms); break;
                        case 50126: obj = Serializer.Deserialize<SCGetArenaBattleLogs>(ms); break;
                        case 50127: obj = Serializer.Deserialize<CSArenaChangeTeam>(ms); break;
                        case 50128: obj = Serializer.Deserialize<SCArenaChangeTeam>(ms); break;
                        case 50129: obj = Serializer.Deserialize<CSArenaAttack>(ms); break;
                        case 50130: obj = Serializer.Deserialize<SCArenaAttack>(ms); break;
                        case 50131: obj = Serializer.Deserialize<CSArenaResult>(ms); break;
                        case 50132: obj = Serializer.Deserialize<SCArenaResult>(ms); break;
                        case 50133: obj = Serializer.Deserialize<CSLookArenaPlayerInfo>(ms); break;
                        case 50134: obj = Serializer.Deserialize<SCLookArenaPlayerInfo>(ms); break;
                        case 50135: obj = Serializer.Deserialize<CSChangeCaptainHeroId>(ms); break;
                        case 50136: obj = Serializer.Deserialize<SCChangeCaptainHeroId>(ms); break;
                        case 50137: obj = Serializer.Deserialize<CSUseHpRecoverItem>(ms); break;
                        case 50138: obj = Serializer.Deserialize<SCUseHpRecoverItem>(ms); break;
                        case 50139: obj = Serializer.Deserialize<CSArenaRecordPlay>(ms); break;
                        case 50140: obj = Serializer.Deserialize<SCArenaRecordPlay>(ms); break;

                        case 50201: obj = Serializer.Deserialize<CSBreakThroughGetState>(ms); break;
                        case 50202: obj = Serializer.Deserialize<SCBreakThroughGetState>(ms); break;
                        case 50203: obj = Serializer.Deserialize<CSBreakThroughGetPlayerEnemyLevel>(ms); break;
                        case 50204: obj = Serializer.Deserialize<SCBreakThroughGetPlayerEnemyLevel>(ms); break;
                        case 50205: obj = Serializer.Deserialize<CSBreakThroughGetMonsterLevel>(ms); break;
                        case 50206: obj = Serializer.Deserialize<SCBreakThroughGetMonsterLevel>(ms); break;
                        case 50207: obj = Serializer.Deserialize<CSBreakThroughGetBuffLevel>(ms); break;
                        case 50208: obj = Serializer.Deserialize<SCBreakThroughGetBuffLevel>(ms); break;
                        case 50209: obj = Serializer.Deserialize<CSBreakThroughGetRewardLevel>(ms); break;
                        case 50210: obj = Serializer.Deserialize<SCBreakThroughGetRewardLevel>(ms); break;
                        case 50211: obj = Serializer.Deserialize<CSBreakThroughBreakPlayerEnemyLevel>(ms); break;
                        case 50212: obj = Serializer.Deserialize<SCBreakThroughBreakPlayerEnemyLevel>(ms); break;
                        case 50213: obj = Serializer.Deserialize<CSBreakThroughBreakPlayerEnemyLevelResult>(ms); break;
                        case 50214: obj = Serializer.Deserialize<SCBreakThroughBreakPlayerEnemyLevelResult>(ms); break;
                        case 50215: obj = Serializer.Deserialize<CSBreakThroughBreakMonsterLevel>(ms); break;
                        case 50216: obj = Serializer.Deserialize<SCBreakThroughBreakMonsterLevel>(ms); break;
                        case 50217: obj = Serializer.Deserialize<CSBreakThroughBreakMonsterLevelResult>(ms); break;
                        case 50218: obj = Serializer.Deserialize<SCBreakThroughBreakMonsterLevelResult>(ms); break;
                        case 50219: obj = Serializer.Deserialize<CSBreakThroughBuyBuff>(ms); break;
                        case 50220: obj = Serializer.Deserialize<SCBreakThroughBuyBuff>(ms); break;
                        case 50221: obj = Serializer.Deserialize<CSBreakThroughOpenExtraReward>(ms); break;
                        case 50222: obj = Serializer.Deserialize<SCBreakThroughOpenExtraReward>(ms); break;
                        case 50223: obj = Serializer.Deserialize<CSBreakThroughEndCurLevel>(ms); break;
                        case 50224: obj = Serializer.Deserialize<SCBreakThroughEndCurLevel>(ms); break;
                        case 50225: obj = Serializer.Deserialize<CSBreakThroughGetPointRewardsInfo>(ms); break;
                        case 50226: obj = Serializer.Deserialize<SCBreakThroughGetPointRewardsInfo>(ms); break;
                        case 50227: obj = Serializer.Deserialize<CSBreakThroughReceivePointReward>(ms); break;
                        case 50228: obj = Serializer.Deserialize<SCBreakThroughReceivePointReward>(ms); break;
                        case 50229: obj = Serializer.Deserialize<CSBreakThroughSweep>(ms); break;
                        case 50230: obj = Serializer.Deserialize<SCBreakThroughSweep>(ms); break;
                        case 50231: obj = Serializer.Deserialize<CSBreakThroughSweepState>(ms); break;
                        case 50232: obj = Serializer.Deserialize<SCBreakThroughSweepState>(ms); break;
                        case 50233: obj = Serializer.Deserialize<CSBreakThroughSweepNextStep>(ms); break;
                        case 50234: obj = Serializer.Deserialize<SCBreakThroughSweepNextStep>(ms); break;
                        case 50235: obj = Serializer.Deserialize<CSBreakThroughChangeTeam>(ms); break;
                        case 50236: obj = Serializer.Deserialize<SCBreakThroughChangeTeam>(ms); break;
                        case 50237: obj = Serializer.Deserialize<CSGetMyBreakThroughRankInfo>(ms); break;
                        case 50238: obj = Serializer.Deserialize<SCGetMyBreakThroughRankInfo>(ms); break;

                        case 50301: obj = Serializer.Deserialize<CSEquipLevelUp>(ms); break;
                        case 50302: obj = Serializer.Deserialize<SCEquipLevelUp>(ms); break;
                        case 50303: obj = Serializer.Deserialize<CSEquipBatchLevelUp>(ms); break;
                        case 50304: obj = Serializer.Deserialize<SCEquipBatchLevelUp>(ms); break;
                        case 50305: obj = Serializer.Deserialize<CSEquipBreak>(ms); break;
                        case 50306: obj = Serializer.Deserialize<SCEquipBreak>(ms); break;
                        case 50307: obj = Serializer.Deserialize<CSEquipStarUp>(ms); break;
                        case 50308: obj = Serializer.Deserialize<SCEquipStarUp>(ms); break;
                        case 50309: obj = Serializer.Deserialize<CSEquipStarDown>(ms); break;
                        case 50310: obj = Serializer.Deserialize<SCEquipStarDown>(ms); break;

                        case 50501: obj = Serializer.Deserialize<CSUpgradeHeroQuality>(ms); break;
                        case 50502: obj = Serializer.Deserialize<SCUpgradeHeroQuality>(ms); break;
                        case 50503: obj = Serializer.Deserialize<CSUpgradeHeroStar>(ms); break;
                        case 50504: obj = Serializer.Deserialize<SCUpgradeHeroStar>(ms); break;
                        case 50505: obj = Serializer.Deserialize<CSSummonHero>(ms); break;
                        case 50506: obj = Serializer.Deserialize<SCSummonHero>(ms); break;
                        case 50507: obj = Serializer.Deserialize<CSUseExpGoodsToHeros>(ms); break;
                        case 50508: obj = Serializer.Deserialize<SCUseExpGoodsToHeros>(ms); break;
                        case 50509: obj = Serializer.Deserialize<CSGiveHeroExpGoodses>(ms); break;
                        case 50510: obj = Serializer.Deserialize<SCGiveHeroExpGoodses>(ms); break;
                        case 50511: obj = Serializer.Deserialize<CSGetOneMoreBoxReward>(ms); break;
                        case 50512: obj = Serializer.Deserialize<SCGetOneMoreBoxReward>(ms); break;
                        case 50513: obj = Serializer.Deserialize<CSUseGoldFinger>(ms); break;
                        case 50514: obj = Serializer.Deserialize<SCUseGoldFinger>(ms); break;
                        case 50515: obj = Serializer.Deserialize<CSUseGoldFingerTenTime>(ms); break;
                        case 50516: obj = Serializer.Deserialize<SCUseGoldFingerTenTime>(ms); break;
                        case 50517: obj = Serializer.Deserialize<CSGetBuyGoldInfo>(ms); break;
                        case 50518: obj = Serializer.Deserialize<SCGetBuyGoldInfo>(ms); break;
                        case 50519: obj = Serializer.Deserialize<CSActiveBranchStar>(ms); break;
                        case 50520: obj = Serializer.Deserialize<SCActiveBranchStar>(ms); break;
                        // The 505xx block ends on an odd request code that has no paired reply
                        // registered in this block.
                        case 50521: obj = Serializer.Deserialize<CSHeroLevelUpOnekey>(ms); break;

                        case 50601: obj = Serializer.Deserialize<CSGetGambleList>(ms); break;
                        case 50602: obj = Serializer.Deserialize<SCGetGambleList>(ms); break;
                        case 50603: obj = Serializer.Deserialize<CSPlayGamble>(ms); break;
                        case 50604: obj = Serializer.Deserialize<SCPlayGamble>(ms); break;

                        case 50701: obj = Serializer.Deserialize<CSBeginFubenBattle>(ms); break;
                        case 50702: obj = Serializer.Deserialize<SCBeginFubenBattle>(ms); break;
                        case 50703: obj = Serializer.Deserialize<CSEndFubenBattle>(ms); break;
                        case 50704: obj = Serializer.Deserialize<SCEndFubenBattle>(ms); break;
                        case 50705: obj = Serializer.Deserialize<CSJumpFuben>(ms); break;
                        case 50706: obj = Serializer.Deserialize<SCJumpFuben>(ms); break;
                        case 50707: obj = Serializer.Deserialize<CSResetEliteFubenTimes>(ms); break;
                        case 50708: obj = Serializer.Deserialize<SCResetEliteFubenTimes>(ms); break;
                        case 50709: obj = Serializer.Deserialize<CSGetChapterBoxReward>(ms); break;
                        case 50710: obj = Serializer.Deserialize<SCGetChapterBoxReward>(ms); break;
                        case 50711: obj = Serializer.Deserialize<CSAskShopItemList>(ms); break;
                        case 50712: obj = Serializer.Deserialize<SCAskShopItemList>(ms); break;
                        case 50713: obj = Serializer.Deserialize<CSRefreshShop>(ms); break;
                        case 50714: obj = Serializer.Deserialize<SCRefreshShop>(ms); break;
                        case 50715: obj = Serializer.Deserialize<CSBuyItemInShop>(ms); break;
                        case 50716: obj = Serializer.Deserialize<SCBuyItemInShop>(ms); break;
                        case 50717: obj = Serializer.Deserialize<CSOpenVipShop>(ms); break;
                        case 50718: obj = Serializer.Deserialize<SCOpenVipShop>(ms); break;
                        case 50719: obj = Serializer.Deserialize<CSBuyVipShop>(ms); break;
                        case 50720: obj = Serializer.Deserialize<SCBuyVipShop>(ms); break;
                        case 50721: obj = Serializer.Deserialize<CSBuyFlower>(ms); break;
                        case 50722: obj = Serializer.Deserialize<SCBuyFlower>(ms); break;
                        case 50723: obj = Serializer.Deserialize<CSChangePveTeam>(ms); break;
                        case 50724: obj = Serializer.Deserialize<SCChangePveTeam>(ms); break;
                        case 50725: obj = Serializer.Deserialize<CSRefreshFubenInfo>(ms); break;
                        case 50726: obj = Serializer.Deserialize<SCRefreshFubenInfo>(ms); break;
                        case 50727: obj = Serializer.Deserialize<CSAskVipShopItemList>(ms); break;
                        case 50728: obj = Serializer.Deserialize<SCAskVipShopItemList>(ms); break;
                        case 50729: obj = Serializer.Deserialize<CSResetMysteryShop>(ms); break;
                        case 50730: obj = Serializer.Deserialize<SCResetMysteryShop>(ms); break;

                        case 50801: obj = Serializer.Deserialize<CSOpenFriendPage>(ms); break;
                        case 50802: obj = Serializer.Deserialize<SCOpenFriendPage>(ms); break;
                        case 50803: obj = Serializer.Deserialize<CSOpenApplyPage>(ms); break;
                        case 50804: obj = Serializer.Deserialize<SCOpenApplyPage>(ms); break;
                        case 50805: obj = Serializer.Deserialize<CSChangeOtherPlayers>(ms); break;
                        case 50806: obj = Serializer.Deserialize<SCChangeOtherPlayers>(ms); break;
                        case 50807: obj = Serializer.Deserialize<CSApplyFriendApproval>(ms); break;
                        case 50808: obj = Serializer.Deserialize<SCApplyFriendApproval>(ms); break;
                        case 50809: obj = Serializer.Deserialize<CSOpenSearchFriendPage>(ms); break;
                        case 50810: obj = Serializer.Deserialize<SCOpenSearchFriendPage>(ms); break;
                        case 50811: obj = Serializer.Deserialize<CSSearchFriend>(ms); break;
                        case 50812: obj = Serializer.Deserialize<SCSearchFriend>(ms); break;
                        case 50813: obj = Serializer.Deserialize<CSSendApply>(ms); break;
                        case 50814: obj = Serializer.Deserialize<SCSendApply>(ms); break;
                        case 50815: obj = Serializer.Deserialize<CSDeleteFriend>(ms); break;
                        case 50816: obj = Serializer.Deserialize<SCDeleteFriend>(ms); break;
                        case 50817: obj = Serializer.Deserialize<CSStartQiecuo>(ms); break;
                        case 50818: obj = Serializer.Deserialize<SCStartQiecuo>(ms); break;
                        case 50819: obj = Serializer.Deserialize<CSGivePower>(ms); break;
                        case 50820: obj = Serializer.Deserialize<SCGivePower>(ms); break;
                        case 50821: obj = Serializer.Deserialize<CSReceivePower>(ms); break;
                        case 50822: obj = Serializer.Deserialize<SCReceivePower>(ms); break;
                        case 50823: obj = Serializer.Deserialize<CSGetLevelRankInfo>(ms); break;
                        case 50824: obj = Serializer.Deserialize<SCGetLevelRankInfo>(ms); break;
                        case 50825: obj = Serializer.Deserialize<CSOpenFeudPage>(ms); break;
                        case 50826: obj = Serializer.Deserialize<SCOpenFeudPage>(ms); break;
                        case 50827: obj = Serializer.Deserialize<CSClearFeuds>(ms); break;
                        case 50828: obj = Serializer.Deserialize<SCClearFeuds>(ms); break;
                        case 50829: obj = Serializer.Deserialize<CSDeleteFeud>(ms); break;
                        case 50830: obj = Serializer.Deserialize<SCDeleteFeud>(ms); break;
                        case 50831: obj = Serializer.Deserialize<CSAddBlacklist>(ms); break;
                        case 50832: obj = Serializer.Deserialize<SCAddBlacklist>(ms); break;
                        case 50833: obj = Serializer.Deserialize<CSOpenBlackListPage>(ms); break;
                        case 50834: obj = Serializer.Deserialize<SCOpenBlackListPage>(ms); break;
                        case 50835: obj = Serializer.Deserialize<CSDeleteBlackList>(ms); break;
                        case 50836: obj = Serializer.Deserialize<SCDeleteBlackList>(ms); break;
                        case 50837: obj = Serializer.Deserialize<CSClearBlackLists>(ms); break;
                        case 50838: obj = Serializer.Deserialize<SCClearBlackLists>(ms); break;
                        case 50839: obj = Serializer.Deserialize<CSUseTianLuoDiWang>(ms); break;
                        case 50840: obj = Serializer.Deserialize<SCUseTianLuoDiWang>(ms); break;
                        case 50841: obj = Serializer.Deserialize<CSGetFeudLocation>(ms); break;
                        case 50842: obj = Serializer.Deserialize<SCGetFeudLocation>(ms); break;
                        case 50843: obj = Serializer.Deserialize<SCLoseTianLuoDiWang>(ms); break;
                        case 50844: obj = Serializer.Deserialize<CSUpdateTitle>(ms); break;
                        case 50845: obj = Serializer.Deserialize<SCUpdateTitle>(ms); break;
                        case 50846: obj = Serializer.Deserialize<CSChangeShowTitle>(ms); break;
                        case 50847: obj = Serializer.Deserialize<SCChangeShowTitle>(ms); break;
                        case 50848: obj = Serializer.Deserialize<CSGetTeamPowerRankInfo>(ms); break;
                        case 50849: obj = Serializer.Deserialize<SCGetTeamPowerRankInfo>(ms); break;
                        case 50850: obj = Serializer.Deserialize<CSGetEliteFubenRankInfo>(ms); break;
                        case 50851: obj = Serializer.Deserialize<SCGetEliteFubenRankInfo>(ms); break;
                        case 50852: obj = Serializer.Deserialize<CSGetHeroRankInfo>(ms); break;
                        case 50853: obj = Serializer.Deserialize<SCGetHeroRankInfo>(ms); break;
                        case 50854: obj = Serializer.Deserialize<CSGetForeignerHeadsRankInfo>(ms); break;
                        case 50855: obj = Serializer.Deserialize<SCGetForeignerHeadsRankInfo>(ms); break;
                        case 50856: obj = Serializer.Deserialize<CSGetUnionRankInfo>(ms); break;
                        case 50857: obj = Serializer.Deserialize<SCGetUnionRankInfo>(ms); break;
                        case 50858: obj = Serializer.Deserialize<CSGetWarHeadsRankInfo>(ms); break;
                        case 50859: obj = Serializer.Deserialize<SCGetWarHeadsRankInfo>(ms); break;
                        case 50860: obj = Serializer.Deserialize<CSGetContinuousKillingRankInfo>(ms); break;
                        case 50861: obj = Serializer.Deserialize<SCGetContinuousKillingRankInfo>(ms); break;
                        case 50862: obj = Serializer.Deserialize<CSGetArenaRankInfo>(ms); break;
                        case 50863: obj = Serializer.Deserialize<SCGetArenaRankInfo>(ms); break;
                        case 50864: obj = Serializer.Deserialize<CSGetBreakThroughRankInfo>(ms); break;
                        case 50865: obj = Serializer.Deserialize<SCGetBreakThroughRankInfo>(ms); break;
                        case 50866: obj = Serializer.Deserialize<CSGetPlayerDetailRankInfos>(ms); break;
                        case 50867: obj = Serializer.Deserialize<SCGetPlayerDetailRankInfos>(ms); break;
                        case 50868: obj = Serializer.Deserialize<CSOpenReceivePowerPage>(ms); break;
                        case 50869: obj = Serializer.Deserialize<SCOpenReceivePowerPage>(ms); break;
                        case 50870: obj = Serializer.Deserialize<CSOpenOnlineFriendPage>(ms); break;
                        case 50871: obj = Serializer.Deserialize<SCOpenOnlineFriendPage>(ms); break;

                        // In this block the pairs are not always request and reply of the same
                        // name. For example, 50903 decodes as CSChangeTaskState, while 50904
                        // decodes as SCTaskInfoUpdate.
                        case 50901: obj = Serializer.Deserialize<CSRefreshTaskInfo>(ms); break;
                        case 50902: obj = Serializer.Deserialize<SCRefreshTaskInfo>(ms); break;
                        case 50903: obj = Serializer.Deserialize<CSChangeTaskState>(ms); break;
                        case 50904: obj = Serializer.Deserialize<SCTaskInfoUpdate>(ms); break;
                        case 50905: obj = Serializer.Deserialize<CSFinishTaskTarget>(ms); break;
                        case 50906: obj = Serializer.Deserialize<SCFinishTaskTarget>(ms); break;
                        case 50907: obj = Serializer.Deserialize<CSBuyTaskStar>(ms); break;
                        case 50908: obj = Serializer.Deserialize<SCBuyTaskStar>(ms); break;
                        case 50909: obj = Serializer.Deserialize<CSFinishCountryTaskByMoney>(ms); break;
                        case 50910: obj = Serializer.Deserialize<SCFinishCountryTaskByMoney>(ms); break;
                        case 50911: obj = Serializer.Deserialize<CSTestFinishTask>(ms); break;
                        case 50912: obj = Serializer.Deserialize<SCTestFinishTask>(ms); break;
                        case 50913: obj = Serializer.Deserialize<CSGetCountryTaskInfo>(ms); break;
                        case 50914: obj = Serializer.Deserialize<SCGetCountryTaskInfo>(ms); break;
                        case 50915: obj = Serializer.Deserialize<CSFinishCountryTask>(ms); break;
                        case 50916: obj = Serializer.Deserialize<SCFinishCountryTask>(ms); break;
                        // A lone server code with no request partner is a push that arrives
                        // without a prior request.
                        case 50917: obj = Serializer.Deserialize<SCYouShouldRefreshTaskList>(ms); break;

						case ResponseCodes.CS_ADD_OBJECT: obj  =  Serializer.Deserialize< CSAddObject >(ms); break;
						case ResponseCodes.SC_ADD_OBJECT: obj  =  Serializer.Deserialize< SCAddObject >(ms); break;
                        case ResponseCodes.CS_HERO_SKILL_UPLEVEL: obj = Serializer.Deserialize<CSHeroSkillUpLevel>(ms); break;
                        case ResponseCodes.SC_HERO_SKILL_UPLEVEL: obj = Serializer.Deserialize<SCHeroSkillUpLevel>(ms); break;
                        case ResponseCodes.CS_BUY_HERO_SKILL_POINT: obj = Serializer.Deserialize<CSBuyHeroSkillPoint>(ms); break;
                        case ResponseCodes.SC_BUY_HERO_SKILL_POINT: obj = Serializer.Deserialize<SCBuyHeroSkillPoint>(ms); break;
                        case ResponseCodes.CS_GET_HERO_SKILL_POINT_BUY_TIMES: obj = Serializer.Deserialize<CSGetHeroSkillPointBuyTimes>(ms); break;
                        case ResponseCodes.SC_GET_HERO_SKILL_POINT_BUY_TIMES: obj = Serializer.Deserialize<SCGetHeroSkillPointBuyTimes>(ms); break;
                        case ResponseCodes.CS_CHANGE_HERO_SKILL_POS: obj = Serializer.Deserialize<CSChangeHeroSkillPos>(ms); break;
                        case ResponseCodes.SC_CHANGE_HERO_SKILL_POS: obj = Serializer.Deserialize<SCChangeHeroSkillPos>(ms); break;
                        case ResponseCodes.CS_LEVEL_UP_XUE_USE_GOODS: obj = Serializer.Deserialize<CSLevelUpXueUseGoods>(ms); break;
                        case ResponseCodes.SC_LEVEL_UP_XUE_USE_GOODS: obj = Serializer.Deserialize<SCLevelUpXueUseGoods>(ms); break;
                        case ResponseCodes.CS_LEVEL_UP_XUE_USE_RUBY: obj = Serializer.Deserialize<CSLevelUpXueUseRuby>(ms); break;
                        case ResponseCodes.SC_LEVEL_UP_XUE_USE_RUBY: obj = Serializer.Deserialize<SCLevelUpXueUseRuby>(ms); break;
                        case ResponseCodes.CS_GET_WUSHENG_INFO: obj = Serializer.Deserialize<CSGetWushengInfo>(ms); break;
                        case ResponseCodes.SC_GET_WUSHENG_INFO: obj = Serializer.Deserialize<SCGetWushengInfo>(ms); break;
                        case ResponseCodes.CS_WUSHENG_UPGRADE: obj = Serializer.Deserialize<CSWushengUpgrade>(ms); break;
                        case ResponseCodes.SC_WUSHENG_UPGRADE: obj = Serializer.Deserialize<SCWushengUpgrade>(ms); break;
                        case ResponseCodes.CS_RIDE_LEVEL_UP: obj = Serializer.Deserialize<CSRideLevelUp>(ms); break;
                        case ResponseCodes.SC_RIDE_LEVEL_UP: obj = Serializer.Deserialize<SCRideLevelUp>(ms); break;
                        case ResponseCodes.CS_RIDE_QUALITY_UP: obj = Serializer.Deserialize<CSRideQualityUp>(ms); break;
                        case ResponseCodes.SC_RIDE_QUALITY_UP: obj = Serializer.Deserialize<SCRideQualityUp>(ms); break;
                        case ResponseCodes.CS_RIDE_SKILL_LEVEL_UP: obj = Serializer.Deserialize<CSRideSkillLevelUp>(ms); break;
                        case ResponseCodes.SC_RIDE_SKILL_LEVEL_UP: obj = Serializer.Deserialize<SCRideSkillLevelUp>(ms); break;
                        case ResponseCodes.CS_RIDE_SKILLS_RESET: obj = Serializer.Deserialize<CSRideSkillsReset>(ms); break;
                        case ResponseCodes.SC_RIDE_SKILLS_RESET: obj = Serializer.Deserialize<SCRideSkillsReset>(ms); break;
                        case ResponseCodes.CS_RIDE_USE_CUSTUME: obj = Serializer.Deserialize<CSRideUseCustume>(ms); break;
                        case ResponseCodes.SC_RIDE_USE_CUSTUME: obj = Serializer.Deserialize<SCRideUseCustume>(ms); break;
                        case ResponseCodes.CS_RIDE_CHANGE_USE_CUSTUME_SHOW_STATE: obj = Serializer.Deserialize<CSRideChangeUseCustumeShowState>(ms); break;
                        case ResponseCodes.SC_RIDE_CHANGE_USE_CUSTUME_SHOW_STATE: obj = Serializer.Deserialize<SCRideChangeUseCustumeShowState>(ms); break;
                        case ResponseCodes.CS_RIDE_USE_STATE: obj = Serializer.Deserialize<CSRideUseState>(ms); break;
                        case ResponseCodes.SC_RIDE_USE_STATE: obj = Serializer.Deserialize<SCRideUseState>(ms); break;

                        case ResponseCodes.CS_SUMMON_RIDE_CUSTUME: obj = Serializer.Deserialize<CSSummonRideCustume>(ms); break;
                        case ResponseCodes.SC_SUMMON_RIDE_CUSTUME: obj = Serializer.Deserialize<SCSummonRideCustume>(ms); break;
                        case ResponseCodes.CS_GET_ITEM_FOR_TASK: obj = Serializer.Deserialize<CSGetItemForTask>(ms); break;
                        case ResponseCodes.SC_GET_ITEM_FOR_TASK: obj = Serializer.Deserialize<SCGetItemForTask>(ms); break;

                        case ResponseCodes.CS_BUY_POWER: obj = Serializer.Deserialize<CSBuyPower>(ms); break;
                        case ResponseCodes.SC_BUY_POWER: obj = Serializer.Deserialize<SCBuyPower>(ms); break;
                        case ResponseCodes.CS_GET_BUY_POWER_INFO: obj = Serializer.Deserialize<CSGetBuyPowerInfo>(ms); break;
                        case ResponseCodes.SC_GET_BUY_POWER_INFO: obj = Serializer.Deserialize<SCGetBuyPowerInfo>(ms); break;

                        case ResponseCodes.CS_MAIL_LIST: obj = Serializer.Deserialize<CSMailList>(ms); break;
                        case ResponseCodes.SC_MAIL_LIST: obj = Serializer.Deserialize<SCMailList>(ms); break;
                        case ResponseCodes.CS_MAIL_READ: obj = Serializer.Deserialize<CSMailRead>(ms); break;
                        case ResponseCodes.SC_MAIL_READ: obj = Serializer.Deserialize<SCMailRead>(ms); break;
                        case ResponseCodes.CS_MAIL_GET_ATTACHMENT: obj = Serializer.Deserialize<CSMailGetAttachment>(ms); break;
                        case ResponseCodes.SC_MAIL_GET_ATTACHMENT: obj = Serializer.Deserialize<SCMailGetAttachment>(ms); break;
                        case ResponseCodes.CS_DELETE_MAIL: obj = Serializer.Deserialize<CSDeleteMail>(ms); break;
                        case ResponseCodes.SC_DELETE_MAIL: obj = Serializer.Deserialize<SCDeleteMail>(ms); break;

                        case ResponseCodes.CS_ZHENYAN_UPLEVEL: obj = Serializer.Deserialize<CSZhenYanUpLevel>(ms); break;
                        case ResponseCodes.SC_ZHENYAN_UPLEVEL: obj = Serializer.Deserialize<SCZhenYanUpLevel>(ms); break;
                        case ResponseCodes.CS_ZHENFA_RESET: obj = Serializer.Deserialize<CSZhenFaReset>(ms); break;
                        case ResponseCodes.SC_ZHENFA_RESET: obj = Serializer.Deserialize<SCZhenFaReset>(ms); break;

                        case ResponseCodes.CS_REFRESH_IMAGE_DATA: obj = Serializer.Deserialize<CSRefreshImageData>(ms); break;
                        case ResponseCodes.SC_REFRESH_IMAGE_DATA: obj = Serializer.Deserialize<SCRefreshImageData>(ms); break;

                        case ResponseCodes.CS_USE_BLOODBOTTLE_ITEM: obj = Serializer.Deserialize<CSUseBloodBottleItem>(ms); break;
                        case ResponseCodes.SC_USE_BLOODBOTTLE_ITEM: obj = Serializer.Deserialize<SCUseBloodBottleItem>(ms); break;

                        case ResponseCodes.CS_USE_POWER_ITEM: obj = Serializer.Deserialize<CSUsePowerItem>(ms); break;
                        case ResponseCodes.SC_USE_POWER_ITEM: obj = Serializer.Deserialize<SCUsePowerItem>(ms); break;
                        
                        case ResponseCodes.CS_GENERATE_TRUCK: obj = Serializer.Deserialize<CSGenerateTruck>(ms); break;
                        case ResponseCodes.SC_GENERATE_TRUCK: obj = Serializer.Deserialize<SCGenerateTruck>(ms); break;
                        case ResponseCodes.CS_CONVOY_TIMES_CD_INFO: obj = Serializer.Deserialize<CSConvoyTimesCdInfo>(ms); break;
                        case ResponseCodes.SC_CONVOY_TIMES_CD_INFO: obj = Serializer.Deserialize<SCConvoyTimesCdInfo>(ms); break;
                        case ResponseCodes.SC_GENERATE_NPC: obj = Serializer.Deserialize<SCGenerateNPC>(ms); break;

                        case ResponseCodes.CS_ENTER_WORLD_BOSS: obj = Serializer.Deserialize<CSEnterWorldBoss>(ms); break;
                        case ResponseCodes.SC_ENTER_WORLD_BOSS: obj = Serializer.Deserialize<SCEnterWorldBossScene>(ms); break;
                        case ResponseCodes.CS_LEAVE_WORLD_BOSS: obj = Serializer.Deserialize<CSLeaveWorldBoss>(ms); break;
                        case ResponseCodes.SC_LEAVE_WORLD_BOSS: obj = Serializer.Deserialize<SCLeaveWorldBoss>(ms); break;
                        case ResponseCodes.SC_WORLD_BOSS_RESULT: obj = Serializer.Deserialize<SCWorldBossResult>(ms); break;
                        case ResponseCodes.SC_WORLD_BOSS_LOTTERY_ROUND: obj = Serializer.Deserialize<SCWorldBossLotteryRound>(ms); break;
                        case ResponseCodes.CS_WORLD_BOSS_LOTTERY: obj = Serializer.Deserialize<CSWorldBossLottery>(ms); break;
                        case ResponseCodes.SC_WORLD_BOSS_LOTTERY: obj = Serializer.Deserialize<SCWorldBossLottery>(ms); break;
                        case ResponseCodes.CS_GET_WOLRD_BOSS_IS_KILLED: obj = Serializer.Deserialize<CSGetWolrdBossIsKilled>(ms); break;
                        case ResponseCodes.SC_WORLD_BOSS_IS_KILLED: obj = Serializer.Deserialize<SCWorldBossIsKilled>(ms); break;
                        case ResponseCodes.SC_WORLD_BOSS_RANKSMART: obj = Serializer.Deserialize<SCWorldBossRankSmart>(ms); break;
                        case ResponseCodes.SC_WORLD_BOSS_HURT_DATA: obj = Serializer.Deserialize<SCWorldBossHurtData>(ms); break;
                        case ResponseCodes.CS_CHECK_WORLD_BOSS_ENTER: obj = Serializer.Deserialize<CSCheckWorldBossEnter>(ms); break;
                        case ResponseCodes.SC_CHECK_WORLD_BOSS: obj = Serializer.Deserialize<SCCheckWorldBossEnter>(ms); break;

                        case ResponseCodes.CS_GENERATE_DAMAGE: obj = Serializer.Deserialize<CSGenerateDamage>(ms); break;
                        case ResponseCodes.SC_GENERATE_DAMAGE: obj = Serializer.Deserialize<SCGenerateDamage>(ms); break;
                        case ResponseCodes.CS_DAMAGE_FINISH: obj = Serializer.Deserialize<CSDamageFinish>(ms); break;
                        case ResponseCodes.SC_DAMAGE_FINISH: obj = Serializer.Deserialize<SCDamageFinish>(ms); break;
                        case ResponseCodes.CS_DAMAGE_TIMES_CD_INFO: obj = Serializer.Deserialize<CSDamageTimesCdInfo>(ms); break;
                        case ResponseCodes.SC_DAMAGE_TIMES_CD_INFO: obj = Serializer.Deserialize<SCDamageTimesCdInfo>(ms); break;

                        case ResponseCodes.CS_ADD_HERO_CLOSENESS: obj = Serializer.Deserialize<CSAddHeroCloseness>(ms); break;
                        case ResponseCodes.SC_ADD_HERO_CLOSENESS: obj = Serializer.Deserialize<SCAddHeroCloseness>(ms); break;
                        case ResponseCodes.CS_BUY_HERO_CLOSENESS_TIMES: obj = Serializer.Deserialize<CSBuyHeroClosenessTimes>(ms); break;
                        case ResponseCodes.SC_BUY_HERO_CLOSENESS_TIMES: obj = Serializer.Deserialize<SCBuyHeroClosenessTimes>(ms); break;
                        case ResponseCodes.CS_HERO_CLOSENESS_TIMES_INFO: obj = Serializer.Deserialize<CSHeroClosenessTimesInfo>(ms); break;
                        case ResponseCodes.SC_HERO_CLOSENESS_TIMES_INFO: obj = Serializer.Deserialize<SCHeroClosenessTimesInfo>(ms); break;
                        case ResponseCodes.CS_HERO_GATHER_GIVE_GIFT: obj = Serializer.Deserialize<CSHeroGatherGiveGift>(ms); break;
                        case ResponseCodes.SC_HERO_GATHER_GIVE_GIFT: obj = Serializer.Deserialize<SCHeroGatherGiveGift>(ms); break;

                        case ResponseCodes.CS_GET_BIOGRAPHY_REWARD: obj = Serializer.Deserialize<CSGetBiographyReward>(ms); break;
                        case ResponseCodes.SC_GET_BIOGRAPHY_REWARD: obj = Serializer.Deserialize<SCGetBiographyReward>(ms); break;
                        case ResponseCodes.CS_GET_BIOGRAPHY_CHAPTER_LIST: obj = Serializer.Deserialize<CSGetBiographyChapterList>(ms); break;
                        case ResponseCodes.SC_GET_BIOGRAPHY_CHAPTER_LIST: obj = Serializer.Deserialize<SCGetBiographyChapterList>(ms); break;
                        case ResponseCodes.CS_GET_BIOGRAPHY_MISSION_LIST: obj = Serializer.Deserialize<CSGetBiographyMissionList>(ms); break;
                        case ResponseCodes.SC_GET_BIOGRAPHY_MISSION_LIST: obj = Serializer.Deserialize<SCGetBiographyMissionList>(ms); break;
                        case ResponseCodes.CS_CLAIM_BIOGRAPHY_MISSION_REWARD: obj = Serializer.Deserialize<CSClaimBiographyMissionReward>(ms); break;
                        case ResponseCodes.SC_CLAIM_BIOGRAPHY_MISSION_REWARD: obj = Serializer.Deserialize<SCClaimBiographyMissionReward>(ms); break;
                        case ResponseCodes.CS_BEGIN_BIOGRAPHIES_BATTLE: obj = Serializer.Deserialize<CSBeginBiographiesBattle>(ms); break;
                        case ResponseCodes.SC_BEGIN_BIOGRAPHIES_BATTLE: obj = Serializer.Deserialize<SCBeginBiographiesBattle>(ms); break;
                        case ResponseCodes.CS_END_BIOGRAPHIES_BATTLE: obj = Serializer.Deserialize<CSEndBiographiesBattle>(ms); break;
                        case ResponseCodes.SC_END_BIOGRAPHIES_BATTLE: obj = Serializer.Deserialize<SCEndBiographiesBattle>(ms); break;

                        case ResponseCodes.CS_CHAT_SEND: obj = Serializer.Deserialize<CSChatSend>(ms); break;
                        case ResponseCodes.SC_CHAT_SEND: obj = Serializer.Deserialize<SCChatSend>(ms); break;
                        case ResponseCodes.SC_CHAT_PUSH: obj = Serializer.Deserialize<SCChatPush>(ms); break;
                        case ResponseCodes.SC_CHAT_BROADCAST: obj = Serializer.Deserialize<SCChatBroadcast>(ms); break;
                        case ResponseCodes.CS_CHAT_LIST: obj = Serializer.Deserialize<CSChatList>(ms); break;
                        case ResponseCodes.SC_CHAT_LIST: obj = Serializer.Deserialize<SCChatList>(ms); break;
                        case ResponseCodes.CS_CHAT_TOUSU: obj = Serializer.Deserialize<CSChatTousu>(ms); break;
                        case ResponseCodes.SC_CHAT_TOUSU: obj = Serializer.Deserialize<SCChatTousu>(ms); break;
                        case ResponseCodes.CS_GET_HONGBAO_LIST: obj = Serializer.Deserialize<CSGetHongbaoList>(ms); break;
                        case ResponseCodes.SC_GET_HONGBAO_LIST: obj = Serializer.Deserialize<SCGetHongbaoList>(ms); break;
                        case ResponseCodes.CS_GRAB_HONGBAO: obj = Serializer.Deserialize<CSGrabHongbao>(ms); break;
                        case ResponseCodes.SC_GRAB_HONGBAO: obj = Serializer.Deserialize<SCGrabHongbao>(ms); break;
                        case ResponseCodes.CS_GET_HONGBAO_INFO: obj = Serializer.Deserialize<CSGetHongbaoInfo>(ms); break;
                        case ResponseCodes.SC_GET_HONGBAO_INFO: obj = Serializer.Deserialize<SCGetHongbaoInfo>(ms); break;
                        case ResponseCodes.CS_SEND_HONGBAO: obj = Serializer.Deserialize<CSSendHongbao>(ms); break;
                        case ResponseCodes.SC_SEND_HONGBAO: obj = Serializer.Deserialize<SCSendHongbao>(ms); break;

                        case ResponseCodes.CS_CHOUKA_QUERY: obj = Serializer.Deserialize<CSChouKaQuery>(ms); break;
                        case ResponseCodes.SC_CHOUKA_QUERY: obj = Serializer.Deserialize<SCChouKaQuery>(ms); break;
                        case ResponseCodes.CS_GOLD_ONE_TIME: obj = Serializer.Deserialize<CSGoldOneTime>(ms); break;
                        case ResponseCodes.SC_GOLD_ONE_TIME: obj = Serializer.Deserialize<SCGoldOneTime>(ms); break;
                        case ResponseCodes.CS_GOLD_TEN_TIME: obj = Serializer.Deserialize<CSGoldTenTime>(ms); break;
                        case ResponseCodes.SC_GOLD_TEN_TIME: obj = Serializer.Deserialize<SCGoldTenTime>(ms); break;
                        case ResponseCodes.CS_RUBY_ONE_TIME: obj = Serializer.Deserialize<CSRubyOneTime>(ms); break;
                        case ResponseCodes.SC_RUBY_ONE_TIME: obj = Serializer.Deserialize<SCRubyOneTime>(ms); break;
                        case ResponseCodes.CS_RUBY_TEN_TIME: obj = Serializer.Deserialize<CSRubyTenTime>(ms); break;
                        case ResponseCodes.SC_RUBY_TEN_TIME: obj = Serializer.Deserialize<SCRubyTenTime>(ms); break;

                        case ResponseCodes.CS_SHOP_CHOUKA_SHOW_INFO: obj = Serializer.Deserialize<CSShopChouKaShowInfo>(ms); break;
                        case ResponseCodes.SC_SHOP_CHOUKA_SHOW_INFO: obj = Serializer.Deserialize<SCShopChouKaShowInfo>(ms); break;
                        case ResponseCodes.CS_SHOP_CHOUKA_QUERY: obj = Serializer.Deserialize<CSShopChouKaQuery>(ms); break;
                        case ResponseCodes.SC_SHOP_CHOUKA_QUERY: obj = Serializer.Deserialize<SCShopChouKaQuery>(ms); break;
                        case ResponseCodes.CS_SHOP_CHOUKA_ONE_TIME: obj = Serializer.Deserialize<CSShopChouKaOneTime>(ms); break;
                        case ResponseCodes.SC_SHOP_CHOUKA_ONE_TIME: obj = Serializer.Deserialize<SCShopChouKaOneTime>(ms); break;
                        case ResponseCodes.CS_SHOP_CHOUKA_TEN_TIME: obj = Serializer.Deserialize<CSShopChouKaTenTime>(ms); break;
                        case ResponseCodes.SC_SHOP_CHOUKA_TEN_TIME: obj = Serializer.Deserialize<SCShopChouKaTenTime>(ms); break;

                        case ResponseCodes.CS_SELL_GOODS: obj = Serializer.Deserialize<CSSellGoods>(ms); break;
                        case ResponseCodes.SC_SELL_GOODS: obj = Serializer.Deserialize<SCSellGoods>(ms); break;

                        case ResponseCodes.CS_USE_RANDOM_BOX: obj = Serializer.Deserialize<CSUseRandomBox>(ms); break;
                        case ResponseCodes.SC_USE_RANDOM_BOX: obj = Serializer.Deserialize<SCUseRandomBox>(ms); break;

                        case ResponseCodes.SC_BATTLE_ONCE_CAST_DATA: obj = Serializer.Deserialize<SCBattleOneCastData>(ms); break;
                        case ResponseCodes.SC_BATTLE_CELL_ATTRIBUTE_SYNC: obj = Serializer.Deserialize<SCBattleCellAttributeSync>(ms); break;
                        case ResponseCodes.SC_BATTLE_CELL_SIMPLE_ATTRIBUTE_SYNC: obj = Serializer.Deserialize<SCBattleCellSimpleAttributeSync>(ms); break;
                        case ResponseCodes.SC_BATTLE_CELL_POSITION_SYNC: obj = Serializer.Deserialize<SCBattleCellPositionSync>(ms); break;
                        case ResponseCodes.SC_BATTLE_CELL_BATTLE_STATE_SYNC: obj = Serializer.Deserialize<SCBattleCellBattleStateSync>(ms); break;
                        case ResponseCodes.SC_COMBO_NUM_DATA: obj = Serializer.Deserialize<SCComboNumData>(ms); break;

                        case ResponseCodes.CS_BATTLE_ONCE_CAST_DATA : obj = Serializer.Deserialize<CSBattleOnceCastData>(ms);break;

                        case ResponseCodes.CS_GET_PLAY_METHOD_BASE_INFO: obj = Serializer.Deserialize<CSGetPlayMethodBaseInfo>(ms); break;
                        case ResponseCodes.SC_GET_PLAY_METHOD_BASE_INFO: obj = Serializer.Deserialize<SCGetPlayMethodBaseInfo>(ms); break;

                        case ResponseCodes.CS_RANDOM_NICKNAME: obj = Serializer.Deserialize<CSRandomNickname>(ms); break;
                        case ResponseCodes.SC_RANDOM_NICKNAME: obj = Serializer.Deserialize<SCRandomNickname>(ms); break;
                        case ResponseCodes.CS_CHANGE_NICKNAME: obj = Serializer.Deserialize<CSChangeNickname>(ms); break;
                        case ResponseCodes.SC_CHANGE_NICKNAME: obj = Serializer.Deserialize<SCChangeNickname>(ms); break;
                        case ResponseCodes.CS_RANDOM_NICKNAMES: obj = Serializer.Deserialize<CSRandomNicknames>(ms); break;
                        case ResponseCodes.SC_RANDOM_NICKNAMES: obj = Serializer.Deserialize<SCRandomNicknames>(ms); break;

                        case ResponseCodes.CS_USE_CD_KEY: obj = Serializer.Deserialize<CSUseCDKey>(ms); break;
                        case ResponseCodes.SC_USE_CD_KEY: obj = Serializer.Deserialize<SCUseCDKey>(ms); break;

                        case ResponseCodes.CS_GUIDE_UNIT_DONE: obj = Serializer.Deserialize<CSGuideUnitDone>(ms); break;
                        case ResponseCodes.SC_GUIDE_UNIT_DONE: obj = Serializer.Deserialize<SCGuideUnitDone>(ms); break;
                        case ResponseCodes.CS_GUIDE_STEP_CHANGE: obj = Serializer.Deserialize<CSGuideStepChange>(ms); break;
                        case ResponseCodes.SC_GUIDE_STEP_CHANGE: obj = Serializer.Deserialize<SCGuideStepChange>(ms); break;
                        // These literal codes sit among named constants in the same switch, so
                        // they must not equal any of those constants.
                        case 56901: obj = Serializer.Deserialize<CSRefreshTitleDailyInfo>(ms); break;
                        case 56902: obj = Serializer.Deserialize<SCRefreshTitleDailyInfo>(ms); break;
                        case 56903: obj = Serializer.Deserialize<CSGetTitleDailyReward>(ms); break;
                        case 56904: obj = Serializer.Deserialize<SCGetTitleDailyReward>(ms); break;
                        case ResponseCodes.CS_REDHINT_UPDATE: obj = Serializer.Deserialize<CSRedHintUpdate>(ms); break;
                        case ResponseCodes.SC_REDHINT_UPDATE: obj = Serializer.Deserialize<SCRedHintUpdate>(ms); break;
                        case ResponseCodes.CS_REDHINT_HAVE_READ: obj = Serializer.Deserialize<CSRedHaveRead>(ms); break;
                        case ResponseCodes.SC_REDHINT_HAVE_READ: obj = Serializer.Deserialize<SCRedHaveRead>(ms); break;
                        case ResponseCodes.CS_SERTIME: obj = Serializer.Deserialize<CSSerTime>(ms); break;
                        case ResponseCodes.SC_SERTIME: obj = Serializer.Deserialize<SCSerTime>(ms); break;

                        case ResponseCodes.CS_GET_PAYMENT_INFO: obj = Serializer.Deserialize<CSGetPaymentInfo>(ms); break;
                        case ResponseCodes.SC_GET_PAYMENT_INFO: obj = Serializer.Deserialize<SCGetPaymentInfo>(ms); break;
                        case ResponseCodes.CS_GENERATE_ORDER: obj = Serializer.Deserialize<CSGenerateOrder>(ms); break;
                        case ResponseCodes.SC_GENERATE_ORDER: obj = Serializer.Deserialize<SCGenerateOrder>(ms); break;
                        case ResponseCodes.CS_CHECK_ORDER: obj = Serializer.Deserialize<CSCheckOrder>(ms); break;
                        case ResponseCodes.SC_CHECK_ORDER: obj = Serializer.Deserialize<SCCheckOrder>(ms); break;
                        case ResponseCodes.CS_BUY_VIP_GIFT: obj = Serializer.Deserialize<CSBuyVipGift>(ms); break;
                        case ResponseCodes.SC_BUY_VIP_GIFT: obj = Serializer.Deserialize<SCBuyVipGift>(ms); break;
                        case ResponseCodes.CS_MONTH_STATUS: obj = Serializer.Deserialize<CSMonthStatus>(ms); break;
                        case ResponseCodes.SC_MONTH_STATUS: obj = Serializer.Deserialize<SCMonthStatus>(ms); break;
                        case ResponseCodes.CS_CLAIM_MONTH: obj = Serializer.Deserialize<CSClaimMonth>(ms); break;
                        case ResponseCodes.SC_CLAIM_MONTH: obj = Serializer.Deserialize<SCClaimMonth>(ms); break;

                        case ResponseCodes.CS_GENERATE_ORDER_EDITOR: obj = Serializer.Deserialize<CSGenerateOrderEditor>(ms); break;
                        case ResponseCodes.SC_GENERATE_ORDER_EDITOR: obj = Serializer.Deserialize<SCGenerateOrderEditor>(ms); break;
                        case ResponseCodes.CS_CHECK_ORDER_EDITOR: obj = Serializer.Deserialize<CSCheckOrderEditor>(ms); break;
                        case ResponseCodes.SC_CHECK_ORDER_EDITOR: obj = Serializer.Deserialize<SCCheckOrderEditor>(ms); break;
                        case ResponseCodes.CS_CHECK_PUSH_PAY: obj = Serializer.Deserialize<CSCheckPushPay>(ms); break;
                        case ResponseCodes.SC_CHECK_PUSH_PAY: obj = Serializer.Deserialize<SCCheckPushPay>(ms); break;
                        case ResponseCodes.CS_CANCEL_PUSH_PAY: obj = Serializer.Deserialize<CSCancelPushPay>(ms); break;
						case ResponseCodes.SC_CANCEL_PUSH_PAY: obj = Serializer.Deserialize<SCCancelPushPay>(ms); break;
						
                        // No match leaves obj null, and the null check below uses that to hand the
                        // code on to toObject1.
                        default:
                        break;
                	}

                    // The fallback runs only when obj is still null after the nested switch, which
                    // happens only when no case in it matched opCode.
                    if (obj == null) {
                        // The original range arguments are passed on unchanged, so toObject1 reads
                        // the same bytes from the start. The stream above is not reused for this.
                        obj = toObject1(opCode,objectBytes,start,count);
                    }

                    // Ends the default section. Without this break the code would not compile,
                    // because C# does not allow fall-through into the following case labels.
                    break;

                    // This label appears after default but is still checked before default, since
                    // case order has no effect on matching in C#. It belongs to the outer switch
                    // and is never reached through the nested switch or toObject1.
                    case ResponseCodes.ERROR_MESSAGE: obj = Serializer.Deserialize<ErrorMessage>(ms); break;
                    case ResponseCodes.QUEUE_UP: obj = Serializer.Deserialize<QueueUpMessage>(ms); break;
            }
            // May be null, either for an unregistered opCode or for one that toObject1 also does
            // not know.
            return obj;
        }

        /// <summary>
        /// The last lookup table. It is reached only from the default branch of toObject, so its
        /// codes must not also be matched by the outer or nested switches there, or these entries
        /// are never used. The range rules are the same as for toObject: start and count must lie
        /// inside objectBytes.
        /// </summary>
        private static object toObject1(int opCode,byte[]objectBytes, int start, int count)
        {
            object obj = null;                      //定义要返回的对象
            // A fresh stream over the same range, so decoding does not depend on the state of any
            // stream built by the caller.
            System.IO.MemoryStream ms = new System.IO.MemoryStream(objectBytes, start, count);      //将二进制数组转换为内存流
            // An opCode that matches nothing here leaves obj null. That null is passed back
            // unchanged through toObject.
            switch (opCode)
            {
                

                // Several team codes below are listed only in the request direction, with no
                // server type beside them. Payloads for those codes decode only as the client
                // type.
                case ResponseCodes.CS_CREATE_SCENE_TEAM: obj = Serializer.Deserialize<CSCreateSceneTeam >(ms); break;
                case ResponseCodes.CS_FIND_SCENE_TEAM: obj = Serializer.Deserialize<CSFindSceneTeam >(ms); break;
                case ResponseCodes.SC_FIND_SCENE_TEAM: obj = Serializer.Deserialize<SCFindSceneTeam >(ms); break;
                case ResponseCodes.CS_SCENE_TEAM_CHAT: obj = Serializer.Deserialize<CSSceneTeamChat >(ms); break;
                case ResponseCodes.SC_SCENE_TEAM_INFO_CHANGE: obj = Serializer.Deserialize<SCSceneTeamInfoChange >(ms); break;
                case ResponseCodes.CS_APPLY_SCENE_TEAM: obj = Serializer.Deserialize<CSApplySceneTeam >(ms); break;
                case ResponseCodes.SC_APPLY_SCENE_TEAM_REQUST: obj = Serializer.Deserialize<SCApplySceneTeamRequst >(ms); break;
                case ResponseCodes.CS_AGREE_APPLY_SCENE_TEAM: obj = Serializer.Deserialize<CSAgreeApplySceneTeam >(ms); break;
                case ResponseCodes.CS_REJECT_APPLY_SCENE_TEAM: obj = Serializer.Deserialize<CSRejectApplySceneTeam >(ms); break;
                case ResponseCodes.CS_INVITE_SCENE_TEAM: obj = Serializer.Deserialize<CSInviteSceneTeam >(ms); break;
                case ResponseCodes.SC_INVITE_SCENE_TEAM_REQUST: obj = Serializer.Deserialize<SCInviteSceneTeamRequst >(ms); break;
                case ResponseCodes.CS_AGREE_INVITE_SCENE_TEAM: obj = Serializer.Deserialize<CSAgreeInviteSceneTeam >(ms); break;
                case ResponseCodes.CS_REJECT_INVITE_SCENE_TEAM: obj = Serializer.Deserialize<CSRejectInviteSceneTeam >(ms); break;
                case ResponseCodes.CS_REMOVE_SCENE_TEAM_MEMBER: obj = Serializer.Deserialize<CSRemoveSceneTeamMember >(ms); break;
                case ResponseCodes.CS_CHANGE_SCENE_TEAM_LEADER: obj = Serializer.Deserialize<CSChangeSceneTeamLeader >(ms); break;
                case ResponseCodes.CS_SCENE_TEAM_MMBER_FOLLOW: obj = Serializer.Deserialize<CSSceneTeamMmberFollow >(ms); break;
                case ResponseCodes.CS_TEAM_CONFIRM: obj = Serializer.Deserialize<CSTeamConfirm >(ms); break;
                case ResponseCodes.SC_TEAM_CONFIRM_STATUS: obj = Serializer.Deserialize<SCTeamConfirmStatus >(ms); break;
                case ResponseCodes.SC_TEAM_CONFIRM_REQUST: obj = Serializer.Deserialize<SCTeamConfirmRequst >(ms); break;
                case ResponseCodes.CS_TEAM_CONFIRM_REQUEST: obj = Serializer.Deserialize<CSTeamConfirmRequest >(ms); break;
                case ResponseCodes.CS_GET_MMO_TEAM_DIE_INFO: obj = Serializer.Deserialize<CSGetMMOTeamDieInfo >(ms); break;
                case ResponseCodes.SC_GET_MMO_TEAM_DIE_INFO: obj = Serializer.Deserialize<SCGetMMOTeamDieInfo >(ms); break;
                case ResponseCodes.CS_QUIT_SCENE_TEAM: obj = Serializer.Deserialize<CSQuitSceneTeam >(ms); break;
                case ResponseCodes.SC_QUIT_SCENE_TEAM: obj = Serializer.Deserialize<SCQuitSceneTeam >(ms); break;
                case ResponseCodes.CS_GET_SCENE_TEAM: obj = Serializer.Deserialize<CSGetSceneTeam >(ms); break;
                case ResponseCodes.SC_SYNC_TEAM_MEMBER_HP: obj = Serializer.Deserialize<SCSyncTeamMemberHp >(ms); break;
                case ResponseCodes.SC_TEAM_CHANGE_SCENE: obj = Serializer.Deserialize<SCTeamChangeScene >(ms); break;
                case ResponseCodes.SC_TEAM_CHANGE_REQUEST: obj = Serializer.Deserialize<SCTeamChangeRequest >(ms); break;
                case ResponseCodes.CS_GET_TEAM_CHAGE: obj = Serializer.Deserialize<CSGetTeamChage>(ms);break;
                case ResponseCodes.CS_TEAM_MEMBER_LEVEL_CHANGE: obj = Serializer.Deserialize<CSTeamMemberLevelChange>(ms); break;
                case ResponseCodes.CS_TEAM_MEMBER_OFFLINE: obj = Serializer.Deserialize<CSTeamMemberOffline >(ms); break;
                case ResponseCodes.CS_TEAM_PURPOSE_OR_LEVEL_CHANGE: obj = Serializer.Deserialize<CSTeamPurposeOrLevelChange>(ms); break;
                case ResponseCodes.CS_TEAM_TRUST_MODE_CHANGE: obj = Serializer.Deserialize<CSTeamTrustModeChange >(ms); break;
                case ResponseCodes.CS_TEAM_MEMBER_STOP_FOLLOW: obj = Serializer.Deserialize<CSTeamMemberStopFollow >(ms); break;
                case ResponseCodes.CS_TEAM_LEADER_STOP_FOLLOW: obj = Serializer.Deserialize<CSTeamLeaderStopFollow >(ms); break;
                case ResponseCodes.CS_TEAM_GET_REQUEST_LIST: obj = Serializer.Deserialize<CSTeamGetRequestList >(ms); break;
                case ResponseCodes.SC_TEAM_GET_REQUEST_LIST: obj = Serializer.Deserialize<SCTeamGetRequestList >(ms); break;
                case ResponseCodes.CS_TEAM_CLEAR_REQUEST_LIST: obj = Serializer.Deserialize<CSTeamClearRequestList >(ms); break;
                case ResponseCodes.CS_TEAM_INVITE_PLAYER_NEARBY: obj = Serializer.Deserialize<CSTeamInvitePlayerNearby >(ms); break;
                case ResponseCodes.SC_TEAM_INVITE_PLAYER_NEARBY: obj = Serializer.Deserialize<SCTeamInvitePlayerNearby >(ms); break;
                case ResponseCodes.CS_TEAM_PLAYERS_POS: obj = Serializer.Deserialize<CSTeamPlayersPos >(ms); break;
                case ResponseCodes.SC_TEAM_PLAYERS_POS: obj = Serializer.Deserialize<SCTeamPlayersPos >(ms);break;
                case ResponseCodes.CS_ACCEPT_CIRCULATION_TASK: obj = Serializer.Deserialize<CSAcceptCirculationTask>(ms);break;
                case ResponseCodes.CS_START_CIRCULATION_TEAM_COPY: obj = Serializer.Deserialize<CSStartCirculationTeamCopy >(ms); break;
                case ResponseCodes.CS_CIRCULATION_TASK_INFO: obj = Serializer.Deserialize<CSCirculationTaskInfo >(ms); break;
                case ResponseCodes.SC_CIRCULATION_TASK_INFO: obj = Serializer.Deserialize<SCCirculationTaskInfo >(ms); break;
                
               
                case ResponseCodes.CS_GET_DRAGON_TREASURE_TIME: obj = Serializer.Deserialize<CSGetDragonTreasureTime >(ms); break;
                case ResponseCodes.SC_GET_DRAGON_TREASURE_TIME: obj = Serializer.Deserialize<SCGetDragonTreasureTime >(ms); break;
                case ResponseCodes.CS_GET_DRAGON_TREASURE_INFO: obj = Serializer.Deserialize<CSGetDragonTreasureInfo >(ms);break;
                case ResponseCodes.SC_GET_DRAGON_TREASURE_INFO: obj = Serializer.Deserialize<SCGetDragonTreasureInfo >(ms);break;
                case ResponseCodes.CS_DRAGON_TREASURE_SIGN: obj = Serializer.Deserialize<CSDragonTreasureSign >(ms); break;
                case ResponseCodes.SC_DRAGON_TREASURE_SIGN: obj = Serializer.Deserialize<SCDragonTreasureSign >(ms); break;
                // The space before the dot is ordinary whitespace, and it still refers to the same
                // ResponseCodes constants.
                case ResponseCodes .CS_DRAGON_TREASURE_CANCLE_SIGN: obj = Serializer.Deserialize<CSDragonTreasureCancleSign >(ms); break;
                case ResponseCodes .SC_DRAGON_TREASURE_CANCLE_SIGN: obj = Serializer.Deserialize<SCDragonTreasureCancleSign >(ms);break;
                case ResponseCodes .CS_DRAGON_TREASURE_SET_PROTECT: obj = Serializer.Deserialize<CSDragonTreasureSetProtect >(ms);break;
                case ResponseCodes .SC_DRAGON_TREASURE_SET_PROTECT: obj = Serializer.Deserialize<SCDragonTreasureSetProtect >(ms); break;
                case ResponseCodes .CS_GET_DRAGON_TREASURE_CUR_LAYER_INFO: obj = Serializer.Deserialize<CSGetDragonTreasureCurLayerInfo >(ms); break;
                case ResponseCodes .SC_GET_DRAGON_TREASURE_CUR_LAYER_INFO: obj = Serializer.Deserialize<SCGetDragonTreasureCurLayerInfo >(ms); break;
                case ResponseCodes .CS_DRAGON_TREASURE_PLAYER_OPERATE: obj = Serializer.Deserialize<CSDragonTreasurePlayerOperate >(ms); break;
                case ResponseCodes .SC_DRAGON_TREASURE_PLAYER_OPERATE: obj = Serializer.Deserialize<SCDragonTreasurePlayerOperate >(ms); break;
                case ResponseCodes .CS_DRAGON_TREASURE_CLICK_BOX: obj = Serializer.Deserialize<CSDragonTreasureClickBox >(ms); break;
                case ResponseCodes .SC_DRAGON_TREASURE_CLICK_BOX: obj = Serializer.Deserialize<SCDragonTreasureClickBox >(ms); break;
                case ResponseCodes .CS_DRAGON_TREASURE_CLICK_BUILDING: obj = Serializer.Deserialize<CSDragonTreasureClickBuilding >(ms); break;
                case ResponseCodes .SC_DRAGON_TREASURE_CLICK_BUILDING: obj = Serializer.Deserialize<SCDragonTreasureClickBuilding >(ms); break;
                case ResponseCodes .CS_DRAGON_TREASURE_CLICK_DROP: obj = Serializer.Deserialize<CSDragonTreasureClickDrop >(ms); break;
                case ResponseCodes .SC_DRAGON_TREASURE_CLICK_DROP: obj = Serializer.Deserialize<SCDragonTreasureClickDrop >(ms); break;
                case ResponseCodes .CS_DRAGON_TREASURE_START_CD: obj = Serializer.Deserialize<CSDragonTreasureStartCD >(ms); break;
                case ResponseCodes .SC_DRAGON_TREASURE_START_CD: obj = Serializer.Deserialize<SCDragonTreasureStartCD >(ms); break;
                case ResponseCodes .CS_DRAGON_TREASURE_ACTIVITY_BEGIN: obj = Serializer.Deserialize<CSDragonTreasureActivityBegin >(ms); break;
                case ResponseCodes .SC_DRAGON_TREASURE_ACTIVITY_BEGIN: obj = Serializer.Deserialize<SCDragonTreasureActivityBegin >(ms); break;
                case ResponseCodes .CS_ENTER_DRAGON_TREASURE_SCENE: obj = Serializer.Deserialize<CSEnterDragonTreasureScene >(ms); break;
                case ResponseCodes .SC_ENTER_DRAGON_TREASURE_SCENE: obj = Serializer.Deserialize<SCEnterDragonTreasureScene >(ms); break;
                case ResponseCodes .CS_CHECK_ENTER_DRAGON_TREASURE_SCENE: obj = Serializer.Deserialize<CSCheckEnterDragonTreasureScene >(ms); break;
                case ResponseCodes .SC_CHECK_ENTER_DRAGON_TREASURE_SCENE: obj = Serializer.Deserialize<SCCheckEnterDragonTreasureScene >(ms); break;
                case ResponseCodes .CS_LEAVE_DRAGON_TREASURE: obj = Serializer.Deserialize<CSLeaveDragonTreasure >(ms); break;
                case ResponseCodes .SC_LEAVE_DRAGON_TREASURE: obj = Serializer.Deserialize<SCLeaveDragonTreasure >(ms); break;
                case ResponseCodes .SC_DRAGON_TREASURE_DROP_ITEM: obj = Serializer.Deserialize<SCDragonTreasureDropItem >(ms); break;
                case ResponseCodes .SC_DRAGON_TREASURE_STATE_CHANGE: obj = Serializer.Deserialize<SCDragonTreasureStateChange >(ms); break;
                case ResponseCodes .CS_DRAGON_TREASURE_TEAM_CHANGE: obj = Serializer.Deserialize<CSDragonTreasureTeamChange >(ms); break;
                case ResponseCodes .SC_DRAGON_TREASURE_HAVE_TREASURE_COUNT_CHANG: obj = Serializer.Deserialize<SCDragonTreasureHaveTreasureCountChange >(ms); break;
                case ResponseCodes .CS_DRAGON_TREASURE_HERO_CHANGE: obj = Serializer.Deserialize<CSDragonTreasureHeroChange >(ms); break;
                case ResponseCodes .SC_DRAGON_TREASURE_HERO_CHANGE: obj = Serializer.Deserialize<SCDragonTreasureHeroChange >(ms); break;

                
                case ResponseCodes.CS_MAIN_CHAMPIONS: obj = Serializer.Deserialize<CSMainChampions >(ms); break;
                case ResponseCodes.SC_MAIN_CHAMPIONS: obj = Serializer.Deserialize<SCMainChampions >(ms); break;
                case ResponseCodes.CS_MAIN_CHAMPIONS_NO_START: obj = Serializer.Deserialize<CSMainChampionsNoStart >(ms); break;
                case ResponseCodes.SC_MAIN_CHMPIONS_NO_START: obj = Serializer.Deserialize<SCMainChampionsNoStart >(ms); break;
                case ResponseCodes.CS_CHAMPION_REQUEST_ZHANBAO: obj = Serializer.Deserialize<CSChampionRequestZhanBao >(ms); break;
                case ResponseCodes.SC_CHAMPION_REQUEST_ZHANBAO: obj = Serializer.Deserialize<SCChampionRequestZhanBao >(ms); break;
                case ResponseCodes.CS_CHAMPION_REQUEST_BAQIANG: obj = Serializer.Deserialize<CSChampionReqestBaQiang >(ms); break;
                case ResponseCodes.SC_CHAMPION_REQUEST_BAQIANG: obj = Serializer.Deserialize<SCChampionReqestBaQiang >(ms); break;
                case ResponseCodes.CS_APPLY_CHAMPIONS: obj = Serializer.Deserialize<CSApplyChampions >(ms); break;
                case ResponseCodes.SC_APPLY_CHAMPIONS: obj = Serializer.Deserialize<SCApplyChampions >(ms); break;
                case ResponseCodes.CS_SELF_CHAMPIONS_SAICHENG: obj = Serializer.Deserialize<CSSelfChampionsSaiCheng >(ms); break;
                case ResponseCodes.SC_SELF_CHAMPIONS_SAICHENG: obj = Serializer.Deserialize<SCSelfChampionsSaiCheng >(ms); break;
                case ResponseCodes.CS_REQUEST_CHAMPIONS_ZHENRONG: obj = Serializer.Deserialize<CSRequestChampionsZhenRong >(ms); break;
                case ResponseCodes.SC_REQUEST_CHAMPIONS_ZHENRONG: obj = Serializer.Deserialize<SCRequestChampionsZhenRong >(ms); break;
                case ResponseCodes.CS_SAVE_CHAMPIONS_ZHENRONG: obj = Serializer.Deserialize<CSSaveChampionsZhenRong >(ms); break;
                case ResponseCodes.SC_SAVE_CHAMPIONS_ZHENRONG: obj = Serializer.Deserialize<SCSaveChampionsZhenRong >(ms); break;
                case ResponseCodes.CS_REQUEST_CHAMPIONS_RESULT: obj = Serializer.Deserialize<CSRequestChampionsResult >(ms); break;
                case ResponseCodes.SC_REQUEST_CHAMPIONS_RESULT: obj = Serializer.Deserialize<SCRequestChampionsResult >(ms); break;
                case ResponseCodes.CS_OPEN_CHAMPIONS_RESULT: obj = Serializer.Deserialize<CSOpenChampionsBox >(ms); break;
                case ResponseCodes.SC_OPEN_CHAMPIONS_RESULT: obj = Serializer.Deserialize<SCOpenChampionsBox >(ms); break;
                case ResponseCodes.CS_CHAMPIONS_PLAYBACK: obj = Serializer.Deserialize<CSChampionsPlayback >(ms); break;
                case ResponseCodes.SC_CHAMPIONS_PLAYBACK: obj = Serializer.Deserialize<SCChampionsPlayback >(ms); break;
                case ResponseCodes.CS_GET_CHAMPIONS_GAMBLE: obj = Serializer.Deserialize<CSGetChampionsGamble >(ms); break;
                case ResponseCodes.SC_GET_CHAMPIONS_GAMBLE: obj = Serializer.Deserialize<SCGetChampionsGamble >(ms); break;
                case ResponseCodes.CS_CHAMPIONS_GAMBLE_DONE: obj = Serializer.Deserialize<CSChampionsGambleDone >(ms); break;
                case ResponseCodes.SC_CHAMPIONS_GAMBLE_DONE: obj = Serializer.Deserialize<SCChampionsGambleDone >(ms); break;
                case ResponseCodes.CS_REFRESH_CHAMPIONS_GAMBLE: obj = Serializer.Deserialize<CSRefrehsChampionsGamble >(ms); break;
                case ResponseCodes.SC_REFRESH_CHAMPIONS_GAMBLE: obj = Serializer.Deserialize<SCRefrehsChampionsGamble >(ms); break;
                case ResponseCodes.CS_GET_CHAMPION_RANK_INFO: obj = Serializer.Deserialize<CSGetChampionRankInfo >(ms); break;
                case ResponseCodes.SC_GET_CHAMPION_RANK_INFO: obj = Serializer.Deserialize<SCGetChampionRankInfo >(ms); break;
                case ResponseCodes.CS_GET_CHAMPION_HUIGU_INFO: obj = Serializer.Deserialize<CSGetChampionHuiGuInfo >(ms); break;
                case ResponseCodes.SC_GET_CHAMPION_HUIGU_INFO: obj = Serializer.Deserialize<SCGetChampionHuiGuInfo >(ms); break;
                case ResponseCodes.CS_GET_CHAMPION_REWARD_INFO: obj = Serializer.Deserialize<CSGetChampionRewardInfo >(ms); break;
                case ResponseCodes.SC_GET_CHAMPION_REWARD_INFO: obj = Serializer.Deserialize<SCGetChampionRewardInfo >(ms); break;
                
                case ResponseCodes.CS_EQUIP_HERO_HELP_FIGHT: obj = Serializer.Deserialize<CSEquipHeroHelpFight >(ms); break;
                case ResponseCodes.SC_EQUIP_HERO_HELP_FIGHT: obj = Serializer.Deserialize<SCEquipHeroHelpFight >(ms); break;
                case ResponseCodes.CS_UNEQUIP_HERO_HELP_FIGHT: obj = Serializer.Deserialize<CSUnEquipHeroHelpFight >(ms); break;
                case ResponseCodes.SC_UNEQUIP_HERO_HELP_FIGHT: obj = Serializer.Deserialize<SCUnEquipHeroHelpFight >(ms); break;
                case ResponseCodes.CS_LEVELUP_HERO_HELP_FIGHT: obj = Serializer.Deserialize<CSLevelupHeroHelpFight >(ms); break;
                case ResponseCodes.SC_LEVELUP_HERO_HELP_FIGHT: obj = Serializer.Deserialize<SCLevelupHeroHelpFight >(ms); break;
                case ResponseCodes.CS_XILIAN_HERO_HELP_FIGHT_STAR: obj = Serializer.Deserialize<CSXilianHeroHelpFightStar >(ms); break;
                case ResponseCodes.SC_XILIAN_HERO_HELP_FIGHT_STAR: obj = Serializer.Deserialize<SCXilianHeroHelpFightStar >(ms); break;
                case ResponseCodes.CS_GET_HERO_HELP_FIGHT_RESET_RETURN_INFO: obj = Serializer.Deserialize<CSGetHeroHelpFightResetReturnInfo >(ms); break;
                case ResponseCodes.SC_GET_HERO_HELP_FIGHT_RESET_RETURN_INFO: obj = Serializer.Deserialize<SCGetHeroHelpFightResetReturnInfo >(ms); break;
                case ResponseCodes.CS_RESET_HERO_HELP_FIGHT: obj = Serializer.Deserialize<CSResetHeroHelpFight >(ms); break;
                case ResponseCodes.SC_RESET_HERO_HELP_FIGHT: obj = Serializer.Deserialize<SCResetHeroHelpFight >(ms); break;
                case ResponseCodes.SC_HELPFIGHT_XIAHUNPU_INFO_CHANGE: obj = Serializer.Deserialize<SCHelpFightXiaHunPuInfoChange >(ms); break;
                case ResponseCodes.CS_GET_HERO_HELP_FIGHT_ID_LIST: obj = Serializer.Deserialize<CSGetHeroHelpFightIdList>(ms); break;
                case ResponseCodes.SC_GET_HERO_HELP_FIGHT_ID_LIST: obj = Serializer.Deserialize<SCGetHeroHelpFightIdList >(ms); break;

                case ResponseCodes.CS_ARENA_SWEEP: obj = Serializer.Deserialize<CSArenaSweep >(ms); break;
                case ResponseCodes.SC_ARENA_SWEEP: obj = Serializer.Deserialize<SCArenaSweep >(ms); break;
                
				case ResponseCodes.CS_ACTIVITY_LIST: obj  =  Serializer.Deserialize< CSActivityList >(ms); break;
				case ResponseCodes.SC_ACTIVITY_LIST: obj  =  Serializer.Deserialize< SCActivityList >(ms); break;
				case ResponseCodes.CS_ACTIVITY_GROWTH_PLAN: obj  =  Serializer.Deserialize< CSActivityGrowthPlan >(ms); break;
				case ResponseCodes.SC_ACTIVITY_GROWTH_PLAN: obj  =  Serializer.Deserialize< SCActivityGrowthPlan >(ms); break;
				case ResponseCodes.CS_GET_ACTIVITY_GROWTH_PLAN_REWARD: obj  =  Serializer.Deserialize< CSGetActivityGrowthPlanReward >(ms); break;
				case ResponseCodes.SC_GET_ACTIVITY_GROWTH_PLAN_REWARD: obj  =  Serializer.Deserialize< SCGetActivityGrowthPlanReward >(ms); break;
				case ResponseCodes.CS_ASK_ACTIVITY_RECHARGE_GIFT: obj  =  Serializer.Deserialize< CSAskActivityRechargeGift >(ms); break;
				case ResponseCodes.SC_ASK_ACTIVITY_RECHARGE_GIFT: obj  =  Serializer.Deserialize< SCAskActivityRechargeGift >(ms); break;
				case ResponseCodes.CS_GET_ACTIVITY_RECHARGE_GIFT_REWARD: obj  =  Serializer.Deserialize< CSGetActivityRechargeGiftReward >(ms); break;
				case ResponseCodes.SC_GET_ACTIVITY_RECHARGE_GIFT_REWARD: obj  =  Serializer.Deserialize< SCGetActivityRechargeGiftReward >(ms); break;
				case ResponseCodes.CS_GET_ACTIVITY_LEVEL_GIFT_REWARD_LIST: obj  =  Serializer.Deserialize< CSGetActivityLevelGiftRewardList >(ms); break;
				case ResponseCodes.SC_GET_ACTIVITY_LEVEL_GIFT_REWARD_LIST: obj  =  Serializer.Deserialize< SCGetActivityLevelGiftRewardList >(ms); break;
				case ResponseCodes.CS_GET_ACTIVITY_LEVEL_GIFT_REWARD: obj  =  Serializer.Deserialize< CSGetActivityLevelGiftReward >(ms); break;
				case ResponseCodes.SC_GET_ACTIVITY_LEVEL_GIFT_REWARD: obj  =  Serializer.Deserialize< SCGetActivityLevelGiftReward >(ms); break;
				case ResponseCodes.CS_ASK_ACTIVITY_CONSUME_GIFT: obj  =  Serializer.Deserialize< CSAskActivityConsumeGift >(ms); break;
				case ResponseCodes.SC_ASK_ACTIVITY_CONSUME_GIFT: obj  =  Serializer.Deserialize< SCAskActivityConsumeGift >(ms); break;
				case ResponseCodes.CS_GET_ACTIVITY_CONSUME_GIFT_REWARD: obj  =  Serializer.Deserialize< CSGetActivityConsumeGiftReward >(ms); break;
				case ResponseCodes.SC_GET_ACTIVITY_CONSUME_GIFT_REWARD: obj  =  Serializer.Deserialize< SCGetActivityConsumeGiftReward >(ms); break;
				case ResponseCodes.CS_ASK_ACTIVITY_CUMULATION_RECHARGE_GIFT: obj  =  Serializer.Deserialize< CSAskActivityCumulationRechargeGift >(ms); break;
				case ResponseCodes.SC_ASK_ACTIVITY_CUMULATION_RECHARGE_GIFT: obj  =  Serializer.Deserialize< SCAskActivityCumulationRechargeGift >(ms); break;
				case ResponseCodes.CS_GET_ACTIVITY_CUMULATION_RECHARGE_GIFT: obj  =  Serializer.Deserialize< CSGetActivityCumulationRechargeGift >(ms); break;
				case ResponseCodes.SC_GET_ACTIVITY_CUMULATION_RECHARGE_GIFT: obj  =  Serializer.Deserialize< SCGetActivityCumulationRechargeGift >(ms); break;

				case ResponseCodes.CS_ENTER_KUAFU_TIANTI: obj  =  Serializer.Deserialize< CSEnterKuafuTianTi >(ms); break;
				case ResponseCodes.SC_ENTER_KUAFU_TIANTI: obj  =  Serializer.Deserialize< SCEnterKuafuTianTi >(ms); break;
				case ResponseCodes.CS_RULES_REWARD: obj  =  Serializer.Deserialize< CSRulesReward >(ms); break;
				case ResponseCodes.SC_RULES_REWARD: obj  =  Serializer.Deserialize< SCRulesReward >(ms); break;
				case ResponseCodes.CS_BUY_TIANTI_ATTACK_NUM: obj  =  Serializer.Deserialize< CSBuyTiantiAttackNum >(ms); break;
				case ResponseCodes.SC_BUY_TIANTI_ATTACK_NUM: obj  =  Serializer.Deserialize< SCBuyTiantiAttackNum >(ms); break;
				case ResponseCodes.CS_CHANGE_TIANTI_ENEMY: obj  =  Serializer.Deserialize< CSChangeTianTiEnemy >(ms); break;
				case ResponseCodes.SC_CHANGE_TIANTI_ENEMY: obj  =  Serializer.Deserialize< SCChangeTianTiEnemy >(ms); break;
				case ResponseCodes.CS_RESET_TIANTI_ATTACK_CD: obj  =  Serializer.Deserialize< CSResetTianTiAttackCd >(ms); break;
				case ResponseCodes.SC_RESET_TIANTI_ATTACK_CD: obj  =  Serializer.Deserialize< SCResetTianTiAttackCd >(ms); break;
				case ResponseCodes.CS_GET_TIANTI_BATTLE_LOGS: obj  =  Serializer.Deserialize< CSGetTianTiBattleLogs >(ms); break;
				case ResponseCodes.SC_GET_TIANTI_BATTLE_LOGS: obj  =  Serializer.Deserialize< SCGetTianTiBattleLogs >(ms); break;
				case ResponseCodes.CS_TIANTI_CHANGE_TEAM: obj  =  Serializer.Deserialize< CSTianTiChangeTeam >(ms); break;
				case ResponseCodes.SC_TIANTI_CHANGE_TEAM: obj  =  Serializer.Deserialize< SCTianTiChangeTeam >(ms); break;
				case ResponseCodes.CS_TIANTI_ATTACK: obj  =  Serializer.Deserialize< CSTianTiAttack >(ms); break;
				case ResponseCodes.SC_TIANTI_ATTACK: obj  =  Serializer.Deserialize< SCTianTiAttack >(ms); break;
				case ResponseCodes.CS_TIANTI_RESULT: obj  =  Serializer.Deserialize< CSTianTiResult >(ms); break;
				case ResponseCodes.SC_TIANTI_RESULT: obj  =  Serializer.Deserialize< SCTianTiResult >(ms); break;
				case ResponseCodes.CS_BUY_CHANGE_TEAM: obj  =  Serializer.Deserialize< CSBuyChangeTeam >(ms); break;
				case ResponseCodes.SC_BUY_CHANGE_TEAM: obj  =  Serializer.Deserialize< SCBuyChangeTeam >(ms); break;
				case ResponseCodes.CS_TIANTI_WORSHIP_PLAYER: obj  =  Serializer.Deserialize< CSTiantiWorshipPlayer >(ms); break;
				case ResponseCodes.SC_TIANTI_WORSHIP_PLAYER: obj  =  Serializer.Deserialize< SCTiantiWorshipPlayer >(ms); break;
				case ResponseCodes.CS_KUAFU_GLOBAL_BATTLE_INFO: obj  =  Serializer.Deserialize< CSKuafuGlobalBattleInfo >(ms); break;
				case ResponseCodes.SC_KUAFU_GLOBAL_BATTLE_INFO: obj  =  Serializer.Deserialize< SCKuafuGlobalBattleInfo >(ms); break;
				case ResponseCodes.CS_KUAFU_GLOBAL_BATTLE_ROUND_INFO: obj  =  Serializer.Deserialize< CSKuafuGlobalBattleRoundInfo >(ms); break;
				case ResponseCodes.SC_KUAFU_GLOBAL_BATTLE_ROUND_INFO: obj  =  Serializer.Deserialize< SCKuafuGlobalBattleRoundInfo >(ms); break;
				case ResponseCodes.CS_KUAFU_GLOBAL_BATTLE_NOTIFY_ENTER: obj  =  Serializer.Deserialize< CSKuafuGlobalBattleNotifyEnter >(ms); break;
				case ResponseCodes.SC_KUAFU_GLOBAL_BATTLE_NOTIFY_ENTER: obj  =  Serializer.Deserialize< SCKuafuGlobalBattleNotifyEnter >(ms); break;
				case ResponseCodes.CS_ENTER_KUAFU_GLOBAL_BATTLE_SCENE: obj  =  Serializer.Deserialize< CSEnterKuafuGlobalBattleScene >(ms); break;
				case ResponseCodes.SC_ENTER_KUAFU_GLOBAL_BATTLE_SCENE: obj  =  Serializer.Deserialize< SCEnterKuafuGlobalBattleScene >(ms); break;
				case ResponseCodes.CS_LEAVE_KUAFU_GLOBAL_BATTLE_SCENE: obj  =  Serializer.Deserialize< CSLeaveKuafuGlobalBattleScene >(ms); break;
				case ResponseCodes.SC_LEAVE_KUAFU_GLOBAL_BATTLE_SCENE: obj  =  Serializer.Deserialize< SCLeaveKuafuGlobalBattleScene >(ms); break;
				case ResponseCodes.CS_KUAFU_GLOBAL_BATTLE_READY: obj  =  Serializer.Deserialize< CSKuafuGlobalBattleReady >(ms); break;
				case ResponseCodes.SC_KUAFU_GLOBAL_BATTLE_READY: obj  =  Serializer.Deserialize< SCKuafuGlobalBattleReady >(ms); break;
				case ResponseCodes.SC_KUAFU_GLOBAL_BATTLE_START: obj  =  Serializer.Deserialize< SCKuafuGlobalBattleStart >(ms); break;
				case ResponseCodes.SC_KUAFU_GLOBAL_BATTLE_END: obj  =  Serializer.Deserialize< SCKuafuGlobalBattleEnd >(ms); break;
				case ResponseCodes.CS_KUAFU_GLOBAL_BATTLE_CHAMPIN_INFO: obj  =  Serializer.Deserialize< CSKuafuGlobalBattleChampinInfo >(ms); break;
				case ResponseCodes.SC_KUAFU_GLOBAL_BATTLE_CHAMPIN_INFO: obj  =  Serializer.Deserialize< SCKuafuGlobalBattleChampinInfo >(ms); break;
				case ResponseCodes.CS_KUAFU_GLOBAL_BATTLE_BET_TO_PLAYER: obj  =  Serializer.Deserialize< CSKuafuGlobalBattleBetToPlayer >(ms); break;
				case ResponseCodes.SC_KUAFU_GLOBAL_BATTLE_BET_TO_PLAYER: obj  =  Serializer.Deserialize< SCKuafuGlobalBattleBetToPlayer >(ms); break;
				case ResponseCodes.CS_KUAFU_GLOBAL_BATTLE_MY_BET: obj  =  Serializer.Deserialize< CSKuafuGlobalBattleMyBet >(ms); break;
				case ResponseCodes.SC_KUAFU_GLOBAL_BATTLE_MY_BET: obj  =  Serializer.Deserialize< SCKuafuGlobalBattleMyBet >(ms); break;
				case ResponseCodes.CS_BLOOD_BATTLE_INFO: obj  =  Serializer.Deserialize< CSBloodBattleInfo >(ms); break;
				case ResponseCodes.SC_BLOOD_BATTLE_INFO: obj  =  Serializer.Deserialize< SCBloodBattleInfo >(ms); break;
				case ResponseCodes.CS_BLOOD_BATTLE_READY: obj  =  Serializer.Deserialize< CSBloodBattleReady >(ms); break;
				case ResponseCodes.SC_BLOOD_BATTLE_READY: obj  =  Serializer.Deserialize< SCBloodBattleReady >(ms); break;
				case ResponseCodes.CS_BLOOD_BATTLE_START: obj  =  Serializer.Deserialize< CSBloodBattleStart >(ms); break;
				case ResponseCodes.SC_BLOOD_BATTLE_START: obj  =  Serializer.Deserialize< SCBloodBattleStart >(ms); break;
				case ResponseCodes.SC_BLOOD_BATTLE_END: obj  =  Serializer.Deserialize< SCBloodBattleEnd >(ms); break;
				case ResponseCodes.CS_LEAVE_BLOOD_BATTLE: obj  =  Serializer.Deserialize< CSLeaveBloodBattle >(ms); break;
				case ResponseCodes.SC_LEAVE_BLOOD_BATTLE: obj  =  Serializer.Deserialize< SCLeaveBloodBattle >(ms); break;
				case ResponseCodes.CS_BLOOD_BATTLE_WAR_PLAYER_REBORN: obj  =  Serializer.Deserialize< CSBloodBattleWarPlayerReborn >(ms); break;
				case ResponseCodes.SC_BLOOD_BATTLE_PLAYER_REBORN: obj  =  Serializer.Deserialize< SCBloodBattlePlayerReborn >(ms); break;
				case ResponseCodes.CS_BLOOD_WAR_SITUATION: obj  =  Serializer.Deserialize< CSBloodWarSituation >(ms); break;
				case ResponseCodes.SC_BLOOD_WAR_SITUATION: obj  =  Serializer.Deserialize< SCBloodWarSituation >(ms); break;
				case ResponseCodes.CS_BLOOD_BATTLE_BUY_TIMES: obj  =  Serializer.Deserialize< CSBloodBattleBuyTimes >(ms); break;
				case ResponseCodes.SC_BLOOD_BATTLE_BUY_TIMES: obj  =  Serializer.Deserialize< SCBloodBattleBuyTimes >(ms); break;
				case ResponseCodes.CS_CHECK_ENTER_BLOOD_BATTLE: obj  =  Serializer.Deserialize< CSCheckEnterBloodBattle >(ms); break;
				case ResponseCodes.SC_CHECK_ENTER_BLOOD_BATTLE: obj  =  Serializer.Deserialize< SCCheckEnterBloodBattle >(ms); break;
				case ResponseCodes.CS_BLOOD_BATTLE_ONE_KEY: obj  =  Serializer.Deserialize< CSBloodBattleOneKey >(ms); break;
				case ResponseCodes.SC_BLOOD_BATTLE_ONE_KEY: obj  =  Serializer.Deserialize< SCBloodBattleOneKey >(ms); break;
				case ResponseCodes.CS_GET_CROWD_FUNDING_ACT_INFO: obj  =  Serializer.Deserialize< CSGetCrowdFundingActivityInfo >(ms); break;
				case ResponseCodes.SC_GET_CROWD_FUNDING_ACT_INFO: obj  =  Serializer.Deserialize< SCGetCrowdFundingActivityInfo >(ms); break;
				case ResponseCodes.CS_BUY_CROWD_FUNDING_ACT_ITEM: obj  =  Serializer.Deserialize< CSBuyCrowdFundingActivityItem >(ms); break;
				case ResponseCodes.SC_BUY_CROWD_FUNDING_ACT_ITEM: obj  =  Serializer.Deserialize< SCBuyCrowdFundingActivityItem >(ms); break;
				case ResponseCodes.CS_GET_EXCHANGE_ACT_INFO: obj  =  Serializer.Deserialize< CSGetExchangeActivityInfo >(ms); break;
				case ResponseCodes.SC_GET_EXCHANGE_ACT_INFO: obj  =  Serializer.Deserialize< SCGetExchangeActivityInfo >(ms); break;
				case ResponseCodes.CS_GET_EXCHANGE_ACT_REWARD: obj  =  Serializer.Deserialize< CSGetExchangeActivityReward >(ms); break;
				case ResponseCodes.SC_GET_EXCHANGE_ACT_REWARD: obj  =  Serializer.Deserialize< SCGetExchangeActivityReward >(ms); break;
				case ResponseCodes.CS_GET_TOTAL_LOGIN_ACT_INFO: obj  =  Serializer.Deserialize< CSGetTotalLoginActivityInfo >(ms); break;
				case ResponseCodes.SC_GET_TOTAL_LOGIN_ACT_INFO: obj  =  Serializer.Deserialize< SCGetTotalLoginActivityInfo >(ms); break;
				case ResponseCodes.CS_GET_TOTAL_LOGIN_ACT_REWARD: obj  =  Serializer.Deserialize< CSGetTotalLoginActivityReward >(ms); break;
				case ResponseCodes.SC_GET_TOTAL_LOGIN_ACT_REWARD: obj  =  Serializer.Deserialize< SCGetTotalLoginActivityReward >(ms); break;
				case ResponseCodes.CS_GET_ALL_DOUBLE_ACTIVITY_LIST: obj  =  Serializer.Deserialize< CSGetAllDoubleActivityList >(ms); break;
				case ResponseCodes.SC_GET_ALL_DOUBLE_ACTIVITY_LIST: obj  =  Serializer.Deserialize< SCGetAllDoubleActivityList >(ms); break;
				case ResponseCodes.CS_GET_CROWD_FUNDING_ACT_REWARD: obj  =  Serializer.Deserialize< CSGetCrowdFundingActivityReward >(ms); break;
				case ResponseCodes.SC_GET_CROWD_FUNDING_ACT_REWARD: obj  =  Serializer.Deserialize< SCGetCrowdFundingActivityReward >(ms); break;
				case ResponseCodes.CS_GET_STATISTICS_INFO: obj  =  Serializer.Deserialize< CSGetStatisticsInfo >(ms); break;
				case ResponseCodes.SC_GET_STATISTICS_INFO: obj  =  Serializer.Deserialize< SCGetStatisticsInfo >(ms); break;
				case ResponseCodes.CS_GET_PAYMENT_WINDOW_INFO: obj  =  Serializer.Deserialize< CSGetPaymentWindowInfo >(ms); break;
				case ResponseCodes.SC_GET_PAYMENT_WINDOW_INFO: obj  =  Serializer.Deserialize< SCGetPaymentWindowInfo >(ms); break;
				case ResponseCodes.CS_PAYMENT_WINDOW_CHECKBOX: obj  =  Serializer.Deserialize< CSPaymentWindowCheckBox >(ms); break;
				case ResponseCodes.SC_PAYMENT_WINDOW_CHECKBOX: obj  =  Serializer.Deserialize< SCPaymentWindowCheckBox >(ms); break;
				case ResponseCodes.CS_WINDOWS_SDK_LOGIN_CHECK: obj  =  Serializer.Deserialize< CSWindowsSdkLoginCheck >(ms); break;
				case ResponseCodes.SC_WINDOWS_SDK_LOGIN_CHECK: obj  =  Serializer.Deserialize< SCWindowsSdkLoginCheck >(ms); break;
				case ResponseCodes.CS_GET_KUAFU_ACTIVITY_INFO: obj  =  Serializer.Deserialize< CSGetKuafuActivityInfo >(ms); break;
				case ResponseCodes.SC_GET_KUAFU_ACTIVITY_INFO: obj  =  Serializer.Deserialize< SCGetKuafuActivityInfo >(ms); break;
				case ResponseCodes.CS_GET_KUAFU_PROMOTION_LIST: obj  =  Serializer.Deserialize< CSGetKuafuPromotionList >(ms); break;
				case ResponseCodes.SC_GET_KUAFU_PROMOTION_LIST: obj  =  Serializer.Deserialize< SCGetKuafuPromotionList >(ms); break;
				case ResponseCodes.CS_GET_KUAFU_PREVIOUS_INFO_LIST: obj  =  Serializer.Deserialize< CSGetKuafuPreviousInfoList >(ms); break;
				case ResponseCodes.SC_GET_KUAFU_PREVIOUS_INFO_LIST: obj  =  Serializer.Deserialize< SCGetKuafuPreviousInfoList >(ms); break;
				case ResponseCodes.CS_GET_KUAFU_PREVIOUS_AGAINST_INFO: obj  =  Serializer.Deserialize< CSGetKuafuPreviousAgainstInfo >(ms); break;
				case ResponseCodes.SC_GET_KUAFU_PREVIOUS_AGAINST_INFO: obj  =  Serializer.Deserialize< SCGetKuafuPreviousAgainstInfo >(ms); break;
				case ResponseCodes.CS_GET_KUAFU_AGAINST_RECORD_LIST: obj  =  Serializer.Deserialize< CSGetKuafuAgainstRecordList >(ms); break;
				case ResponseCodes.SC_GET_KUAFU_AGAINST_RECORD_LIST: obj  =  Serializer.Deserialize< SCGetKuafuAgainstRecordList >(ms); break;
				case ResponseCodes.CS_GET_KUAFU_ACTIVITY_TIME: obj  =  Serializer.Deserialize< CSGetKuafuActivityTime >(ms); break;
				case ResponseCodes.SC_GET_KUAFU_ACTIVITY_TIME: obj  =  Serializer.Deserialize< SCGetKuafuActivityTime >(ms); break;
				case ResponseCodes.CS_GET_KUAFU_PLAYER_DETAIL_INFO: obj  =  Serializer.Deserialize< CSGetKuafuPlayerDetailInfo >(ms); break;
				case ResponseCodes.SC_GET_KUAFU_PLAYER_DETAIL_INFO: obj  =  Serializer.Deserialize< SCGetKuafuPlayerDetailInfo >(ms); break;
				case ResponseCodes.CS_GET_DAY_SIGN: obj  =  Serializer.Deserialize< CSGetDaySign >(ms); break;
				case ResponseCodes.SC_GET_DAY_SIGN: obj  =  Serializer.Deserialize< SCGetDaySign >(ms); break;
				case ResponseCodes.CS_GET_DAY_SIGN_REWARD: obj  =  Serializer.Deserialize< CSGetDaySignReward >(ms); break;
				case ResponseCodes.SC_GET_DAY_SIGN_REWARD: obj  =  Serializer.Deserialize< SCGetDaySignReward >(ms); break;
				case ResponseCodes.CS_GET_MONTH_DAY_SIGN: obj  =  Serializer.Deserialize< CSGetMonthDaySign >(ms); break;
				case ResponseCodes.SC_GET_MONTH_DAY_SIGN: obj  =  Serializer.Deserialize< SCGetMonthDaySign >(ms); break;
				case ResponseCodes.CS_GET_MONTH_DAY_SIGN_REWARD: obj  =  Serializer.Deserialize< CSGetMonthDaySignReward >(ms); break;
				case ResponseCodes.SC_GET_MONTH_DAY_SIGN_REWARD: obj  =  Serializer.Deserialize< SCGetMonthDaySignReward >(ms); break;
				case ResponseCodes.CS_RESIGN_MONTH_DAY_SIGN_REWARD: obj  =  Serializer.Deserialize< CSResignMonthDaySignReward >(ms); break;
				case ResponseCodes.SC_RESIGN_MONTH_DAY_SIGN_REWARD: obj  =  Serializer.Deserialize< SCResignMonthDaySignReward >(ms); break;
				case ResponseCodes.CS_GET_LUCK_DRAW_INFO: obj  =  Serializer.Deserialize< CSGetLuckDrawInfo >(ms); break;
				case ResponseCodes.SC_GET_LUCK_DRAW_INFO: obj  =  Serializer.Deserialize< SCGetLuckDrawInfo >(ms); break;
				case ResponseCodes.CS_REFRESH_RANK: obj  =  Serializer.Deserialize< CSRefreshRank >(ms); break;
				case ResponseCodes.SC_REFRESH_RANK: obj  =  Serializer.Deserialize< SCRefreshRank >(ms); break;
				case ResponseCodes.CS_LUCK_DRAW_LOTTERY: obj  =  Serializer.Deserialize< CSLuckDrawLottery >(ms); break;
				case ResponseCodes.SC_LUCK_DRAW_LOTTERY: obj  =  Serializer.Deserialize< SCLuckDrawLottery >(ms); break;
				// Each case name here is tied to a type name that differs from it. Decoding
				// follows the type written in the case, not the name of the code.
				case ResponseCodes.CS_GET_LUCK_DRAW_SCORE_REWARD: obj  =  Serializer.Deserialize< CSGetRewardByType >(ms); break;
				case ResponseCodes.SC_GET_LUCK_DRAW_SCORE_REWARD: obj  =  Serializer.Deserialize< SCGetRewardByType >(ms); break;
				case ResponseCodes.CS_GET_LUCK_DRAW_RANK_REWARD: obj  =  Serializer.Deserialize< CSGetLuckDrawScoreReward >(ms); break;
				case ResponseCodes.SC_GET_LUCK_DRAW_RANK_REWARD: obj  =  Serializer.Deserialize< SCGetLuckDrawScoreReward >(ms); break;
				case ResponseCodes.CS_CHECK_KING_CALL_SITUATION: obj  =  Serializer.Deserialize< CSCheckKingCallSituation >(ms); break;
				case ResponseCodes.SC_CHECK_KING_CALL_SITUATION: obj  =  Serializer.Deserialize< SCCheckKingCallSituation >(ms); break;
				case ResponseCodes.CS_CHECK_KING_SCENE: obj  =  Serializer.Deserialize< CSCheckKingsScene >(ms); break;
				case ResponseCodes.SC_CHECK_KING_SCENE: obj  =  Serializer.Deserialize< SCCheckKingsScene >(ms); break;
				case ResponseCodes.CS_SEND_KING_CALL: obj  =  Serializer.Deserialize< CSSendKingCall >(ms); break;
				case ResponseCodes.SC_SEND_KING_CALL: obj  =  Serializer.Deserialize< SCSendKingCall >(ms); break;
				case ResponseCodes.SC_RECV_KING_CALL: obj  =  Serializer.Deserialize< SCRecvKingCall >(ms); break;
				case ResponseCodes.CS_ANSWER_KING_CALL: obj  =  Serializer.Deserialize< CSAnswerKingCall >(ms); break;
				case ResponseCodes.SC_ANSWER_KING_CALL: obj  =  Serializer.Deserialize< SCAnswerKingCall >(ms); break;
				case ResponseCodes.CS_FOLLOW_THE_KING: obj  =  Serializer.Deserialize< CSFollowTheKing >(ms); break;
				case ResponseCodes.CS_GET_LIMIT_HERO_INFO: obj  =  Serializer.Deserialize< CSGetLimitHeroInfo >(ms); break;
				case ResponseCodes.SC_GET_LIMIT_HERO_INFO: obj  =  Serializer.Deserialize< SCGetLimitHeroInfo >(ms); break;
				case ResponseCodes.CS_REFRESH_LIMIT_INFO: obj  =  Serializer.Deserialize< CSRefreshLimitInfo >(ms); break;
				case ResponseCodes.SC_REFRESH_LIMIT_INFO: obj  =  Serializer.Deserialize< SCRefreshLimitInfo >(ms); break;
				case ResponseCodes.CS_LIMIT_HERO_LOTTERY: obj  =  Serializer.Deserialize< CSLimitHeroLottery >(ms); break;
				case ResponseCodes.SC_LIMIT_HERO_LOTTERY: obj  =  Serializer.Deserialize< SCLimitHeroLottery >(ms); break;
				case ResponseCodes.CS_OPEN_LIMIT_HERO_BOX: obj  =  Serializer.Deserialize< CSOpenLimitHeroBox >(ms); break;
				case ResponseCodes.SC_OPEN_LIMIT_HERO_BOX: obj  =  Serializer.Deserialize< SCOpenLimitHeroBox >(ms); break;
				case ResponseCodes.CS_GET_TITLE_LIST: obj  =  Serializer.Deserialize< CSGetTitleList >(ms); break;
				case ResponseCodes.SC_GET_TITLE_LIST: obj  =  Serializer.Deserialize< SCGetTitleList >(ms); break;
				case ResponseCodes.CS_PURPOSE_TITLE: obj  =  Serializer.Deserialize< CSPurposeTitle >(ms); break;
				case ResponseCodes.SC_PURPOSE_TITLE: obj  =  Serializer.Deserialize< SCPurposeTitle >(ms); break;
				case ResponseCodes.CS_GET_TOP_TITLE: obj  =  Serializer.Deserialize< CSGetTopTitle >(ms); break;
				case ResponseCodes.SC_GET_TOP_TITLE: obj  =  Serializer.Deserialize< SCGetTopTitle >(ms); break;
				case ResponseCodes.CS_TONGXUAN_MAIN_INFO: obj  =  Serializer.Deserialize< CSTongxuanMainInfo >(ms); break;
				case ResponseCodes.SC_TONGXUAN_MAIN_INFO: obj  =  Serializer.Deserialize< SCTongxuanMainInfo >(ms); break;
				case ResponseCodes.CS_TONGXUAN_UPLEVEL: obj  =  Serializer.Deserialize< CSTongxuanUpLevel >(ms); break;
				case ResponseCodes.SC_TONGXUAN_UPLEVEL: obj  =  Serializer.Deserialize< SCTongxuanUpLevel >(ms); break;
				case ResponseCodes.CS_TONGXUAN_RESET: obj  =  Serializer.Deserialize< CSTongxuanReset >(ms); break;
				case ResponseCodes.SC_TONGXUAN_RESET: obj  =  Serializer.Deserialize< SCTongxuanReset >(ms); break;
				case ResponseCodes.CS_GET_DAILY_GIFT_INFO: obj  =  Serializer.Deserialize< CSGetDailyGiftInfo >(ms); break;
				case ResponseCodes.SC_GET_DAILY_GIFT_INFO: obj  =  Serializer.Deserialize< SCGetDailyGiftInfo >(ms); break;
				case ResponseCodes.CS_GET_DAILY_GIFT_REWARD: obj  =  Serializer.Deserialize< CSGetDailyGiftReward >(ms); break;
				case ResponseCodes.SC_GET_DAILY_GIFT_REWARD: obj  =  Serializer.Deserialize< SCGetDailyGiftReward >(ms); break;
				case ResponseCodes.SC_TEAM_ALL_DEAD_CHANGE_SWORD: obj  =  Serializer.Deserialize< SCTeamAllDeadChangeSword >(ms); break;
				case ResponseCodes.CS_GET_SEVEN_TARGET_INFO: obj  =  Serializer.Deserialize< CSGetSevenTargetInfo >(ms); break;
				case ResponseCodes.SC_GET_SEVEN_TARGET_INFO: obj  =  Serializer.Deserialize< SCGetSevenTargetInfo >(ms); break;
				case ResponseCodes.CS_CLAIM_REWARD: obj  =  Serializer.Deserialize< CSClaimReward >(ms); break;
				case ResponseCodes.SC_CLAIM_REWARD: obj  =  Serializer.Deserialize< SCClaimReward >(ms); break;
				case ResponseCodes.CS_GET_YEWAI_BOSS_INFO: obj  =  Serializer.Deserialize< CSGetYewaiBossInfo >(ms); break;
				case ResponseCodes.SC_GET_YEWAI_BOSS_INFO: obj  =  Serializer.Deserialize< SCGetYewaiBossInfo >(ms); break;
				case ResponseCodes.SC_SCENE_BOSS_DROP_ITEM: obj  =  Serializer.Deserialize< SCSceneBossDropItem >(ms); break;
				case ResponseCodes.SC_SCENE_DROP_ITEM: obj  =  Serializer.Deserialize< SCSceneDropItem >(ms); break;
				case ResponseCodes.CS_GET_COUNT_ACTIVITY_INFO: obj  =  Serializer.Deserialize< CSGetCountActivityInfo >(ms); break;
				case ResponseCodes.SC_GET_COUNT_ACTIVITY_INFO: obj  =  Serializer.Deserialize< SCGetCountActivityInfo >(ms); break;
				case ResponseCodes.CS_GET_COUNT_ACTIVITY_REWARD: obj  =  Serializer.Deserialize< CSGetCountActivityReward >(ms); break;
				case ResponseCodes.SC_GET_COUNT_ACTIVITY_REWARD: obj  =  Serializer.Deserialize< SCGetCountActivityReward >(ms); break;
				case ResponseCodes.CS_GET_ONHOOK_MESSAGE: obj  =  Serializer.Deserialize< CSGetOnHookMessage >(ms); break;
				case ResponseCodes.SC_GET_ONHOOK_MESSAGE: obj  =  Serializer.Deserialize< SCGetOnHookMessage >(ms); break;
				case ResponseCodes.CS_ADDITIONAL_DROP: obj  =  Serializer.Deserialize< CSAdditionalDrop >(ms); break;
				case ResponseCodes.SC_ADDITIONAL_DROP: obj  =  Serializer.Deserialize< SCAdditionalDrop >(ms); break;
				case ResponseCodes.CS_QUERY_RESET_HERO_GET: obj  =  Serializer.Deserialize< CSQueryResetHeroGet >(ms); break;
				case ResponseCodes.SC_QUERY_RESET_HERO_GET: obj  =  Serializer.Deserialize< SCQueryResetHeroGet >(ms); break;
				case ResponseCodes.CS_RESET_HERO: obj  =  Serializer.Deserialize< CSResetHero >(ms); break;
				case ResponseCodes.SC_RESET_HERO: obj  =  Serializer.Deserialize< SCResetHero >(ms); break;
				case ResponseCodes.CS_GET_WELFARE_ACTIVITY_INFO: obj  =  Serializer.Deserialize< CSGetWelfareActivityInfo >(ms); break;
				case ResponseCodes.SC_GET_WELFARE_ACTIVITY_INFO: obj  =  Serializer.Deserialize< SCGetWelfareActivityInfo >(ms); break;
				case ResponseCodes.CS_GET_WELFARE_ACTIVITY_REWARD: obj  =  Serializer.Deserialize< CSGetWelfareActivityReward >(ms); break;
				case ResponseCodes.SC_GET_WELFARE_ACTIVITY_REWARD: obj  =  Serializer.Deserialize< SCGetWelfareActivityReward >(ms); break;
				case ResponseCodes.CS_GET_TEAM_DIE_INFO: obj  =  Serializer.Deserialize< CSGetTeamDieInfo >(ms); break;
				case ResponseCodes.SC_GET_TEAM_DIE_INFO: obj  =  Serializer.Deserialize< SCGetTeamDieInfo >(ms); break;
				case ResponseCodes.CS_GET_FIGHT_CAPACITY_ACTIVITY_INFO: obj  =  Serializer.Deserialize< CSGetFightCapacityActivityInfo >(ms); break;
				case ResponseCodes.SC_GET_FIGHT_CAPACITY_ACTIVITY_INFO: obj  =  Serializer.Deserialize< SCGetFightCapacityActivityInfo >(ms); break;
				case ResponseCodes.CS_XIN_JUE_PROMOTE: obj  =  Serializer.Deserialize< CSXinJuePromote >(ms); break;
				case ResponseCodes.SC_XIN_JUE_PROMOTE: obj  =  Serializer.Deserialize< SCXinJuePromote >(ms); break;
				case ResponseCodes.CS_GATEWAY_BEAT: obj  =  Serializer.Deserialize< CSGatewayBeat >(ms); break;
				case ResponseCodes.SC_GATEWAY_BEAT: obj  =  Serializer.Deserialize< SCGatewayBeat >(ms); break;


                case ResponseCodes.CS_GET_UNION_INFO: obj = Serializer.Deserialize<CSGetUnionInfo>(ms); break;
                case ResponseCodes.SC_GET_UNION_INFO: obj = Serializer.Deserialize<SCGetUnionInfo>(ms); break;
                case ResponseCodes.CS_OPEN_UNION_PAGE: obj = Serializer.Deserialize<CSOpenUnionPage>(ms); break;
                case ResponseCodes.SC_OPEN_UNION_PAGE: obj = Serializer.Deserialize<SCOpenUnionPage>(ms); break;
                case ResponseCodes.CS_CREATE_UNION: obj = Serializer.Deserialize<CSCreateUnion>(ms); break;
                case ResponseCodes.SC_CREATE_UNION: obj = Serializer.Deserialize<SCCreateUnion>(ms); break;
                case ResponseCodes.CS_SEND_UNION_APPLY: obj = Serializer.Deserialize<CSSendUnionApply>(ms); break;
                case ResponseCodes.SC_SEND_UNION_APPLY: obj = Serializer.Deserialize<SCSendUnionApply>(ms); break;
                case ResponseCodes.CS_GET_BANGZHU_REWARD_LIST: obj = Serializer.Deserialize<CSGetBangZhuRewardList>(ms); break;
                case ResponseCodes.SC_GET_BANGZHU_REWARD_LIST: obj = Serializer.Deserialize<SCGetBangZhuRewardList>(ms); break;
                case ResponseCodes.CS_GET_BANGZHU_REWARD: obj = Serializer.Deserialize<CSGetBangZhuReward>(ms); break;
                case ResponseCodes.SC_GET_BANGZHU_REWARD: obj = Serializer.Deserialize<SCGetBangZhuReward>(ms); break;
                case ResponseCodes.CS_GET_UNION_NOTICE: obj = Serializer.Deserialize<CSGetUnionNotice>(ms); break;
                case ResponseCodes.SC_GET_UNION_NOTICE: obj = Serializer.Deserialize<SCGetUnionNotice>(ms); break;
                case ResponseCodes.CS_CHANGE_UNION_NOTICE: obj = Serializer.Deserialize<CSChangeUnionNotice>(ms); break;
                case ResponseCodes.SC_CHANGE_UNION_NOTICE: obj = Serializer.Deserialize<SCChangeUnionNotice>(ms); break;
                case ResponseCodes.CS_EXIT_UNION: obj = Serializer.Deserialize<CSExitUnion>(ms); break;
                case ResponseCodes.SC_EXIT_UNION: obj = Serializer.Deserialize<SCExitUnion>(ms); break;
                case ResponseCodes.CS_OPEN_UNION_INFO_PAGE: obj = Serializer.Deserialize<CSOpenUnionInfoPage>(ms); break;
                case ResponseCodes.SC_OPEN_UNION_INFO_PAGE: obj = Serializer.Deserialize<SCOpenUnionInfoPage>(ms); break;
                case ResponseCodes.CS_DISMISS_UNION: obj = Serializer.Deserialize<CSDismissUnion>(ms); break;
                case ResponseCodes.SC_DISMISS_UNION: obj = Serializer.Deserialize<SCDismissUnion>(ms); break;
                case ResponseCodes.CS_OPEN_PLAYER_INFO: obj = Serializer.Deserialize<CSOpenPlayerInfo>(ms); break;
                case ResponseCodes.SC_OPEN_PLAYER_INFO: obj = Serializer.Deserialize<SCOpenPlayerInfo>(ms); break;
                case ResponseCodes.CS_SEND_MSG: obj = Serializer.Deserialize<CSSendMsg>(ms); break;
                case ResponseCodes.SC_SEND_MSG: obj = Serializer.Deserialize<SCSendMsg>(ms); break;
                case ResponseCodes.CS_KICK_OUT_UNION: obj = Serializer.Deserialize<CSKickOutUnion>(ms); break;
                case ResponseCodes.SC_KICK_OUT_UNION: obj = Serializer.Deserialize<SCKickOutUnion>(ms); break;
                case ResponseCodes.CS_PROMOTE_PLAYER: obj = Serializer.Deserialize<CSPromotePlayer>(ms); break;
                case ResponseCodes.SC_PROMOTE_PLAYER: obj = Serializer.Deserialize<SCPromotePlayer>(ms); break;
                case ResponseCodes.CS_OPEN_CHECK_PAGE: obj = Serializer.Deserialize<CSOpenCheckPage>(ms); break;
                case ResponseCodes.SC_OPEN_CHECK_PAGE: obj = Serializer.Deserialize<SCOpenCheckPage>(ms); break;
                case ResponseCodes.CS_AGREE_APPLY: obj = Serializer.Deserialize<CSAgreeApply>(ms); break;
                case ResponseCodes.SC_AGREE_APPLY: obj = Serializer.Deserialize<SCAgreeApply>(ms); break;
                case ResponseCodes.CS_RECRUIT_PLAYERS: obj = Serializer.Deserialize<CSRecruitPlayers>(ms); break;
                case ResponseCodes.CS_LIMIT_SETTING: obj = Serializer.Deserialize<CSLimitSetting>(ms); break;
                case ResponseCodes.SC_LIMIT_SETTING: obj = Serializer.Deserialize<SCLimitSetting>(ms); break;
                case ResponseCodes.CS_GET_JUYING_TING_LOG: obj = Serializer.Deserialize<CSGetJuYingTingLog>(ms); break;
                case ResponseCodes.SC_GET_JUYING_TING_LOG: obj = Serializer.Deserialize<SCGetJuYingTingLog>(ms); break;
                case ResponseCodes.CS_CANG_JING_GE: obj = Serializer.Deserialize<CSCangJingGe>(ms); break;
                case ResponseCodes.SC_CANG_JING_GE: obj = Serializer.Deserialize<SCCangJingGe>(ms); break;
                case ResponseCodes.CS_DONATE: obj = Serializer.Deserialize<CSDonate>(ms); break;
                case ResponseCodes.SC_DONATE: obj = Serializer.Deserialize<SCDonate>(ms); break;
                case ResponseCodes.CS_FAST_JOIN: obj = Serializer.Deserialize<CSFastJoin>(ms); break;
                case ResponseCodes.SC_FAST_JOIN: obj = Serializer.Deserialize<SCFastJoin>(ms); break;
                case ResponseCodes.CS_LOOK_UNION_INFO: obj = Serializer.Deserialize<CSLookUnionInfo>(ms); break;
                case ResponseCodes.SC_LOOK_UNION_INFO: obj = Serializer.Deserialize<SCLookUnionInfo>(ms); break;
                case ResponseCodes.CS_GET_LIMIT_INFO: obj = Serializer.Deserialize<CSGetLimitInfo>(ms); break;
                case ResponseCodes.SC_GET_LIMIT_INFO: obj = Serializer.Deserialize<SCGetLimitInfo>(ms); break;
                case ResponseCodes.CS_GET_UNION_GAMBLE_INFO: obj = Serializer.Deserialize<CSGetUnionGambleInfo>(ms); break;
                case ResponseCodes.SC_GET_UNION_GAMBLE_INFO: obj = Serializer.Deserialize<SCGetUnionGambleInfo>(ms); break;
                case ResponseCodes.CS_UNION_GAMBLE_PLAY: obj = Serializer.Deserialize<CSUnionGamblePlay>(ms); break;
                case ResponseCodes.SC_UNION_GAMBLE_PLAY: obj = Serializer.Deserialize<SCUnionGamblePlay>(ms); break;
                case ResponseCodes.CS_UNION_GAMBLE_FINISH_PLAY: obj = Serializer.Deserialize<CSUnionGambleFinishPlay>(ms); break;
                case ResponseCodes.SC_UNION_GAMBLE_FINISH_PLAY: obj = Serializer.Deserialize<SCUnionGambleFinishPlay>(ms); break;
                case ResponseCodes.CS_GET_UNION_GAMBLE_RANK: obj = Serializer.Deserialize<CSGetUnionGambleRank>(ms); break;
                case ResponseCodes.SC_GET_UNION_GAMBLE_RANK: obj = Serializer.Deserialize<SCGetUnionGambleRank>(ms); break;
                case ResponseCodes.CS_OPEN_DONATE: obj = Serializer.Deserialize<CSOpenDonate>(ms); break;
                case ResponseCodes.SC_OPEN_DONATE: obj = Serializer.Deserialize<SCOpenDonate>(ms); break;
                case ResponseCodes.CS_CHANGE_UNION_LOGO: obj = Serializer.Deserialize<CSChangeUnionLogo>(ms); break;
                case ResponseCodes.SC_CHANGE_UNION_LOGO: obj = Serializer.Deserialize<SCChangeUnionLogo>(ms); break;
                case ResponseCodes.CS_CHANGE_UNION_NAME: obj = Serializer.Deserialize<CSChangeUnionName>(ms); break;
                case ResponseCodes.SC_CHANGE_UNION_NAME: obj = Serializer.Deserialize<SCChangeUnionName>(ms); break;
                case ResponseCodes.CS_OPEN_UNION_ACITIVY:obj = Serializer.Deserialize<CSOpenUnionActivity>(ms); break;
                case ResponseCodes.SC_OPEN_UNION_ACITIVY:obj = Serializer.Deserialize<SCOpenUnionActivity>(ms); break;
                case ResponseCodes.CS_UNION_ACITIVY_DES:obj = Serializer.Deserialize<CSUnionActivityDes>(ms); break;
                case ResponseCodes.SC_UNION_ACITIVY_DES:obj = Serializer.Deserialize<SCUnionActivityDes>(ms); break;
                case ResponseCodes.CS_JOIN_UNION_ACTIVITY:obj = Serializer.Deserialize<CSJoinUnionActivity>(ms); break;
                case ResponseCodes.SC_JOIN_UNION_ACTIVITY:obj = Serializer.Deserialize<SCJoinUnionActivity>(ms); break;
                case ResponseCodes.CS_START_UNION_ACTIVITY:obj = Serializer.Deserialize<CSStartUnionActivity>(ms); break;
                case ResponseCodes.SC_START_UNION_ACTIVITY:obj = Serializer.Deserialize<SCStartUnionActivity>(ms); break;
                case ResponseCodes.CS_ONLINE_UNION_PLAYER: obj = Serializer.Deserialize<CSOnlineUnionPlayer>(ms); break;  
                case ResponseCodes.SC_ONLINE_UNION_PLAYER: obj = Serializer.Deserialize<SCOnlineUnionPlayer>(ms); break;  
                case ResponseCodes.CS_APPLY_UNION_COUNT: obj = Serializer.Deserialize<CSApplyUnionCount>(ms);break;
                case ResponseCodes.SC_APPLY_UNION_COUNT: obj = Serializer.Deserialize<SCApplyUnionCount>(ms);break;
                case ResponseCodes.CS_REFRESH_UNION_DATA: obj = Serializer.Deserialize<CSRefreshUnionData>(ms); break;

                case ResponseCodes.CS_GET_PLAYER_TYPE_INFO: obj = Serializer.Deserialize<CSGetPlayerTypeInfo>(ms); break;
                case ResponseCodes.SC_GET_PLAYER_TYPE_INFO: obj = Serializer.Deserialize<SCGetPlayerTypeInfo>(ms); break;

                case ResponseCodes.CS_UNLOCK_TALISMAN: obj = Serializer.Deserialize<CSUnlockTalisman>(ms); break;
                case ResponseCodes.SC_UNLOCK_TALISMAN: obj = Serializer.Deserialize<SCUnlockTalisman>(ms); break;
                case ResponseCodes.CS_EQUIP_TALISMAN: obj = Serializer.Deserialize<CSEquipTalisman>(ms); break;
                case ResponseCodes.SC_EQUIP_TALISMAN: obj = Serializer.Deserialize<SCEquipTalisman>(ms); break;
                case ResponseCodes.CS_UNEQUIP_TALISMAN: obj = Serializer.Deserialize<CSUnequipTalisman>(ms); break;
                case ResponseCodes.SC_UNEQUIP_TALISMAN: obj = Serializer.Deserialize<SCUnequipTalisman>(ms); break;
                case ResponseCodes.CS_GET_TALISMAN_DECOMPOSE_RESULT: obj = Serializer.Deserialize<CSGetTalismanDecomposeResult>(ms); break;
                case ResponseCodes.SC_GET_TALISMAN_DECOMPOSE_RESULT: obj = Serializer.Deserialize<SCGetTalismanDecomposeResult>(ms); break;
                case ResponseCodes.CS_DECOMPOSE_TALISMAN: obj = Serializer.Deserialize<CSDecomposeTalisman>(ms); break;
                case ResponseCodes.SC_DECOMPOSE_TALISMAN: obj = Serializer.Deserialize<SCDecomposeTalisman>(ms); break;
                case ResponseCodes.CS_COMPOSE_TALISMAN: obj = Serializer.Deserialize<CSComposeTalisman>(ms); break;
                case ResponseCodes.SC_COMPOSE_TALISMAN: obj = Serializer.Deserialize<SCComposeTalisman>(ms); break;
                case ResponseCodes.CS_REPAIR_TALISMAN: obj = Serializer.Deserialize<CSRepairTalisman>(ms); break;
                case ResponseCodes.SC_REPAIR_TALISMAN: obj = Serializer.Deserialize<SCRepairTalisman>(ms); break;
                case ResponseCodes.CS_RESET_TALISMAN_BASIC_ATTR: obj = Serializer.Deserialize<CSResetTalismanBasicAttr>(ms); break;
                case ResponseCodes.SC_RESET_TALISMAN_BASIC_ATTR: obj = Serializer.Deserialize<SCResetTalismanBasicAttr>(ms); break;
                case ResponseCodes.CS_SAVE_TALISMAN_BASIC_ATTR_RESET_RESULT: obj = Serializer.Deserialize<CSSaveTalismanBasicAttrResetResult>(ms); break;
                case ResponseCodes.SC_SAVE_TALISMAN_BASIC_ATTR_RESET_RESULT: obj = Serializer.Deserialize<SCSaveTalismanBasicAttrResetResult>(ms); break;
                case ResponseCodes.CS_RESET_TALISMAN_FIXED_AND_RANDOM_ATTR: obj = Serializer.Deserialize<CSResetTalismanFixedAndRandomAttr>(ms); break;
                case ResponseCodes.SC_RESET_TALISMAN_FIXED_AND_RANDOM_ATTR: obj = Serializer.Deserialize<SCResetTalismanFixedAndRandomAttr>(ms); break;
                case ResponseCodes.CS_AUTO_RESET_TALISMAN_FIXED_AND_RANDOM_ATTR: obj = Serializer.Deserialize<CSAutoResetTalismanFixedAndRandomAttr>(ms); break;
                case ResponseCodes.SC_AUTO_RESET_TALISMAN_FIXED_AND_RANDOM_ATTR: obj = Serializer.Deserialize<SCAutoResetTalismanFixedAndRandomAttr>(ms); break;
                case ResponseCodes.CS_SAVE_TALISMAN_FIXED_AND_RANDOM_ATTR_RESET_RESULT: obj = Serializer.Deserialize<CSSaveTalismanFixedAndRandomAttrResetResult>(ms); break;
                case ResponseCodes.SC_SAVE_TALISMAN_FIXED_AND_RANDOM_ATTR_RESET_RESULT: obj = Serializer.Deserialize<SCSaveTalismanFixedAndRandomAttrResetResult>(ms); break;
                case ResponseCodes.CS_REPLACE_TALISMAN_FIXED_AND_RANDOM_ATTR: obj = Serializer.Deserialize<CSReplaceTalismanFixedAndRandomAttr>(ms); break;
                case ResponseCodes.SC_REPLACE_TALISMAN_FIXED_AND_RANDOM_ATTR: obj = Serializer.Deserialize<SCReplaceTalismanFixedAndRandomAttr>(ms); break;
                case ResponseCodes.CS_SAVE_TALISMAN_FIXED_AND_RANDOM_ATTR_REPLACE_RESULT: obj = Serializer.Deserialize<CSSaveTalismanFixedAndRandomAttrReplaceResult>(ms); break;
                case ResponseCodes.SC_SAVE_TALISMAN_FIXED_AND_RANDOM_ATTR_REPLACE_RESULT: obj = Serializer.Deserialize<SCSaveTalismanFixedAndRandomAttrReplaceResult>(ms); break;
                case ResponseCodes.CS_LEVELUP_TALISMAN: obj = Serializer.Deserialize<CSLevelupTalisman>(ms); break;
                case ResponseCodes.SC_LEVELUP_TALISMAN: obj = Serializer.Deserialize<SCLevelupTalisman>(ms); break;
                case ResponseCodes.CS_REFRESH_TALISMAN_DATA: obj = Serializer.Deserialize<CSRefreshTalismanData>(ms); break;
                case ResponseCodes.CS_GET_COMPOSE_LIST: obj = Serializer.Deserialize<CSGetComposeList>(ms); break;
                case ResponseCodes.SC_GET_COMPOSE_LIST: obj = Serializer.Deserialize<SCGetComposeList>(ms); break;
                case ResponseCodes.CS_GET_ALL_TALISMAN_INFO: obj = Serializer.Deserialize<CSGetAllTalismanInfo>(ms); break;
                // The type name differs in spelling from the code name. Renaming either must keep
                // this mapping intact.
                case ResponseCodes.SC_GET_ALL_TALISMAN_INFO: obj = Serializer.Deserialize<SCetAllTalismanInfo>(ms); break;
                case ResponseCodes.CS_SELL_TALISMAN: obj = Serializer.Deserialize<CSSellTalisman>(ms); break;
                case ResponseCodes.SC_SELL_TALISMAN: obj = Serializer.Deserialize<SCSellTalisman>(ms); break;
                case ResponseCodes.CS_GET_TALISMAN_INFOS: obj = Serializer.Deserialize<CSGetTalismanInfos>(ms); break;
                case ResponseCodes.SC_GET_TALISMAN_INFOS: obj = Serializer.Deserialize<SCGetTalismanInfos>(ms); break;
                case ResponseCodes.CS_GET_RUBY_EXCHANGE_LIST: obj = Serializer.Deserialize<CSGetRubyExchageList>(ms); break;
                case ResponseCodes.SC_GET_RUBY_EXCHANGE_LIST: obj = Serializer.Deserialize<SCGetRubyExchageList>(ms); break;

                case ResponseCodes.SC_REFRESH_TALISMAN_DURABILITY: obj = Serializer.Deserialize<SCRefreshTalismanDurability>(ms); break;
                case ResponseCodes.CS_REFRESH_SCENEPLAYERDATA_BY_TYPE: obj = Serializer.Deserialize<CSRefreshScenePlayerDataByType>(ms); break;

                case ResponseCodes.CS_GET_MODULES_ON_OFF_LIST: obj = Serializer.Deserialize<CSGetModulesOnOffList>(ms); break;
                case ResponseCodes.SC_GET_MODULES_ON_OFF_LIST: obj = Serializer.Deserialize<SCGetModulesOnOffList>(ms); break;

                case ResponseCodes.CS_CHECK_OPPO_VIP_REWARD: obj = Serializer.Deserialize<CSCheckOppoVipReward>(ms); break;
                case ResponseCodes.SC_CHECK_OPPO_VIP_REWARD: obj = Serializer.Deserialize<SCCheckOppoVipReward>(ms); break;

                case ResponseCodes.CS_DECOMPOSE_TALISMAN_LIST: obj = Serializer.Deserialize<CSDecomposeTalismanList>(ms); break;
                case ResponseCodes.SC_DECOMPOSE_TALISMAN_LIST: obj = Serializer.Deserialize<SCDecomposeTalismanList>(ms); break;
                case ResponseCodes.CS_SELL_TALISMAN_LIST: obj = Serializer.Deserialize<CSSellTalismanList>(ms); break;
                case ResponseCodes.SC_SELL_TALISMAN_LIST: obj = Serializer.Deserialize<SCSellTalismanList>(ms); break;

                case ResponseCodes.CS_CHECK_QIECUO: obj = Serializer.Deserialize<CSCheckQiecuo>(ms); break;
                case ResponseCodes.SC_CHECK_QIECUO: obj = Serializer.Deserialize<SCCheckQiecuo>(ms); break;
                case ResponseCodes.CS_GET_QIECUO_INFO: obj = Serializer.Deserialize<CSGetQiecuoInfo>(ms); break;
                case ResponseCodes.SC_GET_QIECUO_INFO: obj = Serializer.Deserialize<SCGetQiecuoInfo>(ms); break;
                case ResponseCodes.CS_ACCEPT_QIECUO: obj = Serializer.Deserialize<CSAcceptQiecuo>(ms); break;
                case ResponseCodes.SC_ACCEPT_QIECUO: obj = Serializer.Deserialize<SCAcceptQiecuo>(ms); break;
                case ResponseCodes.CS_NOTIFY_QIECUO_SCENE: obj = Serializer.Deserialize<CSNotifyQiecuoScene>(ms); break;
                case ResponseCodes.SC_NOTIFY_QIECUO_SCENE: obj = Serializer.Deserialize<SCNotifyQiecuoScene>(ms); break;
                case ResponseCodes.CS_ENTER_QIECUO_SCENE: obj = Serializer.Deserialize<CSEnterQiecuoScene>(ms); break;
                case ResponseCodes.SC_ENTER_QIECUO_SCENE: obj = Serializer.Deserialize<SCEnterQiecuoScene>(ms); break;
                case ResponseCodes.CS_LEAVE_QIECUO_SCENE: obj = Serializer.Deserialize<CSLeaveQiecuoScene>(ms); break;
                case ResponseCodes.SC_LEAVE_QIECUO_SCENE: obj = Serializer.Deserialize<SCLeaveQiecuoScene>(ms); break;
                case ResponseCodes.SC_NOTICE_PLAYER_QIESTAGE:obj = Serializer.Deserialize<SCNoticePlayerQieStage>(ms); break;
				
            }
            // Null means the code is unknown to all three tables.
            return obj;
        }

        /// <summary>
        /// Serializes obj into a new byte array sized exactly to the encoded length. For example, a
        /// message that encodes to 37 bytes yields a 37-byte array.
        /// </summary>
        public static byte[] toBytes(int opCode, object obj)
        {
            byte[] objectBytes = null;
            // The using block disposes the stream after the bytes are copied out. The returned
            // array does not depend on the stream.
            using(System.IO .MemoryStream  ms = new System.IO .MemoryStream ()){
                Serializer.Serialize<object >(ms, obj);     //序列化对象成数据流
                // Writing leaves the position at the end of the data. Without this rewind, the
                // Read below would start at the end and copy nothing, leaving an array of zeros.
                ms.Position = 0;                        //只读写流的0-?位置的数据
                // The cast to int limits a message to int.MaxValue bytes. That is also the most a
                // MemoryStream can hold.
                int objectLen = (int)ms.Length;
                objectBytes = new byte[objectLen];      //创建二进制数组
                ms.Read(objectBytes, 0, objectLen);     //读取数据流

            }
            return objectBytes;
        }
    }
}
