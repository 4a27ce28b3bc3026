/*
 * Runs the client side of a king's call. The caller checks conditions over HTTP, confirms the
 * cost, checks the target scene over the socket and sends the call. A called player gets the
 * summons, answers it and is moved to the named scene and line, then toward the king. A lazily
 * created singleton keeps the cooldown length and the last call time, which CoolDownString and
 * IsCoolDownFinish read, and the target line between a scene change and the line change after it.
 * Caller steps chain through dialog callbacks, and travel steps chain through scene events that
 * each handler unregisters before it acts.
 */
using UnityEngine;
using System;
using System.Text;
using CysaVel.PB;
using CysaVel.UI;

namespace CysaVel
{
    public class KingCallManager
    {
        /// <summary>
        /// Created on first Instance access and cleared by Release; a later access builds a new
        /// manager whose cooldown and last call time start at 0.
        /// </summary>
        private static KingCallManager m_instance;
        /// <summary>
        /// Cooldown length in seconds; both cooldown checks multiply it by 1000 to compare it with
        /// server time. Only the public setter assigns it in this class.
        /// </summary>
        private int m_kingCallCdTime;
        /// <summary>
        /// Server time of the last call; 0 means no call is known, which both cooldown checks treat
        /// as finished. It is set from the server's reply while in cooldown and locally when a call
        /// is sent.
        /// </summary>
        private long m_lastCallTime;
        /// <summary>
        /// Line to switch to once the scene change started by RecvSCAnswerKingCall completes;
        /// OnChangeSceneFinish reads it.
        /// </summary>
        private int m_targetLineid;

        /// <summary>
        /// KingCall管理器实例
        /// </summary>
        public static KingCallManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new KingCallManager();
                    m_instance.Init();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// 释放单例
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
        }

        private void Destory()
        { 
        }

        public int KingCallCdTime
        {
            get {return m_kingCallCdTime;}
            set { m_kingCallCdTime = value; }
        }

        public long LastCallTime
        {
            get { return m_lastCallTime; }
            set { m_lastCallTime = value; }
        }

        /// <summary>
        /// 冷却剩余时间字符串
        /// </summary>
        public string CoolDownString
        {
            get 
            {
                string strCoolString = string.Empty;
                // End of cooldown in the same units as ServerUtcNow. Example: last call 1,000,000
                // and a 60 second cooldown give 1,060,000. At server time 1,030,000 the remaining
                // 30,000 is scaled by 0.001 to 30 seconds, which is formatted with ':' as the
                // separator.
                long endTime = m_lastCallTime + m_kingCallCdTime * 1000;
                // No recorded call or a passed end time leaves the result empty, so an empty
                // string means no cooldown remains.
                if (m_lastCallTime > 0 && endTime > ServerTimerTool.ServerUtcNow)
                {
                    strCoolString = UICommon.DivisionTimeDescFormat((int)((endTime - ServerTimerTool.ServerUtcNow) * 0.001f), ":");
                }
                return strCoolString;
            }
        }

        /// <summary>
        /// 冷却是否完成
        /// </summary>
        public bool IsCoolDownFinish
        {
            get
            {
                // Same end-time test as CoolDownString, so the two agree on when a cooldown is
                // active.
                long endTime = m_lastCallTime + m_kingCallCdTime * 1000;
                if (m_lastCallTime > 0 && endTime > ServerTimerTool.ServerUtcNow)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// 发送检查召唤王条件请求
        /// </summary>
        /// <param name="callback"></param>
        /// <param name="customData"></param>
        public void SendCheckKingCallSituation(LogicDelegate callback, object customData)
        {
            // The callback and its data travel with the HTTP request and come back on the received
            // packet, where RecvKingCallSituation reads them.
            NetCustom netcustom = new NetCustom();
            netcustom.customDelegate = callback;
            netcustom.customObj = customData;
            CSCheckKingCallSituation csCheck = new CSCheckKingCallSituation();
            NetManager.Instance.SendHttp(OpDefine.CSCheckKingCallSituation, csCheck, new HttpHandler(RecvKingCallSituation), netcustom, true, true);
        }
        /// <summary>
        /// 收到检查召唤王条件回应
        /// </summary>
        /// <param name="receiveData"></param>
        /// <param name="bSuccess"></param>
        private void RecvKingCallSituation(ReceivedPacket receiveData, bool bSuccess)
        {
            // Cast before the success check; on failure nothing further happens and the callback
            // is not invoked.
            NetCustom netcustom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCCheckKingCallSituation scKing = (SCCheckKingCallSituation)receiveData.GetPacketBody(OpDefine.SCCheckKingCallSituation);
                // The server reports the call is still cooling down. Its last call time is stored
                // so CoolDownString and IsCoolDownFinish count from it.
                if (scKing.isInCD)
                {
                    //在冷却中，不能召唤
                    LastCallTime = scKing.lastCallTime;
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("KingsCall", "cooldowntip"));
                }
                else
                {
                    // No calls left, zero or negative, only shows a tip; the callback is not
                    // invoked on this path either.
                    if (scKing.leftCall <= 0)
                    {
                        BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("KingsCall", "CallTimeUseUp"));
                    }
                    else
                    {
                        // Each cost item is appended as count then name with no separator, so
                        // costs of 100 of item A and 5 of item B read "100A5B".
                        StringBuilder cost = new StringBuilder();
                        foreach (SelectedItem item in scKing.cost)
                        {
                            Reward reward = new Reward(item.classId, item.objId, item.number);
                            string itemName = UICommon.GetItemName(reward);
                            cost.Append(reward.Num.ToString());
                            cost.Append(itemName);
                        }

                        string country = string.Empty;
                        // The chosen text names the other country: a Jin player gets the Qi text
                        // and a Qi player the Jin text. Any other country logs an error and leaves
                        // the name empty, and the dialog still opens.
                        if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Jin)
                        {
                            country = LanguageManager.Instance.GetText("rank", "countryQi");
                        }
                        else if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Qi)
                        {
                            country = LanguageManager.Instance.GetText("rank", "countryJin");//获取国家类型 王在齐 就给晋国 王在晋 就给齐国
                        }
                        else
                        {
                            LogFact.Inst().LogError("King call ,King's country error .");
                        }

                        string strYes = LanguageManager.Instance.GetText("common", "OK");
                        string strNo = LanguageManager.Instance.GetText("common", "cancel");
                        string strContent = string.Format(LanguageManager.Instance.GetText("KingsCall", "CallCostTip"), country, cost.ToString());
                        // Confirming starts the scene check over the socket; cancelling sends
                        // nothing, so no call is made.
                        YesAndNoBox msgBox = BoxManager.intance.CreatYesAndNoBox(strYes, strNo, strContent, delegate(bool confirm)
                        {
                            if (confirm)
                            {
                                SendCheckKingsScene();
                            }
                        });
                        msgBox.m_ContentLb.spacingY = 6;
                        // The callback fires with code 0 right after the dialog opens, not after
                        // the player answers it. This is the only path that invokes it.
                        if (netcustom.customDelegate != null)
                        {
                            ((LogicDelegate)netcustom.customDelegate)(0, null, netcustom.customObj);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 发送检查召唤王场景请求
        /// </summary>
        public void SendCheckKingsScene()
        {
            CSCheckKingsScene checkScene = new CSCheckKingsScene();
            // The server's answer comes back through RecvCheckKingsScene.
            MainSocketController.Instance.Send(OpDefine.CSCheckKingsScene, checkScene);
        }

        /// <summary>
        /// 收到检查召唤王场景应答
        /// </summary>
        /// <param name="msg"></param>
        public void RecvCheckKingsScene(SCCheckKingsScene msg)
        {
            // Result values other than the three handled here fall through with no action.
            switch (msg.result)
            {
                // Too few players in the scene is only a warning: the dialog shows the server's
                // limit, and confirming still sends the call.
                case SCCheckKingsScene.KingCallResult.PLAYER_TOO_LESS:
                    //玩家数量小于限制
                    string strYes = LanguageManager.Instance.GetText("common", "OK");
                    string strNo = LanguageManager.Instance.GetText("common", "cancel");
                    string strContent = string.Format(LanguageManager.Instance.GetText("KingsCall", "PlayerTooLessTip"), msg.playerTooLessLimit);
                    BoxManager.intance.CreatYesAndNoBox(strYes, strNo, strContent, delegate(bool confirm)
                    {
                        if (confirm)
                        {
                            SendKingCall();
                        }
                    });
                    break;
                case SCCheckKingsScene.KingCallResult.SCENE_FULL:
                    //场景满员 
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("KingsCall", "SceneFullTip"));
                    break;
                case SCCheckKingsScene.KingCallResult.SUCCESS:
                    // A passed check sends the call at once, with no further dialog.
                    SendKingCall();
                    break;
            }
        }

        /// <summary>
        /// 召唤王 前往战场
        /// </summary>
        public void SendKingCall()
        {
            CSSendKingCall sendCall = new CSSendKingCall();
            MainSocketController.Instance.Send(OpDefine.CSSendKingCall, sendCall);

            // The cooldown starts from the local server-time estimate at send time, not from a
            // server reply. IsCoolDownFinish turns false immediately whenever the cooldown length
            // is positive.
            LastCallTime = ServerTimerTool.ServerUtcNow;
        }

        /// <summary>
        /// 收到召唤通知 
        /// </summary>
        /// <param name="msg"></param>
        public void OnRecvKingsCall(SCRecvKingCall msg)
        {
            // Rewards are joined as count then item name, with no separator.
            StringBuilder reward = new StringBuilder();
            foreach (SelectedItem item in msg.reward)
            {
                Reward itemReward = new Reward(item.classId, item.objId, item.number);
                reward.Append(item.number.ToString());
                reward.Append(UICommon.GetItemName(itemReward));
            }

            // The location text joins the scene's name, the line number and a localized line
            // suffix with nothing between them.
            string strContent = string.Format("{0}{1}{2}",
                                              DictDataManager.Instance.dictScene.GetModel(msg.sceneId).scene_name, msg.lineId,
                                              LanguageManager.Instance.GetText("CommonLangue", "line3"));

            string strNo = LanguageManager.Instance.GetText("team", "refused");
            string strYes = LanguageManager.Instance.GetText("team", "agree");
            string strMsg = string.Format(LanguageManager.Instance.GetText("KingsCall", "PlayerRecvCallContent"), strContent, reward.ToString()); 

            // The refuse label goes in the slot where this class's other dialogs put OK, so a true
            // result here means the player refused.
            BoxManager.intance.CreatYesAndNoBox(strNo, strYes, strMsg, delegate(bool refuse)
            {
                if (refuse)
                {
                    SendAnswerKingCall(KingsCalls.Refuse);
                }
                else
                {
                    // A player in a team must leave it first. The acceptance is sent only after
                    // the quit succeeds, and cancelling this second dialog sends no answer at all.
                    if (TeamManager.Instance.IsInTeam)
                    {
                        //队伍中的人被召唤 ，提示是否脱离队伍
                        BoxManager.intance.CreatYesAndNoBox(LanguageManager.Instance.GetText("common", "OK"), LanguageManager.Instance.GetText("common", "cancel"),
                                                            LanguageManager.Instance.GetText("KingsCall", "quitTeamTip"), delegate(bool confirm)
                                                            {
                                                                if (confirm)
                                                                {
                                                                    // Registered before QuitTeam so the handler is in
                                                                    // place whenever the quit result is handled;
                                                                    // OnQuitTeamSuccess removes it again.
                                                                    TeamManager.Instance.AddRecvQuitTeamCallback(OnQuitTeamSuccess);
                                                                    TeamManager.Instance.QuitTeam(TeamManager.Instance.TeamId);
                                                                }
                                                            });
                    }
                    else
                    {
                        SendAnswerKingCall(KingsCalls.Answer);
                    }

                }
            });
        }

        /// <summary>
        /// Sends the player's choice, a KingsCalls value such as Answer or Refuse.
        /// </summary>
        public void SendAnswerKingCall(int answer)
        {
            CSAnswerKingCall askKingCall = new CSAnswerKingCall();
            askKingCall.answer = answer;
            MainSocketController.Instance.Send(OpDefine.CSAnswerKingCall, askKingCall);
        }

        public void RecvSCAnswerKingCall(SCAnswerKingCall msg)
        {
            // Kept for OnChangeSceneFinish, which needs the line after the scene change has
            // finished.
            m_targetLineid = msg.lineId;
            // Being in the right scene already needs only a line change. Otherwise the scene
            // change comes first and OnChangeSceneFinish requests the line change.
            if (msg.sceneId == SceneManager.Instance.m_curMmoSceneId)
            {
                // Registered before the request so the handler is in place when the line change
                // event is raised.
                SceneEventManager.Register(SceneEvent.Type.SEvet_Recv_EnterScene_ChangeLine, OnChangeLineFinish);
                SceneManager.Instance.RequestChangeLine(msg.lineId, false);
            }
            else
            {
                SceneEventManager.Register(SceneEvent.Type.SEvet_Recv_EnterScene, OnChangeSceneFinish);
                RouteManager.Inst.GoToScene(msg.sceneId);
            }
        }

        /// <summary>
        /// Asks the server to move the player to the king; used when the king is not among the
        /// players in view after arriving.
        /// </summary>
        public void SendFollowTheKing()
        {
            CSFollowTheKing kingcall = new CSFollowTheKing();
            MainSocketController.Instance.Send(OpDefine.CSFollowTheKing, kingcall);
        }
        
        public void OnChangeSceneFinish(SceneEvent evt)
        {
            // Unregistered first so it runs once per registration, even when the event object is
            // not the expected type.
            SceneEventManager.UnRegister(SceneEvent.Type.SEvet_Recv_EnterScene, OnChangeSceneFinish);
            // Only a real enter-scene event moves on to the line change; any other event object
            // ends the chain here.
            if ((evt as SceneEvent_Recv_EnterScene) != null)
            {
                SceneEventManager.Register(SceneEvent.Type.SEvet_Recv_EnterScene_ChangeLine, OnChangeLineFinish);
                // Uses the line stored by RecvSCAnswerKingCall.
                SceneManager.Instance.RequestChangeLine(m_targetLineid, false);
            }
        }

        public void OnChangeLineFinish(SceneEvent evt)
        { 
            // Unregisters itself first, as OnChangeSceneFinish does, so one registration yields
            // one run.
            SceneEventManager.UnRegister(SceneEvent.Type.SEvet_Recv_EnterScene_ChangeLine, OnChangeLineFinish);
            if ((evt as SceneEvent_Recv_EnterScene_ChangeLine) != null)
            { 
                // When the king is found in view, CheckIsNearTheKing routes the player to him.
                // Only otherwise is the server asked to move the player.
                if (!CheckIsNearTheKing())
                {
                    SendFollowTheKing();
                }
            }
        }

        /// <summary>
        /// Searches the battle view for the player's own country's king: office JINWANG for a Jin
        /// player, QIWANG for a Qi player. The first match ends the search and, in MMO battles,
        /// starts routing to that player's position. In other battle types it only reports the
        /// find.
        /// </summary>
        private bool CheckIsNearTheKing()
        { 
            bool isNearKing = false;
            var countryType = UserManager.Instance.CurPlayer.MyCountryInfo.CountryType; 
            foreach (var player in SceneManager.Instance.m_battleView.Players.Values)
            {
                if ((player.instHeroData.player.officeId == (int)DictCountryTitleEnum.JINWANG && countryType == DictCountryEnum.Jin) ||
                    (player.instHeroData.player.officeId == (int)DictCountryTitleEnum.QIWANG && countryType == DictCountryEnum.Qi))
                {
                    isNearKing = true;
                    if (SceneManager.Instance.battleType == DictBattleTypeEnum.MMO)
                    {
                        RouteManager.Inst.GoToTarget(player.position);
                    }
                    break;
                }
            }
            return isNearKing;
        }

        /// <summary>
        /// Runs after a successful quit: removes itself from the team callbacks, then sends the
        /// acceptance that was held back while in a team.
        /// </summary>
        private void OnQuitTeamSuccess()
        {
            TeamManager.Instance.RemoveRecvQuitTeamCallback(OnQuitTeamSuccess);
            SendAnswerKingCall(KingsCalls.Answer);
        }
        
    }
}
