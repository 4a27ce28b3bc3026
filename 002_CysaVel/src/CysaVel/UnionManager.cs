/*
 * Coordinates the client side of union features over the network. Each public request method packs
 * the caller's LogicDelegate and optional customData into a NetCustom and hands it to a SendHttp
 * method. That method builds a CS packet and posts it through NetManager with a matching
 * ReceiveHttp handler. The handler gets the same NetCustom back from the ReceivedPacket. On
 * success it casts the SC body, often reshapes it into a nested data class, updates shared state
 * where needed (baseInfo, sorted gamble info, the player's union data) and calls back with code 0.
 * On failure it defers to LogicCommon.HandleNetError.
 */
namespace CysaVel
{
    using CysaVel.UI;
    using CysaVel.PB;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Keeps union state between replies: m_baseinfo is replaced whole by several handlers,
    /// m_unionGambleInfo is written only through the CurUnionGambleInfo setter so its results
    /// always get sorted, and m_lastShoutTime is stamped by OnekeyShout; the nested classes at the
    /// end are the shapes handed to callbacks.
    /// </summary>
    public class UnionManager
    {
        /// <summary>
        /// Stays null until Instance is first read, and goes back to null after Release, so state
        /// never survives a Release.
        /// </summary>
        private static UnionManager m_instance;
        /// <summary>
        /// Server time from ServerTimerTool.ServerUtcNow, written by OnekeyShout when the shout is
        /// sent rather than when any reply arrives; it is 0 until the first shout or an outside set
        /// through LastShoutTime.
        /// </summary>
        private long m_lastShoutTime;
        /// <summary>
        /// Holds the latest union list or union page. Every handler that fills it assigns a new
        /// UnionBaseInfoList instead of clearing the old one, so a reference a caller took earlier
        /// keeps showing the older data.
        /// </summary>
        private UnionBaseInfoList m_baseinfo;
        /// <summary>
        /// Latest gamble state; the three gamble handlers all assign it through CurUnionGambleInfo,
        /// never directly, so the zero-first sort in the setter always runs.
        /// </summary>
        private CysaVel.PB.UnionGambleInfo m_unionGambleInfo;

        /// <summary>
        /// Called only from Release, just before the instance reference is dropped; with an empty
        /// body, Release's only real effect is discarding the instance and its cached state.
        /// </summary>
        private void Destory()
        {
        }

        /// <summary>
        /// Returns true for exactly three positions, BANGZHONG, BANGZHU and FUBANGZHU, which share
        /// one case group; any other value falls out of the switch to false.
        /// </summary>
        public bool IsUnionPost(DictUnionPositionNameEnum postId)
        {
            switch (postId)
            {
                case DictUnionPositionNameEnum.BANGZHONG:
                case DictUnionPositionNameEnum.BANGZHU:
                case DictUnionPositionNameEnum.FUBANGZHU:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Casts the enum to its integer value and uses it as the key into dictUnionPositionName,
        /// so enum values must line up with that table's keys; what comes back for a missing key is
        /// up to GetModel.
        /// </summary>
        public DictUnionPositionName.Model UnionPostModel(DictUnionPositionNameEnum postId)
        {
            return DictDataManager.Instance.dictUnionPositionName.GetModel((int) postId);
        }

        /// <summary>
        /// Plain read/write over m_lastShoutTime; a value set here is overwritten the next time
        /// OnekeyShout runs.
        /// </summary>
        public long LastShoutTime
        {
            get
            {
                return this.m_lastShoutTime;
            }
            set
            {
                this.m_lastShoutTime = value;
            }
        }

        /// <summary>
        /// Lets callers read or swap the cached union list; handlers below replace it with a fresh
        /// object on success, so re-read it inside the callback rather than caching the reference.
        /// </summary>
        public UnionBaseInfoList baseInfo
        {
            get
            {
                return this.m_baseinfo;
            }
            set
            {
                this.m_baseinfo = value;
            }
        }

        /// <summary>
        /// Reading returns the stored object as is; writing stores the new object and then sorts
        /// its result list in place.
        /// </summary>
        public CysaVel.PB.UnionGambleInfo CurUnionGambleInfo
        {
            get
            {
                return this.m_unionGambleInfo;
            }
            set
            {
                this.m_unionGambleInfo = value;
                // The setter reads gambleResultList from the assigned object, so it expects a
                // non-null value; a null result list is stored untouched and skipped by the sort.
                if (this.m_unionGambleInfo.gambleResultList != null)
                {
                    // Orders zeros ahead of every non-zero entry and treats two zeros, or two
                    // non-zeros, as equal. Example: [3, 0, 5, 0] becomes [0, 0, 3, 5] or [0, 0, 5,
                    // 3], because List.Sort is not stable and the non-zero entries may change
                    // places. The list inside the assigned object itself is reordered, so the
                    // caller's packet sees the new order too.
                    this.m_unionGambleInfo.gambleResultList.Sort(delegate (int a, int b) {
                        if ((a == 0) && (b != 0))
                        {
                            return -1;
                        }
                        if ((b == 0) && (a != 0))
                        {
                            return 1;
                        }
                        return 0;
                    });
                }
            }
        }

        /// <summary>
        /// Creates the instance lazily on first read and returns the same object on every later
        /// read until Release clears it.
        /// </summary>
        public static UnionManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new UnionManager();
                    // Init runs after m_instance is set, so any code in Init that reads Instance
                    // gets this object rather than creating a second one.
                    m_instance.Init();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// Like every public request wrapper here, builds a fresh NetCustom per call; the handler
        /// reads that object back from ReceivedPacket.userCustomData, so customData reaches the
        /// callback unchanged as its third argument. The callback here gets an ApplyCountList with
        /// the pending count.
        /// </summary>
        public void ApplyUnionCount(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpApplyUnionCount(custom);
        }

        /// <summary>
        /// Sends every id in playerIds together with checkId in one request; the callback gets the
        /// raw SCAgreeApply reply, and no cached list is changed locally.
        /// </summary>
        public void AgreeApplyOption(List<long> playerIds, int checkId, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpAgreeApplyOption(playerIds, checkId, custom);
        }

        /// <summary>
        /// itemId goes out as DonateId and type as DonateType; the callback gets only the
        /// DonateInfo taken from the reply, not the whole packet.
        /// </summary>
        public void CangJingGeDonate(int itemId, int type, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpCangJingGeDonate(itemId, type, custom);
        }

        /// <summary>
        /// IconId goes out as the packet's logo field; the callback gets the raw SCChangeUnionLogo,
        /// and baseInfo is not updated with the new icon.
        /// </summary>
        public void ChangeIcon(int IconId, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpChangeIcon(IconId, custom);
        }

        /// <summary>
        /// The callback gets the raw SCChangeUnionName reply; baseInfo keeps the old name until
        /// another request refills it.
        /// </summary>
        public void ChangeUnionName(string name, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpChangeUnionName(name, custom);
        }

        /// <summary>
        /// The callback gets only the noticeMsg string echoed back in the reply, not the packet
        /// object.
        /// </summary>
        public void ChangeUnionNotice(string noticeMsg, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpChangeUnionNotice(noticeMsg, custom);
        }

        /// <summary>
        /// On success the reply's recommends replace baseInfo, and the callback gets that new list.
        /// </summary>
        public void CreateUnion(string UnionName, int IconId, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpCreateClick(UnionName, IconId, custom);
        }

        /// <summary>
        /// Claims the reward; the callback gets a new List of SelectedItem copied from the reply,
        /// so changing it does not touch the packet.
        /// </summary>
        public void CSGetBangZhuReward(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpGetBangZhuReward(custom);
        }

        /// <summary>
        /// On success the current player's union data is cleared before the callback runs, so the
        /// callback already sees the player outside any union.
        /// </summary>
        public void DismissUnion(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpDismissUnion(custom);
        }

        /// <summary>
        /// Same clearing as DismissUnion: a successful exit resets the player's union data before
        /// the callback is invoked.
        /// </summary>
        public void ExitUnion(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpExitUnion(custom);
        }

        /// <summary>
        /// On success baseInfo is rebuilt from the SCFastJoin reply through InitFastJoinData, and
        /// the callback gets that new list.
        /// </summary>
        public void FastJoin(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpFastJoin(custom);
        }

        /// <summary>
        /// The callback gets null data; by then the reply's gamble state is stored in
        /// CurUnionGambleInfo (sorted) and the reward page has already been created.
        /// </summary>
        public void FinishPlayUnionGamble(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpFinishPlayUnionGamble(custom);
        }

        /// <summary>
        /// The callback gets a RewardsInfo holding a copy of the reward items plus the isCanGet and
        /// type flags from the reply.
        /// </summary>
        public void GetBangZhuRewardList(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpGetBangZhuRewardList(custom);
        }

        /// <summary>
        /// The callback gets a UnionLogList with one UnionLogInfo per server log entry, in server
        /// order, plus the reply's date string.
        /// </summary>
        public void GetLog(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpGetLog(custom);
        }

        /// <summary>
        /// isQiecuo defaults to false and goes out as 1 or 0; the callback gets a copied List of
        /// PlayerSimpleInfo.
        /// </summary>
        public void GetOnlineUnionPlayer(LogicDelegate callback, bool isQiecuo = false, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callback,
                customObj = customData
            };
            this.SendGetOnlineUnionPlayer(custom, isQiecuo);
        }

        /// <summary>
        /// On success the reply's recommends replace baseInfo, the same way CreateUnion fills it.
        /// </summary>
        public void GetUnionInfo(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpGetUnionInfo(custom);
        }

        /// <summary>
        /// Gamble info is not passed to the callback, which gets null; read CurUnionGambleInfo
        /// inside it.
        /// </summary>
        public void GetUnionGambleInfo(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpGetGambleInfo(custom);
        }

        /// <summary>
        /// The callback gets the raw SCGetUnionGambleRank packet; no rank data is cached here.
        /// </summary>
        public void GetUnionGambleRank(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpGetUnionGambleRank(custom);
        }

        /// <summary>
        /// Builds seven reward lists, one for each times value from 0 to 6, from the local
        /// dictGetNvdiReward table with no network call. Each outer pass scans the whole table, so
        /// the cost is seven times the table size. Entries whose times is outside 0..6 appear in no
        /// list, and a times value with no entries yields an empty list.
        /// </summary>
        public List<List<Reward>> GetUnionGambleRewardIntroList()
        {
            List<List<Reward>> list = new List<List<Reward>>();
            // The bound is inclusive, so list index i always matches times == i; for example, a
            // table entry with times 2 ends up in list[2].
            for (int i = 0; i <= 6; i++)
            {
                List<Reward> timesRewards = new List<Reward>();
                // Enumerating the Dictionary directly gives no promised order, so the rewards
                // inside one list follow the table's enumeration order, not its keys.
                using (Dictionary<int, DictGetNvdiReward.Model>.Enumerator entryEnumerator = DictDataManager.Instance.dictGetNvdiReward.Dict.GetEnumerator())
                {
                    while (entryEnumerator.MoveNext())
                    {
                        KeyValuePair<int, DictGetNvdiReward.Model> entry = entryEnumerator.Current;
                        if (entry.Value.times == i)
                        {
                            // Copies classId, objId and valNum into a new Reward, so callers get
                            // objects that are not shared with the config table.
                            Reward reward = new Reward(entry.Value.classId, entry.Value.objId, entry.Value.valNum);
                            timesRewards.Add(reward);
                        }
                    }
                }
                // The list is added even when empty, which keeps the outer list at exactly seven
                // entries for index lookups.
                list.Add(timesRewards);
            }
            return list;
        }

        /// <summary>
        /// The callback gets a NoticeInfo holding the notice text, the canChange flag and btmTitle
        /// from the reply.
        /// </summary>
        public void GetUnionNotice(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpGetUnionNotice(custom);
        }

        /// <summary>
        /// Runs once per instance from the Instance getter; its body is empty, so a new instance
        /// starts with all fields at their defaults.
        /// </summary>
        private void Init()
        {
        }

        /// <summary>
        /// The callback gets a List of UnionOneActivityInfo, one per entry in the reply's info
        /// list.
        /// </summary>
        public void JoinActivity(int activityId, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpJoinActivity(activityId, custom);
        }

        /// <summary>
        /// The callback gets the raw SCKickOutUnion reply; the cached member list in baseInfo is
        /// not updated.
        /// </summary>
        public void KickOutUnion(long playerId, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpKickOutUnion(playerId, custom);
        }

        /// <summary>
        /// LimitDesc goes out as the packet's isLimit field and LimitLevel as limitLevel;
        /// OpenLimitSettingPage reads them back under the same mapping.
        /// </summary>
        public void LimitSetting(int LimitDesc, int LimitLevel, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpLimitSetting(LimitDesc, LimitLevel, custom);
        }

        /// <summary>
        /// The callback gets a LookUnionInfoList filled from the reply's lookInfo; baseInfo is left
        /// alone, so looking at another union does not replace the cached one.
        /// </summary>
        public void LookUnionInfo(int UnionId, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpLookUnionInfo(UnionId, custom);
        }

        /// <summary>
        /// The callback gets one UnionActivityInfo per activity in the reply.
        /// </summary>
        public void OpenActivity(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpOpenActivity(custom);
        }

        /// <summary>
        /// The callback gets a UnionActivityDes with the use count, the maximum and a copy of the
        /// reward list.
        /// </summary>
        public void OpenActivityDes(int activityId, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpOpenActivityDes(activityId, custom);
        }

        /// <summary>
        /// The callback gets a CangJingGeInfoList holding the reply's Infos list and its
        /// DonateInfo.
        /// </summary>
        public void OpenCangJingGe(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpOpenCangJingGe(custom);
        }

        /// <summary>
        /// The callback gets an ApplyList: one ApplyPlayersData per player in the reply, plus the
        /// reply's limitDesc.
        /// </summary>
        public void OpenCheckPage(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpOpenCheckPage(custom);
        }

        /// <summary>
        /// itemId goes out as DonateId; the callback gets the DonateInfo from the reply, like
        /// CangJingGeDonate.
        /// </summary>
        public void OpenDonate(int itemId, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpOpenDonate(itemId, custom);
        }

        /// <summary>
        /// The callback gets a LimitInfo whose m_limitDesc holds the reply's isLimit and
        /// m_limitLevel its limitLevel.
        /// </summary>
        public void OpenLimitSettingPage(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpOpenLimitSettingPage(custom);
        }

        /// <summary>
        /// The callback gets the raw SCOpenPlayerInfo reply.
        /// </summary>
        public void OpenPlayerInfo(int playerId, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpOpenPlayerInfo(playerId, custom);
        }

        /// <summary>
        /// On success baseInfo is rebuilt from the page's base info and then gets one
        /// UnionMemberList per member, before the callback receives it.
        /// </summary>
        public void OpenUnionInfoPage(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpOpenUnionInfoPage(custom);
        }

        /// <summary>
        /// startIndex and curCount go out as start and row. The reply is handled by
        /// ReceiveHttpFirstOpen, which returns a UnionList page with the server's paging values.
        /// </summary>
        public void OpenUnionListPage(string searchKey, int startIndex, int curCount, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpOpen(searchKey, startIndex, curCount, custom);
        }

        /// <summary>
        /// The callback gets null; the new gamble state is in CurUnionGambleInfo, already sorted.
        /// </summary>
        public void PlayUnionGamble(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpPlayUnionGamble(custom);
        }

        /// <summary>
        /// The callback gets a Promote whose post is the PostId the server returns, which may
        /// differ from the requested postId.
        /// </summary>
        public void PromotePlayer(long playerId, int postId, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpPromotePlayer(playerId, postId, custom);
        }

        /// <summary>
        /// Every receive handler here has this shape: unwrap NetCustom, and on success cast the
        /// body for its own opcode and notify with code 0, otherwise hand off to HandleNetError.
        /// </summary>
        public void ReceiveHttpAgreeApplyOption(ReceivedPacket receiveData, bool bSuccess)
        {
            // The cast expects a NetCustom, which every send in this class supplies. It is read
            // before the branch so that the failure path can also pass it on.
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                // GetPacketBody is given the reply opcode, and the result is cast to that opcode's
                // type, so a reply of another kind would fail the cast.
                SCAgreeApply packetBody = (SCAgreeApply) receiveData.GetPacketBody(OpDefine.SCAgreeApply);
                // A wrapper called with a null callBack still sends and runs any state changes in
                // its handler; only the notification is skipped.
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, packetBody, userCustomData.customObj);
                }
            }
            else
            {
                // The callback is not invoked on this path; any user feedback or retry is left to
                // LogicCommon.HandleNetError, which gets both the packet and the NetCustom.
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpApplyClick(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                // Handles the reply to SendUnionApply (apply or cancel); the joined data comes
                // from the whole reply packet, not one field.
                SCSendUnionApply packetBody = (SCSendUnionApply) receiveData.GetPacketBody(OpDefine.SCSendUnionApply);
                // A new UnionBaseInfoList replaces the cached one rather than merging into it.
                this.baseInfo = new UnionBaseInfoList();
                this.baseInfo.InitJoinData(packetBody);
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, this.baseInfo, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpApplyUnionCount(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCApplyUnionCount packetBody = (SCApplyUnionCount) receiveData.GetPacketBody(OpDefine.SCApplyUnionCount);
                // Wraps the bare count in a small class so the callback gets an object in the same
                // way as the other handlers.
                ApplyCountList data = new ApplyCountList {
                    applycount = packetBody.count
                };
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, data, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpCangJingGeDonate(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCDonate packetBody = (SCDonate) receiveData.GetPacketBody(OpDefine.SCDonate);
                // Only the info part of the SCDonate reply is passed on; the rest of the packet is
                // dropped.
                DonateInfo info = packetBody.info;
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, info, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpChangeIcon(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                // The callback gets the whole packet without any change.
                SCChangeUnionLogo packetBody = (SCChangeUnionLogo) receiveData.GetPacketBody(OpDefine.SCChangeUnionLogo);
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, packetBody, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpChangeUnionName(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCChangeUnionName packetBody = (SCChangeUnionName) receiveData.GetPacketBody(OpDefine.SCChangeUnionName);
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, packetBody, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpChangeUnionNotice(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCChangeUnionNotice packetBody = (SCChangeUnionNotice) receiveData.GetPacketBody(OpDefine.SCChangeUnionNotice);
                // Only the notice text is forwarded; callers that need other reply fields won't
                // find them here.
                string data = packetBody.noticeMsg;
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, data, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpCreateClick(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCCreateUnion packetBody = (SCCreateUnion) receiveData.GetPacketBody(OpDefine.SCCreateUnion);
                // Fills the cached list from recommends, the same field ReceiveHttpGetUnionInfo
                // uses.
                this.baseInfo = new UnionBaseInfoList();
                this.baseInfo.InitData(packetBody.recommends);
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, this.baseInfo, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpDismissUnion(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCDismissUnion packetBody = (SCDismissUnion) receiveData.GetPacketBody(OpDefine.SCDismissUnion);
                // Passes zeros and null to clear the player's union membership; this runs before
                // the callback so UI code in the callback already sees no union.
                UserManager.Instance.CurPlayer.UpdateUnionData(0, 0, null);
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, packetBody, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpExitUnion(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCExitUnion packetBody = (SCExitUnion) receiveData.GetPacketBody(OpDefine.SCExitUnion);
                // Same reset as a dismiss, also before the callback.
                UserManager.Instance.CurPlayer.UpdateUnionData(0, 0, null);
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, packetBody, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpFastJoin(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCFastJoin packetBody = (SCFastJoin) receiveData.GetPacketBody(OpDefine.SCFastJoin);
                // Fast join uses its own init path, InitFastJoinData, which reads the whole reply.
                this.baseInfo = new UnionBaseInfoList();
                this.baseInfo.InitFastJoinData(packetBody);
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, this.baseInfo, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        /// <summary>
        /// Private, like its send method; reached only through FinishPlayUnionGamble.
        /// </summary>
        private void ReceiveHttpFinishPlayUnionGamble(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCUnionGambleFinishPlay packetBody = (SCUnionGambleFinishPlay) receiveData.GetPacketBody(OpDefine.SCUnionGambleFinishPlay);
                // Goes through the property so the result list is sorted zeros first before
                // anything reads it.
                this.CurUnionGambleInfo = packetBody.gambleInfo;
                List<Reward> data = new List<Reward>();
                // Converts each SelectedItem to a Reward, with number as the amount; an empty
                // rewardList gives an empty list.
                using (List<SelectedItem>.Enumerator itemEnumerator = packetBody.rewardList.GetEnumerator())
                {
                    while (itemEnumerator.MoveNext())
                    {
                        SelectedItem selectedItem = itemEnumerator.Current;
                        Reward reward = new Reward(selectedItem.classId, selectedItem.objId, selectedItem.number);
                        data.Add(reward);
                    }
                }
                // The reward page is created here, before the callback, even when the list is
                // empty; callers need not show rewards themselves.
                BoxManager.intance.CreatGetRewardPage(data);
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, null, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpGetBangZhuReward(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCGetBangZhuReward packetBody = (SCGetBangZhuReward) receiveData.GetPacketBody(OpDefine.SCGetBangZhuReward);
                // Copies the reply's rewards into a new list, so the callback can change it
                // without touching the packet.
                List<SelectedItem> data = new List<SelectedItem>();
                data.AddRange(packetBody.rewards);
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, data, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpGetBangZhuRewardList(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCGetBangZhuRewardList packetBody = (SCGetBangZhuRewardList) receiveData.GetPacketBody(OpDefine.SCGetBangZhuRewardList);
                // RewardsInfo starts with an empty list, so AddRange appends exactly the reply's
                // rewards.
                RewardsInfo data = new RewardsInfo();
                data.rewards.AddRange(packetBody.rewards);
                data.isCanGet = packetBody.isCanGet;
                data.type = packetBody.type;
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, data, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        private void ReceiveHttpGetGambleInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCGetUnionGambleInfo packetBody = (SCGetUnionGambleInfo) receiveData.GetPacketBody(OpDefine.SCGetUnionGambleInfo);
                // Stored through the setter, which sorts the result list; the callback then gets
                // null.
                this.CurUnionGambleInfo = packetBody.gambleInfo;
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, null, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpGetLog(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCGetJuYingTingLog packetBody = (SCGetJuYingTingLog) receiveData.GetPacketBody(OpDefine.SCGetJuYingTingLog);
                UnionLogList data = new UnionLogList();
                // Keeps server order; an empty Logs list yields an empty UnionLogList that still
                // carries the date.
                for (int i = 0; i < packetBody.Logs.Count; i++)
                {
                    UnionLogInfo info = new UnionLogInfo();
                    // Each UnionLogInfo refers to the packet's own param list rather than a copy.
                    info.InitData(packetBody.Logs[i]);
                    data.m_list.Add(info);
                }
                data.date = packetBody.Date;
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, data, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        private void ReceiveHttpGetUnionGambleRank(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCGetUnionGambleRank packetBody = (SCGetUnionGambleRank) receiveData.GetPacketBody(OpDefine.SCGetUnionGambleRank);
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, packetBody, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpGetUnionInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCGetUnionInfo packetBody = (SCGetUnionInfo) receiveData.GetPacketBody(OpDefine.SCGetUnionInfo);
                // Same fill as ReceiveHttpCreateClick: a new list built from recommends.
                this.baseInfo = new UnionBaseInfoList();
                this.baseInfo.InitData(packetBody.recommends);
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, this.baseInfo, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpGetUnionNotice(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCGetUnionNotice packetBody = (SCGetUnionNotice) receiveData.GetPacketBody(OpDefine.SCGetUnionNotice);
                // Copies three fields out of the reply into a NoticeInfo.
                NoticeInfo data = new NoticeInfo {
                    noticeMsg = packetBody.noticeMsg,
                    canChange = packetBody.canChange,
                    btmTitle = packetBody.btmTitle
                };
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, data, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpJoinActivity(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCJoinUnionActivity packetBody = (SCJoinUnionActivity) receiveData.GetPacketBody(OpDefine.SCJoinUnionActivity);
                List<UnionOneActivityInfo> data = new List<UnionOneActivityInfo>();
                // Builds a new UnionOneActivityInfo per entry, and each assignment overwrites that
                // class's field default with the server value.
                for (int i = 0; i < packetBody.info.Count; i++)
                {
                    UnionOneActivityInfo info = new UnionOneActivityInfo();
                    info.itemId = packetBody.info[i].itemId;
                    // Appended to the empty list the class creates, so it holds exactly the
                    // entry's rewards.
                    info.rewards.AddRange(packetBody.info[i].rewards);
                    info.openLevel = packetBody.info[i].openLevel;
                    info.unionLevel = packetBody.info[i].unionLevel;
                    info.copyId = packetBody.info[i].copyId;
                    data.Add(info);
                }
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, data, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpKickOutUnion(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                // The callback gets the raw reply; nothing cached is changed.
                SCKickOutUnion packetBody = (SCKickOutUnion) receiveData.GetPacketBody(OpDefine.SCKickOutUnion);
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, packetBody, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpLimitSetting(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                // The callback gets the raw SCLimitSetting reply; nothing is cached.
                SCLimitSetting packetBody = (SCLimitSetting) receiveData.GetPacketBody(OpDefine.SCLimitSetting);
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, packetBody, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpLookUnionInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCLookUnionInfo packetBody = (SCLookUnionInfo) receiveData.GetPacketBody(OpDefine.SCLookUnionInfo);
                // InitDate copies the reply's lookInfo fields into getter-only properties.
                LookUnionInfoList data = new LookUnionInfoList();
                data.InitDate(packetBody.lookInfo);
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, data, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpFirstOpen(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCOpenUnionPage packetBody = (SCOpenUnionPage) receiveData.GetPacketBody(OpDefine.SCOpenUnionPage);
                UnionList data = new UnionList();
                // Keeps server order; each union becomes a UnionRankInfoData.
                for (int i = 0; i < packetBody.unions.Count; i++)
                {
                    UnionRankInfoData item = new UnionRankInfoData();
                    item.InitData(packetBody.unions[i]);
                    data.rankInfoList.Add(item);
                }
                // The paging values are copied from the reply, not from the request, so the page
                // reflects what the server actually returned.
                data.Start = packetBody.start;
                data.Row = packetBody.row;
                data.TotalPage = packetBody.totalPage;
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, data, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpOpenActivity(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCOpenUnionActivity packetBody = (SCOpenUnionActivity) receiveData.GetPacketBody(OpDefine.SCOpenUnionActivity);
                List<UnionActivityInfo> data = new List<UnionActivityInfo>();
                // An empty activityInfo yields an empty list, and the callback still runs.
                for (int i = 0; i < packetBody.activityInfo.Count; i++)
                {
                    UnionActivityInfo info = new UnionActivityInfo {
                        activityId = packetBody.activityInfo[i].activityId,
                        activityType = packetBody.activityInfo[i].activityType,
                        activityTime = packetBody.activityInfo[i].activityTime,
                        smallDes = packetBody.activityInfo[i].smallDes,
                        copyId = packetBody.activityInfo[i].copyId,
                        add = packetBody.add,
                        isOpen = packetBody.activityInfo[i].isOpen,
                        startTime = packetBody.activityInfo[i].startTime,
                        endTime = packetBody.activityInfo[i].endTime
                    };
                    data.Add(info);
                }
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, data, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpOpenActivityDes(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCUnionActivityDes packetBody = (SCUnionActivityDes) receiveData.GetPacketBody(OpDefine.SCUnionActivityDes);
                // Both counts are copied as sent; this handler does not check or limit them.
                UnionActivityDes data = new UnionActivityDes {
                    useTimes = packetBody.useTimes,
                    maxTimes = packetBody.maxTimes
                };
                // Appends to the list that UnionActivityDes creates, giving a copy of the reply's
                // rewards.
                data.rewards.AddRange(packetBody.rewards);
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, data, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpOpenCangJingGe(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCCangJingGe packetBody = (SCCangJingGe) receiveData.GetPacketBody(OpDefine.SCCangJingGe);
                CangJingGeInfoList data = new CangJingGeInfoList();
                // Appends the reply's Infos into the list the class creates.
                data.m_CangJingGe.AddRange(packetBody.Infos);
                // Replaces the UnionDonateInfo the class created with the reply's own object.
                data.m_infoList = packetBody.DonateInfo;
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, data, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpOpenCheckPage(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCOpenCheckPage packetBody = (SCOpenCheckPage) receiveData.GetPacketBody(OpDefine.SCOpenCheckPage);
                ApplyList data = new ApplyList();
                // Each applicant is converted to an ApplyPlayersData in server order.
                for (int i = 0; i < packetBody.players.Count; i++)
                {
                    ApplyPlayersData item = new ApplyPlayersData();
                    item.InitData(packetBody.players[i]);
                    data.applyList.Add(item);
                }
                // Carries the reply's limitDesc along with the applicant list.
                data.LimitDesc = packetBody.limitDesc;
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, data, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpOpenDonate(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCOpenDonate packetBody = (SCOpenDonate) receiveData.GetPacketBody(OpDefine.SCOpenDonate);
                DonateInfo info = packetBody.info;
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, info, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpOpenLimitSettingPage(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCGetLimitInfo packetBody = (SCGetLimitInfo) receiveData.GetPacketBody(OpDefine.SCGetLimitInfo);
                // Maps the reply's isLimit to m_limitDesc, the same pairing SendHttpLimitSetting
                // uses the other way.
                LimitInfo data = new LimitInfo {
                    m_limitDesc = packetBody.isLimit,
                    m_limitLevel = packetBody.limitLevel
                };
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, data, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpOpenPlayerInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                // The callback gets the raw SCOpenPlayerInfo packet.
                SCOpenPlayerInfo packetBody = (SCOpenPlayerInfo) receiveData.GetPacketBody(OpDefine.SCOpenPlayerInfo);
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, packetBody, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpOpenUnionInfoPage(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCOpenUnionInfoPage packetBody = (SCOpenUnionInfoPage) receiveData.GetPacketBody(OpDefine.SCOpenUnionInfoPage);
                // A new list is built from the page's base info first, so members are always added
                // to an empty member list.
                this.baseInfo = new UnionBaseInfoList();
                this.baseInfo.InitData(packetBody.baseInfo);
                // Adds each member after the base info in server order.
                for (int i = 0; i < packetBody.memberInfo.Count; i++)
                {
                    UnionMemberList item = new UnionMemberList();
                    item.InitData(packetBody.memberInfo[i]);
                    this.baseInfo.m_memberList.Add(item);
                }
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, this.baseInfo, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        private void ReceiveHttpPlayUnionGamble(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                // Private handler for PlayUnionGamble.
                SCUnionGamblePlay packetBody = (SCUnionGamblePlay) receiveData.GetPacketBody(OpDefine.SCUnionGamblePlay);
                // Stored through the setter so the result list is sorted zeros first; the callback
                // gets null.
                this.CurUnionGambleInfo = packetBody.gambleInfo;
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, null, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpPromotePlayer(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCPromotePlayer packetBody = (SCPromotePlayer) receiveData.GetPacketBody(OpDefine.SCPromotePlayer);
                // Wraps the PostId the server returns.
                Promote data = new Promote {
                    post = packetBody.PostId
                };
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, data, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpSendMsg(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                // Handles the reply to SendMSg; the callback gets the raw SCSendMsg.
                SCSendMsg packetBody = (SCSendMsg) receiveData.GetPacketBody(OpDefine.SCSendMsg);
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, packetBody, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        public void ReceiveHttpStartActivity(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                // Handles the reply to StartActivity; the callback gets the raw packet.
                SCStartUnionActivity packetBody = (SCStartUnionActivity) receiveData.GetPacketBody(OpDefine.SCStartUnionActivity);
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, packetBody, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        /// <summary>
        /// Calls Destory when an instance exists, then always clears the field; the next Instance
        /// read builds a fresh object, losing baseInfo, gamble info and the last shout time.
        /// </summary>
        public static void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destory();
            }
            m_instance = null;
        }

        /// <summary>
        /// Builds the request; playerIds must not be null, and an empty list sends a request with
        /// no ids.
        /// </summary>
        public void SendHttpAgreeApplyOption(List<long> playerIds, int checkId, NetCustom custom)
        {
            CSAgreeApply packetBody = new CSAgreeApply();
            // Adds the ids one at a time to the packet's repeated field, in the given order.
            for (int i = 0; i < playerIds.Count; i++)
            {
                packetBody.playerId.Add(playerIds[i]);
            }
            packetBody.checkId = checkId;
            // Every HTTP send in this class passes the same two true flags and
            // NetManager.SEND_TYR_COUNT; the handler is bound to this instance, so replies after
            // Release still run on the old object.
            NetManager.Instance.SendHttp(OpDefine.CSAgreeApply, packetBody, new HttpHandler(this.ReceiveHttpAgreeApplyOption), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpApplyClick(int UnionId, int type, NetCustom custom)
        {
            // type goes out as isCancel, so one request covers both applying and cancelling.
            CSSendUnionApply packetBody = new CSSendUnionApply {
                UnionId = UnionId,
                isCancel = type
            };
            NetManager.Instance.SendHttp(OpDefine.CSSendUnionApply, packetBody, new HttpHandler(this.ReceiveHttpApplyClick), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpApplyUnionCount(NetCustom custom)
        {
            // The packet has no fields; the opcode alone says what is requested.
            CSApplyUnionCount packetBody = new CSApplyUnionCount();
            NetManager.Instance.SendHttp(OpDefine.CSApplyUnionCount, packetBody, new HttpHandler(this.ReceiveHttpApplyUnionCount), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpCangJingGeDonate(int itemId, int type, NetCustom custom)
        {
            // Maps the donation arguments onto the packet's DonateId and DonateType fields.
            CSDonate packetBody = new CSDonate {
                DonateId = itemId,
                DonateType = type
            };
            NetManager.Instance.SendHttp(OpDefine.CSDonate, packetBody, new HttpHandler(this.ReceiveHttpCangJingGeDonate), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpChangeIcon(int IconId, NetCustom custom)
        {
            // Maps IconId onto logo.
            CSChangeUnionLogo packetBody = new CSChangeUnionLogo {
                logo = IconId
            };
            NetManager.Instance.SendHttp(OpDefine.CSChangeUnionLogo, packetBody, new HttpHandler(this.ReceiveHttpChangeIcon), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpChangeUnionName(string name, NetCustom custom)
        {
            // The name is sent as given; this method does no length or content check.
            CSChangeUnionName packetBody = new CSChangeUnionName {
                name = name
            };
            NetManager.Instance.SendHttp(OpDefine.CSChangeUnionName, packetBody, new HttpHandler(this.ReceiveHttpChangeUnionName), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpChangeUnionNotice(string noticeMsg, NetCustom custom)
        {
            // The notice text is sent as given.
            CSChangeUnionNotice packetBody = new CSChangeUnionNotice {
                noticeMsg = noticeMsg
            };
            NetManager.Instance.SendHttp(OpDefine.CSChangeUnionNotice, packetBody, new HttpHandler(this.ReceiveHttpChangeUnionNotice), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpCreateClick(string UnionName, int IconId, NetCustom custom)
        {
            // Sends both the name and the icon id in one create request.
            CSCreateUnion packetBody = new CSCreateUnion {
                unionName = UnionName,
                unionIconId = IconId
            };
            NetManager.Instance.SendHttp(OpDefine.CSCreateUnion, packetBody, new HttpHandler(this.ReceiveHttpCreateClick), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpDismissUnion(NetCustom custom)
        {
            // An empty packet; the server works out which union from the session.
            CSDismissUnion packetBody = new CSDismissUnion();
            NetManager.Instance.SendHttp(OpDefine.CSDismissUnion, packetBody, new HttpHandler(this.ReceiveHttpDismissUnion), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpExitUnion(NetCustom custom)
        {
            // An empty packet, as for dismiss.
            CSExitUnion packetBody = new CSExitUnion();
            NetManager.Instance.SendHttp(OpDefine.CSExitUnion, packetBody, new HttpHandler(this.ReceiveHttpExitUnion), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpFastJoin(NetCustom custom)
        {
            // An empty packet; the server picks the union.
            CSFastJoin packetBody = new CSFastJoin();
            NetManager.Instance.SendHttp(OpDefine.CSFastJoin, packetBody, new HttpHandler(this.ReceiveHttpFastJoin), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        private void SendHttpFinishPlayUnionGamble(NetCustom custom)
        {
            // Private; reached only through FinishPlayUnionGamble.
            CSUnionGambleFinishPlay packetBody = new CSUnionGambleFinishPlay();
            NetManager.Instance.SendHttp(OpDefine.CSUnionGambleFinishPlay, packetBody, new HttpHandler(this.ReceiveHttpFinishPlayUnionGamble), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpGetBangZhuReward(NetCustom custom)
        {
            // Fully qualified because this class also has a public method named
            // CSGetBangZhuReward, which would otherwise hide the packet type.
            CysaVel.PB.CSGetBangZhuReward packetBody = new CysaVel.PB.CSGetBangZhuReward();
            NetManager.Instance.SendHttp(OpDefine.CSGetBangZhuReward, packetBody, new HttpHandler(this.ReceiveHttpGetBangZhuReward), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpGetBangZhuRewardList(NetCustom custom)
        {
            // An empty packet; the reply carries the list and its flags.
            CSGetBangZhuRewardList packetBody = new CSGetBangZhuRewardList();
            NetManager.Instance.SendHttp(OpDefine.CSGetBangZhuRewardList, packetBody, new HttpHandler(this.ReceiveHttpGetBangZhuRewardList), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        private void SendHttpGetGambleInfo(NetCustom custom)
        {
            // Private; reached only through GetUnionGambleInfo.
            CSGetUnionGambleInfo packetBody = new CSGetUnionGambleInfo();
            NetManager.Instance.SendHttp(OpDefine.CSGetUnionGambleInfo, packetBody, new HttpHandler(this.ReceiveHttpGetGambleInfo), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpGetLog(NetCustom custom)
        {
            // An empty packet; the reply is read by ReceiveHttpGetLog.
            CSGetJuYingTingLog packetBody = new CSGetJuYingTingLog();
            NetManager.Instance.SendHttp(OpDefine.CSGetJuYingTingLog, packetBody, new HttpHandler(this.ReceiveHttpGetLog), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        private void SendHttpGetUnionGambleRank(NetCustom custom)
        {
            // Private; reached only through GetUnionGambleRank.
            CSGetUnionGambleRank packetBody = new CSGetUnionGambleRank();
            NetManager.Instance.SendHttp(OpDefine.CSGetUnionGambleRank, packetBody, new HttpHandler(this.ReceiveHttpGetUnionGambleRank), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpGetUnionInfo(NetCustom custom)
        {
            // An empty packet; the reply fills baseInfo.
            CSGetUnionInfo packetBody = new CSGetUnionInfo();
            NetManager.Instance.SendHttp(OpDefine.CSGetUnionInfo, packetBody, new HttpHandler(this.ReceiveHttpGetUnionInfo), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpGetUnionNotice(NetCustom custom)
        {
            // An empty packet; the reply becomes a NoticeInfo.
            CSGetUnionNotice packetBody = new CSGetUnionNotice();
            NetManager.Instance.SendHttp(OpDefine.CSGetUnionNotice, packetBody, new HttpHandler(this.ReceiveHttpGetUnionNotice), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpJoinActivity(int activityId, NetCustom custom)
        {
            // Only the activity id is sent.
            CSJoinUnionActivity packetBody = new CSJoinUnionActivity {
                activityId = activityId
            };
            NetManager.Instance.SendHttp(OpDefine.CSJoinUnionActivity, packetBody, new HttpHandler(this.ReceiveHttpJoinActivity), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpKickOutUnion(long playerId, NetCustom custom)
        {
            // The player id is sent as a long.
            CSKickOutUnion packetBody = new CSKickOutUnion {
                playerId = playerId
            };
            NetManager.Instance.SendHttp(OpDefine.CSKickOutUnion, packetBody, new HttpHandler(this.ReceiveHttpKickOutUnion), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpLimitSetting(int LimitDesc, int LimitLevel, NetCustom custom)
        {
            // LimitDesc fills isLimit and LimitLevel fills limitLevel.
            CSLimitSetting packetBody = new CSLimitSetting {
                isLimit = LimitDesc,
                limitLevel = LimitLevel
            };
            NetManager.Instance.SendHttp(OpDefine.CSLimitSetting, packetBody, new HttpHandler(this.ReceiveHttpLimitSetting), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpLookUnionInfo(int UnionId, NetCustom custom)
        {
            // Only the union id is sent.
            CSLookUnionInfo packetBody = new CSLookUnionInfo {
                UnionId = UnionId
            };
            NetManager.Instance.SendHttp(OpDefine.CSLookUnionInfo, packetBody, new HttpHandler(this.ReceiveHttpLookUnionInfo), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpOpen(string searchKey, int startIndex, int curCount, NetCustom custom)
        {
            // searchKey, start and row are sent as given; the paging values come back in the
            // reply.
            CSOpenUnionPage packetBody = new CSOpenUnionPage {
                searchKey = searchKey,
                start = startIndex,
                row = curCount
            };
            // The reply handler for this send is ReceiveHttpFirstOpen, not one named after
            // SendHttpOpen.
            NetManager.Instance.SendHttp(OpDefine.CSOpenUnionPage, packetBody, new HttpHandler(this.ReceiveHttpFirstOpen), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpOpenActivity(NetCustom custom)
        {
            // An empty packet.
            CSOpenUnionActivity packetBody = new CSOpenUnionActivity();
            NetManager.Instance.SendHttp(OpDefine.CSOpenUnionActivity, packetBody, new HttpHandler(this.ReceiveHttpOpenActivity), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpOpenActivityDes(int activityId, NetCustom custom)
        {
            // Only the activity id is sent.
            CSUnionActivityDes packetBody = new CSUnionActivityDes {
                activityId = activityId
            };
            NetManager.Instance.SendHttp(OpDefine.CSUnionActivityDes, packetBody, new HttpHandler(this.ReceiveHttpOpenActivityDes), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpOpenCangJingGe(NetCustom custom)
        {
            // An empty packet.
            CSCangJingGe packetBody = new CSCangJingGe();
            NetManager.Instance.SendHttp(OpDefine.CSCangJingGe, packetBody, new HttpHandler(this.ReceiveHttpOpenCangJingGe), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpOpenCheckPage(NetCustom custom)
        {
            // An empty packet.
            CSOpenCheckPage packetBody = new CSOpenCheckPage();
            NetManager.Instance.SendHttp(OpDefine.CSOpenCheckPage, packetBody, new HttpHandler(this.ReceiveHttpOpenCheckPage), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpOpenDonate(int itemId, NetCustom custom)
        {
            // itemId fills DonateId, with no type, unlike CangJingGeDonate.
            CSOpenDonate packetBody = new CSOpenDonate {
                DonateId = itemId
            };
            NetManager.Instance.SendHttp(OpDefine.CSOpenDonate, packetBody, new HttpHandler(this.ReceiveHttpOpenDonate), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpOpenLimitSettingPage(NetCustom custom)
        {
            // Uses the CSGetLimitInfo opcode, so the reply is read as SCGetLimitInfo.
            CSGetLimitInfo packetBody = new CSGetLimitInfo();
            NetManager.Instance.SendHttp(OpDefine.CSGetLimitInfo, packetBody, new HttpHandler(this.ReceiveHttpOpenLimitSettingPage), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpOpenPlayerInfo(int playerId, NetCustom custom)
        {
            // The player id is sent as an int here.
            CSOpenPlayerInfo packetBody = new CSOpenPlayerInfo {
                playerId = playerId
            };
            NetManager.Instance.SendHttp(OpDefine.CSOpenPlayerInfo, packetBody, new HttpHandler(this.ReceiveHttpOpenPlayerInfo), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpOpenUnionInfoPage(NetCustom custom)
        {
            // An empty packet.
            CSOpenUnionInfoPage packetBody = new CSOpenUnionInfoPage();
            NetManager.Instance.SendHttp(OpDefine.CSOpenUnionInfoPage, packetBody, new HttpHandler(this.ReceiveHttpOpenUnionInfoPage), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        private void SendHttpPlayUnionGamble(NetCustom custom)
        {
            // Private; reached only through PlayUnionGamble.
            CSUnionGamblePlay packetBody = new CSUnionGamblePlay();
            NetManager.Instance.SendHttp(OpDefine.CSUnionGamblePlay, packetBody, new HttpHandler(this.ReceiveHttpPlayUnionGamble), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpPromotePlayer(long playerId, int postId, NetCustom custom)
        {
            // Sends the target player and the requested post together.
            CSPromotePlayer packetBody = new CSPromotePlayer {
                playerId = playerId,
                PostId = postId
            };
            NetManager.Instance.SendHttp(OpDefine.CSPromotePlayer, packetBody, new HttpHandler(this.ReceiveHttpPromotePlayer), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpSendMsg(string sendmsg, NetCustom custom)
        {
            // The message text goes into the Msg field as given.
            CSSendMsg packetBody = new CSSendMsg {
                Msg = sendmsg
            };
            NetManager.Instance.SendHttp(OpDefine.CSSendMsg, packetBody, new HttpHandler(this.ReceiveHttpSendMsg), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void SendHttpStartActivity(int activityId, NetCustom custom)
        {
            // Only the activity id is sent.
            CSStartUnionActivity packetBody = new CSStartUnionActivity {
                activityId = activityId
            };
            NetManager.Instance.SendHttp(OpDefine.CSStartUnionActivity, packetBody, new HttpHandler(this.ReceiveHttpStartActivity), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        /// <summary>
        /// Sends over the main socket with no reply handler. The timestamp is set before sending
        /// and whatever the outcome, so LastShoutTime records the attempt, not a confirmed shout.
        /// </summary>
        public void OnekeyShout(int purpose)
        {
            this.m_lastShoutTime = ServerTimerTool.ServerUtcNow;
            // purpose is sent as GetUnionPlayers without a range check.
            CSRecruitPlayers packetBody = new CSRecruitPlayers {
                GetUnionPlayers = purpose
            };
            // Goes through MainSocketController rather than NetManager, so there is no NetCustom
            // and no callback for this call.
            MainSocketController.Instance.Send(OpDefine.CSRecruitPlayers, packetBody, -1, null, false, false);
        }

        /// <summary>
        /// Also a socket send with no handler; any refreshed union data must arrive through another
        /// path.
        /// </summary>
        public void RefreshAllUnionData()
        {
            CSRefreshUnionData packetBody = new CSRefreshUnionData();
            MainSocketController.Instance.Send(OpDefine.CSRefreshUnionData, packetBody, -1, null, false, false);
        }

        /// <summary>
        /// Private; reached only through GetOnlineUnionPlayer.
        /// </summary>
        private void SendGetOnlineUnionPlayer(NetCustom custom, bool isQiecuo = false)
        {
            // Turns the bool into the packet's integer flag: true gives 1 and false gives 0.
            CSOnlineUnionPlayer packetBody = new CSOnlineUnionPlayer {
                isForQiecuo = !isQiecuo ? 0 : 1
            };
            NetManager.Instance.SendHttp(OpDefine.CSOnlineUnionPlayer, packetBody, new HttpHandler(this.ReceiveOnlineUnionPlayer), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        /// <summary>
        /// Wrapper for SendHttpSendMsg; the callback gets the raw SCSendMsg reply.
        /// </summary>
        public void SendMSg(string msg, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpSendMsg(msg, custom);
        }

        /// <summary>
        /// Wrapper for SendHttpApplyClick; on success baseInfo is rebuilt from the reply before the
        /// callback runs.
        /// </summary>
        public void SendUnionApply(int UnionId, int type, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpApplyClick(UnionId, type, custom);
        }

        /// <summary>
        /// Wrapper for SendHttpStartActivity; the callback gets the raw SCStartUnionActivity.
        /// </summary>
        public void StartActivity(int activityId, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom {
                customDelegate = callBack,
                customObj = customData
            };
            this.SendHttpStartActivity(activityId, custom);
        }

        /// <summary>
        /// Private; bound only by SendGetOnlineUnionPlayer.
        /// </summary>
        private void ReceiveOnlineUnionPlayer(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom userCustomData = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCOnlineUnionPlayer packetBody = (SCOnlineUnionPlayer) receiveData.GetPacketBody(OpDefine.SCOnlineUnionPlayer);
                List<PlayerSimpleInfo> data = new List<PlayerSimpleInfo>();
                // Copies the reply's players into a new list for the callback.
                data.AddRange(packetBody.player);
                if (userCustomData.customDelegate != null)
                {
                    ((LogicDelegate) userCustomData.customDelegate)(0, data, userCustomData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, userCustomData);
            }
        }

        /// <summary>
        /// None is set to -1 so that default(UnionState), which is 0, is NotJoin rather than None.
        /// </summary>
        public enum UnionState
        {
            None = -1,
            NotJoin = 0,
            Join = 1
        }

        /// <summary>
        /// A holder so the apply count reaches the callback as an object.
        /// </summary>
        public class ApplyCountList
        {
            public int applycount;
        }

        /// <summary>
        /// Applicant list and limitDesc, built by ReceiveHttpOpenCheckPage.
        /// </summary>
        public class ApplyList
        {
            private int m_limitDesc;
            /// <summary>
            /// Starts empty and is filled in server order by the handler.
            /// </summary>
            public List<ApplyPlayersData> applyList = new List<ApplyPlayersData>();

            public int LimitDesc
            {
                get
                {
                    return this.m_limitDesc;
                }
                set
                {
                    this.m_limitDesc = value;
                }
            }
        }

        /// <summary>
        /// Built by ReceiveHttpOpenCangJingGe; both fields start non-null, and the handler replaces
        /// m_infoList with the reply's object.
        /// </summary>
        public class CangJingGeInfoList
        {
            public List<CangJingGeInfo> m_CangJingGe = new List<CangJingGeInfo>();
            public UnionDonateInfo m_infoList = new UnionDonateInfo();
        }

        /// <summary>
        /// Read-only view of a SceneFactionRecruitInfo. The values are set only by InitData, since
        /// the properties have getters only.
        /// </summary>
        public class ClientSceneFactionRecruitInfo
        {
            private long m_chairmanId;
            private string m_chairmanName;
            private int m_unionId;
            private string m_unionName;
            private int m_applyLevelLimit;

            /// <summary>
            /// Maps the faction fields onto the union-named fields; before this call the strings
            /// are null and the numbers 0.
            /// </summary>
            public void InitData(SceneFactionRecruitInfo info)
            {
                this.m_unionId = info.factionId;
                this.m_unionName = info.factionName;
                this.m_chairmanId = info.chairmanId;
                this.m_chairmanName = info.chairmanName;
                this.m_applyLevelLimit = info.applyLevelLimit;
            }

            public long ChairmanId
            {
                get
                {
                    return this.m_chairmanId;
                }
            }

            public string ChairmanName
            {
                get
                {
                    return this.m_chairmanName;
                }
            }

            public int UnionId
            {
                get
                {
                    return this.m_unionId;
                }
            }

            public string UnionName
            {
                get
                {
                    return this.m_unionName;
                }
            }

            public int ApplyLevelLimit
            {
                get
                {
                    return this.m_applyLevelLimit;
                }
            }
        }

        /// <summary>
        /// Built by ReceiveHttpOpenLimitSettingPage; m_limitDesc carries the server's isLimit
        /// value.
        /// </summary>
        public class LimitInfo
        {
            public int m_limitDesc;
            public int m_limitLevel;
        }

        /// <summary>
        /// Read-only details of a union being viewed; InitDate is the only writer.
        /// </summary>
        public class LookUnionInfoList
        {
            private int m_memberNum;
            private int m_maxNum;
            private int m_rank;
            private int m_unionId;
            private int m_unionIconId;
            private string m_unionName;
            private string m_chairManName;
            private string m_unionNotice;

            /// <summary>
            /// Copies each field from LookBaseInfo; until this runs, the strings are null and the
            /// numbers 0.
            /// </summary>
            public void InitDate(LookBaseInfo info)
            {
                this.m_unionIconId = info.unionIconId;
                this.m_unionName = info.unionName;
                this.m_chairManName = info.unionName;
                this.m_memberNum = info.memberNum;
                this.m_maxNum = info.maxNum;
                this.m_unionId = info.UnionId;
                this.m_rank = info.rank;
                this.m_unionNotice = info.UnionNotice;
            }

            public string ChairManName
            {
                get
                {
                    return this.m_chairManName;
                }
            }

            public int MaxNum
            {
                get
                {
                    return this.m_maxNum;
                }
            }

            public int MemberNum
            {
                get
                {
                    return this.m_memberNum;
                }
            }

            public int Rank
            {
                get
                {
                    return this.m_rank;
                }
            }

            public int UnionId
            {
                get
                {
                    return this.m_unionId;
                }
            }

            public int UnionIconId
            {
                get
                {
                    return this.m_unionIconId;
                }
            }

            public string UnionName
            {
                get
                {
                    return this.m_unionName;
                }
            }

            public string UnionNotice
            {
                get
                {
                    return this.m_unionNotice;
                }
            }
        }

        /// <summary>
        /// Plain holder filled by ReceiveHttpGetUnionNotice.
        /// </summary>
        public class NoticeInfo
        {
            public string noticeMsg;
            public bool canChange;
            public string btmTitle;
        }

        /// <summary>
        /// Holds the post id returned by a promotion reply.
        /// </summary>
        public class Promote
        {
            public int post;
        }

        /// <summary>
        /// Built by ReceiveHttpGetBangZhuRewardList; rewards starts empty so AddRange gives an
        /// exact copy.
        /// </summary>
        public class RewardsInfo
        {
            public bool isCanGet;
            public int type;
            public List<SelectedItem> rewards = new List<SelectedItem>();
        }

        /// <summary>
        /// Built by ReceiveHttpOpenActivityDes; rewards starts empty and is filled with a copy of
        /// the reply's rewards.
        /// </summary>
        public class UnionActivityDes
        {
            public int useTimes;
            public int maxTimes;
            public List<SingleObject> rewards = new List<SingleObject>();
        }

        /// <summary>
        /// One row of ReceiveHttpOpenActivity. add is shared across every row from the same reply;
        /// the other fields come from that row's own entry.
        /// </summary>
        public class UnionActivityInfo
        {
            public int activityId;
            public int activityType;
            public string activityTime;
            public string smallDes;
            public int copyId;
            public int add;
            public bool isOpen;
            public long startTime;
            public long endTime;
        }

        /// <summary>
        /// Holds a list of UnionDonateInfo that starts empty.
        /// </summary>
        public class UnionDonateInfoList
        {
            public List<UnionDonateInfo> m_infoList = new List<UnionDonateInfo>();
        }

        /// <summary>
        /// One page of union rankings; Start and Row hold the server's paging values, and TotalPage
        /// the page count.
        /// </summary>
        public class UnionList
        {
            private int start;
            private int row;
            private int totalPage;
            public List<UnionRankInfoData> rankInfoList = new List<UnionRankInfoData>();

            public int Start
            {
                get
                {
                    return this.start;
                }
                set
                {
                    this.start = value;
                }
            }

            public int Row
            {
                get
                {
                    return this.row;
                }
                set
                {
                    this.row = value;
                }
            }

            public int TotalPage
            {
                get
                {
                    return this.totalPage;
                }
                set
                {
                    this.totalPage = value;
                }
            }
        }

        /// <summary>
        /// One log line: m_type, the time string and a list of string parameters.
        /// </summary>
        public class UnionLogInfo
        {
            private int m_type;
            private List<string> m_list = new List<string>();
            private string m_time;

            /// <summary>
            /// m_list is pointed at info.param itself, replacing the empty list it started with, so
            /// changes to either list show in both.
            /// </summary>
            public void InitData(JuYiTingLogInfo info)
            {
                this.m_time = info.Time;
                this.m_type = info.type;
                this.m_list = info.param;
            }

            public List<string> logList
            {
                get
                {
                    return this.m_list;
                }
                set
                {
                    this.m_list = value;
                }
            }

            public int logType
            {
                get
                {
                    return this.m_type;
                }
                set
                {
                    this.m_type = value;
                }
            }

            public string time
            {
                get
                {
                    return this.m_time;
                }
                set
                {
                    this.m_time = value;
                }
            }
        }

        /// <summary>
        /// Built by ReceiveHttpGetLog; m_list keeps server order and date holds the reply's date.
        /// </summary>
        public class UnionLogList
        {
            public List<UnionLogInfo> m_list = new List<UnionLogInfo>();
            public string date;
        }

        /// <summary>
        /// Built by ReceiveHttpJoinActivity, which overwrites itemId, openLevel, unionLevel and
        /// copyId and appends to rewards.
        /// </summary>
        public class UnionOneActivityInfo
        {
            /// <summary>
            /// These defaults remain only on instances that the handler has not filled.
            /// </summary>
            public int itemId = 1;
            public List<SingleObject> rewards = new List<SingleObject>();
            public int openLevel = 3;
            public int unionLevel = 4;
            public int copyId = 5;
        }
    }
}
