/*
 * Owns the game's main socket link as a single persistent object that is created when first used.
 * Init stores the address and port, creates the channel and routes every incoming message to
 * OnMainSocketHandler. Update pumps the channel each frame and runs a small state machine. In
 * CONNECTING, a working channel resends pending packets and starts the TCP login, while failures
 * retry until AutoConnectCount is exceeded and then hand off to ConnectLost. Send registers a
 * reply timeout and can keep the request in sendPacketDict until the paired reply arrives.
 * Reconnect attempts are throttled by minReconnectInterval, and bWaitConnect lets Update perform a
 * retry that had to be deferred.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using CysaVel.UI;

namespace CysaVel
{
    /// <summary>
    /// 游戏主网络层控制器
    /// </summary>
    public class MainSocketController : MonoBehaviour
    {
        #region Variables
        
        /// <summary>
        /// 心跳时间: 10秒一次
        /// </summary>
        private const int autoBeatTime = 10;
        /// <summary>
        /// 连接失败多少次弹出提示框:3次
        /// </summary>
        public const int AutoConnectCount = 3;
        /// <summary>
        /// 静态实例: 单例模式 
        /// </summary>
        static MainSocketController m_Instance;

        /// <summary>
        /// Socket网络连接和数据交换的链路
        /// </summary>
        SocketController socketController;
        /// <summary>
        /// 网络数据包处理工厂管理器
        /// </summary>
        PB.PacketFactoryManagerInstance packFactoryManager;
        /// <summary>
        /// TCP 登陆
        /// </summary>
        LoginTcpHandler loginTcpHandler;

        /// <summary>
        /// 连接服务器界面
        /// </summary>
        public UI.ConnectingTips connectTips;
        /// <summary>
        /// 是否处于等待接受消息
        /// </summary>
        bool bWaitConnect = false;
        /// <summary>
        /// Socket的ip
        /// </summary>
        string address;
        /// <summary>
        /// Soccket的端口
        /// </summary> 
        int port;

        /// <summary>
        /// 发送包缓存队列数据字典，存储发送的缓存
        /// </summary>
        public Dictionary<int, SocketPacket> sendPacketDict = new Dictionary<int, SocketPacket>();


        /// <summary>
        /// 当前场景状态
        /// </summary>
        MMOState sceneState = MMOState.ENTER;

        /// <summary>
        /// socket连接丢失回调；
        /// </summary>

        public SocketConnectLostHandler socketConnectLost = null;

        /// <summary>
        /// 总共连接次数；
        /// </summary>

        public int connectErrorCount = 0;
        /// <summary>
        /// Value of Time.realtimeSinceStartup when the app went to the background; on resume it is
        /// only compared against 30 seconds to choose which log line to write.
        /// </summary>
        public float pauseTime;
        #endregion

        #region Properties

        /// <summary>
        /// 产生或获得实例 
        /// </summary>
        public static MainSocketController Instance
        {
            get
            {
                // Creating the GameObject runs Awake at once, so the packet factory and login
                // handler exist before the first caller uses the instance; DontDestroyOnLoad keeps
                // it across scene loads.
                if (m_Instance == null)
                {
                    m_Instance = new GameObject("MainSocketController").AddComponent<MainSocketController>();
                    DontDestroyOnLoad(m_Instance.gameObject);
                }
                return m_Instance;
            }
        }

        #endregion

        #region Functions
        /// <summary>
        /// 释放主Socket链路控制器自身
        /// </summary>
        public static void Release()
        {
            // Does nothing when no instance was ever created. The component and m_Instance stay in
            // place, so Instance keeps returning the same object afterwards.
            if (null != m_Instance)
            {
                m_Instance.Destory();
            }
        }

        /// <summary>
        /// 销毁主网络Socket 链路控制器
        /// </summary>
        private void Destory()
        {
            Close();
            // Clearing after Close means no pending request survives to be resent by ReConnectSend
            // on a later connection.
            sendPacketDict.Clear();
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="protoId">消息ID</param>
        /// <param name="msg">消息体</param>
        /// <param name="recieveProtoId">返回消息的ID，-1表示不等待</param>
        public void Send(int protoId, object msg, int recieveProtoId = -1, Ipacket.PacketHandler excuteEnent = null, bool isShowMask = false, bool isReSend = false)
        {
            // Before Init has run there is no channel, so the message is logged and dropped.
            if (socketController == null)
            {
                LogFact.Inst().LogError("socketController is not init ,protoId = " + protoId);
                return;
            }

            // While the channel is not WORKING the message is dropped silently rather than queued.
            if (socketController.State != SocketState.WORKING)
            {
                return;
            }

            // When no handler is found for recieveProtoId, the message is sent with no timeout
            // registration and no resend tracking.
            Ipacket tempPacketHandler = packFactoryManager.GetPacketHandler((PB.OpDefineEnum)recieveProtoId);
            if (tempPacketHandler != null)
            {
                tempPacketHandler.RequestRecieveIimeOutHandler(protoId, msg, excuteEnent, isShowMask);

                // The timeout is already registered at this point. If the same protoId is still
                // pending, the new send is skipped and the earlier queued copy is kept; for
                // example, two resendable sends of one request before any reply put only the first
                // on the wire.
                if (isReSend && !AddSendPacketDict(protoId, msg, recieveProtoId, excuteEnent))
                {
                    return;
                }
            }

            socketController.Send(protoId, msg);
            NetStatFact.Instance.RecordSocketSendMsg(protoId);
        }

        /// <summary>
        /// add the packet need to reConnectSend dictionary
        /// </summary>
        private bool AddSendPacketDict(int protoId, object msg, int recieveProtoId, Ipacket.PacketHandler excuteEnent)
        {
            // Keeps at most one pending entry per request id. The SocketPacket also captures this
            // protoId's custom data from SocketNetCustomDic, which ReConnectSend restores before
            // resending.
            if (!sendPacketDict.ContainsKey(protoId))
            {
                SocketPacket socketPacket = new SocketPacket(protoId, msg, recieveProtoId, excuteEnent,
                    SocketNetCustomDic.Instance.GetData(protoId));
                sendPacketDict.Add(protoId, socketPacket);
                return true;
            }

            return false;
        }

        /// <summary>
        /// remove the packet from dictionary
        /// </summary>
        public void RemoveSendPacketDict(int protoId)
        {
            // Called from OnMainSocketHandler with the request id that is paired with the reply's
            // handler.
            if (sendPacketDict.ContainsKey(protoId))
            {
                sendPacketDict.Remove(protoId);
            }
        }

        /// <summary>
        /// resend the send packets after reConnect
        /// </summary>
        void ReConnectSend()
        {
            if (sendPacketDict != null && sendPacketDict.Count > 0)
            {
                // The waiting packets are copied out and the dictionary is cleared before
                // resending. Send with isShowMask true re-registers the timeout, and because
                // isReSend is true here, each packet is added back into sendPacketDict during the
                // loop.
                List<SocketPacket> socketPacketList = new List<SocketPacket>();
                foreach (SocketPacket socketPacket in sendPacketDict.Values)
                {
                    socketPacketList.Add(socketPacket);
                }
                sendPacketDict.Clear();

                List<SocketPacket> packetList = socketPacketList;
                // packetList refers to the same list as socketPacketList, so sorting by the timer
                // field ascending sets the order in which the loop below resends.
                packetList.Sort((socketPacket1, socketPacket2) =>
                {
                    return socketPacket1.timer.CompareTo(socketPacket2.timer);
                });
                for (int nIndex = 0; nIndex < socketPacketList.Count; nIndex++)
                {
                    // Restores the saved custom data first, because the nested Send reads it back
                    // through AddSendPacketDict when it queues the packet again.
                    SocketNetCustomDic.Instance.AddData(socketPacketList[nIndex].nOpCode, socketPacketList[nIndex].userCustomData);
                    this.Send(socketPacketList[nIndex].nOpCode, socketPacketList[nIndex].kBody, socketPacketList[nIndex].receivedCode, socketPacketList[nIndex].socketHandler, true, true);
                }
            }
        }
        /// <summary>
        /// 关闭
        /// </summary>
        public void Close()
        {
            // CLOSE makes Update ignore the channel until Reconnect or InitSocket sets CONNECTING
            // again; clearing bWaitConnect also cancels any deferred retry.
            this.sceneState = MMOState.CLOSE;
            if (this.socketController != null)
            {
                this.socketController.Close();
            }
            if (this.packFactoryManager != null)
            {
                this.packFactoryManager.Clear();
            }
            bWaitConnect = false;
        }

        /// <summary>
        /// 重载Mono MonoBehaviour的Awake()初始化函数
        /// </summary>
        void Awake()
        {
            // socket链路管理控制器初始化
            lastReconnectTime = -1f;
            bWaitConnect = false;
            // Built in Awake, so reply handlers are registered before Init connects.
            packFactoryManager = new PB.PacketFactoryManagerInstance();
            packFactoryManager.Init();
            loginTcpHandler = new LoginTcpHandler();
            connectTips = new ConnectingTips("Socket");
        }

        /// <summary>
        /// 初始化Socket连接信息
        /// </summary>
        /// <param name="_address">Socket服务IP地址</param> 
        /// <param name="_port">Socket服务端口</param>
        public void Init(string _address, int _port)
        {
            // Resetting the throttle lets the first Reconnect after Init run immediately.
            lastReconnectTime = -1f;
            bWaitConnect = false;
            address = _address;
            port = _port;
            // 主链路
            this.socketController = SocketController.AddSocketChannel("MainSocket");
            InitSocket();
        }

        /// <summary>
        /// 链接服务器
        /// </summary>
        private void InitSocket()
        {
            // 主链路-创建初始化网络参数  10秒心跳
            this.socketController.InitSocket(address, port, autoBeatTime, (int)PB.OpDefineEnum.CSHeartBeat);
            // 赋值统一回调到委托 同一接受处理
            this.socketController.SetDefaultHandler(this.OnMainSocketHandler);
            // CONNECTING makes Update watch the channel until it reports WORKING or fails.
            sceneState = MMOState.CONNECTING;
        }

        /// <summary>
        /// 应答消息处理
        /// </summary>
        private void OnMainSocketHandler(int propId, object msg)
        {
            // Handlers are looked up by the received op id. The paired request leaves the resend
            // queue before the handler runs, so a handler that sends the same request again can
            // queue it afresh.
            Ipacket tempPacketHandler = packFactoryManager.GetPacketHandler((PB.OpDefineEnum)propId);
            if (tempPacketHandler != null)
            {
                RemoveSendPacketDict(tempPacketHandler.SendProtoId);

                tempPacketHandler.RecieveHandler(msg);

            }
            else
            {
                Debug.LogError(((PB.OpDefineEnum)propId) + " not handler");
            }
        }

        /// <summary>
        /// 最近一次重连时间
        /// </summary>
        float lastReconnectTime = -1;
        /// <summary>
        /// 重连时间间隔
        /// </summary>
        float minReconnectInterval = 1f;

        /// <summary>
        /// 重连
        /// </summary>
        public void Reconnect()
        {
            // Close runs first and clears bWaitConnect, so the flag is set again below only when
            // this attempt is deferred.
            bWaitConnect = false;
            Close();
            Debug.Log("<color=orange>socket reconnect</color>");
            // Example: lastReconnectTime 5.0 and Time.time 5.6 give 0.6, which is within 1 second,
            // so the attempt is deferred and the state stays CLOSE; Update retries once Time.time
            // passes 6.0.
            if (lastReconnectTime >= 0 && Time.time - lastReconnectTime <= minReconnectInterval)
            {
                bWaitConnect = true;
                return;
            }
            // No null check here, so Init must have been called before any Reconnect.
            this.socketController.Reconnect();
            sceneState = MMOState.CONNECTING;
            lastReconnectTime = Time.time;
        }


        /// <summary>
        /// 注册网络连接丢失回调；
        /// </summary>

        public void RegisterConnectLostHandler(SocketConnectLostHandler connectLost)
        {
            // Multicast delegate: registering the same handler twice makes ConnectLost invoke it
            // twice.
            socketConnectLost += connectLost;
        }

        /// <summary>
		/// 反注册网络连接丢失回调；
        /// </summary>
        public void UnRegisterConnectLostHandler(SocketConnectLostHandler connectLost)
        {
            socketConnectLost -= connectLost;
        }
        /// <summary>
        /// 网络连接丢失控制
        /// </summary>

        private void ConnectLost()
        {
            // In ERROR, Update no longer retries, so recovery comes only from the registered
            // callbacks or the prompt.
            Close();
            sceneState = MMOState.ERROR;
            Debug.LogError("ConnectLost");
            if (socketConnectLost != null)
            {
                socketConnectLost();
            }
            else
            {
                ShowConnectError();

            }


        }

        /// <summary>
        /// Forwards to the channel and is ignored before Init.
        /// </summary>
        public void HandleErrorMsg(int recviedOpCode)
        {
            if (this.socketController != null)
            {
                socketController.HandleErrorMsg(recviedOpCode);
            }
        }

        /// <summary>
        /// 弹出网络连接问题
        /// </summary>
        public void ShowConnectError()
        {

            //屏蔽wifi提示界面 统一：网络环境差，是否重连
			if (isShowNetTip)
            MonoInstance<TipsMananger>.Instance.CreatYesAndNoBox(LanguageManager.Instance.GetText("net","netReConnect"), LanguageManager.Instance.GetText("net","netReLogin"),
				LanguageManager.Instance.GetText("net","netIsNotStable")+
                LanguageManager.Instance.GetText("net","autoConnectError"),
                LanguageManager.Instance.GetText ("common", "notice"), RequestReConnect, false);
			else {
				//直接重连
				StartCoroutine("FuBenReconnect");
			}

        }
		/// <summary>
		/// Static switch shared by all code. When true, ShowConnectError opens a yes/no dialog
		/// answered through RequestReConnect; when false, it reconnects on its own after 5 seconds.
		/// </summary>
		public static bool isShowNetTip =true;

		/// <summary>
		/// Yes retries the socket; no falls back to a full game relogin.
		/// </summary>
		private void RequestReConnect(bool ok)
        {
            if (ok)
            {
                Reconnect();
            }
            else
            {
                ReloginTools.GameRelogin();
            }

        }

		/// <summary>
		/// Started by name through StartCoroutine("FuBenReconnect"), so renaming it breaks the call
		/// without a compile error; each ShowConnectError call starts another instance.
		/// </summary>
		IEnumerator FuBenReconnect()
		{
			yield return new WaitForSeconds (5f);
			Reconnect ();

		}

        /// <summary>
        /// servertest
        /// </summary>
        void SocketBeginWork()
        {
            // Runs every time the channel reaches WORKING, including after reconnects, so the TCP
            // login repeats on each connection.
            loginTcpHandler.LoginTcp();
        }
        /// <summary>
        /// 应答服务器TCP登陆 任何消息包应答统一处理函数
        /// </summary>
        /// <param name="ipacket">应答包</param>
        internal void RecieveLoginTcp(object ipacket)
        {
            loginTcpHandler.OnLoginTcpDone(ipacket);
        }

        
		void Update ()
		{
			if (this.socketController == null) {
				return;
			}



			// Pumping the channel before the switch makes the state read below current for this
			// frame.
			this.socketController.OrderedUpdate ();
			
			
			switch (sceneState) {
			case MMOState.ENTER:
				break;
			case MMOState.CONNECTING:
				// Send checks only the channel state, not sceneState, so pending packets can be
				// resent here, before the state becomes WORKING and before the login request goes
				// out.
				if (this.socketController.State == SocketState.WORKING) {
					Debug.Log ("<color=orange>socket working</color>");
					//reConnect and will resend packet after reConnect
					ReConnectSend();
					sceneState = MMOState.WORKING;
					connectErrorCount = 0;
					SocketBeginWork ();
				} else if (this.socketController.State != SocketState.CONNECTING) {
                    // Only ERROR and CLOSE count as failures. Example with AutoConnectCount 3:
                    // failures 1 to 3 call Reconnect, the fourth gives 4 > 3 and calls
                    // ConnectLost; only a successful connection resets the count.
                    if (this.socketController.State == SocketState.ERROR|| this.socketController.State== SocketState.CLOSE)
                    {
                        connectErrorCount++;
                    }


                    if (connectErrorCount > AutoConnectCount) {
						ConnectLost ();
					} else{
                        Reconnect ();
                    }
				}
				break;
			case MMOState.WORKING:
				// A connection lost while working is retried at once and is not added to
				// connectErrorCount.
				if (this.socketController.State != SocketState.WORKING) {
					Reconnect ();
				}
				break;
			case MMOState.ERROR:
				break;
			case MMOState.CLOSE:
				break;
			default:
				break;

			}


			// Performs a retry that Reconnect deferred because it came within minReconnectInterval
			// of the previous attempt.
			if (this.bWaitConnect && Time.time - lastReconnectTime > minReconnectInterval) {
				this.bWaitConnect = false;
				Reconnect ();
			}
		}
        void OnApplicationPause(bool pauseStatus)
        {

            // Background and foreground notices are sent only in MMO scenes with a working link.
            if (SceneManager.Instance.sceneType != SceneType.MMO)
            {
                return;
            }

            if (sceneState != MMOState.WORKING)
            {
                return;
            }
            if (pauseStatus)
            {
                PB.CSAppEnterBackground csAppEnterBackground = new PB.CSAppEnterBackground();
                this.Send((int)PB.OpDefineEnum.CSAppEnterBackground, csAppEnterBackground);
                pauseTime = Time.realtimeSinceStartup;
                Debug.LogWarning("进入后台");
            }
            else
            {
                // Resetting the throttle on resume lets the next Reconnect run immediately instead
                // of being deferred.
                lastReconnectTime = -1;
                bWaitConnect= false;
                PB.CSAppEnterForeground csAppEnterForeground = new PB.CSAppEnterForeground();
                this.Send((int)PB.OpDefineEnum.CSAppEnterForeground, csAppEnterForeground);
                if (Time.realtimeSinceStartup - pauseTime > 30f)
                {         
                    Debug.LogWarning("30s 重新进入");
                }
                else
                {
                    Debug.LogWarning("进入前台");
                }
            }
        }

        #endregion

        #region MMOState

        /// <summary>
        /// Update acts only in CONNECTING and WORKING; ENTER, ERROR and CLOSE leave the channel
        /// untouched.
        /// </summary>
        public enum MMOState
        {
            /// <summary>
            /// 进入场景
            /// </summary>
            ENTER = 0,
            /// <summary>
            /// 连接服务器
            /// </summary>
            CONNECTING,
            /// <summary>
            /// 发送注册信息
            /// </summary>
            WORKING,
            /// <summary>
            /// 连接服务器错误
            /// </summary>
            ERROR,
            /// <summary>
            /// 关闭链路
            /// </summary>
            CLOSE
        }

        /// <summary>
        /// Parameterless callback that ConnectLost invokes in place of its default prompt.
        /// </summary>
        public delegate void SocketConnectLostHandler();
        #endregion

    }
}
