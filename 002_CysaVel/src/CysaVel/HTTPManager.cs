/*
 * Queues HTTP requests for a background worker and hands the replies back to the caller's update
 * loop. Send wraps each request in a SendPacket and enqueues it under m_sendLock. The HttpUtil
 * worker posts it and calls HandleNetResponse on its own thread, which sorts the reply into a
 * ResponseData and enqueues it under m_receviedLock. Tick takes one reply per call, closes the
 * wait layer, shows any error UI and runs HandleCallBack, which syncs game state from pushed
 * packets before calling the request's handler. When a request with isHandleError fails, the
 * worker is paused until ReSend or Start clears the pause.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CysaVel;
using CysaVel.UI;
using CysaVel.PB;

namespace CysaVel
{
    public class HTTPManager
    {
        /// <summary>
        /// SetUrl sets these three together, and every packet built afterwards copies them.
        /// </summary>
        private string m_domain;
        private string m_ip;
        private bool m_isDns;

        /// <summary>
        /// ResetUrl derives these server paths from m_domain and m_ip; both are null until SetUrl
        /// has run.
        /// </summary>
        private string m_domainUrl;
        private string m_ipUrl;

        private HttpUtil m_httpUtil;

        /// <summary>
        /// m_sendLock guards m_sendQueue, which Send and ReSend fill and the HttpUtil worker thread
        /// drains.
        /// </summary>
        public readonly  System.Object m_sendLock = new System.Object();
        public Queue<SendPacket> m_sendQueue = new Queue<SendPacket>();
        /// <summary>
        /// m_receviedLock guards m_receviedQueue: HandleNetResponse fills it on the worker thread
        /// and Tick drains it.
        /// </summary>
        public readonly object m_receviedLock = new object();
        public Queue<ResponseData> m_receviedQueue = new Queue<ResponseData>();
        /// <summary>
        /// Serializes NetStatFact calls between the worker's send record and HandleNetResponse's
        /// receive record.
        /// </summary>
        public readonly object m_statisticsLock = new object();

        public HTTPManager()
        {

        }

        private static readonly object m_instanceLock = new object();
        private static HTTPManager m_instance = null;

        /// <summary>
        /// Creates the single instance lazily with double-checked locking; Init runs inside the
        /// lock, so the worker thread exists before any caller gets the instance.
        /// </summary>
        public static HTTPManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    lock (m_instanceLock)
                    {
                        if (m_instance == null)
                        {
                            m_instance = new HTTPManager();
                            m_instance.Init();
                        }
                    }
                }

                return m_instance;
            }
        }

        /// <summary>
        /// Ends the worker thread through Destory and drops the instance, so the next Instance
        /// access builds a new manager with a new worker.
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
            // HttpUtil starts its worker thread in its constructor, so queued requests are picked
            // up as soon as the instance exists.
            m_httpUtil = new HttpUtil(this);
        }

        private void Destory()
        {
            if (m_httpUtil != null)
            {
                m_httpUtil.Reset();
            }
        }

        /// <summary>
        /// Must run before the first Send: packets copy m_domainUrl and m_ipUrl when they are
        /// built, so a later call only affects new packets and resends.
        /// </summary>
        public void SetUrl(string domain, string ip, bool isDns)
        {
            m_domain = domain;
            m_ip = ip;
            m_isDns = isDns;

            ResetUrl();
        }

        /// <summary>
        /// Recomputes both server paths from the stored host values; ReSend calls it so a retried
        /// packet gets fresh paths.
        /// </summary>
        public void ResetUrl()
        {
            m_domainUrl = IPConfig.ServerPath(m_domain);
            m_ipUrl = IPConfig.ServerPath(m_ip);
        }

        /// <summary>
        /// Clears the worker's pause flag; the thread itself keeps running between Stop and Start.
        /// </summary>
        public void Start()
        {
            if (m_httpUtil != null)
            {
                m_httpUtil.Start();
            }
        }

        /// <summary>
        /// Sets the pause flag; a send already in its retry loop finishes, then the worker idles in
        /// 100 ms sleeps without taking new packets.
        /// </summary>
        public void Stop()
        {
            if (m_httpUtil != null)
            {
                m_httpUtil.Stop();
            }
        }

        /// <summary>
        /// Ends and discards the worker thread; nothing is sent after this until Release and a
        /// fresh Instance build a new one.
        /// </summary>
        public void Reset()
        {
            if (m_httpUtil != null)
            {
                m_httpUtil.Reset();
            }
        }

        #region http 发送
        /// <summary>
        /// Builds a packet stamped with the current server time and a send count of zero.
        /// sendMaxCount caps the worker's attempts, so a value of 3 allows three posts before a
        /// timeout is reported. Queuing cannot fail, so the result is always true.
        /// </summary>
        public bool Send(int id, object pbData, HttpHandler httpHandler, object tData, bool isShowWaitLayer, bool isHandleError, int sendMaxCount)
        {
            SendPacket packet = new SendPacket(id, pbData);
            packet.userCustomData = tData;
            packet.httpHandler = httpHandler;
            packet.isShowWaitLayer = isShowWaitLayer;
            packet.isHandleError = isHandleError;
            packet.sendTime = ServerTimerTool.ServerUtcNow;
            packet.sendCount = 0;
            packet.sendMaxCount = sendMaxCount;
            packet.SetDomianIp(m_domainUrl, m_ipUrl, m_domain, m_isDns);

            return Send(packet);
        }

        private bool Send(SendPacket sendPacket)
        {
            // While the worker is paused or ended the wait layer is suppressed for this packet, so
            // a queued request does not hold it open while nothing is being sent.
            if (!m_httpUtil.IsRunning())
            {
                sendPacket.isShowWaitLayer = false;
            }

            if (sendPacket.isShowWaitLayer)
            {
                ShowNetWaitLayer();
            }

            lock (m_sendLock)
            {
                m_sendQueue.Enqueue(sendPacket);
            }

            return true;
        }

        /// <summary>
        /// Retries a failed packet: its attempt counter goes back to zero, it takes freshly derived
        /// server paths and a new DNS choice, and it jumps ahead of the requests that queued behind
        /// it. Start then lifts any pause the failure caused.
        /// </summary>
        public void ReSend(SendPacket sendPacket)
        {
            if (sendPacket.isShowWaitLayer)
            {
                ShowNetWaitLayer();
            }

            ResetUrl();

            // AddFontInSendQueue replaces the queue reference, so the swap must happen under
            // m_sendLock, the same lock the worker takes to dequeue.
            lock (m_sendLock)
            {
                sendPacket.ResetSendCount();
                sendPacket.SetDomianIp(m_domainUrl, m_ipUrl, m_domain, m_isDns);
                AddFontInSendQueue(sendPacket);
            }

            Start();
        }

        /// <summary>
        /// Handles at most one reply per call, so a backlog of three replies takes three calls;
        /// fDelta is not read.
        /// </summary>
        public void Tick(float fDelta)
        {
            ResponseData responseData = null;
            lock (m_receviedLock)
            {
                if (m_receviedQueue.Count > 0)
                {
                    responseData = m_receviedQueue.Dequeue();
                }
            }

            if (responseData == null)
            {
                return;
            }

            // For any packet that opened the wait layer, the layer is closed and slow-network
            // timing is recorded before the error switch, whatever kind of reply it is.
            if (responseData.sendPackt.isShowWaitLayer)
            {
                HideNetWaitLayer();
                NetStatFact.Instance.SlowNetWorkMsg(responseData.sendPackt.nOpCode, responseData.sendPackt.sendTime, SlowNetWorkWay.NETWORKTYPE.loading);
            }

            switch (responseData.httpError)
            {
                // A timeout means every attempt failed. No handler is called, and error UI appears
                // only for packets with isHandleError.
                case HTTP_ERROR.ERROR_TIMEOUT:
                    if (responseData.sendPackt.isHandleError)
                    {
                        CysaVel.LogFact.Inst().LogError(LanguageManager.Instance.GetText("net", "netError"));
                        ShowNetDataErrorLayer(UINetDataErrorTip.NETDATAERROR.NetWorkError, responseData);
                    }
                    break;
                case HTTP_ERROR.SUCCESS:
                    switch (responseData.dataError)
                    {
                        case NET_DATA_ERROR.SUCCESS:
                            HandleCallBack(responseData, true);
                            break;
                        // The request's handler still runs, with success false. The ErrorMessage
                        // packet is present because HandleNetResponse sets ERROR_MSG only when it
                        // finds one, and its msgType selects a popup (Attention), an error layer
                        // (DialogRestart) or no UI.
                        case NET_DATA_ERROR.ERROR_MSG:
                            HandleCallBack(responseData, false);
                            Packet errorMsg = responseData.GetPacket(OpDefine.ErrorMessage);
                            ErrorMessage message = (ErrorMessage)errorMsg.kBody;
                            CysaVel.LogFact.Inst().LogWarning("net errorCode:" + message.code + " errorMsg:" + message.msg);

                            DictNetErrorTypeEnum type = GetErrorMsgType(errorMsg);
                            if (type == DictNetErrorTypeEnum.Attention)
                            {
                                BoxManager.intance.CreatPopMsgBox(message.msg);
                            }
                            else if (type == DictNetErrorTypeEnum.DialogRestart)
                            {
                                ShowNetDataErrorLayer(UINetDataErrorTip.NETDATAERROR.DialogError, responseData);
                            }
                            break;
                        // Serious server errors and unreadable replies never reach the request's
                        // handler; only isHandleError packets get logs and error UI.
                        case NET_DATA_ERROR.ERROR_SERIOUS_MSG:
                            if (responseData.sendPackt.isHandleError)
                            {
                                CysaVel.LogFact.Inst().LogError(LanguageManager.Instance.GetText("net", "netDataError"));
                                ShowNetDataErrorLayer(UINetDataErrorTip.NETDATAERROR.DataError, responseData);
                            }
                            break;
                        case NET_DATA_ERROR.ERROR_DATA_FORMAT:
                            if (responseData.sendPackt.isHandleError)
                            {
                                CysaVel.LogFact.Inst().LogError(LanguageManager.Instance.GetText("net", "netDataError"));
                                ShowNetDataErrorLayer(UINetDataErrorTip.NETDATAERROR.FormatError, responseData);
                            }
                            break;
                    }
                    break;
            }
        }

        #endregion

        #region 返回处理

        /// <summary>
        /// Order matters here. The pushed state packets (items, power, ride costume, fight power,
        /// VIP, tasks, help-fight) are applied first so the handler sees updated data. The handler
        /// runs inside try/catch, so its exceptions are logged without skipping later steps, and
        /// the red-tip and scene notices follow.
        /// </summary>
        private void HandleCallBack(ResponseData responseData, bool success)
        {
            ReceivedPacket recviedPacket = new
                ReceivedPacket(responseData.packetDict, responseData.sendPackt, responseData.sendPackt.userCustomData);

            if (recviedPacket.IsIncludePacket(OpDefine.SCItemChangeMessage)) HandleUserItemChange(recviedPacket.GetPacket(OpDefine.SCItemChangeMessage));
            if (recviedPacket.IsIncludePacket(OpDefine.SCPowerChangeMessage)) HandlePlayerPowerChange(recviedPacket.GetPacket(OpDefine.SCPowerChangeMessage));
            if (recviedPacket.IsIncludePacket(OpDefine.SCRideCustumeChangeMessage)) HandleRideCustumeChange(recviedPacket.GetPacket(OpDefine.SCRideCustumeChangeMessage));
            if (recviedPacket.IsIncludePacket(OpDefine.SCHeroFightPowerChangeMessage)) HandleFightPower(recviedPacket.GetPacket(OpDefine.SCHeroFightPowerChangeMessage));
            if (recviedPacket.IsIncludePacket(OpDefine.SCVipChangeMessage)) HandleVipUpdate(recviedPacket.GetPacket(OpDefine.SCVipChangeMessage));
            if (recviedPacket.IsIncludePacket(OpDefine.SCTaskInfoUpdate)) HandleTaskUpdate(recviedPacket.GetPacket(OpDefine.SCTaskInfoUpdate));
            if (recviedPacket.IsIncludePacket(OpDefine.SCHelpFightXiaHunPuInfoChange)) HandleHelfFightUpdate(recviedPacket.GetPacket(OpDefine.SCHelpFightXiaHunPuInfoChange));

            try
            {
                HttpHandler httpHandler = responseData.sendPackt.httpHandler;
                if (httpHandler != null)
                {
                    httpHandler(recviedPacket, success);
                }
            }
            catch (Exception e)
            {
                LogFact.Inst().LogError("Http Handler Exception:" + e.ToString());
            }

            if (recviedPacket.IsIncludePacket(OpDefine.SCActivtyRedTipUpdate)) HandleActivityTipRedUpdate(recviedPacket.GetPacket(OpDefine.SCActivtyRedTipUpdate));
            UpdateTipRed(recviedPacket);

            // A reply carrying CSHttpNoticeSocketMessage only triggers a refresh keyed by the sent
            // opcode; any other reply is forwarded whole to LogicSenceConnectNotice.
            if (recviedPacket.IsIncludePacket(OpDefine.CSHttpNoticeSocketMessage))
            {
                // 刷新场景玩家数据
                LogicSenceConnectNotice.SendRefreshScenePlayerDataMsg(recviedPacket.sendPackt.nOpCode);
            }
            else
            {
                LogicSenceConnectNotice.HandleReceivedPacket(recviedPacket);
            }

        }

        #endregion

        #region 网络连接线程相关
        /// <summary>
        /// Runs on the worker thread. When success is false the worker has used up every attempt,
        /// data is null, and only a timeout is recorded. For handled failures the worker is paused
        /// here, before the reply is queued, so nothing else is sent until ReSend or Start.
        /// </summary>
        public void HandleNetResponse(SendPacket sendPacket, bool success, byte[] data)
        {
            ResponseData responseData = new ResponseData();
            if (!success)
            {
                responseData.httpError = HTTP_ERROR.ERROR_TIMEOUT;
                responseData.sendPackt = sendPacket;

                if (sendPacket.isHandleError)
                {
                    m_httpUtil.Stop();
                }
            }
            else
            {
                responseData.httpError = HTTP_ERROR.SUCCESS;
                responseData.sendPackt = sendPacket;

                Dictionary<int, Packet> packetDict = new Dictionary<int, Packet>();
                int requestStatus = 0;

                try
                {
                    // A non-zero status marks a format error; a parse exception is mapped to
                    // status 2, which becomes dataErrorCode -2 below.
                    requestStatus = PacketBundle.ToObject(data, ref packetDict);
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogError("HandleNetResponse Exception:" + e.ToString());
                    requestStatus = 2;
                }

                if (requestStatus == 0)
                {
                    responseData.packetDict = packetDict;

                    // A reply carrying an ErrorMessage packet is an error reply even if it also
                    // carries other packets; only the Serious type pauses the worker.
                    if (responseData.IsIncludePacket(OpDefine.ErrorMessage))
                    {
                        responseData.dataError = NET_DATA_ERROR.ERROR_MSG;
                        if (IsSeriousNetDataError(responseData.GetPacket(OpDefine.ErrorMessage)))
                        {
                            responseData.dataError = NET_DATA_ERROR.ERROR_SERIOUS_MSG;
                            if (sendPacket.isHandleError)
                            {
                                m_httpUtil.Stop();
                            }
                        }
                    }
                    else
                    {
                        responseData.dataError = NET_DATA_ERROR.SUCCESS;
                    }
                }
                else
                {
                    responseData.dataError = NET_DATA_ERROR.ERROR_DATA_FORMAT;
                    // Stored negated, so status 1 from PacketBundle.ToObject gives -1.
                    responseData.dataErrorCode = -requestStatus;

                    if (sendPacket.isHandleError)
                    {
                        m_httpUtil.Stop();
                    }
                }
            }

           // The reply is queued before statistics are recorded, so a statistics exception, which
           // is caught and logged, cannot lose it.
           lock (m_receviedLock)
           {
               m_receviedQueue.Enqueue(responseData);
           }

           lock (Instance.m_statisticsLock)
           {
               try
               {
                   StatRespone(responseData);
               }
               catch (Exception e)
               {
                   LogFact.Inst().LogError("HandleNetResponse NetStatFact RecordHttpReceiveMsg Error:" + e.ToString());
               }
           }
        }

        /// <summary>
        /// Does nothing while NetStatFact reports that statistics are off. A timeout clears the
        /// HTTP record for its opcode and logs a slow request. A success counts one receive and,
        /// for a plain error reply, the error code; serious and format errors add nothing beyond
        /// the receive count.
        /// </summary>
        private void StatRespone(ResponseData responseData)
        {
            if (!NetStatFact.Instance.IsCanStat())
            {
                return;
            }

            switch (responseData.httpError)
            {
                case HTTP_ERROR.ERROR_TIMEOUT:
                    {
                        NetStatFact.Instance.Clear(NetStatImpl.GrpType.HTTP, responseData.sendPackt.nOpCode);
                        NetStatFact.Instance.SlowNetWorkMsg(responseData.sendPackt.nOpCode, responseData.sendPackt.sendTime, SlowNetWorkWay.NETWORKTYPE.httpOutTime);
                    }
                    break;
                case HTTP_ERROR.SUCCESS:
                    {
                        NetStatFact.Instance.RecordHttpReceiveMsg(responseData.sendPackt.nOpCode);
                        switch (responseData.dataError)
                        {
                            case NET_DATA_ERROR.ERROR_MSG:
                                {
                                    Packet errorMsg = responseData.GetPacket(OpDefine.ErrorMessage);

                                    if (errorMsg != null)
                                    {
                                        ErrorMessage message = (ErrorMessage)errorMsg.kBody;
                                        NetStatFact.Instance.RecordErrorMsg(message.code);
                                    }
                                }
                                break;
                            case NET_DATA_ERROR.ERROR_SERIOUS_MSG:
                                break;
                            case NET_DATA_ERROR.ERROR_DATA_FORMAT:
                                break;
                        }
                    }
                    break;
            }
        }
        #endregion

        #region 错误处理
        /// <summary>
        /// True only when the ErrorMessage's msgType maps to DictNetErrorTypeEnum.Serious.
        /// </summary>
        private bool IsSeriousNetDataError(Packet errorMsg)
        {
            if (GetErrorMsgType(errorMsg) == DictNetErrorTypeEnum.Serious)
            {
                return true;
            }

            return false;
        }

        #endregion

        #region 私有函数
        /// <summary>
        /// Expects an ErrorMessage body; msgType is cast straight to the enum.
        /// </summary>
        private DictNetErrorTypeEnum GetErrorMsgType(Packet errorMsg)
        {
            ErrorMessage message = (ErrorMessage)errorMsg.kBody;

            return (DictNetErrorTypeEnum)message.msgType;
        }

        /// <summary>
        /// Rebuilds the queue with the given packet first and the old entries after it in their
        /// original order. Callers must hold m_sendLock because m_sendQueue is replaced.
        /// </summary>
        private void AddFontInSendQueue(SendPacket sendPacket)
        {
            Queue<SendPacket> newPackets = new Queue<SendPacket>();
            newPackets.Enqueue(sendPacket);

            while (m_sendQueue.Count > 0)
            {
                newPackets.Enqueue(m_sendQueue.Dequeue());
            }

            m_sendQueue = newPackets;
        }

        private void ShowNetWaitLayer()
        {
            MonoInstance<TipsMananger>.Instance.CreatNetConnectingTip();
        }

        private void HideNetWaitLayer()
        {
            MonoInstance<TipsMananger>.Instance.CloseNetConnetingTip();
        }

        private void ShowNetDataErrorLayer(UINetDataErrorTip.NETDATAERROR error, ResponseData data)
        {
            MonoInstance<TipsMananger>.Instance.CreateNetErrorTip(error, data);
        }

        #endregion

        #region 返回处理
        /// <summary>
        /// 装备物品数量发生变化
        /// </summary>
        /// <param name="packet"></param>
        private void HandleUserItemChange(Packet packet)
        {
            // An item change updates both the user's inventory and the talisman data.
            SCItemChangeMessage msg = (SCItemChangeMessage)packet.kBody;
            UserManager.Instance.SyncItemChange(msg.itemChange);

            TalismanManager.Instance.SyncPlayerTalisman(msg.itemChange);
        }

        private void HandlePlayerPowerChange(Packet packet)
        {
            SCPowerChangeMessage msg = (SCPowerChangeMessage)packet.kBody;
            UserManager.Instance.SyncPlayerPower(msg.powerChange);
        }

        /// <summary>
        /// 坐骑皮肤变化
        /// </summary>
        /// <param name="packet"></param>
        private void HandleRideCustumeChange(Packet packet)
        {
            SCRideCustumeChangeMessage msg = (SCRideCustumeChangeMessage)packet.kBody;
            UserManager.Instance.SyncRideCustume(msg.rideCustumeId, msg.custumeInfos);
        }

        private void HandleFightPower(Packet packet)
        {
            SCHeroFightPowerChangeMessage msg = (SCHeroFightPowerChangeMessage)packet.kBody;
            UserManager.Instance.SyncHeroFightPower(msg.heroFightPowerValues);
        }

        private void HandleTaskUpdate(Packet packet)
        {
            SCTaskInfoUpdate msg = (SCTaskInfoUpdate)packet.kBody;
            TaskManager.Instance().OnTaskInfoUpdate(msg);
        }

        /// <summary>
        /// 助战招募的修仙谱变化
        /// </summary>
        /// <param name="packet"></param>
        private void HandleHelfFightUpdate(Packet packet)
        {
            SCHelpFightXiaHunPuInfoChange msg = (SCHelpFightXiaHunPuInfoChange)packet.kBody;
            UserManager.Instance.CurPlayer.UpdateHelpFightXiaHun(msg.helpFightXiaHunPu);
        }

        private void HandleVipUpdate(Packet packet)
        {
            SCVipChangeMessage msg = (SCVipChangeMessage)packet.kBody;
            UserManager.Instance.SyncVipInfo(msg);

            // After the VIP info is synced, a scene event carries the old and new VIP levels to
            // its listeners.
            SceneEvent_GrowTogic_VipChange vipEvent = new SceneEvent_GrowTogic_VipChange();
            vipEvent.newVip = msg.curVipLevel;
            vipEvent.oldVip = msg.preVipLevel;
            SceneEventManager.SendEvent(vipEvent);
        }

        private void HandleActivityTipRedUpdate(Packet packet)
        {
            SCActivtyRedTipUpdate activityTipRedUpdater = (SCActivtyRedTipUpdate)packet.kBody;
            ActivityManager.Instance.UpdateActivityTipRed(activityTipRedUpdater);
            
        }

        /// <summary>
        /// Item change packets also refresh red tips; this runs after the request's handler, unlike
        /// the inventory sync.
        /// </summary>
        private void UpdateTipRed(ReceivedPacket recviedPacket)
        {
            if (recviedPacket.IsIncludePacket(OpDefine.SCItemChangeMessage))
            {
                SCItemChangeMessage tempChange = (SCItemChangeMessage)recviedPacket.GetPacketBody(OpDefine.SCItemChangeMessage);
                TipRedManager.Instance.ItemChangeToUpdate(tempChange);
            }
        }
        #endregion

        #region 网络接收数据结构

        /// <summary>
        /// One reply as Tick sees it. packetDict starts empty and is replaced only when parsing
        /// succeeds, so lookups on a timeout or format error find nothing.
        /// </summary>
        public class ResponseData
        {
            // http错误
            public HTTP_ERROR httpError;
            // 数据包错误
            public NET_DATA_ERROR dataError;
            // 已知数据包错误码
            public int dataErrorCode;
            // 发送包处理（根据发送包判断）
            public SendPacket sendPackt;
            // 收到的数据包
            public Dictionary<int, Packet> packetDict = new Dictionary<int, Packet>();

            public bool IsIncludePacket(int opDefine)
            {
                return packetDict.ContainsKey(opDefine);

            }

            /// <summary>
            /// Returns null when the opcode is absent.
            /// </summary>
            public Packet GetPacket(int opDefine)
            {
                if (IsIncludePacket(opDefine))
                {
                    return packetDict[opDefine];
                }

                return null;
            }            
        }

        #endregion
    }
}
