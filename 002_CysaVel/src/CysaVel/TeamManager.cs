/*
 * Keeps the client's view of the player's scene team in step with the server. Outgoing requests go
 * through MainSocketController as CS messages, and the Recv and On handlers apply SC messages to
 * the member, request and invite lists, then notify registered callbacks, scene events and the
 * red-dot state. One lazily built instance is shared; Init registers the route-quit and payment
 * hooks and Release undoes them. Following the leader runs in stages: FollowTeamLeader tries
 * FollowBySelf, which routes toward the leader when the leader's actor is in the battle view, and
 * otherwise sends a follow request, possibly after a confirm dialog or a progress bar. Scene and
 * line changes ordered by the leader flow through RecvTeamChangeScene, then OnMmoSceneBegin or
 * OnChangeLineRecv, which read m_targetLineId and m_needFollowAfterChangeScene to decide whether
 * to resume following.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using Battle;

namespace CysaVel
{
    /// <summary>
    /// Holds all team state in instance fields reached through the static Instance property. The
    /// lists are handed out by reference through the public getters, so callers see later in-place
    /// changes to them.
    /// </summary>
    public class TeamManager
    {
        /// <summary>
        /// Rebuilt on every team update, with leader-flagged members first, and emptied on quit or
        /// by ClearTeamInfo. GetLeaderInfo, IsMyselfLeader and IsFollowing all scan it, so while it
        /// is empty they report no leader and keep the last follow state.
        /// </summary>
        private List<ClientSceneTeamMemberInfo> m_memberList = new List<ClientSceneTeamMemberInfo>();
        /// <summary>
        /// Filled only by RecvRequestList and replaced wholesale each time. SendClearRequestList
        /// empties it locally without waiting for the server.
        /// </summary>
        private List<PreviewPlayerSimple> m_requestPlayerList = new List<PreviewPlayerSimple>();
        /// <summary>
        /// Pending invitations, one entry per team id. OnInviteRequestRecv refreshes an existing
        /// entry rather than adding a duplicate and keeps at most 20. Any team info message empties
        /// it.
        /// </summary>
        private List<ClientSceneTeamInfo> m_inviteTeamList = new List<ClientSceneTeamInfo>();

        /// <summary>
        /// The Void_Object callbacks receive freshly built lists, of ClientSceneTeamInfo or
        /// PreviewPlayerSimple, which the manager does not store.
        /// </summary>
        private Void_Object m_findTeamCallback;
        private Void_Void m_recvInviteCallback;
        private Void_Void m_followStateChangeCallback;
        private Void_Void m_memberHpChangeCallback;
        private Void_Void m_playerOptionCallback;
        private Void_Long_Int m_recvGatherStatusCallback;
        private Void_Void m_recvGatherOrderCallback;
        private Void_Void m_teamInfoChangeCallback;
        private Void_Void m_quitTeamCallback;
        private Void_Void m_myHpChangeCallback;
        private Void_Void m_getRequestListCallback;
        private Void_Object m_getNearPlayerListCallback;
        private Void_Void m_countryChangeCallBack;

        /// <summary>
        /// Assigning replaces any earlier subscriber, so only one listener at a time gets find-team
        /// results. This and the other setter-only callback properties have no getter and no
        /// remove.
        /// </summary>
        public Void_Object FindTeamCallback
        {
            set { m_findTeamCallback = value; }
        }

        public Void_Void MemberHpChangeCallback
        {
            set { m_memberHpChangeCallback = value; }
        }

        public Void_Void PlayerOptionCallback
        {
            set { m_playerOptionCallback = value; }
        }

        public Void_Void CountryChangeCallBack
        {
            set { m_countryChangeCallBack = value; }
        }

        private string m_teamId;
        private bool m_isInTeam;
        private bool m_isFollowing;
        /// <summary>
        /// Set when a team scene change should end in following the leader.
        /// FollowLeaderAfterGatherOrder consumes and clears it, and while it is set
        /// FollowInterruptByChangeLine does not send a stop-follow.
        /// </summary>
        private bool m_needFollowAfterChangeScene = false;
        /// <summary>
        /// Server UTC stamps taken from ServerTimerTool.ServerUtcNow. Only m_lastStopFollowTime is
        /// compared in this class, against a gap of 1000; the others are exposed through getters.
        /// </summary>
        private long m_lastConfirmTime;
        private long m_lastFollowTime;
        private long m_lastShoutTime;
        private long m_lastTaskConfirmTime;
        /// <summary>
        /// Zero means no stop-follow has been sent yet, which lets the first SendStopFollowLeader
        /// through the throttle.
        /// </summary>
        private long m_lastStopFollowTime;
        private int m_lastCopyId = 0;
        /// <summary>
        /// Id of the follow-poll timer. Each restart removes the previous timer first so only one
        /// poll is live, and Destory removes it.
        /// </summary>
        private int m_timerId = 0;
        private int m_timerId2 = 0;
        private int m_teamPurpose;
        private int m_teamLevelLimit = 0;
        /// <summary>
        /// Line the leader asked to move to, with -1 meaning none pending. RecvTeamChangeScene sets
        /// it, and it is cleared once a change-line request is made for it.
        /// </summary>
        private int m_targetLineId = -1;
        /// <summary>
        /// Type of the last confirm sent or received, with -1 meaning none.
        /// OnFollowLeaderInSameSceneAndLine acts only when it is Gather, and resets it so it acts
        /// once.
        /// </summary>
        private int m_lastConfirmType = -1;
        private int m_lastBossId;
        // 是否信任模式
        private int m_trustMode = 1;

        // 行会团队新的邀请或通过通知
        private bool m_hasNewRequest;
        private bool m_hasNewInvite;

        private int m_difficult;
        /// <summary>
        /// Length of the progress bar, in seconds, shown before a follow request when the leader's
        /// MaxHp is positive. Each team info message replaces it.
        /// </summary>
        private int m_loadingTime;
        /// <summary>
        /// True from a sent follow request until the loading bar is quit or a team update shows the
        /// leader's MaxHp above zero. While it is true, OnTeamInfoChangeRecv does not re-follow a
        /// leader shown as online with no HP.
        /// </summary>
        private bool m_isFollowLoading;
        private bool m_isUnionMember = true;
        /// <summary>
        /// Always written through CurTeamStatus, so the Wait coercion and the status event apply to
        /// every change.
        /// </summary>
        private TeamStatus m_curStatus;
        private int temp_counter;

        /// <summary>
        /// SendTeamConfirm, CreateConfirmBox and IntoTeamBattle all overwrite this value.
        /// </summary>
        public int LastTeamCopyId
        {
            get { return m_lastCopyId; }
            set { m_lastCopyId = value; }
        }

        public int LastBossId
        {
            get { return m_lastBossId; }
            set { m_lastBossId = value; }
        }

        /// <summary>
        /// A plain setter: unlike OnTeamAutoStateChange, assigning here sends nothing to the
        /// server.
        /// </summary>
        public int TrustMode
        {
            get { return m_trustMode; }
            set { m_trustMode = value; }
        }

        /// <summary>
        /// Non-leaders can never hold a new-request flag, because setting true while not leader
        /// stores false. Every set, even to the same value, refreshes the team red dot.
        /// </summary>
        public bool HasNewRequest
        {
            get { return m_hasNewRequest; }
            set 
            { 
                m_hasNewRequest = value;
                if (value && !IsMyselfLeader())
                {
                    m_hasNewRequest = false;
                }
                TipRedManager.Instance.DoUpdateTeamState();
            }
        }

        /// <summary>
        /// An invitation flag is dropped when the player is already in a team, because setting true
        /// while IsInTeam stores false. Every set refreshes the team red dot.
        /// </summary>
        public bool HasNewInvite
        {
            get { return m_hasNewInvite; }
            set
            {
                m_hasNewInvite = value;
                if (value && IsInTeam)
                {
                    m_hasNewInvite = false;
                }
                TipRedManager.Instance.DoUpdateTeamState();
            }
        }

        //=========================
        //  注册和反注册回调
        //=========================

        public void AddRecvGatherOrderCallback(Void_Void cb)
        {
            // Removing before adding makes registration idempotent. Registering the same delegate
            // twice still leaves one copy, so it runs once per notification. The other Add methods
            // below use the same pattern.
            m_recvGatherOrderCallback -= cb;
            m_recvGatherOrderCallback += cb;
        }

        public void RemoveRecvGatherOrderCallback(Void_Void cb)
        {
            m_recvGatherOrderCallback -= cb;
        }

        public void AddTeamInfoChangeCallback(Void_Void cb)
        {
            m_teamInfoChangeCallback -= cb;
            m_teamInfoChangeCallback += cb;
        }

        public void RemoveTeamInfoChangeCallback(Void_Void cb)
        {
            m_teamInfoChangeCallback -= cb;
        }

        public void AddRecvGatherStatusCallback(Void_Long_Int cb)
        {
            m_recvGatherStatusCallback -= cb;
            m_recvGatherStatusCallback += cb;
        }

        public void RemoveRecvGatherStatusCallback(Void_Long_Int cb)
        {
            m_recvGatherStatusCallback -= cb;
        }

        public void AddRecvQuitTeamCallback(Void_Void cb)
        {
            m_quitTeamCallback -= cb;
            m_quitTeamCallback += cb;
        }

        public void RemoveRecvQuitTeamCallback(Void_Void cb)
        {
            m_quitTeamCallback -= cb;
        }

        public void AddMyHpChangeCallback(Void_Void cb)
        {
            m_myHpChangeCallback -= cb;
            m_myHpChangeCallback += cb;
        }

        public void RemoveMyHpChangeCallback(Void_Void cb)
        {
            m_myHpChangeCallback -= cb;
        }

        public void AddGetRequestListCallback(Void_Void cb)
        {
            m_getRequestListCallback -= cb;
            m_getRequestListCallback += cb;
        }

        public void RemoveGetRequestListCallback(Void_Void cb)
        {
            m_getRequestListCallback -= cb;
        }

        public void AddGetNearPlayerListCallback(Void_Object cb)
        {
            m_getNearPlayerListCallback -= cb;
            m_getNearPlayerListCallback += cb;
        }

        public void RemoveGetNearPlayerListCallback(Void_Object cb)
        {
            m_getNearPlayerListCallback -= cb;
        }

        public void AddRecvInviteCallback(Void_Void cb)
        {
            m_recvInviteCallback -= cb;
            m_recvInviteCallback += cb;
        }

        public void RemoveRecvInviteCallback(Void_Void cb)
        {
            m_recvInviteCallback -= cb;
        }

        //=========================
        //       内部成员
        //=========================
        public List<ClientSceneTeamMemberInfo> TeamMemberList
        {
            get { return m_memberList; }
        }

        public List<PreviewPlayerSimple> RequestPlayerList
        {
            get { return m_requestPlayerList; }
        }

        public List<ClientSceneTeamInfo> InviteTeamList
        {
            get { return m_inviteTeamList; }
        }

        public string TeamId
        {
            get { return m_teamId; }
        }

        public int TeamPurpose
        {
            get { return m_teamPurpose; }
        }

        public int TeamLimitLevel
        {
            get { return m_teamLevelLimit; }
        }

        public bool IsInTeam
        {
            get { return m_isInTeam; }
        }

        public long LastConfirmTime
        {
            get { return m_lastConfirmTime; }
        }

        public long LastTaskConfirmTime
        {
            get { return m_lastTaskConfirmTime; }
            set { m_lastTaskConfirmTime = value; }
        }

        public long LastFollowTime
        {
            get { return m_lastFollowTime; }
        }

        public long LastShoutTime
        {
            get { return m_lastShoutTime; }
        }

        public int LastConfirmType
        {
            get { return m_lastConfirmType; }
        }

        public bool isUnionMember
        {
            get { return m_isUnionMember; }
            set { m_isUnionMember = value; }
        }
        
        /// <summary>
        /// Re-reads the local player's FollowStatus from the member list and caches it. If the
        /// player is not in the list, for example after the list is cleared, the previous cached
        /// value is returned unchanged.
        /// </summary>
        public bool IsFollowing
        {
            get
            {
                foreach (ClientSceneTeamMemberInfo a in m_memberList)
                {
                    if (a.PlayerId == UserManager.Instance.CurPlayer.Uid)
                    {
                        m_isFollowing = a.FollowStatus == (int)TeamEnum.TEAMM_FOLLOW_STATUS.START;
                        break;
                    }
                }
                return m_isFollowing; ;
            }
        }

        /// <summary>
        /// Writing Wait while not in a team stores None instead. Every write, including an
        /// unchanged value, sends a TeamStatusChange scene event.
        /// </summary>
        public TeamStatus CurTeamStatus
        {
            get { return m_curStatus; }
            set
            {
                if (value == TeamStatus.Wait && !IsInTeam)
                {
                    value = TeamStatus.None;
                }
                m_curStatus = value;
                SceneEventManager.SendEvent(new SceneEvent_GrowTogic_TeamStatusChange());
            }
        }

        public Void_Void FollowStateChangeCallback
        {
            set { m_followStateChangeCallback = value; }
        }

        public int UnionCopyDifficult
        {
            get { return m_difficult; }
            set { m_difficult = value; }
        }

        private static TeamManager m_instance;
        /// <summary>
        /// Created on first access, with Init run straight away, so the event and payment hooks
        /// exist as soon as anything touches the manager. After Release the next access builds a
        /// fresh instance with empty lists.
        /// </summary>
        public static TeamManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new TeamManager();
                    m_instance.Init();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// Unhooks the old instance before dropping the reference, so a later access builds and
        /// registers a new one.
        /// </summary>
        public static void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destory();
            }
            m_instance = null;
        }

        private void Init()
        {
            CurTeamStatus = TeamStatus.None;
            m_isInTeam = false;

            // team follow events
            SceneEventManager.Register(SceneEvent.Type.SEvt_QuitRoute, OnQuitFollowEvent);

            // Payment success is routed to OnLevelOrVipChange, so the server learns the new level
            // and VIP level while the player is in MMO.
            PaymentManager.Instance.RegisterPaymentSuc(OnLevelOrVipChange);
        }

        /// <summary>
        /// Mirrors Init: unregisters both hooks and stops the follow-poll timer, after nulling the
        /// gather, team-info and quit callbacks.
        /// </summary>
        private void Destory()
        {
            m_recvGatherStatusCallback = null;
            m_recvGatherOrderCallback = null;
            m_teamInfoChangeCallback = null;
            m_quitTeamCallback = null;

            TimerFactory.GetInstance().Remove(m_timerId);

            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_QuitRoute, OnQuitFollowEvent);
            PaymentManager.Instance.UnRegisterPaymentSuc(OnLevelOrVipChange);
        }

        //=========================
        //       Receive
        //=========================

        public void OnTeamInfoChangeRecv(SCSceneTeamInfoChange msg)
        {
            // A null message is ignored and leaves all state as it was.
            if (msg == null)
            {
                return;
            }
            // Team and follow state are captured before the member list is replaced, because
            // IsFollowing reads the old list. Both values decide below whether to start following
            // again.
            bool oldState = IsInTeam;
            bool followState = IsFollowing;

            // Any team info means the player is in a team, so pending invitations are dropped and
            // the invite flag is cleared; the HasNewInvite setter also refreshes the red dot.
            m_isInTeam = true;
            HasNewInvite = false;
            m_inviteTeamList.Clear();

            m_teamId = msg.teamId;
            m_teamPurpose = msg.purpose;
            m_teamLevelLimit = msg.limitLevel;
            m_loadingTime = msg.loadingTime;

            if (m_memberList == null)
            {
                m_memberList = new List<ClientSceneTeamMemberInfo>();
            }

            // old member list
            if (m_memberList.Count > 0)
            {
                // The old and new lists are compared only when an old list exists, so joining a
                // team shows no join or leave pop-ups. The dictionaries serve as id sets, and
                // Dictionary.Add throws on a repeated key, so the message must not list a player
                // twice.
                Dictionary<long, long> oldPidList = new Dictionary<long, long>();
                Dictionary<long, long> newPidList = new Dictionary<long, long>();
                Dictionary<long, long> showHpPidList = new Dictionary<long, long>();

                foreach (ClientSceneTeamMemberInfo a in m_memberList)
                {
                    oldPidList.Add(a.PlayerId, a.PlayerId);
                }

                foreach (SceneTeamMemberInfo b in msg.members)
                {
                    newPidList.Add(b.playerId, b.playerId);
                    if (b.maxHp > 0)
                    {
                        showHpPidList.Add(b.playerId, b.playerId);
                    }
                }

                // Ids new to the list pop a join message and ids gone from it pop a leave message.
                // For example, old {A, B} and new {B, C} shows C's name with the join text and A's
                // name with the leave text.
                foreach (SceneTeamMemberInfo c in msg.members)
                {
                    if (!oldPidList.ContainsKey(c.playerId))
                    {
                        BoxManager.intance.CreatPopMsgBox(c.playerName + LanguageManager.Instance.GetText("team", "someoneJoinTeam"));
                    }
                }

                foreach (ClientSceneTeamMemberInfo d in m_memberList)
                {
                    if (!newPidList.ContainsKey(d.PlayerId))
                    {
                        BoxManager.intance.CreatPopMsgBox(d.PlayerName + LanguageManager.Instance.GetText("team", "someoneLeaveTeam"));
                    }
                }

                // A remaining member whose stored MaxHp was zero or less and whose new maxHp is
                // positive gets the someoneCame pop-up. Members who just joined are skipped,
                // because they are not in the old list.
                foreach (ClientSceneTeamMemberInfo e in m_memberList)
                {
                    if (showHpPidList.ContainsKey(e.PlayerId) && e.MaxHp <= 0)
                    {
                        BoxManager.intance.CreatPopMsgBox(e.PlayerName + LanguageManager.Instance.GetText("team", "someoneCame"));
                    }
                }
            }
            // The list is rebuilt rather than merged. Members flagged isLeader are added first,
            // then the rest, each group in message order, so GetLeaderInfo finds the leader at the
            // front.
            m_memberList.Clear();

            foreach (SceneTeamMemberInfo a in msg.members)
            {
                if (a.isLeader)
                {
                    ClientSceneTeamMemberInfo b = new ClientSceneTeamMemberInfo();
                    b.Init(a);
                    m_memberList.Add(b);
                }
            }
            foreach (SceneTeamMemberInfo a in msg.members)
            {
                if (!a.isLeader)
                {
                    ClientSceneTeamMemberInfo b = new ClientSceneTeamMemberInfo();
                    b.Init(a);
                    m_memberList.Add(b);
                }
            }
            // New members start with no answer status. With None the leader is not forced to
            // Agree, and the gather-order callback fires.
            ResetMemberAnswerStatus(TeamConfirmAnswerType.None);

            // Entering a team moves None to Wait. m_isInTeam is already true here, so the setter
            // does not turn Wait back into None. Other statuses, such as Truck or Damage, are
            // kept.
            if (CurTeamStatus == TeamStatus.None)
                CurTeamStatus = TeamStatus.Wait;

            if (m_teamInfoChangeCallback != null)
            {
                m_teamInfoChangeCallback();
            }
            if (m_followStateChangeCallback != null)
            {
                m_followStateChangeCallback();
            }
            SceneEventManager.SendEvent(new SceneEvent_GrowTogic_TeamStatusChange());
            SceneEventManager.SendEvent(new SceneEvent_GrowTogic_TeamMemberChange());

            // Without a leader the follow logic below is skipped; the UI callbacks and events
            // above have already fired.
            ClientSceneTeamMemberInfo leaderInfo = GetLeaderInfo();
            if (leaderInfo == null)
            {
                return;
            }

            // A leader with positive MaxHp ends the follow-loading state started by
            // SendFollowLeader.
            if (leaderInfo.MaxHp > 0)
            {
                m_isFollowLoading = false;
            }

            // Re-follow happens only if the new list marks the player as following and one of
            // these holds: the player just joined, was not following before, or the leader is
            // online with no positive MaxHp and no follow request is loading. For example, with
            // both old states true, the leader online at MaxHp 0 and no loading, FollowTeamLeader
            // runs again.
            if (!oldState || !followState || (leaderInfo.IsOnline && leaderInfo.MaxHp <= 0 && !m_isFollowLoading))
            {
                if (IsFollowing)
                {
                    FollowTeamLeader();
                }
            }

            // On going from no team to a team, the Dragon Treasure battle is told about the
            // change; SendDragonTreasureTeamChange does nothing outside that battle type.
            if (!oldState)
            {
                SendDragonTreasureTeamChange();
            }
        }

        /// <summary>
        /// A purpose of -1 means purpose 4, with the level floor taken from its limit list. For
        /// example, a levelLimit entry "20-60" gives [20, 60], so levellimit becomes 20; an empty
        /// list leaves the caller's value. Teams are always created with auto join off, and the
        /// option callback fires as soon as the request is sent, before any reply.
        /// </summary>
        public void CreateTeam(int purpose, int levellimit)
        {
            List<int> limitList;
            if (purpose == -1)
            {
                purpose = 4;
                limitList = GetLevelLimitList(purpose);
                if (limitList.Count > 1)
                {
                    levellimit = limitList[0];
                }
            }

            CSCreateSceneTeam msg = new CSCreateSceneTeam();
            msg.limitLevel = levellimit;
            msg.purpose = purpose;
            msg.isAutoJoin = false;
            MainSocketController.Instance.Send(OpDefine.CSCreateSceneTeam, msg, -1, null, false);

            if (m_playerOptionCallback != null)
            {
                m_playerOptionCallback();
            }
        }

        /// <summary>
        /// Results come back through OnFindTeamRecv. isAutoJoin defaults to true here, unlike
        /// CreateTeam, which always sends false.
        /// </summary>
        public void FindTeam(int purpose, int levellimit, bool isAutoJoin = true)
        {
            CSFindSceneTeam msg = new CSFindSceneTeam();
            msg.purpose = purpose;
            msg.limitLevel = levellimit;
            msg.isAutoJoin = isAutoJoin;
            MainSocketController.Instance.Send(OpDefine.CSFindSceneTeam, msg, -1, null, false);
        }

        /// <summary>
        /// Wraps each server team in a new ClientSceneTeamInfo and hands the list to the find-team
        /// callback without keeping it. With no callback set, the results are dropped.
        /// </summary>
        public void OnFindTeamRecv(SCFindSceneTeam msg)
        {
            List<ClientSceneTeamInfo> infoList = new List<ClientSceneTeamInfo>();
            foreach (SceneTeamInfo a in msg.sceneSceneTeamInfos)
            {
                ClientSceneTeamInfo b = new ClientSceneTeamInfo();
                b.Init(a);
                infoList.Add(b);
            }

            if (m_findTeamCallback != null)
            {
                m_findTeamCallback(infoList);
            }
        }

        /// <summary>
        /// Refused locally with a pop-up when the player is already in a team. Otherwise the
        /// "request sent" pop-up shows as soon as the message goes out, not on a server reply.
        /// </summary>
        public void JoinTeam(string teamid)
        {
            if (IsInTeam)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "alreadyInTeam"));
                return;
            }
            CSApplySceneTeam msg = new CSApplySceneTeam();
            msg.teamId = teamid;
            MainSocketController.Instance.Send(OpDefine.CSApplySceneTeam, msg, -1, null, false);
            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "requestSended"));
            if (m_playerOptionCallback != null)
            {
                m_playerOptionCallback();
            }
        }

        /// <summary>
        /// Raises the red dot by setting the field directly, so the leader-only rule in the
        /// HasNewRequest setter does not apply here. The request list itself is loaded through
        /// SendGetRequestList and RecvRequestList.
        /// </summary>
        public void OnRecvJoinRequest(SCApplySceneTeamRequst msg)
        {
            PreviewPlayerSimple player = new PreviewPlayerSimple();
            player.InitData(msg.playerInfo);
            m_hasNewRequest = true;
            TipRedManager.Instance.DoUpdateTeamState();
        }

        /// <summary>
        /// Sends only the approval. The member list changes when the server's team info arrives in
        /// OnTeamInfoChangeRecv.
        /// </summary>
        public void AgreeJoinRequest(long playerid)
        {
            CSAgreeApplySceneTeam msg = new CSAgreeApplySceneTeam();
            msg.playerId = playerid;
            MainSocketController.Instance.Send(OpDefine.CSAgreeApplySceneTeam, msg, -1, null, false);

            if (m_playerOptionCallback != null)
            {
                m_playerOptionCallback();
            }
        }

        public void RefuseJoinRequest(long playerid)
        {
            CSRejectApplySceneTeam msg = new CSRejectApplySceneTeam();
            msg.playerId = playerid;
            MainSocketController.Instance.Send(OpDefine.CSRejectApplySceneTeam, msg, -1, null, false);
        }

        /// <summary>
        /// Only the leader of a current team may invite; anyone else gets the notLeaderTip pop-up
        /// and nothing is sent.
        /// </summary>
        public void InviteTeam(long playerid)
        {
            if (!IsInTeam || !IsMyselfLeader())
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "notLeaderTip"));
                return;
            }
            CSInviteSceneTeam msg = new CSInviteSceneTeam();
            msg.playerId = playerid;
            MainSocketController.Instance.Send(OpDefine.CSInviteSceneTeam, msg, -1, null, false);
            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "inviteSended"));
            if (m_playerOptionCallback != null)
            {
                m_playerOptionCallback();
            }
        }

        /// <summary>
        /// An invite from a team already listed re-initialises that entry with the current server
        /// time instead of adding a second one, so each team id appears once.
        /// </summary>
        public void OnInviteRequestRecv(SCInviteSceneTeamRequst msg)
        {
            bool isAlreadyInList = false;
            foreach (ClientSceneTeamInfo a in m_inviteTeamList)
            {
                if (a.TeamId.CompareTo(msg.teamId) == 0)
                {
                    a.Init(msg.teamId, msg.teamPurpose, ServerTimerTool.ServerUtcNow, msg.playerInfo);
                    isAlreadyInList = true;
                    break;
                }
            }
            if (!isAlreadyInList)
            {
                ClientSceneTeamInfo invitedTeamInfo = new ClientSceneTeamInfo();
                invitedTeamInfo.Init(msg.teamId, msg.teamPurpose, ServerTimerTool.ServerUtcNow, msg.playerInfo);
                m_inviteTeamList.Add(invitedTeamInfo);
            }

            // The cap removes one entry per call. Adding a 21st invite drops index 0, the oldest
            // entry still kept, because refreshed entries keep their position.
            if (m_inviteTeamList.Count > 20)
            {
                m_inviteTeamList.RemoveAt(0);
            }

            // Going through the setter means an invite that arrives while the player is in a team
            // leaves the flag false.
            HasNewInvite = true;
        }

        public void AgreeInviteRequest(string teamid)
        {
            CSAgreeInviteSceneTeam msg = new CSAgreeInviteSceneTeam();
            msg.teamId = teamid;
            MainSocketController.Instance.Send(OpDefine.CSAgreeInviteSceneTeam, msg, -1, null, false);

            if (m_playerOptionCallback != null)
            {
                m_playerOptionCallback();
            }
        }

        /// <summary>
        /// The local entry is removed right away. The loop stops at the first match because
        /// changing a List during foreach makes the enumerator's next step throw.
        /// </summary>
        public void RefuseInviteRequest(string teamid)
        {
            CSRejectInviteSceneTeam msg = new CSRejectInviteSceneTeam();
            msg.teamId = teamid;
            MainSocketController.Instance.Send(OpDefine.CSRejectInviteSceneTeam, msg, -1, null, false);

            foreach (ClientSceneTeamInfo a in m_inviteTeamList)
            {
                if (a.TeamId.CompareTo(teamid) == 0)
                {
                    m_inviteTeamList.Remove(a);
                    break;
                }
            }
        }

        /// <summary>
        /// The shout time is stamped before sending, so LastShoutTime records the attempt whatever
        /// the server replies.
        /// </summary>
        public void OnekeyShout(int purpose, bool isInvitQiecuo = false)
        {
            m_lastShoutTime = ServerTimerTool.ServerUtcNow;
            CSSceneTeamChat msg = new CSSceneTeamChat();
            msg.purpose = purpose;
            msg.isInviteQie = isInvitQiecuo;
            MainSocketController.Instance.Send(OpDefine.CSSceneTeamChat, msg, -1, null, false);
        }

        public void KickOutTeamMember(long playerid)
        {
            CSRemoveSceneTeamMember msg = new CSRemoveSceneTeamMember();
            msg.playerId = playerid;
            MainSocketController.Instance.Send(OpDefine.CSRemoveSceneTeamMember, msg, -1, null, false);
        }

        public void ChangeTeamLeader(long playerid)
        {
            CSChangeSceneTeamLeader msg = new CSChangeSceneTeamLeader();
            msg.playerId = playerid;
            MainSocketController.Instance.Send(OpDefine.CSChangeSceneTeamLeader, msg, -1, null, false);
        }

        /// <summary>
        /// Marks the local player as following in the member list and notifies before any request,
        /// so IsFollowing is true at once. If FollowBySelf handles it (leader in view, no leader,
        /// or the player is leader), a follow request is also sent; SendFollowLeader itself skips
        /// when the player leads.
        /// </summary>
        public void FollowTeamLeader(Void_Bool callback = null, bool withBox = true)
        {
            foreach (ClientSceneTeamMemberInfo memberInfo in m_memberList)
            {
                if (memberInfo.PlayerId == UserManager.Instance.CurPlayer.Uid)
                {
                    memberInfo.FollowStatus = (int)TeamEnum.TEAMM_FOLLOW_STATUS.START;
                    break;
                }
            }
            if (m_followStateChangeCallback != null)
            {
                m_followStateChangeCallback();
            }

            if (FollowBySelf(callback))
            {
                SendFollowLeader();
            }
            else
            {
                // Leader not in view. With MaxHp not positive, trust mode 0 and withBox, the
                // player confirms a distance prompt first, and confirming switches trust mode to
                // Agree before following. A leader with positive MaxHp gets a progress bar of
                // m_loadingTime seconds; otherwise the request goes straight out. The callback
                // gets false on the prompt and direct paths and is not called after the progress
                // bar.
                ClientSceneTeamMemberInfo leaderInfo = GetLeaderInfo();
                if (leaderInfo != null)
                {
                    if (leaderInfo.MaxHp <= 0 && TrustMode == 0 && withBox != false)
                    {
                        BoxManager.intance.CreateTextTipWithTitle(
                            LanguageManager.Instance.GetText("common", "OK"),
                            LanguageManager.Instance.GetText("common", "cancel"),
                            string.Empty,
                            LanguageManager.Instance.GetText("team", "distanceTooFar"),
                            (bool confirm) =>
                            {
                                if (confirm)
                                {
                                    OnTeamAutoStateChange((int)TeamEnum.TRUST_MODE.Agree);
                                    SendFollowLeader();
                                    if (callback != null)
                                    {
                                        callback(false);
                                    }
                                }
                            });
                    }
                    else if (leaderInfo.MaxHp > 0)
                    {
                        PlayProgressThenFollow(m_loadingTime);
                    }
                    else
                    {
                        SendFollowLeader();
                        if (callback != null)
                        {
                            callback(false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stop-follow is subject to the throttle in SendStopFollowLeader, but movement is
        /// cancelled regardless.
        /// </summary>
        public void LeaveTeamLeader()
        {
            SendStopFollowLeader();
            SceneEvent_SceneToLogic_RequestCancleMove evt = new SceneEvent_SceneToLogic_RequestCancleMove();
            SceneEventManager.SendEvent(evt);
        }

        /// <summary>
        /// Records type and time, then acts per type. Task and TeamCopy stamp the task-confirm
        /// time, TeamCopy and UnionCopy remember id as the copy id, and Gather records nothing
        /// extra. An unknown type is logged but still sent. Answers are reset to Wait, with the
        /// leader at Agree, before the message goes out.
        /// </summary>
        public void SendTeamConfirm(TeamConfirmType type, int id)
        {
            CSTeamConfirm msg = new CSTeamConfirm();
            msg.id = id;
            msg.type = (int)type;
            m_lastConfirmType = (int)type;
            m_lastConfirmTime = ServerTimerTool.ServerUtcNow;

            switch (type)
            {
                case TeamConfirmType.Gather:
                    break;
                case TeamConfirmType.Task:
                    m_lastTaskConfirmTime = ServerTimerTool.ServerUtcNow;
                    break;
                case TeamConfirmType.TeamCopy:
                    m_lastTaskConfirmTime = ServerTimerTool.ServerUtcNow;
                    m_lastCopyId = id;
                    break;
                case TeamConfirmType.UnionCopy:
                    m_lastCopyId = id;
                    break;
                default:
                    LogFact.Inst().LogError("SendTeamConfirm type error, type is :" + type);
                    break;
            }
            ResetMemberAnswerStatus(TeamConfirmAnswerType.Wait);
            MainSocketController.Instance.Send(OpDefine.CSTeamConfirm, msg, -1, null, false);
        }

        /// <summary>
        /// Handles each status entry in turn: it stores that player's answer, rechecks whether
        /// every member now shows Agree, and passes the player and answer to the gather-status
        /// callback. The leader is preset to Agree, so one entry can complete the round; for
        /// example, leader Agree, A Agree, B Wait, then B Agree makes isAll true.
        /// </summary>
        public void RecvTeamConfirmStatus(SCTeamConfirmStatus msg)
        {
            foreach (TeamConfirmStatu confirm in msg.teamConfirmStatus)
            {
                bool isAll = true;
                foreach (ClientSceneTeamMemberInfo a in m_memberList)
                {
                    if (a.PlayerId == confirm.playerId)
                    {
                        a.AnswerStatus = confirm.requestStatu;
                    }
                    if (a.AnswerStatus != (int)TeamConfirmAnswerType.Agree)
                    {
                        isAll = false;
                    }
                }

                if (m_recvGatherStatusCallback != null)
                {
                    m_recvGatherStatusCallback(confirm.playerId, confirm.requestStatu);
                }

                // Only a completed Gather round changes the team status: id 1 sets Truck and id 2
                // sets Damage. Other ids and the other confirm types change nothing. An entry for
                // a player not in the list still triggers the check and the callback.
                if (isAll)
                {
                    switch (msg.type)
                    {
                        case (int)TeamConfirmType.Gather:
                            if (msg.id == 1)
                            {
                                CurTeamStatus = TeamStatus.Truck;
                            }
                            else if (msg.id == 2)
                            {
                                CurTeamStatus = TeamStatus.Damage;
                            }
                            break;
                        case (int)TeamConfirmType.Task:
                            break;
                        case (int)TeamConfirmType.TeamCopy:
                            break;
                        case (int)TeamConfirmType.UnionCopy:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Stamps the time and resets answers to Wait before showing the dialog, so status updates
        /// for this round start from a clean slate.
        /// </summary>
        public void RecvTeamConfirmRequest(SCTeamConfirmRequst msg)
        {
            m_lastConfirmTime = ServerTimerTool.ServerUtcNow;
            ResetMemberAnswerStatus(TeamConfirmAnswerType.Wait);
            CreateConfirmBox(msg);
        }

        /// <summary>
        /// Any state other than Agree is sent as a refusal. Agreeing also switches the player to
        /// trust mode Agree, which sends its own message first.
        /// </summary>
        public void AnswerTeamConfirmRequest(int state)
        {
            if (state == (int)TeamConfirmAnswerType.Agree)
            {
                Instance.OnTeamAutoStateChange((int)TeamEnum.TRUST_MODE.Agree);
            }

            CSTeamConfirmRequest msg = new CSTeamConfirmRequest();
            msg.isAgree = state == (int)TeamConfirmAnswerType.Agree;
            MainSocketController.Instance.Send(OpDefine.CSTeamConfirmRequest, msg, -1, null, false);
        }

        /// <summary>
        /// The new-request flag is cleared directly, without the setter. The team state itself is
        /// cleared when OnRecvQuitTeam arrives.
        /// </summary>
        public void QuitTeam(string teamid)
        {
            m_hasNewRequest = false;
            TipRedManager.Instance.DoUpdateTeamState();

            CSQuitSceneTeam msg = new CSQuitSceneTeam();
            msg.teamId = teamid;
            MainSocketController.Instance.Send(OpDefine.CSQuitSceneTeam, msg, -1, null, false);
        }

        /// <summary>
        /// Leaves the team locally: in-team is set false, the list is emptied and the status set to
        /// None. The quit, option and country callbacks then fire, in that order. Invitations and
        /// the request list are left untouched.
        /// </summary>
        public void OnRecvQuitTeam(SCQuitSceneTeam msg)
        {
            m_isInTeam = false;
            m_memberList.Clear();
            CurTeamStatus = TeamStatus.None;

            if (m_quitTeamCallback != null)
            {
                m_quitTeamCallback();
            }
            if (m_playerOptionCallback != null)
            {
                m_playerOptionCallback();
            }
            if (m_countryChangeCallBack != null)
            {
                m_countryChangeCallBack();
            }

            SendDragonTreasureTeamChange();
        }

        public void SendGetTeam()
        {
            CSGetSceneTeam msg = new CSGetSceneTeam();
            MainSocketController.Instance.Send(OpDefine.CSGetSceneTeam, msg, -1, null, false);
        }

        public void SendGetTeamChange()
        {
            CSGetTeamChage msg = new CSGetTeamChage();
            MainSocketController.Instance.Send(OpDefine.CSGetTeamChage, msg, -1, null, false);
        }

        public void SendDragonTreasureTeamChange()
        {
            if (SceneManager.Instance.battleType != DictBattleTypeEnum.DragonTreasure)
                return;

            CSDragonTreasureTeamChange msg = new CSDragonTreasureTeamChange();
            MainSocketController.Instance.Send(OpDefine.CSDragonTreasureTeamChange, msg, -1, null, false);
        }

        /// <summary>
        /// Updates the first member with the given id. An unknown id changes nothing, but the HP
        /// callback still fires.
        /// </summary>
        public void RecvTeamMemberHp(SCSyncTeamMemberHp msg)
        {
            foreach (ClientSceneTeamMemberInfo a in m_memberList)
            {
                if (a.PlayerId == msg.playerId)
                {
                    a.CurrentHp = msg.currentHp;
                    a.MaxHp = msg.maxHp;
                    break;
                }
            }

            if (m_memberHpChangeCallback != null)
            {
                m_memberHpChangeCallback();
            }
        }

        /// <summary>
        /// Stores the target line first. In the same scene it changes line now and marks
        /// follow-after-change, so OnChangeLineRecv resumes following. Scene 600 starts the Dragon
        /// Treasure entry, with the source chosen from the current battle type. For other scenes,
        /// optionType 0 only travels, 1 walks to NPC optionId and then tries FollowBySelf, and 2
        /// travels and marks follow-after-change; the stored line waits for OnMmoSceneBegin.
        /// </summary>
        public void RecvTeamChangeScene(SCTeamChangeScene msg)
        {
            m_targetLineId = msg.lineId;
            if (msg.sceneId == SceneManager.Instance.m_curMmoSceneId)
            {
                SceneManager.Instance.RequestChangeLine(m_targetLineId, false);
                m_targetLineId = -1;

                m_needFollowAfterChangeScene = true;
            }
            else if (msg.sceneId == 600)
            {
                if (SceneManager.Instance.battleType == DictBattleTypeEnum.DragonTreasure)
                {
                    SceneManager.Instance.RequestDragonTreasureBattle(SCCheckEnterDragonTreasureSceneHandler.CheckEnterType.FROM_RECONNECT);
                }
                else if (SceneManager.Instance.battleType == DictBattleTypeEnum.MMO)
                {
                    SceneManager.Instance.RequestDragonTreasureBattle(SCCheckEnterDragonTreasureSceneHandler.CheckEnterType.FROM_MMO);
                }
            }
            else
            {
                switch (msg.optionType)
                {
                    case 0:
                        RouteManager.Inst.GoToScene(msg.sceneId, null);
                        break;
                    case 1:
                        int npcId = msg.optionId;
                        RouteManager.Inst.GoToNPC(npcId, () =>
                        {
                            FollowBySelf();
                        });
                        break;
                    case 2:
                        m_needFollowAfterChangeScene = true;
                        RouteManager.Inst.GoToScene(msg.sceneId, null);
                        break;
                    default:
                        LogFact.Inst().LogError("SCTeamChangeScene.optionType is :" + msg.optionType);
                        break;
                }
            }
        }

        /// <summary>
        /// Sent only inside MMO; in other battle types the level or VIP change is not reported.
        /// </summary>
        public void OnLevelOrVipChange()
        {
            if (SceneManager.Instance.battleType != DictBattleTypeEnum.MMO)
                return;

            CSTeamMemberLevelChange msg = new CSTeamMemberLevelChange();
            msg.newLevel = UserManager.Instance.CurPlayerLevel;
            msg.newVipLevel = UserManager.Instance.CurPlayer.VipLevel;
            MainSocketController.Instance.Send(OpDefine.CSTeamMemberLevelChange, msg, -1, null, false);
        }

        public void OnPurposeOrLevelChange(int purpose, int limitlevel)
        {
            CSTeamPurposeOrLevelChange msg = new CSTeamPurposeOrLevelChange();
            msg.purpose = purpose;
            msg.limitLevel = limitlevel;
            MainSocketController.Instance.Send(OpDefine.CSTeamPurposeOrLevelChange, msg, -1, null, false);
        }

        /// <summary>
        /// The local trust mode is updated right after sending, without waiting for a reply, so
        /// CreateConfirmBox and FollowTeamLeader see the new mode at once.
        /// </summary>
        public void OnTeamAutoStateChange(int auto)
        {
            CSTeamTrustModeChange msg = new CSTeamTrustModeChange();
            msg.trust = auto;
            MainSocketController.Instance.Send(OpDefine.CSTeamTrustModeChange, msg, -1, null, false);
            m_trustMode = auto;
        }

        /// <summary>
        /// Sent only while following, and at most once per 1000 of server time. With a last stop at
        /// 5000, a call at 5600 is dropped (600 &lt; 1000), and one at 6100 goes out and becomes
        /// the new mark. Dropped calls do not move the mark.
        /// </summary>
        public void SendStopFollowLeader()
        {
            if (!IsFollowing) return;
            if (m_lastStopFollowTime > 0 && ServerTimerTool.ServerUtcNow - m_lastStopFollowTime < 1000)
            {
                return;
            }
            m_lastStopFollowTime = ServerTimerTool.ServerUtcNow;

            CSTeamMemberStopFollow msg = new CSTeamMemberStopFollow();
            MainSocketController.Instance.Send(OpDefine.CSTeamMemberStopFollow, msg, -1, null, false);
        }

        /// <summary>
        /// The leader-side counterpart. Unlike the member stop, it is neither throttled nor checked
        /// against follow state.
        /// </summary>
        public void SendLeaderStopMemberFollow()
        {
            CSTeamLeaderStopFollow msg = new CSTeamLeaderStopFollow();
            MainSocketController.Instance.Send(OpDefine.CSTeamLeaderStopFollow, msg, -1, null, false);
        }
            
        public void SendGetRequestList()
        {
            CSTeamGetRequestList msg = new CSTeamGetRequestList();
            MainSocketController.Instance.Send(OpDefine.CSTeamGetRequestList, msg, -1, null, false);
        }

        /// <summary>
        /// The list is replaced, not appended to, and the request-list callback fires even when the
        /// server sends no players.
        /// </summary>
        public void RecvRequestList(SCTeamGetRequestList msg)
        {
            m_requestPlayerList.Clear();
            foreach (PlayerSimpleInfo b in msg.playerInfo)
            {
                PreviewPlayerSimple a = new PreviewPlayerSimple();
                a.InitData(b);
                m_requestPlayerList.Add(a);
            }
            if (m_getRequestListCallback != null)
            {
                m_getRequestListCallback();
            }
        }

        // 清楚入队申请列表
        public void SendClearRequestList()
        {
            CSTeamClearRequestList msg = new CSTeamClearRequestList();
            MainSocketController.Instance.Send(OpDefine.CSTeamClearRequestList, msg, -1, null, false);
            m_requestPlayerList.Clear();
        }

        // 主动发起查询附近玩家
        public void SendInvitePlayerNearby(int type = 0)
        {
            CSTeamInvitePlayerNearby msg = new CSTeamInvitePlayerNearby();
            msg.nearbyType = type;
            MainSocketController.Instance.Send(OpDefine.CSTeamInvitePlayerNearby, msg, -1, null, false);
        }

        /// <summary>
        /// The nearby list is built for each reply and passed only to the callback; it is not kept
        /// on the manager.
        /// </summary>
        public void RecvPlayerNearbyList(SCTeamInvitePlayerNearby msg)
        {
            List<PreviewPlayerSimple> playerSimple = new List<PreviewPlayerSimple>();
            foreach (PlayerSimpleInfo a in msg.playerInfo)
            {
                PreviewPlayerSimple b = new PreviewPlayerSimple();
                b.InitData(a);
                playerSimple.Add(b);
            }

            if (m_getNearPlayerListCallback != null)
            {
                m_getNearPlayerListCallback(playerSimple);
            }
        }
        //=========================
        //     内部功能函数
        //=========================

        private void PlayProgressThenFollow(int seconds)
        {
            // With a positive duration the follow request waits for the progress bar to finish,
            // and quitting the loading bar instead cancels the follow entirely. A duration of zero
            // or less sends the follow request immediately.
            if (seconds > 0)
            {
                // The quit-loading handler is registered only while the bar is showing, and both
                // exit paths unregister it.
                SceneEventManager.Register(SceneEvent.Type.SEvt_Quit_Loading_Bar, OnQuitLoadingEvent);
                BattleUIGeneralProgress progress = BattleUIMgr.Instance.GetBattleUI(BattleUIType.GeneralProgress) as BattleUIGeneralProgress;
                progress.SetProgressTime(seconds);
                progress.m_callBack = OnProgressFinish;     
                progress.Show();
                m_loadingProgress = progress;
            }
            else
            {
                SendFollowLeader();
            }
        }

        private BattleUIGeneralProgress m_loadingProgress = null;
        /// <summary>
        /// Cancel path: clears follow-loading and hides the bar without sending a follow request.
        /// </summary>
        private void OnQuitLoadingEvent(SceneEvent evt)
        {
            m_isFollowLoading = false;
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_Quit_Loading_Bar, OnQuitLoadingEvent);
            if (m_loadingProgress != null)
            {
                m_loadingProgress.Hide();
                m_loadingProgress = null;
            }
        }

        /// <summary>
        /// Finish path: unregisters the cancel handler, hides the bar and only then sends the
        /// follow request.
        /// </summary>
        private void OnProgressFinish(BattleUIBase uibase)
        {
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_Quit_Loading_Bar, OnQuitLoadingEvent);
            if (m_loadingProgress != null)
            {
                m_loadingProgress.Hide();
                m_loadingProgress = null;
            }
            SendFollowLeader();
        }

        /// <summary>
        /// Unlike OnRecvQuitTeam, it fires the team-info callback rather than the quit callbacks.
        /// The list is already empty, so the answer reset only fires the gather-order callback.
        /// That reset and the status reset happen only when the player was in a team.
        /// </summary>
        public void ClearTeamInfo()
        {
            if (m_memberList != null)
            {
                m_memberList.Clear();
            }

            if (m_isInTeam)
            {
                ResetMemberAnswerStatus(TeamConfirmAnswerType.None);
                m_isInTeam = false;
                CurTeamStatus = TeamStatus.None;            
            }
            if (m_teamInfoChangeCallback != null)
            {
                m_teamInfoChangeCallback();
            }
        }

        /// <summary>
        /// Clearing through the setter also refreshes the red dot.
        /// </summary>
        public void ClearInviteList()
        {
            m_inviteTeamList.Clear();
            HasNewInvite = false;
        }

        private void OnQuitFollowEvent(SceneEvent evt)
        {
            Instance.LeaveTeamLeader();
        }

        /// <summary>
        /// On entering an MMO scene, a pending line that differs from the current one is requested
        /// first and cleared, and following then resumes from OnChangeLineRecv. With no pending
        /// line, or with that line already current, following resumes here.
        /// </summary>
        public void OnMmoSceneBegin()
        {
            if (m_targetLineId != -1 && m_targetLineId != ServerLineManager.Instance.CurLine)
            {
                SceneManager.Instance.RequestChangeLine(m_targetLineId, false);
                m_targetLineId = -1;
            }
            else
            {
                FollowLeaderAfterGatherOrder();
            }
        }

        /// <summary>
        /// Order matters: the interrupt check reads m_needFollowAfterChangeScene before
        /// FollowLeaderAfterGatherOrder clears it. An ordered change therefore keeps following,
        /// while any other line change stops it.
        /// </summary>
        public void OnChangeLineRecv()
        {
            FollowInterruptByChangeLine();
            FollowLeaderAfterGatherOrder();
        }

        /// <summary>
        /// Members who change line on their own stop following; the leader never sends this.
        /// </summary>
        private void FollowInterruptByChangeLine()
        {
            if (!m_needFollowAfterChangeScene && IsInTeam && !IsMyselfLeader())
            {
                SendStopFollowLeader();
            }
        }

        /// <summary>
        /// Tries to walk to the leader in view and falls back to a follow request. The flag is
        /// cleared either way, so this fires once per ordered change.
        /// </summary>
        private void FollowLeaderAfterGatherOrder()
        {
            if (m_needFollowAfterChangeScene && IsInTeam)
            {
                if (FollowBySelf())
                {
                }
                else
                {
                    SendFollowLeader();
                }
                m_needFollowAfterChangeScene = false;
            }
        }

        /// <summary>
        /// Called with withBox false, so no distance prompt appears. The type is reset first, so a
        /// second call does nothing until a new Gather confirm arrives.
        /// </summary>
        public void OnFollowLeaderInSameSceneAndLine()
        {
            if (IsInTeam && !IsMyselfLeader() && m_lastConfirmType == (int)TeamConfirmType.Gather)
            {
                m_lastConfirmType = -1;
                FollowTeamLeader(null, false);
            }
        }

        /// <summary>
        /// Leaders never send. Each request stamps the follow time and starts follow-loading. When
        /// the leader's MaxHp is zero or more, the poll timer is restarted so FollowFinishCallback
        /// checks again after 1000.
        /// </summary>
        private void SendFollowLeader()
        {
            if (IsMyselfLeader())
            {
                return;
            }
            CSSceneTeamMmberFollow msg = new CSSceneTeamMmberFollow();
            msg.teamId = TeamId;
            MainSocketController.Instance.Send(OpDefine.CSSceneTeamMmberFollow, msg, -1, null, false);
            m_isFollowLoading = true;
            m_lastFollowTime = ServerTimerTool.ServerUtcNow;

            ClientSceneTeamMemberInfo leaderInfo = GetLeaderInfo();
            if (leaderInfo != null && leaderInfo.MaxHp >= 0)
            {
                // 副队长跟随进入场景后会马上进入跟随状态。
                // 现在要先等莱恩空中脚本播放完，再开始跟随
                // 怎么知道他播放完呢，先粗暴的一秒一查看。
                TimerFactory.GetInstance().Remove(m_timerId);
                m_timerId = TimerFactory.GetInstance().CreateAndStart(1000, FollowFinishCallback, false);
            }
        }

        /// <summary>
        /// Records the copy, builds battle info with the team captain's heroes, and looks up the
        /// copy's scene. m_teamId is parsed as a long for the request, so it must be a numeric
        /// string. Purposes 6, 7 and 8 take the union-fuben route and all others the team-fuben
        /// route, each setting its own stage scene resource first.
        /// </summary>
        public void IntoTeamBattle(int copyid)
        {
            m_lastCopyId = copyid;
            FubenBattleInfo info = new FubenBattleInfo(m_lastCopyId);
            info.PreHeros = FubenBattleInfo.CloneTeamCaptainHeroSimpleInfo();
            FubenManager.Instance.CurBattleInfo = info;
            int sceneId = DictDataManager.Instance.dictCopy.GetModel(m_lastCopyId).copy_senceID;

            int team_cha_type = Instance.TeamPurpose;

            if (team_cha_type == 6 || team_cha_type == 7 || team_cha_type == 8)//工会怪物战,工会BOSS,日常工会副本
            {
                StageUnionFuben.s_sceneRes = DictDataManager.Instance.dictScene.GetModel(sceneId).sence_res_id;
                SceneManager.Instance.RequestLeaveMmoSceneForTeamFuben(long.Parse(m_teamId), sceneId, DictBattleTypeEnum.UnionFuben);
            }
            else
            {
                StageTeamFuben.s_sceneRes = DictDataManager.Instance.dictScene.GetModel(sceneId).sence_res_id;
                SceneManager.Instance.RequestLeaveMmoSceneForTeamFuben(long.Parse(m_teamId), sceneId, DictBattleTypeEnum.TeamFuben);
            }
        }

        /// <summary>
        /// Sets every member to the given answer; for any type but None the leader is set to Agree.
        /// For example, Wait on [leader, A, B] gives [Agree, Wait, Wait]. The gather-order callback
        /// fires even for an empty list.
        /// </summary>
        public void ResetMemberAnswerStatus(TeamConfirmAnswerType type)
        {
            if (m_memberList == null)
            {
                return;
            }
            foreach (ClientSceneTeamMemberInfo a in m_memberList)
            {
                a.AnswerStatus = (int)type;
                if (a.IsLeader && type != TeamConfirmAnswerType.None)
                {
                    a.AnswerStatus = (int)TeamConfirmAnswerType.Agree;
                }
            }
            if (m_recvGatherOrderCallback != null)
            {
                m_recvGatherOrderCallback();
            }
        }

        /// <summary>
        /// Purpose ids missing from the dictionary give an empty string; any other id gives the
        /// name of the purpose's module.
        /// </summary>
        public string GetPurposeText(int purposeid)
        {
            DictTeamPurpose.Model model = DictDataManager.Instance.dictTeamPurpose.GetModel(purposeid);
            if (model == null) return string.Empty;
            return DictDataManager.Instance.dictModule.GetModel(model.moduleId).name;
        }

        /// <summary>
        /// Returns the first member flagged leader, or null for an empty list or when no member is
        /// flagged. OnTeamInfoChangeRecv places leaders first.
        /// </summary>
        public ClientSceneTeamMemberInfo GetLeaderInfo()
        {
            foreach (ClientSceneTeamMemberInfo a in m_memberList)
            {
                if (a.IsLeader) 
                {
                    return a; 
                }
            }
            return null;
        }

        /// <summary>
        /// False when there is no leader, which includes not being in a team.
        /// </summary>
        public bool IsMyselfLeader()
        {
            ClientSceneTeamMemberInfo tempLeaderInfo = GetLeaderInfo();
            if (tempLeaderInfo != null && tempLeaderInfo.PlayerId == UserManager.Instance.CurPlayer.Uid)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true without moving when there is no leader or the player is the leader.
        /// Otherwise it looks for the leader's actor among the battle view's players. If found, it
        /// routes to the actor's position (except inside team or union fuben), restarts the follow
        /// poll and passes true to the callback. False means the leader is not in view, and the
        /// callback is not called.
        /// </summary>
        public bool FollowBySelf(Void_Bool callback = null)
        {
            ClientSceneTeamMemberInfo leaderInfo = GetLeaderInfo();
            if (leaderInfo == null) return true;
            if (IsMyselfLeader()) return true;

            foreach (ViewActor a in SceneManager.Instance.m_battleView.Players.Values)
            {
                if (a.instHeroData.player.playerID != leaderInfo.PlayerId)
                    continue;

                if (SceneManager.Instance.battleType != DictBattleTypeEnum.TeamFuben &&
                    SceneManager.Instance.battleType != DictBattleTypeEnum.UnionFuben)
                {
                    RouteManager.Inst.GoToTarget(a.position);
                }
                TimerFactory.GetInstance().Remove(m_timerId);
                m_timerId = TimerFactory.GetInstance().CreateAndStart(1000, FollowFinishCallback, false);
                if (callback != null)
                {
                    callback(true);
                }
                return true;
            }
            return false;
        }

        public bool IsInMyTeam(long playerid)
        {
            if (m_memberList == null)
            {
                return false;
            }
            foreach (ClientSceneTeamMemberInfo a in m_memberList)
            {
                if (a.PlayerId == playerid)
                {
                    return true;
                }
            }
            return false;
        }

        public void DoDamageTask()
        {
            TaskManager.Instance().IsInGuide = true;
            TaskManager.Instance().GoToTargetDone();
        }

        /// <summary>
        /// Poll step. While the player is still following, it calls FollowBySelf, which restarts
        /// the timer whenever the leader is in view, so the walk target is refreshed each tick.
        /// Once following stops, the timer is removed.
        /// </summary>
        private void FollowFinishCallback(string str)
        {
            if (IsFollowing)
            {
                FollowBySelf();
            }
            else
            {
                TimerFactory.GetInstance().Remove(m_timerId);
            }
        }

        /// <summary>
        /// With no current UI page it retries after 1000 with the same message, and keeps retrying
        /// until a page exists. Nothing is recorded until then, not even the confirm type.
        /// </summary>
        private void CreateConfirmBox(SCTeamConfirmRequst msg)
        {
            if (UIPageManager.Instance.CurPage == null)
            {
                // 正常情况下不会出现这种话 UIPageManager 的 CurPage 不应该是 0 的
                // 不得已的尝试 不知道到底是哪里出了问题
                TimerFactory.GetInstance().CreateAndStart(1000, (string a) => { this.CreateConfirmBox(msg); }, false);
                return;
            }
            
            switch (msg.type)
            {
                // Gather stores a positive id as the last boss id and anything else as 0. Gather
                // and Task prompts appear only in DisagreeState trust mode, while copy confirms
                // always prompt and record the copy id.
                case (int)TeamConfirmType.Gather:
                    if (msg.id > 0)
                        m_lastBossId = msg.id;
                    else
                        m_lastBossId = 0;
                    if (TrustMode == (int)TeamEnum.TRUST_MODE.DisagreeState)
                        BoxManager.intance.CreateTeamGatherBox(GetLeaderInfo().PlayerName);
                    break;
                    
                case (int)TeamConfirmType.Task:
                    if (TrustMode == (int)TeamEnum.TRUST_MODE.DisagreeState)
                        BoxManager.intance.CreateTeamTaskConfirmBox(msg.id);
                    break;

                case (int)TeamConfirmType.TeamCopy:
                    BoxManager.intance.CreateTeamCopyConfirmBox(msg.id);
                    m_lastCopyId = msg.id;
                    break;
                case (int)TeamConfirmType.UnionCopy:
                    BoxManager.intance.CreateUnionCopyConfirmBox(msg.id);
                    m_lastCopyId = msg.id;
                    break;
            }

            // Recorded for every type, including unknown ones, so OnFollowLeaderInSameSceneAndLine
            // can react to a Gather.
            m_lastConfirmType = msg.type;
            if (m_recvGatherOrderCallback != null)
            {
                m_recvGatherOrderCallback();
            }
        }

        /// <summary>
        /// Only a MaxHp of exactly 0 counts as absent. An empty list returns true.
        /// </summary>
        public bool IsAllMemberTogather()
        {
            foreach (ClientSceneTeamMemberInfo a in m_memberList)
            {
                if (a.MaxHp == 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The leader's own trust mode is ignored. An empty list returns true.
        /// </summary>
        public bool IsAllMemberTrustMode()
        {
            foreach (ClientSceneTeamMemberInfo a in m_memberList)
            {
                if (a.TrustMode == (int)TeamEnum.TRUST_MODE.DisagreeState && !a.IsLeader)
                {
                    return false;
                }
            }
            return true;
        }

        // return min and max level limit
        public List<int> GetLevelLimitList(int type)
        {
            // Returns a flat list with two values for each levelLimit entry. A type of -1 yields
            // [1, max player level], and an unknown purpose yields an empty list.
            List<int> result = new List<int>();
            if (type == -1)
            {
                result.Add(1);
                result.Add(UserManager.Instance.GetPlayerMaxLevel());
                return result;
            }
            DictTeamPurpose.Model model = DictDataManager.Instance.dictTeamPurpose.GetModel(type);
            if (model == null)
            {
                return result;
            }
            foreach (string a in model.levelLimit)
            {
                // An entry without a dash sets only a floor and gets the max player level as its
                // ceiling, so "30" gives [30, max]. A dashed entry gives both bounds, and a floor
                // of "0" is replaced by the TEAM module's needPlayerLevel, so "0-50" gives
                // [needPlayerLevel, 50]. Numbers go through float.Parse and an int cast, so "10.5"
                // becomes 10.
                string[] b = a.Split('-');
                if (b.Length == 1)
                {
                    result.Add((int)float.Parse(b[0]));
                    result.Add(UserManager.Instance.GetPlayerMaxLevel());
                }
                else
                {
                    if (b[0] == "0") result.Add(DictDataManager.Instance.dictModule.GetModel((int)DictModuleEnum.TEAM).needPlayerLevel);
                    else result.Add((int)float.Parse(b[0]));
                    result.Add((int)float.Parse(b[1]));
                }
            }
            return result;
        }

        /// <summary>
        /// Relays the local player's HP change to every registered listener.
        /// </summary>
        public void OnMyHpChange()
        {
            if (m_myHpChangeCallback != null)
            {
                m_myHpChangeCallback();
            }
        }

        // return unionid
        public long GetMyUnionId()
        {
            // Starts from the player's own UnionId and takes the union id from the player's team
            // entry when one exists, so team data wins while the player is in a team.
            long unionid = UserManager.Instance.CurPlayer.UnionId;
            foreach (ClientSceneTeamMemberInfo mmenber in Instance.TeamMemberList)
            {
                if (mmenber.PlayerId == UserManager.Instance.CurPlayer.Uid)
                {
                    unionid = mmenber.UnionId;
                }
            }
            return unionid;
        }


    }
}
