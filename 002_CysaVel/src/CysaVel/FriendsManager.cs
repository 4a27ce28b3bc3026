/*
 * Wraps the friend-related server requests (friend list, power gifts, applications, search, feuds,
 * black list and online friends) so that most features follow one three-step chain. A public entry
 * method packs the caller's LogicDelegate and optional customData into a NetCustom. A SendHttp
 * method then builds the request and hands it to NetManager.Instance.SendHttp, with the matching
 * Receive method as the reply handler. That handler reads the NetCustom back from userCustomData.
 * On success it casts the reply body, sometimes repacks it into a nested holder class, and calls
 * the delegate with LogicCommon.SUCCESS_CODE; on failure it forwards to
 * LogicCommon.HandleNetError. Across calls the shared instance keeps only the last friend list and
 * a set of black-listed player ids, which the black list handlers keep in step with replies.
 */
using System.Collections.Generic;
using CysaVel.PB;
using UnityEngine;

namespace CysaVel
{
    /// <summary>
    /// Reached through Instance(). The reply handlers are instance methods, so the caches they
    /// update belong to the instance that sent the request.
    /// </summary>
    public class FriendsManager
    {
        /// <summary>
        /// Created by the first Instance() call and set back to null by Release(). The next
        /// Instance() call then builds a new manager with an empty friend cache and no black list
        /// set.
        /// </summary>
        private static FriendsManager m_instance;
        /// <summary>
        /// Holds the friend relations from the latest successful open-friend-page reply and is
        /// replaced as a whole there. The delete, give and receive handlers leave it unchanged, so
        /// it can lag behind the server until the page is requested again.
        /// </summary>
        List<FriendRelationInfo> m_friendsList = new List<FriendRelationInfo>();


        /// <summary>
        /// Because the constructor is public, code can also build a separate manager; that object
        /// keeps its own caches and is not the one Instance() returns.
        /// </summary>
        public FriendsManager()
        {
        }

        /// <summary>
        /// Returns the shared manager, creating it on first use; repeated calls return the same
        /// object until Release runs.
        /// </summary>
        public static FriendsManager Instance()
        {
            if (null == m_instance)
            {
                m_instance = new FriendsManager();
            }

            return m_instance;
        }

        /// <summary>
        /// Calls Destory on the current instance if there is one, then clears the reference. A
        /// second call in a row finds null and only re-assigns null.
        /// </summary>
        public static void Release()
        {
            if (null != m_instance)
            {
                m_instance.Destory();
            }

            m_instance = null;
        }

        void Init()
        {
        }

        /// <summary>
        /// Invoked only by Release. Its body is empty, so releasing discards the caches only by
        /// dropping the instance itself.
        /// </summary>
        void Destory()
        {
        }

        /// <summary>
        /// 我的好友界面请求
        /// </summary>
        public void FirstOpenPage(LogicDelegate callBack, object customData = null)
        {
            // The callback and customData travel with the request inside this NetCustom and come
            // back in the reply's userCustomData. That is how the reply handler knows whom to
            // notify and with what extra data.
            NetCustom customInfo = new NetCustom();
            customInfo.customDelegate = callBack;
            customInfo.customObj = customData;
            SendHttpFirstOpen(customInfo);
        }

        /// <summary>
        /// 好友界面请求
        /// </summary>
        public void SendHttpFirstOpen(NetCustom custom)
        {
            CSOpenFriendPage package = new CSOpenFriendPage();
            // ReceiveHttpFirstOpen is registered as the reply handler, and the NetCustom is passed
            // as user data so it can be recovered there. Every request in this class passes the
            // same two true flags and NET_LOADING_SHOW_ALL.
            NetManager.Instance.SendHttp(OpDefine.CSOpenFriendPage, package, ReceiveHttpFirstOpen, custom, true, true, (int)NetLoadingType.NET_LOADING_SHOW_ALL);
        }

        /// <summary>
        /// 好友界面返回
        /// </summary>
        public void ReceiveHttpFirstOpen(ReceivedPacket receiveData, bool bSuccess)
        {
            // Recovers the NetCustom given to SendHttp. The success branch dereferences it without
            // a null check, so it must be the object packed by the send method.
            NetCustom custom = receiveData.userCustomData as NetCustom;
            if (bSuccess)
            {
                // The body is fetched by the reply opcode and cast directly to its concrete type;
                // a body of another type would throw InvalidCastException.
                SCOpenFriendPage res = (SCOpenFriendPage)receiveData.GetPacketBody(OpDefine.SCOpenFriendPage);
                // The callback gets its own list inside a new holder, filled separately from
                // m_friendsList, so the caller changing that list does not alter the cache.
                FriendsListInfo friendsInfo = new FriendsListInfo();
                friendsInfo.m_friendRelationInfo.AddRange(res.friends);
                friendsInfo.m_friendsMaxNum = res.maxFriendsNum;
                // Clear followed by AddRange refills the same list object instead of assigning a
                // new one, so a reference handed out earlier by GetFriendsList sees the new
                // content. For example, a cache of 5 friends and a reply of 3 leaves exactly those
                // 3.
                m_friendsList.Clear();
                m_friendsList.AddRange(res.friends);
                // A null callback is allowed: the cache is still refreshed but no one is notified,
                // which GetFriendsList relies on.
                if (null != custom.customDelegate)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, friendsInfo, custom.customObj);
                }
            }
            else
            {
                // On failure nothing is decoded and m_friendsList keeps its previous content.
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 赠送体力
        /// </summary>
        public void GiveFriendsPower(List<long> friendsIdList, LogicDelegate callBack, object customData = null)
        {
            // The list of friend ids is passed on as is; all ids go into one request, so the
            // callback fires once for the whole batch.
            NetCustom customInfo = new NetCustom();
            customInfo.customDelegate = callBack;
            customInfo.customObj = customData;
            SendHttpGivePower(friendsIdList, customInfo);
        }

        /// <summary>
        /// 赠送体力请求
        /// </summary>
        public void SendHttpGivePower(List<long> friendsIdList, NetCustom custom)
        {
            // An empty id list still sends a request, with no ids in it.
            CSGivePower package = new CSGivePower();
            package.playerFriendId.AddRange(friendsIdList);
            NetManager.Instance.SendHttp(OpDefine.CSGivePower, package, ReceiveHttpGivePower, custom, true, true, (int)NetLoadingType.NET_LOADING_SHOW_ALL);
        }

        /// <summary>
        /// 赠送体力返回
        /// </summary>
        public void ReceiveHttpGivePower(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = receiveData.userCustomData as NetCustom;
            if (bSuccess)
            {
                // The typed reply goes straight to the callback. No cache changes, so the friend
                // cache from the last page open is not updated by a gift.
                SCGivePower res = (SCGivePower)receiveData.GetPacketBody(OpDefine.SCGivePower);
                if (null != custom.customDelegate)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, res, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 领取体力
        /// </summary>
        public void ReceiveFriendsPower(List<long> friendsIdList, LogicDelegate callBack, object customData = null)
        {
            // Same shape as the give call, but the ids end up in the playerFriendId field of a
            // CSReceivePower request.
            NetCustom customInfo = new NetCustom();
            customInfo.customDelegate = callBack;
            customInfo.customObj = customData;
            SendHttpReceivePower(friendsIdList, customInfo);
        }

        /// <summary>
        /// 领取体力请求
        /// </summary>
        public void SendHttpReceivePower(List<long> friendsIdList, NetCustom custom)
        {
            CSReceivePower package = new CSReceivePower();
            package.playerFriendId.AddRange(friendsIdList);
            NetManager.Instance.SendHttp(OpDefine.CSReceivePower, package, ReceiveHttpReceivePower, custom, true, true, (int)NetLoadingType.NET_LOADING_SHOW_ALL);
        }

        /// <summary>
        /// 领取体力返回
        /// </summary>
        public void ReceiveHttpReceivePower(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = receiveData.userCustomData as NetCustom;
            if (bSuccess)
            {
                // Like the give handler, this leaves all cached state unchanged and passes the
                // typed reply on.
                SCReceivePower res = (SCReceivePower)receiveData.GetPacketBody(OpDefine.SCReceivePower);
                if (null != custom.customDelegate)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, res, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 删除好友
        /// </summary>
        public void DeleteFriend(long friendsId, LogicDelegate callBack, object customData = null)
        {
            // Takes a single id, unlike the give and receive calls, which take lists.
            NetCustom customInfo = new NetCustom();
            customInfo.customDelegate = callBack;
            customInfo.customObj = customData;
            SendHttpDeleteFriend(friendsId, customInfo);
        }

        /// <summary>
        /// 删除好友请求
        /// </summary>
        public void SendHttpDeleteFriend(long friendsId, NetCustom custom)
        {
            CSDeleteFriend package = new CSDeleteFriend();
            package.playerFriendId = friendsId;
            NetManager.Instance.SendHttp(OpDefine.CSDeleteFriend, package, ReceiveHttpDeleteFriend, custom, true, true, (int)NetLoadingType.NET_LOADING_SHOW_ALL);
        }

        /// <summary>
        /// 删除好友返回
        /// </summary>
        public void ReceiveHttpDeleteFriend(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = receiveData.userCustomData as NetCustom;
            if (bSuccess)
            {
                // m_friendsList is not trimmed here; the deleted friend stays in the cache until
                // the friend page is opened again.
                SCDeleteFriend res = (SCDeleteFriend)receiveData.GetPacketBody(OpDefine.SCDeleteFriend);
                if (null != custom.customDelegate)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, res, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 好友申请界面
        /// </summary>
        public void OpenApplyPage(LogicDelegate callBack, object customData = null)
        {
            NetCustom customInfo = new NetCustom();
            customInfo.customDelegate = callBack;
            customInfo.customObj = customData;
            SendHttpApplyOpen(customInfo);
        }

        /// <summary>
        /// 好友申请界面请求
        /// </summary>
        public void SendHttpApplyOpen(NetCustom custom)
        {
            // The request is sent without setting any fields.
            CSOpenApplyPage package = new CSOpenApplyPage();
            NetManager.Instance.SendHttp(OpDefine.CSOpenApplyPage, package, ReceiveHttpApplyOpen, custom, true, true, (int)NetLoadingType.NET_LOADING_SHOW_ALL);
        }

        /// <summary>
        /// 好友申请界面返回
        /// </summary>
        public void ReceiveHttpApplyOpen(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = receiveData.userCustomData as NetCustom;
            if (bSuccess)
            {
                SCOpenApplyPage res = (SCOpenApplyPage)receiveData.GetPacketBody(OpDefine.SCOpenApplyPage);
                FriendsApplyList friendsInfo = new FriendsApplyList();
                // The reply's list is assigned directly, so the holder shares that collection
                // rather than holding a copy as the friend page holder does.
                friendsInfo.m_applyList = res.applys;
                if (null != custom.customDelegate)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, friendsInfo, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 申请好友
        /// </summary>
        public void ApplyFriends(List<FriendApprovalInfo> m_applyList, LogicDelegate callBack, object customData = null)
        {
            NetCustom customInfo = new NetCustom();
            customInfo.customDelegate = callBack;
            customInfo.customObj = customData;
            // The whole batch of approval entries goes into one request, so the callback fires
            // once for all of them.
            SendHttpApplyFriends(m_applyList, customInfo);
        }

        /// <summary>
        /// 申请好友请求
        /// </summary>
        public void SendHttpApplyFriends(List<FriendApprovalInfo> m_applyList, NetCustom custom)
        {
            // Entries are added to friendApprovalInfos in the order the caller gave them.
            CSApplyFriendApproval package = new CSApplyFriendApproval();
            package.friendApprovalInfos.AddRange(m_applyList);
            NetManager.Instance.SendHttp(OpDefine.CSApplyFriendApproval, package, ReceiveHttpApplyFriends, custom, true, true, (int)NetLoadingType.NET_LOADING_SHOW_ALL);
        }

        /// <summary>
        /// 申请好友返回
        /// </summary>
        public void ReceiveHttpApplyFriends(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = receiveData.userCustomData as NetCustom;
            if (bSuccess)
            {
                SCApplyFriendApproval res = (SCApplyFriendApproval)receiveData.GetPacketBody(OpDefine.SCApplyFriendApproval);
                if (null != custom.customDelegate)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, res, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 好友搜索界面
        /// </summary>
        public void OpenSearchPage(LogicDelegate callBack, object customData = null)
        {
            NetCustom customInfo = new NetCustom();
            customInfo.customDelegate = callBack;
            customInfo.customObj = customData;
            SendHttpSearchOpen(customInfo);
        }

        /// <summary>
        /// 好友搜索界面请求
        /// </summary>
        public void SendHttpSearchOpen(NetCustom custom)
        {
            CSOpenSearchFriendPage package = new CSOpenSearchFriendPage();
            // The reply handler builds a FriendsSearchList, the same holder the search button and
            // change-all handlers produce.
            NetManager.Instance.SendHttp(OpDefine.CSOpenSearchFriendPage, package, ReceiveHttpSearchOpen, custom, true, true, (int)NetLoadingType.NET_LOADING_SHOW_ALL);
        }

        /// <summary>
        /// 好友搜索界面返回
        /// </summary>
        public void ReceiveHttpSearchOpen(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = receiveData.userCustomData as NetCustom;
            if (bSuccess)
            {
                SCOpenSearchFriendPage res = (SCOpenSearchFriendPage)receiveData.GetPacketBody(OpDefine.SCOpenSearchFriendPage);
                FriendsSearchList friendsInfo = new FriendsSearchList();
                // The search page and change-all replies fill the holder from recommends, while
                // the search button reply uses player. All three arrive as the same holder type,
                // so one view can render any of them.
                friendsInfo.m_SearchList = res.recommends;
                if (null != custom.customDelegate)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, friendsInfo, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 搜索按钮点击
        /// </summary>
        public void OnSearchBtnClick(string searchKey, LogicDelegate callBack, object customData = null)
        {
            NetCustom customInfo = new NetCustom();
            customInfo.customDelegate = callBack;
            customInfo.customObj = customData;
            SendHttpSearchClick(searchKey, customInfo);
        }

        /// <summary>
        /// 搜索按钮点击请求
        /// </summary>
        public void SendHttpSearchClick(string searchKey, NetCustom custom)
        {
            // The key is sent unaltered, with no trimming or validation at this point.
            CSSearchFriend package = new CSSearchFriend();
            package.searchKey = searchKey;
            NetManager.Instance.SendHttp(OpDefine.CSSearchFriend, package, ReceiveHttpSearchClick, custom, true, true, (int)NetLoadingType.NET_LOADING_SHOW_ALL);
        }

        /// <summary>
        /// 搜索按钮点击返回
        /// </summary>
        public void ReceiveHttpSearchClick(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = receiveData.userCustomData as NetCustom;
            if (bSuccess)
            {
                SCSearchFriend res = (SCSearchFriend)receiveData.GetPacketBody(OpDefine.SCSearchFriend);
                FriendsSearchList friendsInfo = new FriendsSearchList();
                // The holder shares the reply's player list rather than copying it.
                friendsInfo.m_SearchList = res.player;
                if (null != custom.customDelegate)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, friendsInfo, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 发送好友申请
        /// </summary>
        public void OnSendApply(List<FriendApplyInfo> applyList, LogicDelegate callBack, object customData = null)
        {

            NetCustom customInfo = new NetCustom();
            customInfo.customDelegate = callBack;
            customInfo.customObj = customData;
            // All FriendApplyInfo entries go out together in one request's applyPlayers.
            SendHttpApplyClick(applyList, customInfo);
        }

        /// <summary>
        /// 发送好友申请请求
        /// </summary>
        public void SendHttpApplyClick(List<FriendApplyInfo> applyList, NetCustom custom)
        {
            CSSendApply package = new CSSendApply();
            package.applyPlayers.AddRange(applyList);
            NetManager.Instance.SendHttp(OpDefine.CSSendApply, package, ReceiveHttpApplyClick, custom, true, true, (int)NetLoadingType.NET_LOADING_SHOW_ALL);
        }

        /// <summary>
        /// 发送好友申请返回
        /// </summary>
        public void ReceiveHttpApplyClick(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = receiveData.userCustomData as NetCustom;
            if (bSuccess)
            {
                // The typed reply is passed on unchanged; nothing about sent applications is kept
                // locally.
                SCSendApply res = (SCSendApply)receiveData.GetPacketBody(OpDefine.SCSendApply);
                if (null != custom.customDelegate)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, res, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 换一批按钮
        /// </summary>
        public void OnChangeAll(List<long> changeAllList, LogicDelegate callBack, object customData = null)
        {
            NetCustom customInfo = new NetCustom();
            customInfo.customDelegate = callBack;
            customInfo.customObj = customData;
            SendHttpChangeAll(changeAllList, customInfo);
        }

        /// <summary>
        /// 换一批按钮请求
        /// </summary>
        public void SendHttpChangeAll(List<long> changeAllList, NetCustom custom)
        {
            // The ids passed in are sent as beforePlayerIds; the reply's recommends then become
            // the new search list.
            CSChangeOtherPlayers package = new CSChangeOtherPlayers();
            package.beforePlayerIds.AddRange(changeAllList);
            NetManager.Instance.SendHttp(OpDefine.CSChangeOtherPlayers, package, ReceiveHttpChangeAll, custom, true, true, (int)NetLoadingType.NET_LOADING_SHOW_ALL);
        }

        /// <summary>
        /// 换一批按钮返回
        /// </summary>
        public void ReceiveHttpChangeAll(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = receiveData.userCustomData as NetCustom;
            if (bSuccess)
            {
                SCChangeOtherPlayers res = (SCChangeOtherPlayers)receiveData.GetPacketBody(OpDefine.SCChangeOtherPlayers);
                FriendsSearchList friendsInfo = new FriendsSearchList();
                // The holder shares the reply's recommends list itself.
                friendsInfo.m_SearchList = res.recommends;
                if (null != custom.customDelegate)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, friendsInfo, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 仇敌界面
        /// </summary>
        public void OpenEnemyPage(LogicDelegate callBack, object customData = null)
        {
            NetCustom customInfo = new NetCustom();
            customInfo.customDelegate = callBack;
            customInfo.customObj = customData;
            SendHttpEnemyOpen(customInfo);
        }

        /// <summary>
        /// 仇敌界面请求
        /// </summary>
        public void SendHttpEnemyOpen(NetCustom custom)
        {
            CSOpenFeudPage package = new CSOpenFeudPage();
            // The reply handler wraps the feud list and its limit in an EnemyList; feuds are never
            // cached locally.
            NetManager.Instance.SendHttp(OpDefine.CSOpenFeudPage, package, ReceiveHttpEnemyOpen, custom, true, true, (int)NetLoadingType.NET_LOADING_SHOW_ALL);
        }

        /// <summary>
        /// 仇敌界面返回
        /// </summary>
        public void ReceiveHttpEnemyOpen(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = receiveData.userCustomData as NetCustom;
            if (bSuccess)
            {
                SCOpenFeudPage res = (SCOpenFeudPage)receiveData.GetPacketBody(OpDefine.SCOpenFeudPage);
                EnemyList enemyList = new EnemyList();
                // The list and maxSize from the reply are handed over together in one holder.
                enemyList.m_enemyList = res.feuds;
                enemyList.m_maxNum = res.maxSize;
                if (null != custom.customDelegate)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, enemyList, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 删除全部仇敌
        /// </summary>
        public void RemoveAllEnemy(LogicDelegate callBack, object customData = null)
        {
            NetCustom customInfo = new NetCustom();
            customInfo.customDelegate = callBack;
            customInfo.customObj = customData;
            SendHttpRemoveAllEnemy(customInfo);
        }

        /// <summary>
        /// 删除全部仇敌请求
        /// </summary>
        public void SendHttpRemoveAllEnemy(NetCustom custom)
        {
            // The clear request carries no ids and sets no fields.
            CSClearFeuds package = new CSClearFeuds();
            NetManager.Instance.SendHttp(OpDefine.CSClearFeuds, package, ReceiveHttpRemoveAllEnemy, custom, true, true, (int)NetLoadingType.NET_LOADING_SHOW_ALL);
        }

        /// <summary>
        /// 删除全部仇敌返回
        /// </summary>
        public void ReceiveHttpRemoveAllEnemy(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = receiveData.userCustomData as NetCustom;
            if (bSuccess)
            {
                // The typed reply is passed on as is; with no local feud cache, nothing needs
                // clearing here.
                SCClearFeuds res = (SCClearFeuds)receiveData.GetPacketBody(OpDefine.SCClearFeuds);
                if (null != custom.customDelegate)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, res, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 删除一个仇敌
        /// </summary>
        public void RemoveOneEnemy(long enemyId, LogicDelegate callBack, object customData = null)
        {
            NetCustom customInfo = new NetCustom();
            customInfo.customDelegate = callBack;
            customInfo.customObj = customData;
            SendHttpRemoveOneEnemy(enemyId, customInfo);
        }

        /// <summary>
        /// 删除一个仇敌请求
        /// </summary>
        public void SendHttpRemoveOneEnemy(long enemyId, NetCustom custom)
        {
            // The single id goes into feudId, and the reply handler leaves all state unchanged.
            CSDeleteFeud package = new CSDeleteFeud();
            package.feudId = enemyId;
            NetManager.Instance.SendHttp(OpDefine.CSDeleteFeud, package, ReceiveHttpRemoveOneEnemy, custom, true, true, (int)NetLoadingType.NET_LOADING_SHOW_ALL);
        }

        /// <summary>
        /// 删除一个仇敌返回
        /// </summary>
        public void ReceiveHttpRemoveOneEnemy(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = receiveData.userCustomData as NetCustom;
            if (bSuccess)
            {
                SCDeleteFeud res = (SCDeleteFeud)receiveData.GetPacketBody(OpDefine.SCDeleteFeud);
                if (null != custom.customDelegate)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, res, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }


        /// <summary>
        /// Used as a set of black-listed player ids, so every value stored is 1. It stays null
        /// until the first black list page reply arrives. After that, the clear, delete-one and
        /// add-one handlers keep it in step with the server.
        /// </summary>
        Dictionary<long, int> m_blackPlayerIds;

        /// <summary>
        ///这个给外边判定人物列表显示用
        /// </summary>
        public bool IsInBlackList(long id)
        {
            // Answers false for every id while the set is still null, meaning before any black
            // list page reply has been received.
            if ( m_blackPlayerIds != null && m_blackPlayerIds.ContainsKey(id))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// 黑名单列表请求
        /// </summary>
        public void OpenBadListPage(LogicDelegate callBack, object customData = null)
        {
            NetCustom customInfo = new NetCustom();
            customInfo.customDelegate = callBack;
            customInfo.customObj = customData;
            SendHttpBadOpen(customInfo);
        }

        /// <summary>
        /// 黑名单列表界面请求
        /// </summary>
        public void SendHttpBadOpen(NetCustom custom)
        {
            CSOpenBlackListPage package = new CSOpenBlackListPage();
            // ReceiveHttpBadOpen both builds the holder for the view and rebuilds the local id set
            // from the same reply.
            NetManager.Instance.SendHttp(OpDefine.CSOpenBlackListPage, package, ReceiveHttpBadOpen, custom, true, true, (int)NetLoadingType.NET_LOADING_SHOW_ALL);
        }

        /// <summary>
        /// 好友黑名单界面返回
        /// </summary>
        public void ReceiveHttpBadOpen(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = receiveData.userCustomData as NetCustom;
            if (bSuccess)
            {
                SCOpenBlackListPage res = (SCOpenBlackListPage)receiveData.GetPacketBody(OpDefine.SCOpenBlackListPage);
                BadListInfo badList = new BadListInfo();
                // The holder shares the reply's blackLists collection with the loop below that
                // builds the id set.
                badList.m_badList = res.blackLists;
                badList.m_maxNum = res.maxSize;
                // The set is created on the first black list reply only. Until then the add
                // handler skips recording ids.
                if (m_blackPlayerIds == null)
                {
                    m_blackPlayerIds = new Dictionary<long, int>();
                }
                // Cleared before refilling so the set matches exactly this reply; ids from an
                // earlier reply or from AddOne do not linger.
                m_blackPlayerIds.Clear();

                for ( int i = 0;  i < res.blackLists.Count; ++i)
                {
                    // Keys are each entry's playerInfo.playerId, not the black list entry id that
                    // delete requests send. Example: entries for players 5 and 9 give {5:1, 9:1},
                    // so IsInBlackList(9) is true and IsInBlackList(7) is false. Dictionary.Add
                    // throws ArgumentException if the same player appears twice in a reply.
                    m_blackPlayerIds.Add(res.blackLists[i].playerInfo.playerId, 1);
                }
                
                if (null != custom.customDelegate)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, badList, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }

        }

        /// <summary>
        /// 清除黑名单列表
        /// </summary>
        public void CleanBadList(LogicDelegate callBack, object customData = null)
        {
            NetCustom customInfo = new NetCustom();
            customInfo.customDelegate = callBack;
            customInfo.customObj = customData;
            SendHttpCleanBadList(customInfo);
        }

        /// <summary>
        /// 删除黑名单列表界面请求
        /// </summary>
        public void SendHttpCleanBadList(NetCustom custom)
        {
            CSClearBlackLists package = new CSClearBlackLists();
            NetManager.Instance.SendHttp(OpDefine.CSClearBlackLists, package, ReceiveHttpCleanBadList, custom, true, true, (int)NetLoadingType.NET_LOADING_SHOW_ALL);
        }

        /// <summary>
        /// 好友黑名单界面返回
        /// </summary>
        public void ReceiveHttpCleanBadList(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = receiveData.userCustomData as NetCustom;
            if (bSuccess)
            {
                SCClearBlackLists res = (SCClearBlackLists)receiveData.GetPacketBody(OpDefine.SCClearBlackLists);
                // The set is emptied but kept non-null, so later AddOne replies are still
                // recorded. If it was never created, it stays null.
                if (m_blackPlayerIds != null)
                {
                    m_blackPlayerIds.Clear();
                }
                if (null != custom.customDelegate)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, res, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 删除黑名单列表指定的一个
        /// </summary>
        public void DeleteOneBadListPage(long badId, LogicDelegate callBack, object customData = null)
        {
            NetCustom customInfo = new NetCustom();
            customInfo.customDelegate = callBack;
            customInfo.customObj = customData;
            SendHttpDeleteOne(badId, customInfo);
        }

        /// <summary>
        /// 删除黑名单列表界面请求
        /// </summary>
        public void SendHttpDeleteOne(long badId, NetCustom custom)
        {
            // badId goes out as blackListId, while the local set is keyed by player id. The
            // handler therefore takes the player id from customData, not from badId.
            CSDeleteBlackList package = new CSDeleteBlackList();
            package.blackListId = badId;
            NetManager.Instance.SendHttp(OpDefine.CSDeleteBlackList, package, ReceiveHttpDeleteOne, custom, true, true, (int)NetLoadingType.NET_LOADING_SHOW_ALL);
        }

        /// <summary>
        /// 好友黑名单界面返回
        /// </summary>
        public void ReceiveHttpDeleteOne(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = receiveData.userCustomData as NetCustom;
            if (bSuccess)
            {
                SCDeleteBlackList res = (SCDeleteBlackList)receiveData.GetPacketBody(OpDefine.SCDeleteBlackList);
                // DeleteOneBadListPage must be given the player's id as a boxed long in
                // customData. The unboxing runs before the null check on the set: null throws
                // NullReferenceException, and a boxed int or other type throws
                // InvalidCastException.
                long playerId = (long)custom.customObj;
                // An id missing from the set is ignored, so a deletion for a player not recorded
                // locally still reaches the callback.
                if (m_blackPlayerIds != null && m_blackPlayerIds.ContainsKey(playerId) )
                {
                    m_blackPlayerIds.Remove(playerId);
                }
                if (null != custom.customDelegate)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, res, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 加入黑名单列表指定的一个
        /// </summary>
        public void AddOneBadListPage(long badId, LogicDelegate callBack, object customData = null)
        {
            NetCustom customInfo = new NetCustom();
            customInfo.customDelegate = callBack;
            customInfo.customObj = customData;
            SendHttpAddOne(badId, customInfo);
        }

        /// <summary>
        /// 加入黑名单列表界面请求
        /// </summary>
        public void SendHttpAddOne(long badId, NetCustom custom)
        {
            // badId is sent as playerId, but the handler reads the id to record from customData
            // rather than from this argument.
            CSAddBlacklist package = new CSAddBlacklist();
            package.playerId = badId;
            NetManager.Instance.SendHttp(OpDefine.CSAddBlacklist, package, ReceiveHttpAddOne, custom, true, true, (int)NetLoadingType.NET_LOADING_SHOW_ALL);
        }

        /// <summary>
        /// 好友黑名单界面返回
        /// </summary>
        public void ReceiveHttpAddOne(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = receiveData.userCustomData as NetCustom;
            if (bSuccess)
            {
                SCAddBlacklist res = (SCAddBlacklist)receiveData.GetPacketBody(OpDefine.SCAddBlacklist);
                if (m_blackPlayerIds != null)
                {
                    // Runs only once a black list reply has created the set; before that, nothing
                    // is recorded and customData is never read. customData must then be the player
                    // id as a boxed long. It must also not already be in the set, because
                    // Dictionary.Add throws on a duplicate key.
                    long blackID = (long)custom.customObj;
                    m_blackPlayerIds.Add(blackID, 1);
                }

                if (null != custom.customDelegate)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, res, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }
        /// <summary>
        /// 领取体力界面
        /// </summary>
        public void OpenGetPowerPage(LogicDelegate callBack, object customData = null)
        {
            NetCustom customInfo = new NetCustom();
            customInfo.customDelegate = callBack;
            customInfo.customObj = customData;
            SendHttpGetPower(customInfo);
        }

        /// <summary>
        /// 领取体力界面请求
        /// </summary>
        public void SendHttpGetPower(NetCustom custom)
        {
            CSOpenReceivePowerPage package = new CSOpenReceivePowerPage();
            // The reply handler packs the receive list and three counters into a GetPowerInfo.
            NetManager.Instance.SendHttp(OpDefine.CSOpenReceivePowerPage, package, ReceiveHttpGetPower, custom, true, true, (int)NetLoadingType.NET_LOADING_SHOW_ALL);
        }

        /// <summary>
        /// 领取体力界面返回
        /// </summary>
        public void ReceiveHttpGetPower(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = receiveData.userCustomData as NetCustom;
            if (bSuccess)
            {
                SCOpenReceivePowerPage res = (SCOpenReceivePowerPage)receiveData.GetPacketBody(OpDefine.SCOpenReceivePowerPage);
                GetPowerInfo powerList = new GetPowerInfo();
                // The entries are copied into the holder's own list, while the counters come from
                // three separate reply fields. For example, curReceiveTimes 2 and maxReceiveTimes
                // 5 arrive as m_curNum 2 and m_maxNum 5, and friendGivePowerUnit becomes
                // m_onceNum.
                powerList.m_powerList.AddRange(res.friendReceivePowers);
                powerList.m_curNum = res.curReceiveTimes;
                powerList.m_maxNum = res.maxReceiveTimes;
                powerList.m_onceNum = res.friendGivePowerUnit;
                if (null != custom.customDelegate)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, powerList, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// Sends a friend page request with no callback and returns the cache as it stands when the
        /// request is sent (empty on first use). ReceiveHttpFirstOpen later refills that same list
        /// object in place, so anyone holding the returned reference sees the update. Each call
        /// sends a full request with the same loading type as the other calls.
        /// </summary>
        public List<FriendRelationInfo> GetFriendsList()
        {
            FirstOpenPage(null);
            return m_friendsList;
        }
        /// <summary>
        /// 请求在线好友列表
        /// </summary>
        public void GetOnlineFriendList(LogicDelegate callback, bool isQiecuo = false, object customData = null)
        {
            var customInfo = new NetCustom();
            customInfo.customDelegate = callback;
            customInfo.customObj = customData;
            // customData goes into the NetCustom, while isQiecuo travels as a separate argument to
            // the send step.
            SendGetOnlineFriendList(customInfo, isQiecuo);
        }
        /// <summary>
        /// 请求在线好友列表
        /// </summary>
        private void SendGetOnlineFriendList(NetCustom custom, bool isQiecuo = false)
        {
            // Unlike the other send methods this one is private, so it can be reached only through
            // GetOnlineFriendList.
            CSOpenOnlineFriendPage package = new CSOpenOnlineFriendPage();
            package.isForQiecuo = (isQiecuo == true ? 1 : 0);
            // isQiecuo has just been converted to the int field isForQiecuo: true becomes 1, false
            // 0.
            NetManager.Instance.SendHttp(OpDefine.CSOpenOnlineFriendPage, package, ReceiveOnlineFriendList, custom, true, true, (int)NetLoadingType.NET_LOADING_SHOW_ALL);
        }
        /// <summary>
        /// 在线好友列表返回
        /// </summary>
        private void ReceiveOnlineFriendList(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = receiveData.userCustomData as NetCustom;
            if (bSuccess)
            {
                // The typed reply goes to the callback without a holder and without caching.
                SCOpenOnlineFriendPage res = (SCOpenOnlineFriendPage)receiveData.GetPacketBody(OpDefine.SCOpenOnlineFriendPage);

                if (null != custom.customDelegate)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, res, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 好友列表数据
        /// </summary>
        public class FriendsListInfo
        {
            /// <summary>
            /// Set from the reply's maxFriendsNum. The list beside it is filled by AddRange, so it
            /// is separate from the manager's cache.
            /// </summary>
            public int m_friendsMaxNum;
            public List<FriendRelationInfo> m_friendRelationInfo = new List<FriendRelationInfo>();
        }

        /// <summary>
        /// 好友申请信息数据
        /// </summary>
        public class FriendsApplyList
        {
            /// <summary>
            /// Starts as an empty list but is overwritten with the reply's own list by
            /// ReceiveHttpApplyOpen.
            /// </summary>
            public List<LogFriendApply> m_applyList = new List<LogFriendApply>();
        }

        /// <summary>
        /// 好友搜索整个界面数据
        /// </summary>
        public class FriendsSearchList
        {
            /// <summary>
            /// Filled from recommends or player depending on which of the three search-related
            /// replies built the holder; in each case the reply's list is assigned directly.
            /// </summary>
            public List<PlayerSimpleInfo> m_SearchList = new List<PlayerSimpleInfo>();
        }
        /// <summary>
        /// 好友搜索数据
        /// </summary>
        public class SearchList
        {
            public List<PlayerSimpleInfo> m_SearchList = new List<PlayerSimpleInfo>();
        }

        /// <summary>
        /// 仇敌数据
        /// </summary>
        public class EnemyList
        {
            /// <summary>
            /// Limit taken from the feud page reply's maxSize.
            /// </summary>
            public int m_maxNum;
            public List<FeudRelationInfo> m_enemyList = new List<FeudRelationInfo>();
        }

        /// <summary>
        /// 好友黑名单列表
        /// </summary>
        public class BadListInfo
        {
            /// <summary>
            /// Limit taken from the black list reply's maxSize.
            /// </summary>
            public int m_maxNum;
            public List<BlackListInfo> m_badList = new List<BlackListInfo>();
        }


        /// <summary>
        /// 领取体力列表
        /// </summary>
        public class GetPowerInfo
        {
            /// <summary>
            /// Taken from maxReceiveTimes in the receive-power page reply.
            /// </summary>
            public int m_maxNum;
            /// <summary>
            /// Taken from curReceiveTimes in the same reply.
            /// </summary>
            public int m_curNum;
            /// <summary>
            /// Taken from friendGivePowerUnit in the same reply.
            /// </summary>
            public int m_onceNum;
            /// <summary>
            /// Filled by AddRange from friendReceivePowers, so it is a separate list from the
            /// reply's collection.
            /// </summary>
            public List<FriendRelationInfo> m_powerList = new List<FriendRelationInfo>();
        }
    }
}
