/*
 * Rebuilds protobuf message objects from byte buffers and turns objects back into bytes, using
 * protobuf-net's Serializer. Protobuf bytes carry no type name, so decoding needs an operation
 * code. toObject looks the code up in its main switch first, then in a nested switch inside that
 * switch's default section, and last in toObject1. Each match deserializes the buffer slice into
 * one concrete type and returns it as object. A code that no stage knows comes back as null rather
 * than an exception. toBytes serializes without looking at any code, so whoever later decodes the
 * bytes must get the operation code some other way.
 */
using UnityEngine;
using ProtoBuf;

namespace CysaVel.PB
{
    /// <summary>
    /// Every method is static and the class declares no fields. Calls on different threads
    /// therefore share nothing except byte arrays their callers hand in. Decoding is split between
    /// the public toObject and the private toObject1, and both use the same code-to-type style;
    /// toBytes never consults either table.
    /// </summary>
    public class PBConvert
    {
        /// <summary>
        /// Decodes the entire array by forwarding start 0 and count objectBytes.Length, so a
        /// 12-byte array is read as indices 0 through 11. A null array throws
        /// NullReferenceException at the Length access, before any stream or lookup exists. An
        /// empty array gives count 0 and an empty stream, which in protobuf is a valid encoding of
        /// a message whose fields all keep their defaults.
        /// </summary>
        public static object toObject(int opCode, byte[] objectBytes)
        {
            // The protobuf wire format has no end marker, so the deserializer reads until the
            // stream runs out. Handing it the whole array is only right when the array holds
            // exactly one message. If trailing bytes follow, they are parsed as further fields of
            // the same object instead of being left for a later call.
            return toObject(opCode, objectBytes, 0, objectBytes.Length);
        }

        /// <summary>
        /// Decodes count bytes beginning at index start as the type chosen by opCode. The range
        /// must fit inside the array: start and count are non-negative and start + count is at most
        /// the length. Otherwise the MemoryStream constructor throws before any lookup happens.
        /// Example: a 24-byte array holding a 4-byte prefix followed by a 20-byte message is
        /// decoded with start 4 and count 20, so the deserializer sees indices 4 through 23 as
        /// positions 0 through 19. Nothing in this method catches exceptions, so malformed input
        /// surfaces as an exception from Serializer.Deserialize to the caller.
        /// </summary>
        public static object toObject(int opCode, byte[] objectBytes, int start, int count)
        {
            // A null result is the only "no match" signal. The check after the nested switch uses
            // it to decide whether to try toObject1, and a code that no stage recognises is
            // returned to the caller still holding this null.
            object obj = null;                      //定义要返回的对象
            // The stream's position 0 is the array's index start, and the stream ends after count
            // bytes, so a deserializer cannot read past the slice. Every case performs exactly one
            // Deserialize call, so the stream is never rewound. Codes that reach toObject1 leave
            // this stream unread, because that method opens its own.
            System.IO.MemoryStream ms = new System.IO.MemoryStream(objectBytes, start, count);      //将二进制数组转换为内存流
            // Lookup order is this switch, then the nested switch in its default section, then
            // toObject1, and the first match wins. A value matched here never reaches the later
            // stages. If the same number also labels a case in the nested switch or in toObject1,
            // that later case still compiles but can never run. Example: 40011 is a label here and
            // always yields CSPing. 50129 yields CSArenaAttack from the nested switch, provided no
            // OpDefine constant in this switch shares that value.
            switch (opCode)
            {
                // C# only accepts compile-time constants as case labels, so every OpDefine member
                // used here must be a const. Within this one switch each value must be distinct or
                // the file does not compile. A new constant that collides with one of the literal
                // labels, such as 40001, is therefore caught at build time.
                case OpDefine.CSLoginTcp: obj = Serializer.Deserialize<CSLoginTcp>(ms); break;
                case OpDefine.SCLoginTcp: obj = Serializer.Deserialize<SCLoginTcp>(ms); break;
                // A request code and its reply code are independent cases with independent types.
                // The converter never infers one from the other: a buffer is only rebuilt as
                // SCGetGatewayInfo when the caller passes exactly the SCGetGatewayInfo code.
                case OpDefine.CSGetGatewayInfo: obj = Serializer.Deserialize<CSGetGatewayInfo>(ms); break;
                case OpDefine.SCGetGatewayInfo: obj = Serializer.Deserialize<SCGetGatewayInfo>(ms); break;
                case OpDefine.CSCheckVersion: obj = Serializer.Deserialize<CSCheckVersion>(ms); break;
                case OpDefine.SCCheckVersion: obj = Serializer.Deserialize<SCCheckVersion>(ms); break;
                case OpDefine.CSLoginCheck: obj = Serializer.Deserialize<CSLoginCheck>(ms); break;
                case OpDefine.SCLoginCheck: obj = Serializer.Deserialize<SCLoginCheck>(ms); break;
                case OpDefine.CSGetServerInfos: obj = Serializer.Deserialize<CSGetServerInfos>(ms); break;
                case OpDefine.SCGetServerInfos: obj = Serializer.Deserialize<SCGetServerInfos>(ms); break;
                // This heartbeat pair is resolved in the first stage. The separately named
                // CSGatewayBeat and SCGatewayBeat are only reached in toObject1, after two misses.
                // Changing how one pair is labelled has no effect on how the other is found.
                case OpDefine.CSHeartBeat: obj = Serializer.Deserialize<CSHeartBeat>(ms); break;
                case OpDefine.SCHeartBeat: obj = Serializer.Deserialize<SCHeartBeat>(ms); break;
                case OpDefine.CSPreBeginGame: obj = Serializer.Deserialize<CSPreBeginGame>(ms); break;
                case OpDefine.SCPreBeginGame: obj = Serializer.Deserialize<SCPreBeginGame>(ms); break;
                case OpDefine.CSBeginGame: obj = Serializer.Deserialize<CSBeginGame>(ms); break;
                case OpDefine.SCBeginGame: obj = Serializer.Deserialize<SCBeginGame>(ms); break;
                // SCConfigInfo and SCEveryTimeConfigInfo are separate codes decoded as separate
                // types. If bytes written as one are passed with the other's code, they are read
                // against the wrong schema. Protobuf skips unknown field numbers, so such a
                // mismatch can produce a half-filled object instead of an error.
                case OpDefine.CSConfigInfo: obj = Serializer.Deserialize<CSConfigInfo>(ms); break;
                case OpDefine.SCConfigInfo: obj = Serializer.Deserialize<SCConfigInfo>(ms); break;
                case OpDefine.CSGetPlayerInfo: obj = Serializer.Deserialize<CSGetPlayerInfo>(ms); break;
                case OpDefine.SCGetPlayerInfo: obj = Serializer.Deserialize<SCGetPlayerInfo>(ms); break;
                case OpDefine.CSGetPlayerMainGrowInfo: obj = Serializer.Deserialize<CSGetPlayerMainGrowInfo>(ms); break;
                case OpDefine.SCGetPlayerMainGrowInfo: obj = Serializer.Deserialize<SCGetPlayerMainGrowInfo>(ms); break;
                case OpDefine.CSGetPlayerOtherGrowInfo: obj = Serializer.Deserialize<CSGetPlayerOtherGrowInfo>(ms); break;
                case OpDefine.SCGetPlayerOtherGrowInfo: obj = Serializer.Deserialize<SCGetPlayerOtherGrowInfo>(ms); break;
                case OpDefine.CSGetPlayerFubenInfo: obj = Serializer.Deserialize<CSGetPlayerFubenInfo>(ms); break;
                case OpDefine.SCGetPlayerFubenInfo: obj = Serializer.Deserialize<SCGetPlayerFubenInfo>(ms); break;
                case OpDefine.CSGetPlayerTaskInfo: obj = Serializer.Deserialize<CSGetPlayerTaskInfo>(ms); break;
				case OpDefine.SCGetPlayerTaskInfo: obj = Serializer.Deserialize<SCGetPlayerTaskInfo>(ms); break;
                // The before-login guide step pair is decoded here in the first stage.
                // CSGuideStepChange and SCGuideStepChange belong to the nested switch, so the two
                // variants are found at different depths even though their names differ only by a
                // suffix.
                case OpDefine.CSGuideStepChangeBeforeLogin: obj = Serializer.Deserialize<CSGuideStepChangeBeforeLogin>(ms); break;
                case OpDefine.SCGuideStepChangeBeforeLogin: obj = Serializer.Deserialize<SCGuideStepChangeBeforeLogin>(ms); break;
                case OpDefine.CSGetTredemptionInfoMsg: obj = Serializer.Deserialize<CSGetTredemptionInfoMsg>(ms); break;
                case OpDefine.SCGetTredemptionInfoMsg: obj = Serializer.Deserialize<SCGetTredemptionInfoMsg>(ms); break;
                case OpDefine.CSTredemption: obj = Serializer.Deserialize<CSTredemption>(ms); break;
                case OpDefine.SCTredemption: obj = Serializer.Deserialize<SCTredemption>(ms); break;
                case OpDefine.CSTredemptionTotal: obj = Serializer.Deserialize<CSTredemptionTotal>(ms); break;
                case OpDefine.SCTredemptionTotal: obj = Serializer.Deserialize<SCTredemptionTotal>(ms); break;
                // Like every case in these switches, the client-stage pair maps one code to one
                // type with no post-processing. The returned object is exactly what protobuf-net
                // built from the bytes, and callers must cast it themselves.
                case OpDefine.CSClientStage: obj = Serializer.Deserialize<CSClientStage>(ms); break;
                case OpDefine.SCClientStage: obj = Serializer.Deserialize<SCClientStage>(ms); break;
                case OpDefine.CSEveryTimeConfigInfo: obj = Serializer.Deserialize<CSEveryTimeConfigInfo>(ms); break;
                case OpDefine.SCEveryTimeConfigInfo: obj = Serializer.Deserialize<SCEveryTimeConfigInfo>(ms); break;
                case OpDefine.CSMyTeamInfo: obj = Serializer.Deserialize<CSMyTeamInfo>(ms); break;
                case OpDefine.SCMyTeamInfo: obj = Serializer.Deserialize<SCMyTeamInfo>(ms); break;
                case OpDefine.CSShowSomeTeams: obj = Serializer.Deserialize<CSShowSomeTeams>(ms); break;
                case OpDefine.SCShowSomeTeams: obj = Serializer.Deserialize<SCShowSomeTeams>(ms); break;
                // CSCreateTeam, CSJoinRandomTeam, CSJoinChosenTeam, CSFillOfflinePlayer, CSKickOut
                // and CSInviteTeam have no SC-prefixed type of the same name anywhere in this
                // converter. If such a code arrives for decoding, the result is the CS-prefixed
                // type.
                case OpDefine.CSCreateTeam: obj = Serializer.Deserialize<CSCreateTeam>(ms); break;
                case OpDefine.CSJoinRandomTeam: obj = Serializer.Deserialize<CSJoinRandomTeam>(ms); break;
                case OpDefine.CSJoinChosenTeam: obj = Serializer.Deserialize<CSJoinChosenTeam>(ms); break;
                case OpDefine.CSFillOfflinePlayer: obj = Serializer.Deserialize<CSFillOfflinePlayer>(ms); break;
                // CSLeaveTeam is matched here, but its SC-prefixed partner sits several cases
                // lower. Case order inside a switch has no effect on matching, so pairs do not
                // need to stay adjacent.
                case OpDefine.CSLeaveTeam: obj = Serializer.Deserialize<CSLeaveTeam>(ms); break;
                case OpDefine.CSKickOut: obj = Serializer.Deserialize<CSKickOut>(ms); break;
                case OpDefine.CSInvitableTeamPlayers: obj = Serializer.Deserialize<CSInvitableTeamPlayers>(ms); break;
                case OpDefine.SCInvitableTeamPlayers: obj = Serializer.Deserialize<SCInvitableTeamPlayers>(ms); break;
                case OpDefine.CSInviteTeam: obj = Serializer.Deserialize<CSInviteTeam>(ms); break;
                case OpDefine.CSCaptainTryBegin: obj = Serializer.Deserialize<CSCaptainTryBegin>(ms); break;
                case OpDefine.SCCaptainTryBegin: obj = Serializer.Deserialize<SCCaptainTryBegin>(ms); break;
                // SCTeamInvitation and SCInvitationRefused are listed without CS-prefixed
                // namesakes. CSRefuseInvitation sits between them under a different name, so
                // pairing cannot be worked out from names alone.
                case OpDefine.SCTeamInvitation: obj = Serializer.Deserialize<SCTeamInvitation>(ms); break;
                case OpDefine.CSRefuseInvitation: obj = Serializer.Deserialize<CSRefuseInvitation>(ms); break;
                case OpDefine.SCInvitationRefused: obj = Serializer.Deserialize<SCInvitationRefused>(ms); break;
                // The reward-times and offline-loading-times pairs follow the usual
                // one-code-one-type rule. Nothing here checks count fields or ranges; whatever
                // numbers the bytes hold reach the caller unchanged.
                case OpDefine.CSHaveTeamFubenRewardsTimes: obj = Serializer.Deserialize<CSHaveTeamFubenRewardsTimes>(ms); break;
                case OpDefine.SCHaveTeamFubenRewardsTimes: obj = Serializer.Deserialize<SCHaveTeamFubenRewardsTimes>(ms); break;
                case OpDefine.CSBuyTeamFubenRewardTimes: obj = Serializer.Deserialize<CSBuyTeamFubenRewardTimes>(ms); break;
                case OpDefine.SCBuyTeamFubenRewardTimes: obj = Serializer.Deserialize<SCBuyTeamFubenRewardTimes>(ms); break;
                case OpDefine.CSBuyTeamOfflineLoadingTimes: obj = Serializer.Deserialize<CSBuyTeamOfflineLoadingTimes>(ms); break;
                case OpDefine.SCBuyTeamOfflineLoadingTimes: obj = Serializer.Deserialize<SCBuyTeamOfflineLoadingTimes>(ms); break;
                case OpDefine.CSTeamFubenBegin: obj = Serializer.Deserialize<CSTeamFubenBegin>(ms); break;
                case OpDefine.SCTeamFubenBegin: obj = Serializer.Deserialize<SCTeamFubenBegin>(ms); break;
                case OpDefine.SCLeaveTeam: obj = Serializer.Deserialize<SCLeaveTeam>(ms); break;
                case OpDefine.SCTeamPlayerOperate: obj = Serializer.Deserialize<SCTeamPlayerOperate>(ms); break;
                // SCEndTeamFubenBattle has no CS-prefixed namesake here. CSEndFubenBattle and
                // SCEndFubenBattle are matched only by the literals 50703 and 50704 in the nested
                // switch, so the team and solo variants live in different stages.
                case OpDefine.SCEndTeamFubenBattle: obj = Serializer.Deserialize<SCEndTeamFubenBattle>(ms); break;
                case OpDefine.CSLeaveTeamFuben: obj = Serializer.Deserialize<CSLeaveTeamFuben>(ms); break;
                case OpDefine.SCLeaveTeamFuben: obj = Serializer.Deserialize<SCLeaveTeamFuben>(ms); break;
                case OpDefine.CSUrgeTeamFubenStart: obj = Serializer.Deserialize<CSUrgeTeamFubenStart>(ms); break;
                case OpDefine.SCUrgeTeamFubenStart: obj = Serializer.Deserialize<SCUrgeTeamFubenStart>(ms); break;
                case OpDefine.CSTeamFubenTimesInfo: obj = Serializer.Deserialize<CSTeamFubenTimesInfo>(ms);break;
                case OpDefine.SCTeamFubenTimesInfo: obj = Serializer.Deserialize<SCTeamFubenTimesInfo>(ms);break;
                case OpDefine.CSReturnTeamRoom: obj = Serializer.Deserialize<CSReturnTeamRoom>(ms); break;
                // SCObstacleStateChange, SCTeamFubenWaveInfo and SCOtherLeaveTeamFuben appear only
                // with the SC prefix, and CSTeamFubenReborn just below only with the CS prefix.
                // Each is an independent code, not half of a shown pair.
                case OpDefine.SCObstacleStateChange: obj = Serializer.Deserialize<SCObstacleStateChange>(ms); break;
                case OpDefine.SCTeamFubenWaveInfo: obj = Serializer.Deserialize<SCTeamFubenWaveInfo>(ms); break;
                case OpDefine.SCOtherLeaveTeamFuben: obj = Serializer.Deserialize<SCOtherLeaveTeamFuben>(ms); break;
                case OpDefine.CSTeamFubenReborn: obj = Serializer.Deserialize<CSTeamFubenReborn>(ms); break;   
                // From here to the last OpDefine label of this switch, the country cases again
                // follow the constant-label rule. A value repeated within this switch is rejected
                // by the compiler, but one repeated in a later stage is not.
                case OpDefine.CSChooseCountry: obj = Serializer.Deserialize<CSChooseCountry>(ms); break;
                case OpDefine.SCChooseCountry: obj = Serializer.Deserialize<SCChooseCountry>(ms); break;
                case OpDefine.CSMyCountryState: obj = Serializer.Deserialize<CSMyCountryState>(ms); break;
                case OpDefine.SCMyCountryState: obj = Serializer.Deserialize<SCMyCountryState>(ms); break;
                // CSGetKingCadidateInfo and CSSearchCountryCadidatePlayer use "Cadidate", while
                // CSCandidateApply uses "Candidate". The labels and types are used exactly as
                // spelled, so a text search for one spelling misses the others.
                case OpDefine.CSGetKingCadidateInfo: obj = Serializer.Deserialize<CSGetKingCadidateInfo>(ms); break;
                case OpDefine.SCGetKingCadidateInfo: obj = Serializer.Deserialize<SCGetKingCadidateInfo>(ms); break;
                case OpDefine.CSCandidateApply: obj = Serializer.Deserialize<CSCandidateApply>(ms); break;
                case OpDefine.SCCandidateApply: obj = Serializer.Deserialize<SCCandidateApply>(ms); break;
                case OpDefine.CSVoteKing: obj = Serializer.Deserialize<CSVoteKing>(ms); break;
                case OpDefine.SCVoteKing: obj = Serializer.Deserialize<SCVoteKing>(ms); break;
                case OpDefine.CSGetCanAppointOfficials: obj = Serializer.Deserialize<CSGetCanAppointOfficials>(ms); break;
                case OpDefine.SCGetCanAppointOfficials: obj = Serializer.Deserialize<SCGetCanAppointOfficials>(ms); break;
                case OpDefine.CSAppointOrDismissOfficials: obj = Serializer.Deserialize<CSAppointOrDismissOfficials>(ms); break;
                case OpDefine.SCAppointOrDismissOfficials: obj = Serializer.Deserialize<SCAppointOrDismissOfficials>(ms); break;
                case OpDefine.CSWriteHuangbang: obj = Serializer.Deserialize<CSWriteHuangbang>(ms); break;
                case OpDefine.SCWriteHuangbang: obj = Serializer.Deserialize<SCWriteHuangbang>(ms); break;
                case OpDefine.CSWriteGuanbang: obj = Serializer.Deserialize<CSWriteGuanbang>(ms); break;
                case OpDefine.SCWriteGuanbang: obj = Serializer.Deserialize<SCWriteGuanbang>(ms); break;
                case OpDefine.CSGetCountryHistory: obj = Serializer.Deserialize<CSGetCountryHistory>(ms); break;
                case OpDefine.SCGetCountryHistory: obj = Serializer.Deserialize<SCGetCountryHistory>(ms); break;
                // The by-system country choice is a different code and type from CSChooseCountry.
                // Decoding one with the other's code would apply the wrong schema, as with any
                // other mismatch.
                case OpDefine.CSChooseCountryBySystem: obj = Serializer.Deserialize<CSChooseCountryBySystem>(ms); break;
                case OpDefine.SCChooseCountryBySystem: obj = Serializer.Deserialize<SCChooseCountryBySystem>(ms); break;
                case OpDefine.CSHuangEnHaoDang: obj = Serializer.Deserialize<CSHuangEnHaoDang>(ms); break;
                case OpDefine.SCHuangEnHaoDang: obj = Serializer.Deserialize<SCHuangEnHaoDang>(ms); break;
                case OpDefine.CSBeiZhanTunLiang: obj = Serializer.Deserialize<CSBeiZhanTunLiang>(ms); break;
                case OpDefine.SCBeiZhanTunLiang: obj = Serializer.Deserialize<SCBeiZhanTunLiang>(ms); break;
                case OpDefine.CSSearchCountryCadidatePlayer: obj = Serializer.Deserialize<CSSearchCountryCadidatePlayer>(ms); break;
                case OpDefine.SCSearchCountryCadidatePlayer: obj = Serializer.Deserialize<SCSearchCountryCadidatePlayer>(ms); break;
                case OpDefine.CSGetMigrateCost: obj = Serializer.Deserialize<CSGetMigrateCost>(ms); break;
                case OpDefine.SCGetMigrateCost: obj = Serializer.Deserialize<SCGetMigrateCost>(ms); break;
                case OpDefine.CSMigrateCountry: obj = Serializer.Deserialize<CSMigrateCountry>(ms); break;
                case OpDefine.SCMigrateCountry: obj = Serializer.Deserialize<SCMigrateCountry>(ms); break;
                // Entering country war and checking whether entry is possible are two distinct
                // pairs. Each is decoded independently; nothing here enforces that the check
                // happens before the enter request.
                case OpDefine.CSEnterCountryWar: obj = Serializer.Deserialize<CSEnterCountryWar>(ms); break;
                case OpDefine.SCEnterCountryWar: obj = Serializer.Deserialize<SCEnterCountryWar>(ms); break;
                case OpDefine.CSCheckEnterCountryWar: obj = Serializer.Deserialize<CSCheckEnterCountryWar>(ms); break;
                case OpDefine.SCCheckEnterCountryWar: obj = Serializer.Deserialize<SCCheckEnterCountryWar>(ms); break;
                // SCWarSmallMapInfo and SCWarFlagInfo appear only with the SC prefix. A code from
                // this group always yields an SC-prefixed type, never a request object.
                case OpDefine.SCWarSmallMapInfo: obj = Serializer.Deserialize<SCWarSmallMapInfo>(ms); break;
                case OpDefine.SCWarFlagInfo: obj = Serializer.Deserialize<SCWarFlagInfo>(ms); break;
                case OpDefine.CSWarFixWeapon: obj = Serializer.Deserialize<CSWarFixWeapon>(ms); break;
                case OpDefine.SCWarFixWeapon: obj = Serializer.Deserialize<SCWarFixWeapon>(ms); break;
                case OpDefine.CSWarUseWeapon: obj = Serializer.Deserialize<CSWarUseWeapon>(ms); break;
                case OpDefine.SCWarUseWeapon: obj = Serializer.Deserialize<SCWarUseWeapon>(ms); break;
                case OpDefine.CSWarGuanYuanSkillOperation: obj = Serializer.Deserialize<CSWarGuanYuanSkillOperation>(ms); break;
                case OpDefine.SCWarGuanYuanSkillOperation: obj = Serializer.Deserialize<SCWarGuanYuanSkillOperation>(ms); break;
                // SCWarGuanYuanSkillBroadcast is a separate SC-only code next to the
                // CSWarGuanYuanSkillOperation/SCWarGuanYuanSkillOperation pair. Three codes in
                // this area map to three distinct types.
                case OpDefine.SCWarGuanYuanSkillBroadcast: obj = Serializer.Deserialize<SCWarGuanYuanSkillBroadcast>(ms); break;
                case OpDefine.SCWarEndResultPanel: obj = Serializer.Deserialize<SCWarEndResultPanel>(ms); break;
                case OpDefine.CSWarSituation: obj = Serializer.Deserialize<CSWarSituation>(ms); break;
                case OpDefine.SCWarSituation: obj = Serializer.Deserialize<SCWarSituation>(ms); break;
                // SCWarPlayerSituation has no CS namesake. Only the CSWarSituation/SCWarSituation
                // pair above it shares a stem, so callers must not assume every SC code has a
                // request partner.
                case OpDefine.SCWarPlayerSituation: obj = Serializer.Deserialize<SCWarPlayerSituation>(ms); break;
                case OpDefine.CSCountryWarInfo: obj = Serializer.Deserialize<CSCountryWarInfo>(ms); break;
                case OpDefine.SCCountryWarInfo: obj = Serializer.Deserialize<SCCountryWarInfo>(ms); break;
                case OpDefine.CSGetCountryWarDailyReward: obj = Serializer.Deserialize<CSGetCountryWarDailyReward>(ms); break;
                case OpDefine.SCGetCountryWarDailyReward: obj = Serializer.Deserialize<SCGetCountryWarDailyReward>(ms); break;
                case OpDefine.CSLeaveCountryWar: obj = Serializer.Deserialize<CSLeaveCountryWar>(ms); break;
                case OpDefine.SCLeaveCountryWar: obj = Serializer.Deserialize<SCLeaveCountryWar>(ms); break;
                // This reborn pair is specific to country war. The scene (40017, 40019), team copy
                // (CSTeamFubenReborn) and blood battle variants are reached through other cases or
                // other stages, so similarly named messages are not interchangeable.
                case OpDefine.CSCountryWarPlayerReborn: obj = Serializer.Deserialize<CSCountryWarPlayerReborn>(ms); break;
                case OpDefine.SCCountryWarPlayerReborn: obj = Serializer.Deserialize<SCCountryWarPlayerReborn>(ms); break;
                case OpDefine.SCCountryWarPlayerOperate: obj = Serializer.Deserialize<SCCountryWarPlayerOperate>(ms); break;
                case OpDefine.CSGetCountryWarResultRank: obj = Serializer.Deserialize<CSGetCountryWarResultRank>(ms); break;
                case OpDefine.SCGetCountryWarResultRank: obj = Serializer.Deserialize<SCGetCountryWarResultRank>(ms); break;
                case OpDefine.CSCountryWarKingCommand: obj = Serializer.Deserialize<CSCountryWarKingCommand>(ms); break;
                // This is the last OpDefine-labelled case of the first stage. The literal labels
                // that follow share this switch, so their values must also differ from every
                // constant above.
                case OpDefine.SCCountryWarKingCommand: obj = Serializer.Deserialize<SCCountryWarKingCommand>(ms); break;

                // Codes 40001 to 40029 are written as literals rather than OpDefine constants.
                // Renumbering in OpDefine therefore never moves them, and a constant in this
                // switch that equals one of them is a duplicate label and a compile error. Parity
                // says nothing about direction in this block: 40003 and 40004 are both CS-prefixed
                // and 40018 and 40019 are both SC-prefixed, so each literal must be read
                // individually.
                case 40001: obj = Serializer.Deserialize<CSEnterScene>(ms); break;
                case 40002: obj = Serializer.Deserialize<SCEnterScene>(ms); break;
                case 40003: obj = Serializer.Deserialize<CSSceneMoveOperate>(ms); break;
                case 40004: obj = Serializer.Deserialize<CSSceneStayOperate>(ms); break;
                // 40005 yields SCScenePlayerOperate, even though the preceding codes 40003 and
                // 40004 yield CS-prefixed move and stay types. No shown type shares its exact
                // stem.
                case 40005: obj = Serializer.Deserialize<SCScenePlayerOperate>(ms); break;
                case 40006: obj = Serializer.Deserialize<CSLeaveScene>(ms); break;
                case 40007: obj = Serializer.Deserialize<SCLeaveScene>(ms); break;
                case 40008: obj = Serializer.Deserialize<CSSceneAttackOperate>(ms); break;
                case 40009: obj = Serializer.Deserialize<CSScenePlayerHeroStartSkillOperation>(ms); break;
                case 40010: obj = Serializer.Deserialize<SCAttributeEventData>(ms); break;
                // 40011 and 40012 form a consecutive CS/SC pair, CSPing then SCPing. A buffer
                // passed with either code is decoded immediately in the first stage, without
                // entering the nested switch.
                case 40011: obj = Serializer.Deserialize<CSPing>(ms); break;
                case 40012: obj = Serializer.Deserialize<SCPing>(ms); break;
                case 40013: obj = Serializer.Deserialize<CSQueryLinesInfo>(ms); break;
                case 40014: obj = Serializer.Deserialize<SCQueryLinesInfo>(ms); break;
                case 40015: obj = Serializer.Deserialize<CSChangeLine>(ms); break;
                case 40016: obj = Serializer.Deserialize<SCChangeLine>(ms); break;
                // 40017 yields CSScenePlayerRequestReborn, but its SC-prefixed namesake is 40019,
                // not 40018. 40018 yields SCScenePlayerInfo, so pairs in this block are not always
                // consecutive numbers.
                case 40017: obj = Serializer.Deserialize<CSScenePlayerRequestReborn>(ms); break;
                case 40018: obj = Serializer.Deserialize<SCScenePlayerInfo>(ms); break;
                case 40019: obj = Serializer.Deserialize<SCScenePlayerRequestReborn>(ms); break;
                case 40020: obj = Serializer.Deserialize<CSSceneRideHorseOperate>(ms); break;
                // 40021 and 40022 form the refresh pair. CSRefreshScenePlayerDataByType is a
                // distinct OpDefine code in toObject1 with no SC namesake there, so the two
                // refresh variants are found in different stages.
                case 40021: obj = Serializer.Deserialize<CSRefreshScenePlayerData>(ms); break;
                case 40022: obj = Serializer.Deserialize<SCRefreshScenePlayerData>(ms); break;
                case 40023: obj = Serializer.Deserialize<CSGetScenePlayerInfo>(ms); break;
                case 40024: obj = Serializer.Deserialize<SCGetScenePlayerInfo>(ms); break;
                // 40025 and 40026 are both SC-prefixed skill results with no CS namesakes. A
                // caller decoding either receives an SC-prefixed type directly.
                case 40025: obj = Serializer.Deserialize<SCPlayerSkillOperateFail>(ms); break;
                case 40026: obj = Serializer.Deserialize<SCPlayerSkillInterrupt>(ms); break;
                // 40027, 40028 and 40029 all yield CS-prefixed types and have no SC namesakes in
                // this converter. They are the highest literals in this switch; 40030 matches no
                // literal here.
                case 40027: obj = Serializer.Deserialize<CSAppEnterBackground>(ms); break;
                case 40028: obj = Serializer.Deserialize<CSAppEnterForeground>(ms); break;
                case 40029: obj = Serializer.Deserialize<CSSceneMoveTarget>(ms); break;

				// Any value not labelled above lands here and goes through a second, nested switch
				// on the same opCode. The literal cases ErrorMessage and QueueUpMessage after this
				// section are still checked before this default is taken, because C# matches case
				// labels regardless of where default sits.
				default:
					// The nested switch has its own label set. Its values only need to be unique
					// among themselves, so the compiler does not flag a value that also appears in
					// the outer switch; such a case would simply never be reached.
					switch (opCode)
                	{
                		// ItemChangeMessage and SCItemChangeMessage are separate codes decoded as
                		// separate types. The same holds for the unprefixed Power, RideCustume and
                		// HeroFightPower messages and their SC-prefixed versions a few cases
                		// below.
                		case OpDefine.ItemChangeMessage: obj = Serializer.Deserialize<ItemChangeMessage>(ms); break;
                		case OpDefine.PowerChangeMessage: obj = Serializer.Deserialize<PowerChangeMessage>(ms); break;
                		case OpDefine.RideCustumeChangeMessage: obj = Serializer.Deserialize<RideCustumeChangeMessage>(ms); break;
                		case OpDefine.HeroFightPowerChangeMessage: obj = Serializer.Deserialize<HeroFightPowerChangeMessage>(ms); break;
                		case OpDefine.SCWorldAnnunciate: obj = Serializer.Deserialize<SCWorldAnnunciate>(ms); break;
						// The space inside the generic brackets is only formatting.
						// Serializer.Deserialize<SCItemChangeMessage >(ms) names the same type as
						// the version without the space.
						case OpDefine.SCItemChangeMessage: obj = Serializer.Deserialize<SCItemChangeMessage >(ms); break;
                		case OpDefine.SCPowerChangeMessage: obj = Serializer.Deserialize<SCPowerChangeMessage >(ms); break;
                		case OpDefine.SCRideCustumeChangeMessage: obj = Serializer.Deserialize<SCRideCustumeChangeMessage >(ms); break;
                		case OpDefine.SCHeroFightPowerChangeMessage: obj = Serializer.Deserialize<SCHeroFightPowerChangeMessage >(ms); break;
                		// The detail-info and reborn-panel pairs follow the standard rule: one
                		// constant label, one Deserialize call, then break, with obj left non-null
                		// so the toObject1 fallback is skipped.
                		case OpDefine.CSGetPlayerDetailInfoMessage: obj = Serializer.Deserialize<CSGetPlayerDetailInfoMessage >(ms); break;
                		case OpDefine.SCGetPlayerDetailInfoMessage: obj = Serializer.Deserialize<SCGetPlayerDetailInfoMessage >(ms); break;
                		case OpDefine.CSStandingRebornPanelMessage: obj = Serializer.Deserialize<CSStandingRebornPanelMessage >(ms); break;
                		case OpDefine.SCStandingRebornPanelMessage: obj = Serializer.Deserialize<SCStandingRebornPanelMessage >(ms); break;
                		case OpDefine.CSHttpNoticeSocketMessage: obj = Serializer.Deserialize<CSHttpNoticeSocketMessage >(ms); break;
                		case OpDefine.SCHttpNoticeSocketMessage: obj = Serializer.Deserialize<SCHttpNoticeSocketMessage >(ms); break;
                		// SCVipChangeMessage and SCActivtyRedTipUpdate have no CS namesakes, and
                		// CSRefreshEconomy two lines down has no SC namesake. "Activty" is the
                		// spelling used by both the label and the type.
                		case OpDefine.SCVipChangeMessage: obj = Serializer.Deserialize<SCVipChangeMessage >(ms); break;
                		case OpDefine.SCActivtyRedTipUpdate: obj = Serializer.Deserialize<SCActivtyRedTipUpdate >(ms); break;
                		case OpDefine.CSRefreshEconomy: obj = Serializer.Deserialize<CSRefreshEconomy >(ms); break;
                		case OpDefine.CSFacebookInvite: obj = Serializer.Deserialize<CSFacebookInvite >(ms); break;
                		case OpDefine.SCFacebookInvite: obj = Serializer.Deserialize<SCFacebookInvite >(ms); break;
                		case OpDefine.CSShare: obj = Serializer.Deserialize<CSShare >(ms); break;
                		case OpDefine.SCShare: obj = Serializer.Deserialize<SCShare >(ms); break;

                        // Codes 50101 to 50140 are literals. In this block each odd code yields a
                        // CS-prefixed type and the next even code the SC-prefixed type of the same
                        // stem. Example: 50105 gives CSChangeArenaEnemy and 50106 gives
                        // SCChangeArenaEnemy. A new pair added here should keep that layout or the
                        // parity pattern stops holding.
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
                        // Tracing 50129: it matches none of the outer switch's literals, enters
                        // this default, matches this literal, and obj becomes CSArenaAttack.
                        // Because obj is then non-null, toObject1 is never called for it.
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
                        // 50139 and 50140 close the arena block. Values 50141 to 50200 have no
                        // literal label in the nested switch, so they reach toObject1 unless an
                        // OpDefine constant in either switch of toObject equals them.
                        case 50139: obj = Serializer.Deserialize<CSArenaRecordPlay>(ms); break;
                        case 50140: obj = Serializer.Deserialize<SCArenaRecordPlay>(ms); break;

                        // Codes 50201 to 50238 keep the same odd-CS, even-SC layout. Example:
                        // 50219 yields CSBreakThroughBuyBuff and 50220 yields
                        // SCBreakThroughBuyBuff.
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
                        // 50237 and 50238 are the rank-info pair for this block. The similarly
                        // named CSGetBreakThroughRankInfo and SCGetBreakThroughRankInfo are the
                        // separate codes 50864 and 50865, so two ranking requests exist under
                        // different numbers.
                        case 50238: obj = Serializer.Deserialize<SCGetMyBreakThroughRankInfo>(ms); break;

                        // Codes 50301 to 50310 keep the odd-CS, even-SC layout. No literal label
                        // covers 50239 to 50300, so such a code reaches toObject1 unless a
                        // constant label in toObject equals it.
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

                        // Codes 50501 to 50521 keep the odd-CS, even-SC layout. The block ends at
                        // an odd code: 50521 yields CSHeroLevelUpOnekey, and no literal 50522
                        // exists here. There is no literal block between 50311 and 50500.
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
                        // 50513 to 50516 are the single and ten-time gold-finger pairs. Like every
                        // case here they differ only in the type they produce; the converter does
                        // not relate the two variants.
                        case 50513: obj = Serializer.Deserialize<CSUseGoldFinger>(ms); break;
                        case 50514: obj = Serializer.Deserialize<SCUseGoldFinger>(ms); break;
                        case 50515: obj = Serializer.Deserialize<CSUseGoldFingerTenTime>(ms); break;
                        case 50516: obj = Serializer.Deserialize<SCUseGoldFingerTenTime>(ms); break;
                        case 50517: obj = Serializer.Deserialize<CSGetBuyGoldInfo>(ms); break;
                        case 50518: obj = Serializer.Deserialize<SCGetBuyGoldInfo>(ms); break;
                        case 50519: obj = Serializer.Deserialize<CSActiveBranchStar>(ms); break;
                        case 50520: obj = Serializer.Deserialize<SCActiveBranchStar>(ms); break;
                        case 50521: obj = Serializer.Deserialize<CSHeroLevelUpOnekey>(ms); break;

                        // Codes 50601 to 50604 keep the odd-CS, even-SC layout, two pairs in all.
                        case 50601: obj = Serializer.Deserialize<CSGetGambleList>(ms); break;
                        case 50602: obj = Serializer.Deserialize<SCGetGambleList>(ms); break;
                        case 50603: obj = Serializer.Deserialize<CSPlayGamble>(ms); break;
                        case 50604: obj = Serializer.Deserialize<SCPlayGamble>(ms); break;

                        // Codes 50701 to 50730 keep the odd-CS, even-SC layout even though the
                        // block mixes copy battles, shops and team changes. Example: 50715 yields
                        // CSBuyItemInShop and 50716 yields SCBuyItemInShop.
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
                        // The VIP shop pairs at 50717 to 50720 and 50727 to 50728 are separate
                        // codes from the plain shop list at 50711 to 50712. Decoding one with
                        // another's code applies the wrong schema.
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

                        // Codes 50801 to 50871 start with odd-CS, even-SC, but the layout flips at
                        // 50843. From 50844 onward the even code yields the CS-prefixed type and
                        // the odd code the SC-prefixed one. Example: 50801 gives CSOpenFriendPage,
                        // while 50846 gives CSChangeShowTitle and 50847 gives SCChangeShowTitle.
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
                        // 50817 and 50818 are the start pair for this kind of duel. The check,
                        // accept, enter and leave messages for the same name stem are
                        // OpDefine-labelled cases in toObject1, so the duel flow is split between
                        // two methods.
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
                        // 50843 yields SCLoseTianLuoDiWang, an SC-only code on an odd number. It
                        // is the point where the block's parity flips, so any code added nearby
                        // must be checked against both layouts.
                        case 50843: obj = Serializer.Deserialize<SCLoseTianLuoDiWang>(ms); break;
                        // From here each even code is CS-prefixed. Example: 50844 yields
                        // CSUpdateTitle and 50845 yields SCUpdateTitle. Title codes also exist as
                        // 56901 to 56904 and as OpDefine constants in toObject1, so three separate
                        // places decode title messages.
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
                        // 50862 and 50863 are the arena ranking pair. The literal arena block
                        // 50101 to 50140 and CSArenaSweep in toObject1 are separate codes, so
                        // arena messages are spread over both methods.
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

                        // Codes 50901 to 50917 start odd-CS, even-SC, but not every stem matches.
                        // 50903 yields CSChangeTaskState while 50904 yields SCTaskInfoUpdate, so
                        // the pair cannot be found by name.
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
                        // 50911 and 50912 decode the test-finish pair exactly like any other code;
                        // nothing here limits which codes may be decoded.
                        case 50911: obj = Serializer.Deserialize<CSTestFinishTask>(ms); break;
                        case 50912: obj = Serializer.Deserialize<SCTestFinishTask>(ms); break;
                        case 50913: obj = Serializer.Deserialize<CSGetCountryTaskInfo>(ms); break;
                        case 50914: obj = Serializer.Deserialize<SCGetCountryTaskInfo>(ms); break;
                        case 50915: obj = Serializer.Deserialize<CSFinishCountryTask>(ms); break;
                        case 50916: obj = Serializer.Deserialize<SCFinishCountryTask>(ms); break;
                        // 50917 yields SCYouShouldRefreshTaskList, an SC-only code on an odd
                        // number. It is the last task literal; the next literal block starts at
                        // 56901.
                        case 50917: obj = Serializer.Deserialize<SCYouShouldRefreshTaskList>(ms); break;

						// The nested switch now returns to OpDefine constants. They share this
						// switch with the 50xxx and 569xx literals, so a constant equal to one of
						// those values is a compile error here. A constant equal to an
						// outer-switch value still compiles but is never reached.
						case OpDefine.CSAddObject: obj  =  Serializer.Deserialize< CSAddObject >(ms); break;
						case OpDefine.SCAddObject: obj  =  Serializer.Deserialize< SCAddObject >(ms); break;
                        case OpDefine.CSHeroSkillUpLevel: obj = Serializer.Deserialize<CSHeroSkillUpLevel>(ms); break;
                        case OpDefine.SCHeroSkillUpLevel: obj = Serializer.Deserialize<SCHeroSkillUpLevel>(ms); break;
                        case OpDefine.CSBuyHeroSkillPoint: obj = Serializer.Deserialize<CSBuyHeroSkillPoint>(ms); break;
                        case OpDefine.SCBuyHeroSkillPoint: obj = Serializer.Deserialize<SCBuyHeroSkillPoint>(ms); break;
                        case OpDefine.CSGetHeroSkillPointBuyTimes: obj = Serializer.Deserialize<CSGetHeroSkillPointBuyTimes>(ms); break;
                        case OpDefine.SCGetHeroSkillPointBuyTimes: obj = Serializer.Deserialize<SCGetHeroSkillPointBuyTimes>(ms); break;
                        case OpDefine.CSChangeHeroSkillPos: obj = Serializer.Deserialize<CSChangeHeroSkillPos>(ms); break;
                        case OpDefine.SCChangeHeroSkillPos: obj = Serializer.Deserialize<SCChangeHeroSkillPos>(ms); break;
                        case OpDefine.CSLevelUpXueUseGoods: obj = Serializer.Deserialize<CSLevelUpXueUseGoods>(ms); break;
                        case OpDefine.SCLevelUpXueUseGoods: obj = Serializer.Deserialize<SCLevelUpXueUseGoods>(ms); break;
                        case OpDefine.CSLevelUpXueUseRuby: obj = Serializer.Deserialize<CSLevelUpXueUseRuby>(ms); break;
                        case OpDefine.SCLevelUpXueUseRuby: obj = Serializer.Deserialize<SCLevelUpXueUseRuby>(ms); break;
                        case OpDefine.CSGetWushengInfo: obj = Serializer.Deserialize<CSGetWushengInfo>(ms); break;
                        case OpDefine.SCGetWushengInfo: obj = Serializer.Deserialize<SCGetWushengInfo>(ms); break;
                        case OpDefine.CSWushengUpgrade: obj = Serializer.Deserialize<CSWushengUpgrade>(ms); break;
                        case OpDefine.SCWushengUpgrade: obj = Serializer.Deserialize<SCWushengUpgrade>(ms); break;
                        // Ride level, quality and skill pairs each map one code to one type. The
                        // customisation pairs further down follow the same rule; nothing checks
                        // that a ride message comes with a matching customisation message.
                        case OpDefine.CSRideLevelUp: obj = Serializer.Deserialize<CSRideLevelUp>(ms); break;
                        case OpDefine.SCRideLevelUp: obj = Serializer.Deserialize<SCRideLevelUp>(ms); break;
                        case OpDefine.CSRideQualityUp: obj = Serializer.Deserialize<CSRideQualityUp>(ms); break;
                        case OpDefine.SCRideQualityUp: obj = Serializer.Deserialize<SCRideQualityUp>(ms); break;
                        case OpDefine.CSRideSkillLevelUp: obj = Serializer.Deserialize<CSRideSkillLevelUp>(ms); break;
                        case OpDefine.SCRideSkillLevelUp: obj = Serializer.Deserialize<SCRideSkillLevelUp>(ms); break;
                        case OpDefine.CSRideSkillsReset: obj = Serializer.Deserialize<CSRideSkillsReset>(ms); break;
                        case OpDefine.SCRideSkillsReset: obj = Serializer.Deserialize<SCRideSkillsReset>(ms); break;
                        case OpDefine.CSRideUseCustume: obj = Serializer.Deserialize<CSRideUseCustume>(ms); break;
                        case OpDefine.SCRideUseCustume: obj = Serializer.Deserialize<SCRideUseCustume>(ms); break;
                        case OpDefine.CSRideChangeUseCustumeShowState: obj = Serializer.Deserialize<CSRideChangeUseCustumeShowState>(ms); break;
                        case OpDefine.SCRideChangeUseCustumeShowState: obj = Serializer.Deserialize<SCRideChangeUseCustumeShowState>(ms); break;
                        case OpDefine.CSRideUseState: obj = Serializer.Deserialize<CSRideUseState>(ms); break;
                        case OpDefine.SCRideUseState: obj = Serializer.Deserialize<SCRideUseState>(ms); break;

                        // CSGetItemForTask and SCGetItemForTask are a separate pair from the 509xx
                        // task literals. Task-related decoding therefore spans literal and
                        // constant labels in the same switch.
                        case OpDefine.CSSummonRideCustume: obj = Serializer.Deserialize<CSSummonRideCustume>(ms); break;
                        case OpDefine.SCSummonRideCustume: obj = Serializer.Deserialize<SCSummonRideCustume>(ms); break;
                        case OpDefine.CSGetItemForTask: obj = Serializer.Deserialize<CSGetItemForTask>(ms); break;
                        case OpDefine.SCGetItemForTask: obj = Serializer.Deserialize<SCGetItemForTask>(ms); break;

                        // The buy-power pairs are independent of the unprefixed PowerChangeMessage
                        // and SCPowerChangeMessage near the top of this switch. Each code produces
                        // only its own type.
                        case OpDefine.CSBuyPower: obj = Serializer.Deserialize<CSBuyPower>(ms); break;
                        case OpDefine.SCBuyPower: obj = Serializer.Deserialize<SCBuyPower>(ms); break;
                        case OpDefine.CSGetBuyPowerInfo: obj = Serializer.Deserialize<CSGetBuyPowerInfo>(ms); break;
                        case OpDefine.SCGetBuyPowerInfo: obj = Serializer.Deserialize<SCGetBuyPowerInfo>(ms); break;

                        // The four mail pairs follow the standard single-call rule. Decoding one
                        // never triggers decoding of another, so a list response and a read
                        // response are always separate calls.
                        case OpDefine.CSMailList: obj = Serializer.Deserialize<CSMailList>(ms); break;
                        case OpDefine.SCMailList: obj = Serializer.Deserialize<SCMailList>(ms); break;
                        case OpDefine.CSMailRead: obj = Serializer.Deserialize<CSMailRead>(ms); break;
                        case OpDefine.SCMailRead: obj = Serializer.Deserialize<SCMailRead>(ms); break;
                        case OpDefine.CSMailGetAttachment: obj = Serializer.Deserialize<CSMailGetAttachment>(ms); break;
                        case OpDefine.SCMailGetAttachment: obj = Serializer.Deserialize<SCMailGetAttachment>(ms); break;
                        case OpDefine.CSDeleteMail: obj = Serializer.Deserialize<CSDeleteMail>(ms); break;
                        case OpDefine.SCDeleteMail: obj = Serializer.Deserialize<SCDeleteMail>(ms); break;

                        // CSZhenYanUpLevel and CSZhenFaReset use different stems, and each has
                        // only its own SC namesake. They are two independent pairs, not one
                        // request with two replies.
                        case OpDefine.CSZhenYanUpLevel: obj = Serializer.Deserialize<CSZhenYanUpLevel>(ms); break;
                        case OpDefine.SCZhenYanUpLevel: obj = Serializer.Deserialize<SCZhenYanUpLevel>(ms); break;
                        case OpDefine.CSZhenFaReset: obj = Serializer.Deserialize<CSZhenFaReset>(ms); break;
                        case OpDefine.SCZhenFaReset: obj = Serializer.Deserialize<SCZhenFaReset>(ms); break;

                        case OpDefine.CSRefreshImageData: obj = Serializer.Deserialize<CSRefreshImageData>(ms); break;
                        case OpDefine.SCRefreshImageData: obj = Serializer.Deserialize<SCRefreshImageData>(ms); break;

                        // The blood-bottle pair is distinct from 50137 and 50138, the
                        // HP-recover-item literals in the arena block. Both stay separate cases
                        // with separate types.
                        case OpDefine.CSUseBloodBottleItem: obj = Serializer.Deserialize<CSUseBloodBottleItem>(ms); break;
                        case OpDefine.SCUseBloodBottleItem: obj = Serializer.Deserialize<SCUseBloodBottleItem>(ms); break;

                        case OpDefine.CSUsePowerItem: obj = Serializer.Deserialize<CSUsePowerItem>(ms); break;
                        case OpDefine.SCUsePowerItem: obj = Serializer.Deserialize<SCUsePowerItem>(ms); break;
                        
                        // The truck and convoy pairs are followed by SCGenerateNPC, an SC-only
                        // code. A buffer labelled with that code is always rebuilt as
                        // SCGenerateNPC.
                        case OpDefine.CSGenerateTruck: obj = Serializer.Deserialize<CSGenerateTruck>(ms); break;
                        case OpDefine.SCGenerateTruck: obj = Serializer.Deserialize<SCGenerateTruck>(ms); break;
                        case OpDefine.CSConvoyTimesCdInfo: obj = Serializer.Deserialize<CSConvoyTimesCdInfo>(ms); break;
                        case OpDefine.SCConvoyTimesCdInfo: obj = Serializer.Deserialize<SCConvoyTimesCdInfo>(ms); break;
                        case OpDefine.SCGenerateNPC: obj = Serializer.Deserialize<SCGenerateNPC>(ms); break;

                        // Names do not line up within this group. CSEnterWorldBoss sits beside
                        // SCEnterWorldBossScene, and the lottery round and result codes are
                        // SC-only. Pairing has to be taken from the protocol, not from the type
                        // names.
                        case OpDefine.CSEnterWorldBoss: obj = Serializer.Deserialize<CSEnterWorldBoss>(ms); break;
                        case OpDefine.SCEnterWorldBossScene: obj = Serializer.Deserialize<SCEnterWorldBossScene>(ms); break;
                        case OpDefine.CSLeaveWorldBoss: obj = Serializer.Deserialize<CSLeaveWorldBoss>(ms); break;
                        case OpDefine.SCLeaveWorldBoss: obj = Serializer.Deserialize<SCLeaveWorldBoss>(ms); break;
                        case OpDefine.SCWorldBossResult: obj = Serializer.Deserialize<SCWorldBossResult>(ms); break;
                        case OpDefine.SCWorldBossLotteryRound: obj = Serializer.Deserialize<SCWorldBossLotteryRound>(ms); break;
                        case OpDefine.CSWorldBossLottery: obj = Serializer.Deserialize<CSWorldBossLottery>(ms); break;
                        case OpDefine.SCWorldBossLottery: obj = Serializer.Deserialize<SCWorldBossLottery>(ms); break;
                        // CSGetWolrdBossIsKilled is spelled "Wolrd" while its neighbour
                        // SCWorldBossIsKilled uses "World". The label and the type are used
                        // exactly as spelled.
                        case OpDefine.CSGetWolrdBossIsKilled: obj = Serializer.Deserialize<CSGetWolrdBossIsKilled>(ms); break;
                        case OpDefine.SCWorldBossIsKilled: obj = Serializer.Deserialize<SCWorldBossIsKilled>(ms); break;
                        case OpDefine.SCWorldBossRankSmart: obj = Serializer.Deserialize<SCWorldBossRankSmart>(ms); break;
                        case OpDefine.SCWorldBossHurtData: obj = Serializer.Deserialize<SCWorldBossHurtData>(ms); break;
                        case OpDefine.CSCheckWorldBossEnter: obj = Serializer.Deserialize<CSCheckWorldBossEnter>(ms); break;
                        case OpDefine.SCCheckWorldBossEnter: obj = Serializer.Deserialize<SCCheckWorldBossEnter>(ms); break;

                        // The damage pairs mirror the convoy pairs above: a generate pair, a
                        // finish pair and a times/CD pair, each decoded independently.
                        case OpDefine.CSGenerateDamage: obj = Serializer.Deserialize<CSGenerateDamage>(ms); break;
                        case OpDefine.SCGenerateDamage: obj = Serializer.Deserialize<SCGenerateDamage>(ms); break;
                        case OpDefine.CSDamageFinish: obj = Serializer.Deserialize<CSDamageFinish>(ms); break;
                        case OpDefine.SCDamageFinish: obj = Serializer.Deserialize<SCDamageFinish>(ms); break;
                        case OpDefine.CSDamageTimesCdInfo: obj = Serializer.Deserialize<CSDamageTimesCdInfo>(ms); break;
                        case OpDefine.SCDamageTimesCdInfo: obj = Serializer.Deserialize<SCDamageTimesCdInfo>(ms); break;

                        // The closeness and gather-gift pairs each yield only their own type.
                        // Nothing here combines or validates them against each other.
                        case OpDefine.CSAddHeroCloseness: obj = Serializer.Deserialize<CSAddHeroCloseness>(ms); break;
                        case OpDefine.SCAddHeroCloseness: obj = Serializer.Deserialize<SCAddHeroCloseness>(ms); break;
                        case OpDefine.CSBuyHeroClosenessTimes: obj = Serializer.Deserialize<CSBuyHeroClosenessTimes>(ms); break;
                        case OpDefine.SCBuyHeroClosenessTimes: obj = Serializer.Deserialize<SCBuyHeroClosenessTimes>(ms); break;
                        case OpDefine.CSHeroClosenessTimesInfo: obj = Serializer.Deserialize<CSHeroClosenessTimesInfo>(ms); break;
                        case OpDefine.SCHeroClosenessTimesInfo: obj = Serializer.Deserialize<SCHeroClosenessTimesInfo>(ms); break;
                        case OpDefine.CSHeroGatherGiveGift: obj = Serializer.Deserialize<CSHeroGatherGiveGift>(ms); break;
                        case OpDefine.SCHeroGatherGiveGift: obj = Serializer.Deserialize<SCHeroGatherGiveGift>(ms); break;

                        // Reward, chapter list and mission list pairs use the stem "Biography".
                        // The battle begin and end pairs below use "Biographies", so a search for
                        // one stem misses the other.
                        case OpDefine.CSGetBiographyReward: obj = Serializer.Deserialize<CSGetBiographyReward>(ms); break;
                        case OpDefine.SCGetBiographyReward: obj = Serializer.Deserialize<SCGetBiographyReward>(ms); break;
                        case OpDefine.CSGetBiographyChapterList: obj = Serializer.Deserialize<CSGetBiographyChapterList>(ms); break;
                        case OpDefine.SCGetBiographyChapterList: obj = Serializer.Deserialize<SCGetBiographyChapterList>(ms); break;
                        case OpDefine.CSGetBiographyMissionList: obj = Serializer.Deserialize<CSGetBiographyMissionList>(ms); break;
                        case OpDefine.SCGetBiographyMissionList: obj = Serializer.Deserialize<SCGetBiographyMissionList>(ms); break;
                        case OpDefine.CSClaimBiographyMissionReward: obj = Serializer.Deserialize<CSClaimBiographyMissionReward>(ms); break;
                        case OpDefine.SCClaimBiographyMissionReward: obj = Serializer.Deserialize<SCClaimBiographyMissionReward>(ms); break;
                        case OpDefine.CSBeginBiographiesBattle: obj = Serializer.Deserialize<CSBeginBiographiesBattle>(ms); break;
                        case OpDefine.SCBeginBiographiesBattle: obj = Serializer.Deserialize<SCBeginBiographiesBattle>(ms); break;
                        case OpDefine.CSEndBiographiesBattle: obj = Serializer.Deserialize<CSEndBiographiesBattle>(ms); break;
                        case OpDefine.SCEndBiographiesBattle: obj = Serializer.Deserialize<SCEndBiographiesBattle>(ms); break;

                        // SCChatPush and SCChatBroadcast are SC-only codes between the send and
                        // list pairs. Each is a separate entry, so the three chat outputs are
                        // never confused by the converter.
                        case OpDefine.CSChatSend: obj = Serializer.Deserialize<CSChatSend>(ms); break;
                        case OpDefine.SCChatSend: obj = Serializer.Deserialize<SCChatSend>(ms); break;
                        case OpDefine.SCChatPush: obj = Serializer.Deserialize<SCChatPush>(ms); break;
                        case OpDefine.SCChatBroadcast: obj = Serializer.Deserialize<SCChatBroadcast>(ms); break;
                        case OpDefine.CSChatList: obj = Serializer.Deserialize<CSChatList>(ms); break;
                        case OpDefine.SCChatList: obj = Serializer.Deserialize<SCChatList>(ms); break;
                        case OpDefine.CSChatTousu: obj = Serializer.Deserialize<CSChatTousu>(ms); break;
                        case OpDefine.SCChatTousu: obj = Serializer.Deserialize<SCChatTousu>(ms); break;
                        // The four hongbao pairs follow the standard rule. Grabbing and sending
                        // are separate codes, so each request's bytes must be passed with its own
                        // code.
                        case OpDefine.CSGetHongbaoList: obj = Serializer.Deserialize<CSGetHongbaoList>(ms); break;
                        case OpDefine.SCGetHongbaoList: obj = Serializer.Deserialize<SCGetHongbaoList>(ms); break;
                        case OpDefine.CSGrabHongbao: obj = Serializer.Deserialize<CSGrabHongbao>(ms); break;
                        case OpDefine.SCGrabHongbao: obj = Serializer.Deserialize<SCGrabHongbao>(ms); break;
                        case OpDefine.CSGetHongbaoInfo: obj = Serializer.Deserialize<CSGetHongbaoInfo>(ms); break;
                        case OpDefine.SCGetHongbaoInfo: obj = Serializer.Deserialize<SCGetHongbaoInfo>(ms); break;
                        case OpDefine.CSSendHongbao: obj = Serializer.Deserialize<CSSendHongbao>(ms); break;
                        case OpDefine.SCSendHongbao: obj = Serializer.Deserialize<SCSendHongbao>(ms); break;

                        // The one-time and ten-time draws for gold and ruby are four separate
                        // pairs, with four separate codes that must match the encoded type
                        // exactly.
                        case OpDefine.CSChouKaQuery: obj = Serializer.Deserialize<CSChouKaQuery>(ms); break;
                        case OpDefine.SCChouKaQuery: obj = Serializer.Deserialize<SCChouKaQuery>(ms); break;
                        case OpDefine.CSGoldOneTime: obj = Serializer.Deserialize<CSGoldOneTime>(ms); break;
                        case OpDefine.SCGoldOneTime: obj = Serializer.Deserialize<SCGoldOneTime>(ms); break;
                        case OpDefine.CSGoldTenTime: obj = Serializer.Deserialize<CSGoldTenTime>(ms); break;
                        case OpDefine.SCGoldTenTime: obj = Serializer.Deserialize<SCGoldTenTime>(ms); break;
                        case OpDefine.CSRubyOneTime: obj = Serializer.Deserialize<CSRubyOneTime>(ms); break;
                        case OpDefine.SCRubyOneTime: obj = Serializer.Deserialize<SCRubyOneTime>(ms); break;
                        case OpDefine.CSRubyTenTime: obj = Serializer.Deserialize<CSRubyTenTime>(ms); break;
                        case OpDefine.SCRubyTenTime: obj = Serializer.Deserialize<SCRubyTenTime>(ms); break;

                        // The shop-draw pairs are separate codes from the plain draw pairs just
                        // above, even where the suffix (OneTime, TenTime) is the same.
                        case OpDefine.CSShopChouKaShowInfo: obj = Serializer.Deserialize<CSShopChouKaShowInfo>(ms); break;
                        case OpDefine.SCShopChouKaShowInfo: obj = Serializer.Deserialize<SCShopChouKaShowInfo>(ms); break;
                        case OpDefine.CSShopChouKaQuery: obj = Serializer.Deserialize<CSShopChouKaQuery>(ms); break;
                        case OpDefine.SCShopChouKaQuery: obj = Serializer.Deserialize<SCShopChouKaQuery>(ms); break;
                        case OpDefine.CSShopChouKaOneTime: obj = Serializer.Deserialize<CSShopChouKaOneTime>(ms); break;
                        case OpDefine.SCShopChouKaOneTime: obj = Serializer.Deserialize<SCShopChouKaOneTime>(ms); break;
                        case OpDefine.CSShopChouKaTenTime: obj = Serializer.Deserialize<CSShopChouKaTenTime>(ms); break;
                        case OpDefine.SCShopChouKaTenTime: obj = Serializer.Deserialize<SCShopChouKaTenTime>(ms); break;

                        case OpDefine.CSSellGoods: obj = Serializer.Deserialize<CSSellGoods>(ms); break;
                        case OpDefine.SCSellGoods: obj = Serializer.Deserialize<SCSellGoods>(ms); break;

                        case OpDefine.CSUseRandomBox: obj = Serializer.Deserialize<CSUseRandomBox>(ms); break;
                        case OpDefine.SCUseRandomBox: obj = Serializer.Deserialize<SCUseRandomBox>(ms); break;

                        // These six battle sync codes are all SC-prefixed and have no CS
                        // namesakes. Each call decodes exactly one sync message, so a batch of
                        // sync messages needs one call per message.
                        case OpDefine.SCBattleOneCastData: obj = Serializer.Deserialize<SCBattleOneCastData>(ms); break;
                        case OpDefine.SCBattleCellAttributeSync: obj = Serializer.Deserialize<SCBattleCellAttributeSync>(ms); break;
                        case OpDefine.SCBattleCellSimpleAttributeSync: obj = Serializer.Deserialize<SCBattleCellSimpleAttributeSync>(ms); break;
                        case OpDefine.SCBattleCellPositionSync: obj = Serializer.Deserialize<SCBattleCellPositionSync>(ms); break;
                        case OpDefine.SCBattleCellBattleStateSync: obj = Serializer.Deserialize<SCBattleCellBattleStateSync>(ms); break;
                        case OpDefine.SCComboNumData: obj = Serializer.Deserialize<SCComboNumData>(ms); break;

                        // CSBattleOnceCastData uses "Once", while SCBattleOneCastData above uses
                        // "One". They are two unrelated labels as far as the converter is
                        // concerned.
                        case OpDefine.CSBattleOnceCastData : obj = Serializer.Deserialize<CSBattleOnceCastData>(ms);break;

                        case OpDefine.CSGetPlayMethodBaseInfo: obj = Serializer.Deserialize<CSGetPlayMethodBaseInfo>(ms); break;
                        case OpDefine.SCGetPlayMethodBaseInfo: obj = Serializer.Deserialize<SCGetPlayMethodBaseInfo>(ms); break;

                        // The singular and plural random nickname pairs are separate codes. A
                        // reply decoded with the wrong one would be read against the other schema.
                        case OpDefine.CSRandomNickname: obj = Serializer.Deserialize<CSRandomNickname>(ms); break;
                        case OpDefine.SCRandomNickname: obj = Serializer.Deserialize<SCRandomNickname>(ms); break;
                        case OpDefine.CSChangeNickname: obj = Serializer.Deserialize<CSChangeNickname>(ms); break;
                        case OpDefine.SCChangeNickname: obj = Serializer.Deserialize<SCChangeNickname>(ms); break;
                        case OpDefine.CSRandomNicknames: obj = Serializer.Deserialize<CSRandomNicknames>(ms); break;
                        case OpDefine.SCRandomNicknames: obj = Serializer.Deserialize<SCRandomNicknames>(ms); break;

                        case OpDefine.CSUseCDKey: obj = Serializer.Deserialize<CSUseCDKey>(ms); break;
                        case OpDefine.SCUseCDKey: obj = Serializer.Deserialize<SCUseCDKey>(ms); break;

                        // CSGuideStepChange and SCGuideStepChange are distinct from the
                        // before-login variants, which are decoded in the first stage of toObject.
                        case OpDefine.CSGuideUnitDone: obj = Serializer.Deserialize<CSGuideUnitDone>(ms); break;
                        case OpDefine.SCGuideUnitDone: obj = Serializer.Deserialize<SCGuideUnitDone>(ms); break;
                        case OpDefine.CSGuideStepChange: obj = Serializer.Deserialize<CSGuideStepChange>(ms); break;
                        case OpDefine.SCGuideStepChange: obj = Serializer.Deserialize<SCGuideStepChange>(ms); break;
                        // Codes 56901 to 56904 are literals placed among constant labels, with
                        // odd-CS, even-SC layout: 56901 gives CSRefreshTitleDailyInfo and 56902
                        // gives SCRefreshTitleDailyInfo. Any OpDefine constant in this switch
                        // equal to these values would fail to compile.
                        case 56901: obj = Serializer.Deserialize<CSRefreshTitleDailyInfo>(ms); break;
                        case 56902: obj = Serializer.Deserialize<SCRefreshTitleDailyInfo>(ms); break;
                        case 56903: obj = Serializer.Deserialize<CSGetTitleDailyReward>(ms); break;
                        case 56904: obj = Serializer.Deserialize<SCGetTitleDailyReward>(ms); break;
                        case OpDefine.CSRedHintUpdate: obj = Serializer.Deserialize<CSRedHintUpdate>(ms); break;
                        case OpDefine.SCRedHintUpdate: obj = Serializer.Deserialize<SCRedHintUpdate>(ms); break;
                        case OpDefine.CSRedHaveRead: obj = Serializer.Deserialize<CSRedHaveRead>(ms); break;
                        case OpDefine.SCRedHaveRead: obj = Serializer.Deserialize<SCRedHaveRead>(ms); break;
                        // The server time pair is decoded like any other code. The returned object
                        // holds whatever the bytes contained, and nothing here interprets it.
                        case OpDefine.CSSerTime: obj = Serializer.Deserialize<CSSerTime>(ms); break;
                        case OpDefine.SCSerTime: obj = Serializer.Deserialize<SCSerTime>(ms); break;

                        // Payment pairs cover info, order generation, order check, VIP gift and
                        // monthly status or claim. Each code maps to one type with no
                        // cross-checking between them.
                        case OpDefine.CSGetPaymentInfo: obj = Serializer.Deserialize<CSGetPaymentInfo>(ms); break;
                        case OpDefine.SCGetPaymentInfo: obj = Serializer.Deserialize<SCGetPaymentInfo>(ms); break;
                        case OpDefine.CSGenerateOrder: obj = Serializer.Deserialize<CSGenerateOrder>(ms); break;
                        case OpDefine.SCGenerateOrder: obj = Serializer.Deserialize<SCGenerateOrder>(ms); break;
                        case OpDefine.CSCheckOrder: obj = Serializer.Deserialize<CSCheckOrder>(ms); break;
                        case OpDefine.SCCheckOrder: obj = Serializer.Deserialize<SCCheckOrder>(ms); break;
                        case OpDefine.CSBuyVipGift: obj = Serializer.Deserialize<CSBuyVipGift>(ms); break;
                        case OpDefine.SCBuyVipGift: obj = Serializer.Deserialize<SCBuyVipGift>(ms); break;
                        case OpDefine.CSMonthStatus: obj = Serializer.Deserialize<CSMonthStatus>(ms); break;
                        case OpDefine.SCMonthStatus: obj = Serializer.Deserialize<SCMonthStatus>(ms); break;
                        case OpDefine.CSClaimMonth: obj = Serializer.Deserialize<CSClaimMonth>(ms); break;
                        case OpDefine.SCClaimMonth: obj = Serializer.Deserialize<SCClaimMonth>(ms); break;

                        // The editor-suffixed order pairs are separate codes from CSGenerateOrder
                        // and CSCheckOrder above. Both sets are always compiled in, and nothing
                        // here chooses between them at run time.
                        case OpDefine.CSGenerateOrderEditor: obj = Serializer.Deserialize<CSGenerateOrderEditor>(ms); break;
                        case OpDefine.SCGenerateOrderEditor: obj = Serializer.Deserialize<SCGenerateOrderEditor>(ms); break;
                        case OpDefine.CSCheckOrderEditor: obj = Serializer.Deserialize<CSCheckOrderEditor>(ms); break;
                        case OpDefine.SCCheckOrderEditor: obj = Serializer.Deserialize<SCCheckOrderEditor>(ms); break;
                        case OpDefine.CSCheckPushPay: obj = Serializer.Deserialize<CSCheckPushPay>(ms); break;
                        case OpDefine.SCCheckPushPay: obj = Serializer.Deserialize<SCCheckPushPay>(ms); break;
                        case OpDefine.CSCancelPushPay: obj = Serializer.Deserialize<CSCancelPushPay>(ms); break;
						case OpDefine.SCCancelPushPay: obj = Serializer.Deserialize<SCCancelPushPay>(ms); break;
						
                        // A code with no label in this nested switch leaves obj null, and only
                        // that null sends the call on to toObject1.
                        default:
                        break;
                	}

                    // This check runs after any nested-switch outcome. If a matched case somehow
                    // leaves obj null, toObject1 is consulted as well, and since toObject1 has no
                    // label for that value the result stays null.
                    if (obj == null) {
                        // toObject1 receives the original array and range, not ms, and builds its
                        // own stream. Example: for the code OpDefine.CSCreateSceneTeam, if no
                        // label in either switch here matches, this call returns a
                        // CSCreateSceneTeam decoded from the same slice.
                        obj = toObject1(opCode,objectBytes,start,count);
                    }

                    // This break ends the default section. Without it C# would reject the section,
                    // since falling into the ErrorMessage case below is not allowed.
                    break;

                    // Although written after default, these two labels belong to the outer switch.
                    // They are tested like any other outer label, so ErrorMessage and
                    // QueueUpMessage are decoded in the first stage.
                    case OpDefine.ErrorMessage: obj = Serializer.Deserialize<ErrorMessage>(ms); break;
                    case OpDefine.QueueUpMessage: obj = Serializer.Deserialize<QueueUpMessage>(ms); break;
            }
            // The result is one of three things: an object from the outer switch, an object from
            // the nested switch or toObject1, or null when no stage matched. The static type is
            // object, so callers cast according to the opCode they passed.
            return obj;
        }

        /// <summary>
        /// Third lookup stage, reached only from toObject when neither of its switches produced an
        /// object. It takes the same array, start and count, so the range rules and the
        /// one-message-per-slice rule are the same as for toObject.
        /// </summary>
        private static object toObject1(int opCode,byte[]objectBytes, int start, int count)
        {
            object obj = null;                      //定义要返回的对象
            // This stream also starts at the slice's first byte. The outer stream in toObject is
            // never read for codes that reach here, so the message bytes are intact.
            System.IO.MemoryStream ms = new System.IO.MemoryStream(objectBytes, start, count);      //将二进制数组转换为内存流
            // This switch has no default section. A value matched by no label leaves obj null, and
            // that null becomes toObject's result.
            switch (opCode)
            {
                

                // The scene-team group mixes one-sided codes. CSCreateSceneTeam, CSSceneTeamChat
                // and SCSceneTeamInfoChange have no namesakes of the opposite prefix, and requests
                // like CSApplySceneTeam pair with differently named SC types.
                case OpDefine.CSCreateSceneTeam: obj = Serializer.Deserialize<CSCreateSceneTeam >(ms); break;
                case OpDefine.CSFindSceneTeam: obj = Serializer.Deserialize<CSFindSceneTeam >(ms); break;
                case OpDefine.SCFindSceneTeam: obj = Serializer.Deserialize<SCFindSceneTeam >(ms); break;
                case OpDefine.CSSceneTeamChat: obj = Serializer.Deserialize<CSSceneTeamChat >(ms); break;
                case OpDefine.SCSceneTeamInfoChange: obj = Serializer.Deserialize<SCSceneTeamInfoChange >(ms); break;
                case OpDefine.CSApplySceneTeam: obj = Serializer.Deserialize<CSApplySceneTeam >(ms); break;
                // SCApplySceneTeamRequst and SCInviteSceneTeamRequst use "Requst" as their
                // spelling. The label and type names are used exactly as written.
                case OpDefine.SCApplySceneTeamRequst: obj = Serializer.Deserialize<SCApplySceneTeamRequst >(ms); break;
                case OpDefine.CSAgreeApplySceneTeam: obj = Serializer.Deserialize<CSAgreeApplySceneTeam >(ms); break;
                case OpDefine.CSRejectApplySceneTeam: obj = Serializer.Deserialize<CSRejectApplySceneTeam >(ms); break;
                case OpDefine.CSInviteSceneTeam: obj = Serializer.Deserialize<CSInviteSceneTeam >(ms); break;
                case OpDefine.SCInviteSceneTeamRequst: obj = Serializer.Deserialize<SCInviteSceneTeamRequst >(ms); break;
                case OpDefine.CSAgreeInviteSceneTeam: obj = Serializer.Deserialize<CSAgreeInviteSceneTeam >(ms); break;
                case OpDefine.CSRejectInviteSceneTeam: obj = Serializer.Deserialize<CSRejectInviteSceneTeam >(ms); break;
                case OpDefine.CSRemoveSceneTeamMember: obj = Serializer.Deserialize<CSRemoveSceneTeamMember >(ms); break;
                case OpDefine.CSChangeSceneTeamLeader: obj = Serializer.Deserialize<CSChangeSceneTeamLeader >(ms); break;
                // CSSceneTeamMmberFollow uses "Mmber", while CSTeamMemberStopFollow below uses
                // "Member". A search for either spelling finds only one of them.
                case OpDefine.CSSceneTeamMmberFollow: obj = Serializer.Deserialize<CSSceneTeamMmberFollow >(ms); break;
                // CSTeamConfirm pairs with SCTeamConfirmStatus, while CSTeamConfirmRequest sits
                // next to SCTeamConfirmRequst. The stems differ in spelling, so these are four
                // independent codes.
                case OpDefine.CSTeamConfirm: obj = Serializer.Deserialize<CSTeamConfirm >(ms); break;
                case OpDefine.SCTeamConfirmStatus: obj = Serializer.Deserialize<SCTeamConfirmStatus >(ms); break;
                case OpDefine.SCTeamConfirmRequst: obj = Serializer.Deserialize<SCTeamConfirmRequst >(ms); break;
                case OpDefine.CSTeamConfirmRequest: obj = Serializer.Deserialize<CSTeamConfirmRequest >(ms); break;
                // CSGetMMOTeamDieInfo and its SC namesake are separate from CSGetTeamDieInfo and
                // SCGetTeamDieInfo further down. Two team-death pairs exist under different codes.
                case OpDefine.CSGetMMOTeamDieInfo: obj = Serializer.Deserialize<CSGetMMOTeamDieInfo >(ms); break;
                case OpDefine.SCGetMMOTeamDieInfo: obj = Serializer.Deserialize<SCGetMMOTeamDieInfo >(ms); break;
                case OpDefine.CSQuitSceneTeam: obj = Serializer.Deserialize<CSQuitSceneTeam >(ms); break;
                case OpDefine.SCQuitSceneTeam: obj = Serializer.Deserialize<SCQuitSceneTeam >(ms); break;
                case OpDefine.CSGetSceneTeam: obj = Serializer.Deserialize<CSGetSceneTeam >(ms); break;
                // SCSyncTeamMemberHp, SCTeamChangeScene and SCTeamChangeRequest are SC-only codes.
                // Each call decodes one of them; nothing here merges successive updates.
                case OpDefine.SCSyncTeamMemberHp: obj = Serializer.Deserialize<SCSyncTeamMemberHp >(ms); break;
                case OpDefine.SCTeamChangeScene: obj = Serializer.Deserialize<SCTeamChangeScene >(ms); break;
                case OpDefine.SCTeamChangeRequest: obj = Serializer.Deserialize<SCTeamChangeRequest >(ms); break;
                // CSGetTeamChage is spelled "Chage" and has no SC namesake.
                // CSTeamMemberLevelChange below uses "Change", so both spellings occur in this
                // group.
                case OpDefine.CSGetTeamChage: obj = Serializer.Deserialize<CSGetTeamChage>(ms);break;
                case OpDefine.CSTeamMemberLevelChange: obj = Serializer.Deserialize<CSTeamMemberLevelChange>(ms); break;
                case OpDefine.CSTeamMemberOffline: obj = Serializer.Deserialize<CSTeamMemberOffline >(ms); break;
                case OpDefine.CSTeamPurposeOrLevelChange: obj = Serializer.Deserialize<CSTeamPurposeOrLevelChange>(ms); break;
                case OpDefine.CSTeamTrustModeChange: obj = Serializer.Deserialize<CSTeamTrustModeChange >(ms); break;
                case OpDefine.CSTeamMemberStopFollow: obj = Serializer.Deserialize<CSTeamMemberStopFollow >(ms); break;
                case OpDefine.CSTeamLeaderStopFollow: obj = Serializer.Deserialize<CSTeamLeaderStopFollow >(ms); break;
                case OpDefine.CSTeamGetRequestList: obj = Serializer.Deserialize<CSTeamGetRequestList >(ms); break;
                case OpDefine.SCTeamGetRequestList: obj = Serializer.Deserialize<SCTeamGetRequestList >(ms); break;
                case OpDefine.CSTeamClearRequestList: obj = Serializer.Deserialize<CSTeamClearRequestList >(ms); break;
                case OpDefine.CSTeamInvitePlayerNearby: obj = Serializer.Deserialize<CSTeamInvitePlayerNearby >(ms); break;
                case OpDefine.SCTeamInvitePlayerNearby: obj = Serializer.Deserialize<SCTeamInvitePlayerNearby >(ms); break;
                // The player position pair is decoded once per call. If positions change while a
                // decode runs, the call still returns whatever the passed slice holds.
                case OpDefine.CSTeamPlayersPos: obj = Serializer.Deserialize<CSTeamPlayersPos >(ms); break;
                case OpDefine.SCTeamPlayersPos: obj = Serializer.Deserialize<SCTeamPlayersPos >(ms);break;
                // CSAcceptCirculationTask and CSStartCirculationTeamCopy have no SC namesakes.
                // Only the task-info request has an SC partner in this group.
                case OpDefine.CSAcceptCirculationTask: obj = Serializer.Deserialize<CSAcceptCirculationTask>(ms);break;
                case OpDefine.CSStartCirculationTeamCopy: obj = Serializer.Deserialize<CSStartCirculationTeamCopy >(ms); break;
                case OpDefine.CSCirculationTaskInfo: obj = Serializer.Deserialize<CSCirculationTaskInfo >(ms); break;
                case OpDefine.SCCirculationTaskInfo: obj = Serializer.Deserialize<SCCirculationTaskInfo >(ms); break;
                
               
                // The dragon treasure group maps each code to one type, with most requests paired
                // to SC namesakes. The drop, state-change and count-change codes near the end are
                // SC-only.
                case OpDefine.CSGetDragonTreasureTime: obj = Serializer.Deserialize<CSGetDragonTreasureTime >(ms); break;
                case OpDefine.SCGetDragonTreasureTime: obj = Serializer.Deserialize<SCGetDragonTreasureTime >(ms); break;
                case OpDefine.CSGetDragonTreasureInfo: obj = Serializer.Deserialize<CSGetDragonTreasureInfo >(ms);break;
                case OpDefine.SCGetDragonTreasureInfo: obj = Serializer.Deserialize<SCGetDragonTreasureInfo >(ms);break;
                case OpDefine.CSDragonTreasureSign: obj = Serializer.Deserialize<CSDragonTreasureSign >(ms); break;
                case OpDefine.SCDragonTreasureSign: obj = Serializer.Deserialize<SCDragonTreasureSign >(ms); break;
                // CSDragonTreasureCancleSign and SCDragonTreasureCancleSign use "Cancle", and the
                // labels and types match that spelling.
                case OpDefine.CSDragonTreasureCancleSign: obj = Serializer.Deserialize<CSDragonTreasureCancleSign >(ms); break;
                case OpDefine.SCDragonTreasureCancleSign: obj = Serializer.Deserialize<SCDragonTreasureCancleSign >(ms);break;
                case OpDefine.CSDragonTreasureSetProtect: obj = Serializer.Deserialize<CSDragonTreasureSetProtect >(ms);break;
                case OpDefine.SCDragonTreasureSetProtect: obj = Serializer.Deserialize<SCDragonTreasureSetProtect >(ms); break;
                case OpDefine.CSGetDragonTreasureCurLayerInfo: obj = Serializer.Deserialize<CSGetDragonTreasureCurLayerInfo >(ms); break;
                case OpDefine.SCGetDragonTreasureCurLayerInfo: obj = Serializer.Deserialize<SCGetDragonTreasureCurLayerInfo >(ms); break;
                case OpDefine.CSDragonTreasurePlayerOperate: obj = Serializer.Deserialize<CSDragonTreasurePlayerOperate >(ms); break;
                case OpDefine.SCDragonTreasurePlayerOperate: obj = Serializer.Deserialize<SCDragonTreasurePlayerOperate >(ms); break;
                case OpDefine.CSDragonTreasureClickBox: obj = Serializer.Deserialize<CSDragonTreasureClickBox >(ms); break;
                case OpDefine.SCDragonTreasureClickBox: obj = Serializer.Deserialize<SCDragonTreasureClickBox >(ms); break;
                case OpDefine.CSDragonTreasureClickBuilding: obj = Serializer.Deserialize<CSDragonTreasureClickBuilding >(ms); break;
                case OpDefine.SCDragonTreasureClickBuilding: obj = Serializer.Deserialize<SCDragonTreasureClickBuilding >(ms); break;
                case OpDefine.CSDragonTreasureClickDrop: obj = Serializer.Deserialize<CSDragonTreasureClickDrop >(ms); break;
                case OpDefine.SCDragonTreasureClickDrop: obj = Serializer.Deserialize<SCDragonTreasureClickDrop >(ms); break;
                case OpDefine.CSDragonTreasureStartCD: obj = Serializer.Deserialize<CSDragonTreasureStartCD >(ms); break;
                case OpDefine.SCDragonTreasureStartCD: obj = Serializer.Deserialize<SCDragonTreasureStartCD >(ms); break;
                case OpDefine.CSDragonTreasureActivityBegin: obj = Serializer.Deserialize<CSDragonTreasureActivityBegin >(ms); break;
                case OpDefine.SCDragonTreasureActivityBegin: obj = Serializer.Deserialize<SCDragonTreasureActivityBegin >(ms); break;
                case OpDefine.CSEnterDragonTreasureScene: obj = Serializer.Deserialize<CSEnterDragonTreasureScene >(ms); break;
                case OpDefine.SCEnterDragonTreasureScene: obj = Serializer.Deserialize<SCEnterDragonTreasureScene >(ms); break;
                case OpDefine.CSCheckEnterDragonTreasureScene: obj = Serializer.Deserialize<CSCheckEnterDragonTreasureScene >(ms); break;
                case OpDefine.SCCheckEnterDragonTreasureScene: obj = Serializer.Deserialize<SCCheckEnterDragonTreasureScene >(ms); break;
                case OpDefine.CSLeaveDragonTreasure: obj = Serializer.Deserialize<CSLeaveDragonTreasure >(ms); break;
                case OpDefine.SCLeaveDragonTreasure: obj = Serializer.Deserialize<SCLeaveDragonTreasure >(ms); break;
                // SCDragonTreasureDropItem and SCDragonTreasureStateChange are SC-only.
                // CSDragonTreasureTeamChange is CS-only, and
                // SCDragonTreasureHaveTreasureCountChange has no CS namesake. In this group the
                // prefix alone decides which type comes back.
                case OpDefine.SCDragonTreasureDropItem: obj = Serializer.Deserialize<SCDragonTreasureDropItem >(ms); break;
                case OpDefine.SCDragonTreasureStateChange: obj = Serializer.Deserialize<SCDragonTreasureStateChange >(ms); break;
                case OpDefine.CSDragonTreasureTeamChange: obj = Serializer.Deserialize<CSDragonTreasureTeamChange >(ms); break;
                case OpDefine.SCDragonTreasureHaveTreasureCountChange: obj = Serializer.Deserialize<SCDragonTreasureHaveTreasureCountChange >(ms); break;
                case OpDefine.CSDragonTreasureHeroChange: obj = Serializer.Deserialize<CSDragonTreasureHeroChange >(ms); break;
                case OpDefine.SCDragonTreasureHeroChange: obj = Serializer.Deserialize<SCDragonTreasureHeroChange >(ms); break;

                
                // The champions group pairs every CS-prefixed code with an SC namesake, from
                // CSMainChampions through the reward-info pair. No one-sided codes appear in this
                // group.
                case OpDefine.CSMainChampions: obj = Serializer.Deserialize<CSMainChampions >(ms); break;
                case OpDefine.SCMainChampions: obj = Serializer.Deserialize<SCMainChampions >(ms); break;
                case OpDefine.CSMainChampionsNoStart: obj = Serializer.Deserialize<CSMainChampionsNoStart >(ms); break;
                case OpDefine.SCMainChampionsNoStart: obj = Serializer.Deserialize<SCMainChampionsNoStart >(ms); break;
                case OpDefine.CSChampionRequestZhanBao: obj = Serializer.Deserialize<CSChampionRequestZhanBao >(ms); break;
                case OpDefine.SCChampionRequestZhanBao: obj = Serializer.Deserialize<SCChampionRequestZhanBao >(ms); break;
                // CSChampionReqestBaQiang uses "Reqest", and CSRefrehsChampionsGamble further down
                // uses "Refrehs". Both pairs keep the same spelling for their SC namesakes.
                case OpDefine.CSChampionReqestBaQiang: obj = Serializer.Deserialize<CSChampionReqestBaQiang >(ms); break;
                case OpDefine.SCChampionReqestBaQiang: obj = Serializer.Deserialize<SCChampionReqestBaQiang >(ms); break;
                case OpDefine.CSApplyChampions: obj = Serializer.Deserialize<CSApplyChampions >(ms); break;
                case OpDefine.SCApplyChampions: obj = Serializer.Deserialize<SCApplyChampions >(ms); break;
                case OpDefine.CSSelfChampionsSaiCheng: obj = Serializer.Deserialize<CSSelfChampionsSaiCheng >(ms); break;
                case OpDefine.SCSelfChampionsSaiCheng: obj = Serializer.Deserialize<SCSelfChampionsSaiCheng >(ms); break;
                case OpDefine.CSRequestChampionsZhenRong: obj = Serializer.Deserialize<CSRequestChampionsZhenRong >(ms); break;
                case OpDefine.SCRequestChampionsZhenRong: obj = Serializer.Deserialize<SCRequestChampionsZhenRong >(ms); break;
                case OpDefine.CSSaveChampionsZhenRong: obj = Serializer.Deserialize<CSSaveChampionsZhenRong >(ms); break;
                case OpDefine.SCSaveChampionsZhenRong: obj = Serializer.Deserialize<SCSaveChampionsZhenRong >(ms); break;
                case OpDefine.CSRequestChampionsResult: obj = Serializer.Deserialize<CSRequestChampionsResult >(ms); break;
                case OpDefine.SCRequestChampionsResult: obj = Serializer.Deserialize<SCRequestChampionsResult >(ms); break;
                case OpDefine.CSOpenChampionsBox: obj = Serializer.Deserialize<CSOpenChampionsBox >(ms); break;
                case OpDefine.SCOpenChampionsBox: obj = Serializer.Deserialize<SCOpenChampionsBox >(ms); break;
                case OpDefine.CSChampionsPlayback: obj = Serializer.Deserialize<CSChampionsPlayback >(ms); break;
                case OpDefine.SCChampionsPlayback: obj = Serializer.Deserialize<SCChampionsPlayback >(ms); break;
                case OpDefine.CSGetChampionsGamble: obj = Serializer.Deserialize<CSGetChampionsGamble >(ms); break;
                case OpDefine.SCGetChampionsGamble: obj = Serializer.Deserialize<SCGetChampionsGamble >(ms); break;
                case OpDefine.CSChampionsGambleDone: obj = Serializer.Deserialize<CSChampionsGambleDone >(ms); break;
                case OpDefine.SCChampionsGambleDone: obj = Serializer.Deserialize<SCChampionsGambleDone >(ms); break;
                case OpDefine.CSRefrehsChampionsGamble: obj = Serializer.Deserialize<CSRefrehsChampionsGamble >(ms); break;
                case OpDefine.SCRefrehsChampionsGamble: obj = Serializer.Deserialize<SCRefrehsChampionsGamble >(ms); break;
                case OpDefine.CSGetChampionRankInfo: obj = Serializer.Deserialize<CSGetChampionRankInfo >(ms); break;
                case OpDefine.SCGetChampionRankInfo: obj = Serializer.Deserialize<SCGetChampionRankInfo >(ms); break;
                case OpDefine.CSGetChampionHuiGuInfo: obj = Serializer.Deserialize<CSGetChampionHuiGuInfo >(ms); break;
                case OpDefine.SCGetChampionHuiGuInfo: obj = Serializer.Deserialize<SCGetChampionHuiGuInfo >(ms); break;
                case OpDefine.CSGetChampionRewardInfo: obj = Serializer.Deserialize<CSGetChampionRewardInfo >(ms); break;
                case OpDefine.SCGetChampionRewardInfo: obj = Serializer.Deserialize<SCGetChampionRewardInfo >(ms); break;
                
                // The help-fight group pairs equip, unequip, level-up, star, reset-info and reset
                // codes. SCHelpFightXiaHunPuInfoChange below is SC-only.
                case OpDefine.CSEquipHeroHelpFight: obj = Serializer.Deserialize<CSEquipHeroHelpFight >(ms); break;
                case OpDefine.SCEquipHeroHelpFight: obj = Serializer.Deserialize<SCEquipHeroHelpFight >(ms); break;
                case OpDefine.CSUnEquipHeroHelpFight: obj = Serializer.Deserialize<CSUnEquipHeroHelpFight >(ms); break;
                case OpDefine.SCUnEquipHeroHelpFight: obj = Serializer.Deserialize<SCUnEquipHeroHelpFight >(ms); break;
                case OpDefine.CSLevelupHeroHelpFight: obj = Serializer.Deserialize<CSLevelupHeroHelpFight >(ms); break;
                case OpDefine.SCLevelupHeroHelpFight: obj = Serializer.Deserialize<SCLevelupHeroHelpFight >(ms); break;
                case OpDefine.CSXilianHeroHelpFightStar: obj = Serializer.Deserialize<CSXilianHeroHelpFightStar >(ms); break;
                case OpDefine.SCXilianHeroHelpFightStar: obj = Serializer.Deserialize<SCXilianHeroHelpFightStar >(ms); break;
                case OpDefine.CSGetHeroHelpFightResetReturnInfo: obj = Serializer.Deserialize<CSGetHeroHelpFightResetReturnInfo >(ms); break;
                case OpDefine.SCGetHeroHelpFightResetReturnInfo: obj = Serializer.Deserialize<SCGetHeroHelpFightResetReturnInfo >(ms); break;
                case OpDefine.CSResetHeroHelpFight: obj = Serializer.Deserialize<CSResetHeroHelpFight >(ms); break;
                case OpDefine.SCResetHeroHelpFight: obj = Serializer.Deserialize<SCResetHeroHelpFight >(ms); break;
                case OpDefine.SCHelpFightXiaHunPuInfoChange: obj = Serializer.Deserialize<SCHelpFightXiaHunPuInfoChange >(ms); break;
                case OpDefine.CSGetHeroHelpFightIdList: obj = Serializer.Deserialize<CSGetHeroHelpFightIdList>(ms); break;
                case OpDefine.SCGetHeroHelpFightIdList: obj = Serializer.Deserialize<SCGetHeroHelpFightIdList >(ms); break;

                // CSArenaSweep and SCArenaSweep are constant-labelled here, while the other arena
                // codes are literals in toObject's nested switch. A sweep code is therefore only
                // reached after both switches of toObject miss.
                case OpDefine.CSArenaSweep: obj = Serializer.Deserialize<CSArenaSweep >(ms); break;
                case OpDefine.SCArenaSweep: obj = Serializer.Deserialize<SCArenaSweep >(ms); break;
                
				// The activity group covers growth plans, recharge, level, consume and cumulation
				// gifts. Every code here has a namesake of the opposite prefix, so each request
				// has a same-stem reply type.
				case OpDefine.CSActivityList: obj  =  Serializer.Deserialize< CSActivityList >(ms); break;
				case OpDefine.SCActivityList: obj  =  Serializer.Deserialize< SCActivityList >(ms); break;
				case OpDefine.CSActivityGrowthPlan: obj  =  Serializer.Deserialize< CSActivityGrowthPlan >(ms); break;
				case OpDefine.SCActivityGrowthPlan: obj  =  Serializer.Deserialize< SCActivityGrowthPlan >(ms); break;
				case OpDefine.CSGetActivityGrowthPlanReward: obj  =  Serializer.Deserialize< CSGetActivityGrowthPlanReward >(ms); break;
				case OpDefine.SCGetActivityGrowthPlanReward: obj  =  Serializer.Deserialize< SCGetActivityGrowthPlanReward >(ms); break;
				case OpDefine.CSAskActivityRechargeGift: obj  =  Serializer.Deserialize< CSAskActivityRechargeGift >(ms); break;
				case OpDefine.SCAskActivityRechargeGift: obj  =  Serializer.Deserialize< SCAskActivityRechargeGift >(ms); break;
				case OpDefine.CSGetActivityRechargeGiftReward: obj  =  Serializer.Deserialize< CSGetActivityRechargeGiftReward >(ms); break;
				case OpDefine.SCGetActivityRechargeGiftReward: obj  =  Serializer.Deserialize< SCGetActivityRechargeGiftReward >(ms); break;
				case OpDefine.CSGetActivityLevelGiftRewardList: obj  =  Serializer.Deserialize< CSGetActivityLevelGiftRewardList >(ms); break;
				case OpDefine.SCGetActivityLevelGiftRewardList: obj  =  Serializer.Deserialize< SCGetActivityLevelGiftRewardList >(ms); break;
				case OpDefine.CSGetActivityLevelGiftReward: obj  =  Serializer.Deserialize< CSGetActivityLevelGiftReward >(ms); break;
				case OpDefine.SCGetActivityLevelGiftReward: obj  =  Serializer.Deserialize< SCGetActivityLevelGiftReward >(ms); break;
				case OpDefine.CSAskActivityConsumeGift: obj  =  Serializer.Deserialize< CSAskActivityConsumeGift >(ms); break;
				case OpDefine.SCAskActivityConsumeGift: obj  =  Serializer.Deserialize< SCAskActivityConsumeGift >(ms); break;
				case OpDefine.CSGetActivityConsumeGiftReward: obj  =  Serializer.Deserialize< CSGetActivityConsumeGiftReward >(ms); break;
				case OpDefine.SCGetActivityConsumeGiftReward: obj  =  Serializer.Deserialize< SCGetActivityConsumeGiftReward >(ms); break;
				case OpDefine.CSAskActivityCumulationRechargeGift: obj  =  Serializer.Deserialize< CSAskActivityCumulationRechargeGift >(ms); break;
				case OpDefine.SCAskActivityCumulationRechargeGift: obj  =  Serializer.Deserialize< SCAskActivityCumulationRechargeGift >(ms); break;
				case OpDefine.CSGetActivityCumulationRechargeGift: obj  =  Serializer.Deserialize< CSGetActivityCumulationRechargeGift >(ms); break;
				case OpDefine.SCGetActivityCumulationRechargeGift: obj  =  Serializer.Deserialize< SCGetActivityCumulationRechargeGift >(ms); break;

				// The ladder pairs mirror many arena literals (enemy change, attack-count
				// purchase, CD reset, battle logs, team change). They are separate codes and
				// types, not aliases of the arena messages.
				case OpDefine.CSEnterKuafuTianTi: obj  =  Serializer.Deserialize< CSEnterKuafuTianTi >(ms); break;
				case OpDefine.SCEnterKuafuTianTi: obj  =  Serializer.Deserialize< SCEnterKuafuTianTi >(ms); break;
				case OpDefine.CSRulesReward: obj  =  Serializer.Deserialize< CSRulesReward >(ms); break;
				case OpDefine.SCRulesReward: obj  =  Serializer.Deserialize< SCRulesReward >(ms); break;
				case OpDefine.CSBuyTiantiAttackNum: obj  =  Serializer.Deserialize< CSBuyTiantiAttackNum >(ms); break;
				case OpDefine.SCBuyTiantiAttackNum: obj  =  Serializer.Deserialize< SCBuyTiantiAttackNum >(ms); break;
				case OpDefine.CSChangeTianTiEnemy: obj  =  Serializer.Deserialize< CSChangeTianTiEnemy >(ms); break;
				case OpDefine.SCChangeTianTiEnemy: obj  =  Serializer.Deserialize< SCChangeTianTiEnemy >(ms); break;
				case OpDefine.CSResetTianTiAttackCd: obj  =  Serializer.Deserialize< CSResetTianTiAttackCd >(ms); break;
				case OpDefine.SCResetTianTiAttackCd: obj  =  Serializer.Deserialize< SCResetTianTiAttackCd >(ms); break;
				case OpDefine.CSGetTianTiBattleLogs: obj  =  Serializer.Deserialize< CSGetTianTiBattleLogs >(ms); break;
				case OpDefine.SCGetTianTiBattleLogs: obj  =  Serializer.Deserialize< SCGetTianTiBattleLogs >(ms); break;
				case OpDefine.CSTianTiChangeTeam: obj  =  Serializer.Deserialize< CSTianTiChangeTeam >(ms); break;
				case OpDefine.SCTianTiChangeTeam: obj  =  Serializer.Deserialize< SCTianTiChangeTeam >(ms); break;
				case OpDefine.CSTianTiAttack: obj  =  Serializer.Deserialize< CSTianTiAttack >(ms); break;
				case OpDefine.SCTianTiAttack: obj  =  Serializer.Deserialize< SCTianTiAttack >(ms); break;
				case OpDefine.CSTianTiResult: obj  =  Serializer.Deserialize< CSTianTiResult >(ms); break;
				case OpDefine.SCTianTiResult: obj  =  Serializer.Deserialize< SCTianTiResult >(ms); break;
				case OpDefine.CSBuyChangeTeam: obj  =  Serializer.Deserialize< CSBuyChangeTeam >(ms); break;
				case OpDefine.SCBuyChangeTeam: obj  =  Serializer.Deserialize< SCBuyChangeTeam >(ms); break;
				case OpDefine.CSTiantiWorshipPlayer: obj  =  Serializer.Deserialize< CSTiantiWorshipPlayer >(ms); break;
				case OpDefine.SCTiantiWorshipPlayer: obj  =  Serializer.Deserialize< SCTiantiWorshipPlayer >(ms); break;
				// The global-battle pairs cover info, round, notify, enter, leave, ready,
				// champion, bet and my-bet. SCKuafuGlobalBattleStart and SCKuafuGlobalBattleEnd
				// below are SC-only.
				case OpDefine.CSKuafuGlobalBattleInfo: obj  =  Serializer.Deserialize< CSKuafuGlobalBattleInfo >(ms); break;
				case OpDefine.SCKuafuGlobalBattleInfo: obj  =  Serializer.Deserialize< SCKuafuGlobalBattleInfo >(ms); break;
				case OpDefine.CSKuafuGlobalBattleRoundInfo: obj  =  Serializer.Deserialize< CSKuafuGlobalBattleRoundInfo >(ms); break;
				case OpDefine.SCKuafuGlobalBattleRoundInfo: obj  =  Serializer.Deserialize< SCKuafuGlobalBattleRoundInfo >(ms); break;
				case OpDefine.CSKuafuGlobalBattleNotifyEnter: obj  =  Serializer.Deserialize< CSKuafuGlobalBattleNotifyEnter >(ms); break;
				case OpDefine.SCKuafuGlobalBattleNotifyEnter: obj  =  Serializer.Deserialize< SCKuafuGlobalBattleNotifyEnter >(ms); break;
				case OpDefine.CSEnterKuafuGlobalBattleScene: obj  =  Serializer.Deserialize< CSEnterKuafuGlobalBattleScene >(ms); break;
				case OpDefine.SCEnterKuafuGlobalBattleScene: obj  =  Serializer.Deserialize< SCEnterKuafuGlobalBattleScene >(ms); break;
				case OpDefine.CSLeaveKuafuGlobalBattleScene: obj  =  Serializer.Deserialize< CSLeaveKuafuGlobalBattleScene >(ms); break;
				case OpDefine.SCLeaveKuafuGlobalBattleScene: obj  =  Serializer.Deserialize< SCLeaveKuafuGlobalBattleScene >(ms); break;
				case OpDefine.CSKuafuGlobalBattleReady: obj  =  Serializer.Deserialize< CSKuafuGlobalBattleReady >(ms); break;
				case OpDefine.SCKuafuGlobalBattleReady: obj  =  Serializer.Deserialize< SCKuafuGlobalBattleReady >(ms); break;
				case OpDefine.SCKuafuGlobalBattleStart: obj  =  Serializer.Deserialize< SCKuafuGlobalBattleStart >(ms); break;
				case OpDefine.SCKuafuGlobalBattleEnd: obj  =  Serializer.Deserialize< SCKuafuGlobalBattleEnd >(ms); break;
				case OpDefine.CSKuafuGlobalBattleChampinInfo: obj  =  Serializer.Deserialize< CSKuafuGlobalBattleChampinInfo >(ms); break;
				case OpDefine.SCKuafuGlobalBattleChampinInfo: obj  =  Serializer.Deserialize< SCKuafuGlobalBattleChampinInfo >(ms); break;
				case OpDefine.CSKuafuGlobalBattleBetToPlayer: obj  =  Serializer.Deserialize< CSKuafuGlobalBattleBetToPlayer >(ms); break;
				case OpDefine.SCKuafuGlobalBattleBetToPlayer: obj  =  Serializer.Deserialize< SCKuafuGlobalBattleBetToPlayer >(ms); break;
				case OpDefine.CSKuafuGlobalBattleMyBet: obj  =  Serializer.Deserialize< CSKuafuGlobalBattleMyBet >(ms); break;
				case OpDefine.SCKuafuGlobalBattleMyBet: obj  =  Serializer.Deserialize< SCKuafuGlobalBattleMyBet >(ms); break;
				// The blood-battle pairs follow the one-code-one-type rule. SCBloodBattleEnd is
				// SC-only.
				case OpDefine.CSBloodBattleInfo: obj  =  Serializer.Deserialize< CSBloodBattleInfo >(ms); break;
				case OpDefine.SCBloodBattleInfo: obj  =  Serializer.Deserialize< SCBloodBattleInfo >(ms); break;
				case OpDefine.CSBloodBattleReady: obj  =  Serializer.Deserialize< CSBloodBattleReady >(ms); break;
				case OpDefine.SCBloodBattleReady: obj  =  Serializer.Deserialize< SCBloodBattleReady >(ms); break;
				case OpDefine.CSBloodBattleStart: obj  =  Serializer.Deserialize< CSBloodBattleStart >(ms); break;
				case OpDefine.SCBloodBattleStart: obj  =  Serializer.Deserialize< SCBloodBattleStart >(ms); break;
				case OpDefine.SCBloodBattleEnd: obj  =  Serializer.Deserialize< SCBloodBattleEnd >(ms); break;
				case OpDefine.CSLeaveBloodBattle: obj  =  Serializer.Deserialize< CSLeaveBloodBattle >(ms); break;
				case OpDefine.SCLeaveBloodBattle: obj  =  Serializer.Deserialize< SCLeaveBloodBattle >(ms); break;
				// CSBloodBattleWarPlayerReborn pairs in position with SCBloodBattlePlayerReborn,
				// whose stem has no "War". Name-based matching would not connect them.
				case OpDefine.CSBloodBattleWarPlayerReborn: obj  =  Serializer.Deserialize< CSBloodBattleWarPlayerReborn >(ms); break;
				case OpDefine.SCBloodBattlePlayerReborn: obj  =  Serializer.Deserialize< SCBloodBattlePlayerReborn >(ms); break;
				case OpDefine.CSBloodWarSituation: obj  =  Serializer.Deserialize< CSBloodWarSituation >(ms); break;
				case OpDefine.SCBloodWarSituation: obj  =  Serializer.Deserialize< SCBloodWarSituation >(ms); break;
				case OpDefine.CSBloodBattleBuyTimes: obj  =  Serializer.Deserialize< CSBloodBattleBuyTimes >(ms); break;
				case OpDefine.SCBloodBattleBuyTimes: obj  =  Serializer.Deserialize< SCBloodBattleBuyTimes >(ms); break;
				case OpDefine.CSCheckEnterBloodBattle: obj  =  Serializer.Deserialize< CSCheckEnterBloodBattle >(ms); break;
				case OpDefine.SCCheckEnterBloodBattle: obj  =  Serializer.Deserialize< SCCheckEnterBloodBattle >(ms); break;
				case OpDefine.CSBloodBattleOneKey: obj  =  Serializer.Deserialize< CSBloodBattleOneKey >(ms); break;
				case OpDefine.SCBloodBattleOneKey: obj  =  Serializer.Deserialize< SCBloodBattleOneKey >(ms); break;
				// The crowd-funding, exchange, total-login and double-activity pairs each decode
				// independently. The crowd-funding reward pair appears further down, apart from
				// its info and buy pairs, which has no effect on matching.
				case OpDefine.CSGetCrowdFundingActivityInfo: obj  =  Serializer.Deserialize< CSGetCrowdFundingActivityInfo >(ms); break;
				case OpDefine.SCGetCrowdFundingActivityInfo: obj  =  Serializer.Deserialize< SCGetCrowdFundingActivityInfo >(ms); break;
				case OpDefine.CSBuyCrowdFundingActivityItem: obj  =  Serializer.Deserialize< CSBuyCrowdFundingActivityItem >(ms); break;
				case OpDefine.SCBuyCrowdFundingActivityItem: obj  =  Serializer.Deserialize< SCBuyCrowdFundingActivityItem >(ms); break;
				case OpDefine.CSGetExchangeActivityInfo: obj  =  Serializer.Deserialize< CSGetExchangeActivityInfo >(ms); break;
				case OpDefine.SCGetExchangeActivityInfo: obj  =  Serializer.Deserialize< SCGetExchangeActivityInfo >(ms); break;
				case OpDefine.CSGetExchangeActivityReward: obj  =  Serializer.Deserialize< CSGetExchangeActivityReward >(ms); break;
				case OpDefine.SCGetExchangeActivityReward: obj  =  Serializer.Deserialize< SCGetExchangeActivityReward >(ms); break;
				case OpDefine.CSGetTotalLoginActivityInfo: obj  =  Serializer.Deserialize< CSGetTotalLoginActivityInfo >(ms); break;
				case OpDefine.SCGetTotalLoginActivityInfo: obj  =  Serializer.Deserialize< SCGetTotalLoginActivityInfo >(ms); break;
				case OpDefine.CSGetTotalLoginActivityReward: obj  =  Serializer.Deserialize< CSGetTotalLoginActivityReward >(ms); break;
				case OpDefine.SCGetTotalLoginActivityReward: obj  =  Serializer.Deserialize< SCGetTotalLoginActivityReward >(ms); break;
				case OpDefine.CSGetAllDoubleActivityList: obj  =  Serializer.Deserialize< CSGetAllDoubleActivityList >(ms); break;
				case OpDefine.SCGetAllDoubleActivityList: obj  =  Serializer.Deserialize< SCGetAllDoubleActivityList >(ms); break;
				case OpDefine.CSGetCrowdFundingActivityReward: obj  =  Serializer.Deserialize< CSGetCrowdFundingActivityReward >(ms); break;
				case OpDefine.SCGetCrowdFundingActivityReward: obj  =  Serializer.Deserialize< SCGetCrowdFundingActivityReward >(ms); break;
				case OpDefine.CSGetStatisticsInfo: obj  =  Serializer.Deserialize< CSGetStatisticsInfo >(ms); break;
				case OpDefine.SCGetStatisticsInfo: obj  =  Serializer.Deserialize< SCGetStatisticsInfo >(ms); break;
				// The payment-window pairs are separate codes from the payment info pair in
				// toObject's nested switch. Both are reachable, but at different lookup depths.
				case OpDefine.CSGetPaymentWindowInfo: obj  =  Serializer.Deserialize< CSGetPaymentWindowInfo >(ms); break;
				case OpDefine.SCGetPaymentWindowInfo: obj  =  Serializer.Deserialize< SCGetPaymentWindowInfo >(ms); break;
				case OpDefine.CSPaymentWindowCheckBox: obj  =  Serializer.Deserialize< CSPaymentWindowCheckBox >(ms); break;
				case OpDefine.SCPaymentWindowCheckBox: obj  =  Serializer.Deserialize< SCPaymentWindowCheckBox >(ms); break;
				// The SDK login check pair is decoded here in the last stage. CSLoginCheck and
				// SCLoginCheck are separate codes handled in the first stage of toObject.
				case OpDefine.CSWindowsSdkLoginCheck: obj  =  Serializer.Deserialize< CSWindowsSdkLoginCheck >(ms); break;
				case OpDefine.SCWindowsSdkLoginCheck: obj  =  Serializer.Deserialize< SCWindowsSdkLoginCheck >(ms); break;
				case OpDefine.CSGetKuafuActivityInfo: obj  =  Serializer.Deserialize< CSGetKuafuActivityInfo >(ms); break;
				case OpDefine.SCGetKuafuActivityInfo: obj  =  Serializer.Deserialize< SCGetKuafuActivityInfo >(ms); break;
				case OpDefine.CSGetKuafuPromotionList: obj  =  Serializer.Deserialize< CSGetKuafuPromotionList >(ms); break;
				case OpDefine.SCGetKuafuPromotionList: obj  =  Serializer.Deserialize< SCGetKuafuPromotionList >(ms); break;
				case OpDefine.CSGetKuafuPreviousInfoList: obj  =  Serializer.Deserialize< CSGetKuafuPreviousInfoList >(ms); break;
				case OpDefine.SCGetKuafuPreviousInfoList: obj  =  Serializer.Deserialize< SCGetKuafuPreviousInfoList >(ms); break;
				case OpDefine.CSGetKuafuPreviousAgainstInfo: obj  =  Serializer.Deserialize< CSGetKuafuPreviousAgainstInfo >(ms); break;
				case OpDefine.SCGetKuafuPreviousAgainstInfo: obj  =  Serializer.Deserialize< SCGetKuafuPreviousAgainstInfo >(ms); break;
				case OpDefine.CSGetKuafuAgainstRecordList: obj  =  Serializer.Deserialize< CSGetKuafuAgainstRecordList >(ms); break;
				case OpDefine.SCGetKuafuAgainstRecordList: obj  =  Serializer.Deserialize< SCGetKuafuAgainstRecordList >(ms); break;
				case OpDefine.CSGetKuafuActivityTime: obj  =  Serializer.Deserialize< CSGetKuafuActivityTime >(ms); break;
				case OpDefine.SCGetKuafuActivityTime: obj  =  Serializer.Deserialize< SCGetKuafuActivityTime >(ms); break;
				case OpDefine.CSGetKuafuPlayerDetailInfo: obj  =  Serializer.Deserialize< CSGetKuafuPlayerDetailInfo >(ms); break;
				case OpDefine.SCGetKuafuPlayerDetailInfo: obj  =  Serializer.Deserialize< SCGetKuafuPlayerDetailInfo >(ms); break;
				// The daily and monthly sign pairs, including resign, each map to one type.
				// Nothing here checks dates or sign counts in the decoded objects.
				case OpDefine.CSGetDaySign: obj  =  Serializer.Deserialize< CSGetDaySign >(ms); break;
				case OpDefine.SCGetDaySign: obj  =  Serializer.Deserialize< SCGetDaySign >(ms); break;
				case OpDefine.CSGetDaySignReward: obj  =  Serializer.Deserialize< CSGetDaySignReward >(ms); break;
				case OpDefine.SCGetDaySignReward: obj  =  Serializer.Deserialize< SCGetDaySignReward >(ms); break;
				case OpDefine.CSGetMonthDaySign: obj  =  Serializer.Deserialize< CSGetMonthDaySign >(ms); break;
				case OpDefine.SCGetMonthDaySign: obj  =  Serializer.Deserialize< SCGetMonthDaySign >(ms); break;
				case OpDefine.CSGetMonthDaySignReward: obj  =  Serializer.Deserialize< CSGetMonthDaySignReward >(ms); break;
				case OpDefine.SCGetMonthDaySignReward: obj  =  Serializer.Deserialize< SCGetMonthDaySignReward >(ms); break;
				case OpDefine.CSResignMonthDaySignReward: obj  =  Serializer.Deserialize< CSResignMonthDaySignReward >(ms); break;
				case OpDefine.SCResignMonthDaySignReward: obj  =  Serializer.Deserialize< SCResignMonthDaySignReward >(ms); break;
				// CSRefreshRank and SCRefreshRank sit between the luck-draw pairs but are a
				// separate stem. Position within the switch carries no grouping meaning.
				case OpDefine.CSGetLuckDrawInfo: obj  =  Serializer.Deserialize< CSGetLuckDrawInfo >(ms); break;
				case OpDefine.SCGetLuckDrawInfo: obj  =  Serializer.Deserialize< SCGetLuckDrawInfo >(ms); break;
				case OpDefine.CSRefreshRank: obj  =  Serializer.Deserialize< CSRefreshRank >(ms); break;
				case OpDefine.SCRefreshRank: obj  =  Serializer.Deserialize< SCRefreshRank >(ms); break;
				case OpDefine.CSLuckDrawLottery: obj  =  Serializer.Deserialize< CSLuckDrawLottery >(ms); break;
				case OpDefine.SCLuckDrawLottery: obj  =  Serializer.Deserialize< SCLuckDrawLottery >(ms); break;
				case OpDefine.CSGetRewardByType: obj  =  Serializer.Deserialize< CSGetRewardByType >(ms); break;
				case OpDefine.SCGetRewardByType: obj  =  Serializer.Deserialize< SCGetRewardByType >(ms); break;
				case OpDefine.CSGetLuckDrawScoreReward: obj  =  Serializer.Deserialize< CSGetLuckDrawScoreReward >(ms); break;
				case OpDefine.SCGetLuckDrawScoreReward: obj  =  Serializer.Deserialize< SCGetLuckDrawScoreReward >(ms); break;
				// The king-call group contains one-sided codes. SCRecvKingCall is SC-only and
				// CSFollowTheKing is CS-only, while the check, send and answer codes are pairs.
				case OpDefine.CSCheckKingCallSituation: obj  =  Serializer.Deserialize< CSCheckKingCallSituation >(ms); break;
				case OpDefine.SCCheckKingCallSituation: obj  =  Serializer.Deserialize< SCCheckKingCallSituation >(ms); break;
				case OpDefine.CSCheckKingsScene: obj  =  Serializer.Deserialize< CSCheckKingsScene >(ms); break;
				case OpDefine.SCCheckKingsScene: obj  =  Serializer.Deserialize< SCCheckKingsScene >(ms); break;
				case OpDefine.CSSendKingCall: obj  =  Serializer.Deserialize< CSSendKingCall >(ms); break;
				case OpDefine.SCSendKingCall: obj  =  Serializer.Deserialize< SCSendKingCall >(ms); break;
				case OpDefine.SCRecvKingCall: obj  =  Serializer.Deserialize< SCRecvKingCall >(ms); break;
				case OpDefine.CSAnswerKingCall: obj  =  Serializer.Deserialize< CSAnswerKingCall >(ms); break;
				case OpDefine.SCAnswerKingCall: obj  =  Serializer.Deserialize< SCAnswerKingCall >(ms); break;
				case OpDefine.CSFollowTheKing: obj  =  Serializer.Deserialize< CSFollowTheKing >(ms); break;
				// CSGetLimitHeroInfo and CSRefreshLimitInfo are separate from CSGetLimitInfo in
				// the union group below. Codes with similar names decode to different types.
				case OpDefine.CSGetLimitHeroInfo: obj  =  Serializer.Deserialize< CSGetLimitHeroInfo >(ms); break;
				case OpDefine.SCGetLimitHeroInfo: obj  =  Serializer.Deserialize< SCGetLimitHeroInfo >(ms); break;
				case OpDefine.CSRefreshLimitInfo: obj  =  Serializer.Deserialize< CSRefreshLimitInfo >(ms); break;
				case OpDefine.SCRefreshLimitInfo: obj  =  Serializer.Deserialize< SCRefreshLimitInfo >(ms); break;
				case OpDefine.CSLimitHeroLottery: obj  =  Serializer.Deserialize< CSLimitHeroLottery >(ms); break;
				case OpDefine.SCLimitHeroLottery: obj  =  Serializer.Deserialize< SCLimitHeroLottery >(ms); break;
				case OpDefine.CSOpenLimitHeroBox: obj  =  Serializer.Deserialize< CSOpenLimitHeroBox >(ms); break;
				case OpDefine.SCOpenLimitHeroBox: obj  =  Serializer.Deserialize< SCOpenLimitHeroBox >(ms); break;
				// These title list, purpose and top-title pairs are the third place title messages
				// are decoded, after 50844 to 50847 and 56901 to 56904 in toObject's nested
				// switch.
				case OpDefine.CSGetTitleList: obj  =  Serializer.Deserialize< CSGetTitleList >(ms); break;
				case OpDefine.SCGetTitleList: obj  =  Serializer.Deserialize< SCGetTitleList >(ms); break;
				case OpDefine.CSPurposeTitle: obj  =  Serializer.Deserialize< CSPurposeTitle >(ms); break;
				case OpDefine.SCPurposeTitle: obj  =  Serializer.Deserialize< SCPurposeTitle >(ms); break;
				case OpDefine.CSGetTopTitle: obj  =  Serializer.Deserialize< CSGetTopTitle >(ms); break;
				case OpDefine.SCGetTopTitle: obj  =  Serializer.Deserialize< SCGetTopTitle >(ms); break;
				// The level-up and reset pairs sit beside the main-info pair, and each is decoded
				// on its own.
				case OpDefine.CSTongxuanMainInfo: obj  =  Serializer.Deserialize< CSTongxuanMainInfo >(ms); break;
				case OpDefine.SCTongxuanMainInfo: obj  =  Serializer.Deserialize< SCTongxuanMainInfo >(ms); break;
				case OpDefine.CSTongxuanUpLevel: obj  =  Serializer.Deserialize< CSTongxuanUpLevel >(ms); break;
				case OpDefine.SCTongxuanUpLevel: obj  =  Serializer.Deserialize< SCTongxuanUpLevel >(ms); break;
				case OpDefine.CSTongxuanReset: obj  =  Serializer.Deserialize< CSTongxuanReset >(ms); break;
				case OpDefine.SCTongxuanReset: obj  =  Serializer.Deserialize< SCTongxuanReset >(ms); break;
				case OpDefine.CSGetDailyGiftInfo: obj  =  Serializer.Deserialize< CSGetDailyGiftInfo >(ms); break;
				case OpDefine.SCGetDailyGiftInfo: obj  =  Serializer.Deserialize< SCGetDailyGiftInfo >(ms); break;
				case OpDefine.CSGetDailyGiftReward: obj  =  Serializer.Deserialize< CSGetDailyGiftReward >(ms); break;
				case OpDefine.SCGetDailyGiftReward: obj  =  Serializer.Deserialize< SCGetDailyGiftReward >(ms); break;
				// SCTeamAllDeadChangeSword is SC-only and unrelated to the neighbouring daily gift
				// and seven-target pairs.
				case OpDefine.SCTeamAllDeadChangeSword: obj  =  Serializer.Deserialize< SCTeamAllDeadChangeSword >(ms); break;
				case OpDefine.CSGetSevenTargetInfo: obj  =  Serializer.Deserialize< CSGetSevenTargetInfo >(ms); break;
				case OpDefine.SCGetSevenTargetInfo: obj  =  Serializer.Deserialize< SCGetSevenTargetInfo >(ms); break;
				// CSClaimReward and SCClaimReward use a generic stem. They are distinct from
				// CSClaimMonth and CSClaimBiographyMissionReward, which are decoded under their
				// own codes.
				case OpDefine.CSClaimReward: obj  =  Serializer.Deserialize< CSClaimReward >(ms); break;
				case OpDefine.SCClaimReward: obj  =  Serializer.Deserialize< SCClaimReward >(ms); break;
				case OpDefine.CSGetYewaiBossInfo: obj  =  Serializer.Deserialize< CSGetYewaiBossInfo >(ms); break;
				case OpDefine.SCGetYewaiBossInfo: obj  =  Serializer.Deserialize< SCGetYewaiBossInfo >(ms); break;
				// SCSceneBossDropItem and SCSceneDropItem are SC-only. A buffer carrying either is
				// decoded straight into that type with no request context needed.
				case OpDefine.SCSceneBossDropItem: obj  =  Serializer.Deserialize< SCSceneBossDropItem >(ms); break;
				case OpDefine.SCSceneDropItem: obj  =  Serializer.Deserialize< SCSceneDropItem >(ms); break;
				case OpDefine.CSGetCountActivityInfo: obj  =  Serializer.Deserialize< CSGetCountActivityInfo >(ms); break;
				case OpDefine.SCGetCountActivityInfo: obj  =  Serializer.Deserialize< SCGetCountActivityInfo >(ms); break;
				case OpDefine.CSGetCountActivityReward: obj  =  Serializer.Deserialize< CSGetCountActivityReward >(ms); break;
				case OpDefine.SCGetCountActivityReward: obj  =  Serializer.Deserialize< SCGetCountActivityReward >(ms); break;
				// The on-hook, additional-drop, reset-hero, welfare and team-death pairs each
				// follow the standard rule. CSQueryResetHeroGet and CSResetHero are separate
				// codes.
				case OpDefine.CSGetOnHookMessage: obj  =  Serializer.Deserialize< CSGetOnHookMessage >(ms); break;
				case OpDefine.SCGetOnHookMessage: obj  =  Serializer.Deserialize< SCGetOnHookMessage >(ms); break;
				case OpDefine.CSAdditionalDrop: obj  =  Serializer.Deserialize< CSAdditionalDrop >(ms); break;
				case OpDefine.SCAdditionalDrop: obj  =  Serializer.Deserialize< SCAdditionalDrop >(ms); break;
				case OpDefine.CSQueryResetHeroGet: obj  =  Serializer.Deserialize< CSQueryResetHeroGet >(ms); break;
				case OpDefine.SCQueryResetHeroGet: obj  =  Serializer.Deserialize< SCQueryResetHeroGet >(ms); break;
				case OpDefine.CSResetHero: obj  =  Serializer.Deserialize< CSResetHero >(ms); break;
				case OpDefine.SCResetHero: obj  =  Serializer.Deserialize< SCResetHero >(ms); break;
				case OpDefine.CSGetWelfareActivityInfo: obj  =  Serializer.Deserialize< CSGetWelfareActivityInfo >(ms); break;
				case OpDefine.SCGetWelfareActivityInfo: obj  =  Serializer.Deserialize< SCGetWelfareActivityInfo >(ms); break;
				case OpDefine.CSGetWelfareActivityReward: obj  =  Serializer.Deserialize< CSGetWelfareActivityReward >(ms); break;
				case OpDefine.SCGetWelfareActivityReward: obj  =  Serializer.Deserialize< SCGetWelfareActivityReward >(ms); break;
				case OpDefine.CSGetTeamDieInfo: obj  =  Serializer.Deserialize< CSGetTeamDieInfo >(ms); break;
				case OpDefine.SCGetTeamDieInfo: obj  =  Serializer.Deserialize< SCGetTeamDieInfo >(ms); break;
				case OpDefine.CSGetFightCapacityActivityInfo: obj  =  Serializer.Deserialize< CSGetFightCapacityActivityInfo >(ms); break;
				case OpDefine.SCGetFightCapacityActivityInfo: obj  =  Serializer.Deserialize< SCGetFightCapacityActivityInfo >(ms); break;
				case OpDefine.CSXinJuePromote: obj  =  Serializer.Deserialize< CSXinJuePromote >(ms); break;
				case OpDefine.SCXinJuePromote: obj  =  Serializer.Deserialize< SCXinJuePromote >(ms); break;
				// CSGatewayBeat and SCGatewayBeat are distinct from CSHeartBeat and SCHeartBeat,
				// which are decoded in the first stage of toObject. Both beats return only their
				// own type.
				case OpDefine.CSGatewayBeat: obj  =  Serializer.Deserialize< CSGatewayBeat >(ms); break;
				case OpDefine.SCGatewayBeat: obj  =  Serializer.Deserialize< SCGatewayBeat >(ms); break;


                // The union group pairs almost every request with an SC namesake. The exceptions
                // are CSRecruitPlayers and CSRefreshUnionData, which are CS-only.
                case OpDefine.CSGetUnionInfo: obj = Serializer.Deserialize<CSGetUnionInfo>(ms); break;
                case OpDefine.SCGetUnionInfo: obj = Serializer.Deserialize<SCGetUnionInfo>(ms); break;
                case OpDefine.CSOpenUnionPage: obj = Serializer.Deserialize<CSOpenUnionPage>(ms); break;
                case OpDefine.SCOpenUnionPage: obj = Serializer.Deserialize<SCOpenUnionPage>(ms); break;
                case OpDefine.CSCreateUnion: obj = Serializer.Deserialize<CSCreateUnion>(ms); break;
                case OpDefine.SCCreateUnion: obj = Serializer.Deserialize<SCCreateUnion>(ms); break;
                case OpDefine.CSSendUnionApply: obj = Serializer.Deserialize<CSSendUnionApply>(ms); break;
                case OpDefine.SCSendUnionApply: obj = Serializer.Deserialize<SCSendUnionApply>(ms); break;
                case OpDefine.CSGetBangZhuRewardList: obj = Serializer.Deserialize<CSGetBangZhuRewardList>(ms); break;
                case OpDefine.SCGetBangZhuRewardList: obj = Serializer.Deserialize<SCGetBangZhuRewardList>(ms); break;
                case OpDefine.CSGetBangZhuReward: obj = Serializer.Deserialize<CSGetBangZhuReward>(ms); break;
                case OpDefine.SCGetBangZhuReward: obj = Serializer.Deserialize<SCGetBangZhuReward>(ms); break;
                case OpDefine.CSGetUnionNotice: obj = Serializer.Deserialize<CSGetUnionNotice>(ms); break;
                case OpDefine.SCGetUnionNotice: obj = Serializer.Deserialize<SCGetUnionNotice>(ms); break;
                case OpDefine.CSChangeUnionNotice: obj = Serializer.Deserialize<CSChangeUnionNotice>(ms); break;
                case OpDefine.SCChangeUnionNotice: obj = Serializer.Deserialize<SCChangeUnionNotice>(ms); break;
                case OpDefine.CSExitUnion: obj = Serializer.Deserialize<CSExitUnion>(ms); break;
                case OpDefine.SCExitUnion: obj = Serializer.Deserialize<SCExitUnion>(ms); break;
                case OpDefine.CSOpenUnionInfoPage: obj = Serializer.Deserialize<CSOpenUnionInfoPage>(ms); break;
                case OpDefine.SCOpenUnionInfoPage: obj = Serializer.Deserialize<SCOpenUnionInfoPage>(ms); break;
                case OpDefine.CSDismissUnion: obj = Serializer.Deserialize<CSDismissUnion>(ms); break;
                case OpDefine.SCDismissUnion: obj = Serializer.Deserialize<SCDismissUnion>(ms); break;
                case OpDefine.CSOpenPlayerInfo: obj = Serializer.Deserialize<CSOpenPlayerInfo>(ms); break;
                case OpDefine.SCOpenPlayerInfo: obj = Serializer.Deserialize<SCOpenPlayerInfo>(ms); break;
                case OpDefine.CSSendMsg: obj = Serializer.Deserialize<CSSendMsg>(ms); break;
                case OpDefine.SCSendMsg: obj = Serializer.Deserialize<SCSendMsg>(ms); break;
                case OpDefine.CSKickOutUnion: obj = Serializer.Deserialize<CSKickOutUnion>(ms); break;
                case OpDefine.SCKickOutUnion: obj = Serializer.Deserialize<SCKickOutUnion>(ms); break;
                case OpDefine.CSPromotePlayer: obj = Serializer.Deserialize<CSPromotePlayer>(ms); break;
                case OpDefine.SCPromotePlayer: obj = Serializer.Deserialize<SCPromotePlayer>(ms); break;
                case OpDefine.CSOpenCheckPage: obj = Serializer.Deserialize<CSOpenCheckPage>(ms); break;
                case OpDefine.SCOpenCheckPage: obj = Serializer.Deserialize<SCOpenCheckPage>(ms); break;
                case OpDefine.CSAgreeApply: obj = Serializer.Deserialize<CSAgreeApply>(ms); break;
                case OpDefine.SCAgreeApply: obj = Serializer.Deserialize<SCAgreeApply>(ms); break;
                // CSRecruitPlayers has no SC namesake, so a code for it always yields the
                // CS-prefixed type.
                case OpDefine.CSRecruitPlayers: obj = Serializer.Deserialize<CSRecruitPlayers>(ms); break;
                case OpDefine.CSLimitSetting: obj = Serializer.Deserialize<CSLimitSetting>(ms); break;
                case OpDefine.SCLimitSetting: obj = Serializer.Deserialize<SCLimitSetting>(ms); break;
                case OpDefine.CSGetJuYingTingLog: obj = Serializer.Deserialize<CSGetJuYingTingLog>(ms); break;
                case OpDefine.SCGetJuYingTingLog: obj = Serializer.Deserialize<SCGetJuYingTingLog>(ms); break;
                case OpDefine.CSCangJingGe: obj = Serializer.Deserialize<CSCangJingGe>(ms); break;
                case OpDefine.SCCangJingGe: obj = Serializer.Deserialize<SCCangJingGe>(ms); break;
                case OpDefine.CSDonate: obj = Serializer.Deserialize<CSDonate>(ms); break;
                case OpDefine.SCDonate: obj = Serializer.Deserialize<SCDonate>(ms); break;
                case OpDefine.CSFastJoin: obj = Serializer.Deserialize<CSFastJoin>(ms); break;
                case OpDefine.SCFastJoin: obj = Serializer.Deserialize<SCFastJoin>(ms); break;
                case OpDefine.CSLookUnionInfo: obj = Serializer.Deserialize<CSLookUnionInfo>(ms); break;
                case OpDefine.SCLookUnionInfo: obj = Serializer.Deserialize<SCLookUnionInfo>(ms); break;
                case OpDefine.CSGetLimitInfo: obj = Serializer.Deserialize<CSGetLimitInfo>(ms); break;
                case OpDefine.SCGetLimitInfo: obj = Serializer.Deserialize<SCGetLimitInfo>(ms); break;
                case OpDefine.CSGetUnionGambleInfo: obj = Serializer.Deserialize<CSGetUnionGambleInfo>(ms); break;
                case OpDefine.SCGetUnionGambleInfo: obj = Serializer.Deserialize<SCGetUnionGambleInfo>(ms); break;
                case OpDefine.CSUnionGamblePlay: obj = Serializer.Deserialize<CSUnionGamblePlay>(ms); break;
                case OpDefine.SCUnionGamblePlay: obj = Serializer.Deserialize<SCUnionGamblePlay>(ms); break;
                case OpDefine.CSUnionGambleFinishPlay: obj = Serializer.Deserialize<CSUnionGambleFinishPlay>(ms); break;
                case OpDefine.SCUnionGambleFinishPlay: obj = Serializer.Deserialize<SCUnionGambleFinishPlay>(ms); break;
                case OpDefine.CSGetUnionGambleRank: obj = Serializer.Deserialize<CSGetUnionGambleRank>(ms); break;
                case OpDefine.SCGetUnionGambleRank: obj = Serializer.Deserialize<SCGetUnionGambleRank>(ms); break;
                case OpDefine.CSOpenDonate: obj = Serializer.Deserialize<CSOpenDonate>(ms); break;
                case OpDefine.SCOpenDonate: obj = Serializer.Deserialize<SCOpenDonate>(ms); break;
                case OpDefine.CSChangeUnionLogo: obj = Serializer.Deserialize<CSChangeUnionLogo>(ms); break;
                case OpDefine.SCChangeUnionLogo: obj = Serializer.Deserialize<SCChangeUnionLogo>(ms); break;
                case OpDefine.CSChangeUnionName: obj = Serializer.Deserialize<CSChangeUnionName>(ms); break;
                case OpDefine.SCChangeUnionName: obj = Serializer.Deserialize<SCChangeUnionName>(ms); break;
                // The missing space after the colon in these union activity cases is only
                // formatting and does not change how the labels match.
                case OpDefine.CSOpenUnionActivity:obj = Serializer.Deserialize<CSOpenUnionActivity>(ms); break;
                case OpDefine.SCOpenUnionActivity:obj = Serializer.Deserialize<SCOpenUnionActivity>(ms); break;
                case OpDefine.CSUnionActivityDes:obj = Serializer.Deserialize<CSUnionActivityDes>(ms); break;
                case OpDefine.SCUnionActivityDes:obj = Serializer.Deserialize<SCUnionActivityDes>(ms); break;
                case OpDefine.CSJoinUnionActivity:obj = Serializer.Deserialize<CSJoinUnionActivity>(ms); break;
                case OpDefine.SCJoinUnionActivity:obj = Serializer.Deserialize<SCJoinUnionActivity>(ms); break;
                case OpDefine.CSStartUnionActivity:obj = Serializer.Deserialize<CSStartUnionActivity>(ms); break;
                case OpDefine.SCStartUnionActivity:obj = Serializer.Deserialize<SCStartUnionActivity>(ms); break;
                case OpDefine.CSOnlineUnionPlayer: obj = Serializer.Deserialize<CSOnlineUnionPlayer>(ms); break;  
                case OpDefine.SCOnlineUnionPlayer: obj = Serializer.Deserialize<SCOnlineUnionPlayer>(ms); break;  
                case OpDefine.CSApplyUnionCount: obj = Serializer.Deserialize<CSApplyUnionCount>(ms);break;
                case OpDefine.SCApplyUnionCount: obj = Serializer.Deserialize<SCApplyUnionCount>(ms);break;
                // CSRefreshUnionData is CS-only, like CSRefreshTalismanData further down. Neither
                // has an SC-prefixed type in this converter.
                case OpDefine.CSRefreshUnionData: obj = Serializer.Deserialize<CSRefreshUnionData>(ms); break;

                case OpDefine.CSGetPlayerTypeInfo: obj = Serializer.Deserialize<CSGetPlayerTypeInfo>(ms); break;
                case OpDefine.SCGetPlayerTypeInfo: obj = Serializer.Deserialize<SCGetPlayerTypeInfo>(ms); break;

                // The talisman group covers unlock, equip, decompose, compose, repair, attribute
                // reset and replace, level-up and listing. Most codes are paired;
                // CSRefreshTalismanData is CS-only.
                case OpDefine.CSUnlockTalisman: obj = Serializer.Deserialize<CSUnlockTalisman>(ms); break;
                case OpDefine.SCUnlockTalisman: obj = Serializer.Deserialize<SCUnlockTalisman>(ms); break;
                case OpDefine.CSEquipTalisman: obj = Serializer.Deserialize<CSEquipTalisman>(ms); break;
                case OpDefine.SCEquipTalisman: obj = Serializer.Deserialize<SCEquipTalisman>(ms); break;
                case OpDefine.CSUnequipTalisman: obj = Serializer.Deserialize<CSUnequipTalisman>(ms); break;
                case OpDefine.SCUnequipTalisman: obj = Serializer.Deserialize<SCUnequipTalisman>(ms); break;
                case OpDefine.CSGetTalismanDecomposeResult: obj = Serializer.Deserialize<CSGetTalismanDecomposeResult>(ms); break;
                case OpDefine.SCGetTalismanDecomposeResult: obj = Serializer.Deserialize<SCGetTalismanDecomposeResult>(ms); break;
                case OpDefine.CSDecomposeTalisman: obj = Serializer.Deserialize<CSDecomposeTalisman>(ms); break;
                case OpDefine.SCDecomposeTalisman: obj = Serializer.Deserialize<SCDecomposeTalisman>(ms); break;
                case OpDefine.CSComposeTalisman: obj = Serializer.Deserialize<CSComposeTalisman>(ms); break;
                case OpDefine.SCComposeTalisman: obj = Serializer.Deserialize<SCComposeTalisman>(ms); break;
                case OpDefine.CSRepairTalisman: obj = Serializer.Deserialize<CSRepairTalisman>(ms); break;
                case OpDefine.SCRepairTalisman: obj = Serializer.Deserialize<SCRepairTalisman>(ms); break;
                case OpDefine.CSResetTalismanBasicAttr: obj = Serializer.Deserialize<CSResetTalismanBasicAttr>(ms); break;
                case OpDefine.SCResetTalismanBasicAttr: obj = Serializer.Deserialize<SCResetTalismanBasicAttr>(ms); break;
                case OpDefine.CSSaveTalismanBasicAttrResetResult: obj = Serializer.Deserialize<CSSaveTalismanBasicAttrResetResult>(ms); break;
                case OpDefine.SCSaveTalismanBasicAttrResetResult: obj = Serializer.Deserialize<SCSaveTalismanBasicAttrResetResult>(ms); break;
                case OpDefine.CSResetTalismanFixedAndRandomAttr: obj = Serializer.Deserialize<CSResetTalismanFixedAndRandomAttr>(ms); break;
                case OpDefine.SCResetTalismanFixedAndRandomAttr: obj = Serializer.Deserialize<SCResetTalismanFixedAndRandomAttr>(ms); break;
                case OpDefine.CSAutoResetTalismanFixedAndRandomAttr: obj = Serializer.Deserialize<CSAutoResetTalismanFixedAndRandomAttr>(ms); break;
                case OpDefine.SCAutoResetTalismanFixedAndRandomAttr: obj = Serializer.Deserialize<SCAutoResetTalismanFixedAndRandomAttr>(ms); break;
                case OpDefine.CSSaveTalismanFixedAndRandomAttrResetResult: obj = Serializer.Deserialize<CSSaveTalismanFixedAndRandomAttrResetResult>(ms); break;
                case OpDefine.SCSaveTalismanFixedAndRandomAttrResetResult: obj = Serializer.Deserialize<SCSaveTalismanFixedAndRandomAttrResetResult>(ms); break;
                case OpDefine.CSReplaceTalismanFixedAndRandomAttr: obj = Serializer.Deserialize<CSReplaceTalismanFixedAndRandomAttr>(ms); break;
                case OpDefine.SCReplaceTalismanFixedAndRandomAttr: obj = Serializer.Deserialize<SCReplaceTalismanFixedAndRandomAttr>(ms); break;
                case OpDefine.CSSaveTalismanFixedAndRandomAttrReplaceResult: obj = Serializer.Deserialize<CSSaveTalismanFixedAndRandomAttrReplaceResult>(ms); break;
                case OpDefine.SCSaveTalismanFixedAndRandomAttrReplaceResult: obj = Serializer.Deserialize<SCSaveTalismanFixedAndRandomAttrReplaceResult>(ms); break;
                case OpDefine.CSLevelupTalisman: obj = Serializer.Deserialize<CSLevelupTalisman>(ms); break;
                case OpDefine.SCLevelupTalisman: obj = Serializer.Deserialize<SCLevelupTalisman>(ms); break;
                case OpDefine.CSRefreshTalismanData: obj = Serializer.Deserialize<CSRefreshTalismanData>(ms); break;
                case OpDefine.CSGetComposeList: obj = Serializer.Deserialize<CSGetComposeList>(ms); break;
                case OpDefine.SCGetComposeList: obj = Serializer.Deserialize<SCGetComposeList>(ms); break;
                case OpDefine.CSGetAllTalismanInfo: obj = Serializer.Deserialize<CSGetAllTalismanInfo>(ms); break;
                // SCetAllTalismanInfo is spelled as shown and follows CSGetAllTalismanInfo. The
                // case label and the type name both use this spelling.
                case OpDefine.SCetAllTalismanInfo: obj = Serializer.Deserialize<SCetAllTalismanInfo>(ms); break;
                case OpDefine.CSSellTalisman: obj = Serializer.Deserialize<CSSellTalisman>(ms); break;
                case OpDefine.SCSellTalisman: obj = Serializer.Deserialize<SCSellTalisman>(ms); break;
                case OpDefine.CSGetTalismanInfos: obj = Serializer.Deserialize<CSGetTalismanInfos>(ms); break;
                case OpDefine.SCGetTalismanInfos: obj = Serializer.Deserialize<SCGetTalismanInfos>(ms); break;
                // CSGetRubyExchageList and SCGetRubyExchageList use "Exchage", while the
                // exchange-activity pairs above use "Exchange". Both spellings exist as separate
                // codes.
                case OpDefine.CSGetRubyExchageList: obj = Serializer.Deserialize<CSGetRubyExchageList>(ms); break;
                case OpDefine.SCGetRubyExchageList: obj = Serializer.Deserialize<SCGetRubyExchageList>(ms); break;

                // SCRefreshTalismanDurability is SC-only, and CSRefreshScenePlayerDataByType next
                // to it is CS-only. They are unrelated codes that happen to be adjacent.
                case OpDefine.SCRefreshTalismanDurability: obj = Serializer.Deserialize<SCRefreshTalismanDurability>(ms); break;
                case OpDefine.CSRefreshScenePlayerDataByType: obj = Serializer.Deserialize<CSRefreshScenePlayerDataByType>(ms); break;

                case OpDefine.CSGetModulesOnOffList: obj = Serializer.Deserialize<CSGetModulesOnOffList>(ms); break;
                case OpDefine.SCGetModulesOnOffList: obj = Serializer.Deserialize<SCGetModulesOnOffList>(ms); break;

                case OpDefine.CSCheckOppoVipReward: obj = Serializer.Deserialize<CSCheckOppoVipReward>(ms); break;
                case OpDefine.SCCheckOppoVipReward: obj = Serializer.Deserialize<SCCheckOppoVipReward>(ms); break;

                // The list-based decompose and sell pairs are separate codes from the single-item
                // CSDecomposeTalisman and CSSellTalisman. Each shape has its own type.
                case OpDefine.CSDecomposeTalismanList: obj = Serializer.Deserialize<CSDecomposeTalismanList>(ms); break;
                case OpDefine.SCDecomposeTalismanList: obj = Serializer.Deserialize<SCDecomposeTalismanList>(ms); break;
                case OpDefine.CSSellTalismanList: obj = Serializer.Deserialize<CSSellTalismanList>(ms); break;
                case OpDefine.SCSellTalismanList: obj = Serializer.Deserialize<SCSellTalismanList>(ms); break;

                // The duel check, info, accept, notify, enter and leave pairs complement 50817 and
                // 50818 in toObject's nested switch. SCNoticePlayerQieStage below is SC-only.
                case OpDefine.CSCheckQiecuo: obj = Serializer.Deserialize<CSCheckQiecuo>(ms); break;
                case OpDefine.SCCheckQiecuo: obj = Serializer.Deserialize<SCCheckQiecuo>(ms); break;
                case OpDefine.CSGetQiecuoInfo: obj = Serializer.Deserialize<CSGetQiecuoInfo>(ms); break;
                case OpDefine.SCGetQiecuoInfo: obj = Serializer.Deserialize<SCGetQiecuoInfo>(ms); break;
                case OpDefine.CSAcceptQiecuo: obj = Serializer.Deserialize<CSAcceptQiecuo>(ms); break;
                case OpDefine.SCAcceptQiecuo: obj = Serializer.Deserialize<SCAcceptQiecuo>(ms); break;
                case OpDefine.CSNotifyQiecuoScene: obj = Serializer.Deserialize<CSNotifyQiecuoScene>(ms); break;
                case OpDefine.SCNotifyQiecuoScene: obj = Serializer.Deserialize<SCNotifyQiecuoScene>(ms); break;
                case OpDefine.CSEnterQiecuoScene: obj = Serializer.Deserialize<CSEnterQiecuoScene>(ms); break;
                case OpDefine.SCEnterQiecuoScene: obj = Serializer.Deserialize<SCEnterQiecuoScene>(ms); break;
                case OpDefine.CSLeaveQiecuoScene: obj = Serializer.Deserialize<CSLeaveQiecuoScene>(ms); break;
                case OpDefine.SCLeaveQiecuoScene: obj = Serializer.Deserialize<SCLeaveQiecuoScene>(ms); break;
                // This is the final label of the third stage. A code that passes it unmatched
                // returns null to toObject and then to the caller.
                case OpDefine.SCNoticePlayerQieStage:obj = Serializer.Deserialize<SCNoticePlayerQieStage>(ms); break;
				
            }
            // Returns the decoded object, or null when no label matched. toObject passes this
            // value on unchanged.
            return obj;
        }

        /// <summary>
        /// Serializes obj to protobuf bytes and returns them in a new array of exactly the stream's
        /// length. The bytes carry no code and no length prefix, so decoding them with toObject
        /// needs the matching opCode and the full byte count.
        /// </summary>
        public static byte[] toBytes(int opCode, object obj)
        {
            // Starts as null and is replaced inside the using block. If serialization throws, the
            // exception leaves the method and nothing is returned.
            byte[] objectBytes = null;
            // The using statement disposes the stream when the block ends, after the bytes have
            // been copied into objectBytes.
            using(System.IO .MemoryStream  ms = new System.IO .MemoryStream ()){
                Serializer.Serialize<object >(ms, obj);     //序列化对象成数据流
                ms.Position = 0;                        //只读写流的0-?位置的数据
                // MemoryStream length fits in int, so the cast keeps the value. Example: a 37-byte
                // message gives objectLen 37 and a 37-element array.
                int objectLen = (int)ms.Length;
                objectBytes = new byte[objectLen];      //创建二进制数组
                // For a MemoryStream positioned at 0, one Read copies all objectLen bytes. Without
                // the rewind above, Read would return 0 and the array would stay all zeros.
                ms.Read(objectBytes, 0, objectLen);     //读取数据流

            }
            // The array is independent of the disposed stream, so callers may keep or change it
            // freely.
            return objectBytes;
        }
    }
}
