/*
 * Holds per-session network state (server time, server ID, notice and support links, player ID,
 * session key) in a lazily created singleton, and passes HTTP setup, per-frame ticking and sending
 * on to HTTPManager. Instance builds and initializes the object on first access. Release drops it,
 * so the next access rebuilds it with Init's reset values. InitMainServerNet or InitHttp
 * configures and starts HTTPManager, NetTick drives HTTPManager.Tick each frame, and SendHttp
 * hands messages to it. ResetNet releases only the HTTP manager and leaves this object's fields as
 * they are.
 */
using UnityEngine;

namespace CysaVel
{
    public class NetManager
    {
        /// <summary>
        /// Default number of send attempts, used as SendHttp's sendMaxCount when the caller gives
        /// none.
        /// </summary>
        public const int SEND_TYR_COUNT = 2;

        static NetManager m_Instance;

        //发送数据的服务器时间
        private long m_sendServerTime;

        //当前服务器ID
        private int m_serverID;

        //内购服务器通知链接
        private string m_serverNoticUrl;

        //客服中心链接
        private string m_keFuUrl;

        //玩家ID
        private long m_playerID;

        //玩家session
        private string m_sessionKey;

        public NetManager()
        {
        }

        /// <summary>
        /// 获取管理器单实例
        /// </summary>
        public static NetManager Instance
        {
            get
            {
                // Init runs once per created instance, right after construction, so every field
                // starts from its sentinel value.
                if (m_Instance == null)
                {
                    m_Instance = new NetManager();
                    m_Instance.Init();
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// 释放管理器单实例
        /// </summary>
        public static void Release()
        {
            if (m_Instance != null)
            {
                m_Instance.Destory();
            }

            // Nulled after Destory, so the next Instance access creates a fresh object with -1 IDs
            // and an empty session key.
            m_Instance = null;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            // -1 and the empty string mark values not yet set; serverNoticUrl, keFuUrl and
            // facebookUrl stay null until assigned.
            sendServerTime = -1;
            serverID = -1;
            playerID = -1;
            sessionKey = string.Empty;
        }

        private void Destory()
        {

        }

        public void InitMainServerNet()
        {
            string ip     = IPConfig.ServerIp();
            string domain = IPConfig.ServerDoamin();

            Debug.Log(string.Format("InitMainServerNet: {0}; {1}", ip, domain));

            // Passes true for isDns, unlike InitHttp's default of false.
            InitHttp(domain, ip, true);
        }

        /// <summary>
        /// 初始化HTTP连接
        /// </summary>
        public void InitHttp(string domain, string ip, bool isDns = false)
        {
            // The address is set on the HTTPManager instance before Start is called on it.
            HTTPManager.Instance.SetUrl(domain, ip, isDns);
            HTTPManager.Instance.Start();
        }

        public static void ResetNet()
        {
            // Only the HTTP manager is released; server ID, player ID, session key and links on
            // this object keep their values.
            HTTPManager.Release();
        }

        /// <summary>
        /// 消息处理函数,一些耗时的网络操作在这里处理和发送
        /// </summary>
        public void NetTick(float fDelta)
        {
            HttpTick(fDelta);
        }

        void HttpTick(float fDelta)
        {
            // Ticking is skipped whenever HTTPManager.Instance yields null.
            if (HTTPManager.Instance != null)
                HTTPManager.Instance.Tick(fDelta);
        }

        /// <summary>
        /// 发送http请求
        /// </summary>

        public bool SendHttp(int nOpcode, object kMsg, HttpHandler httpHandler, object customData = null, bool isShowWaitLayer = true, bool isHandleError = true, int sendMaxCount = SEND_TYR_COUNT)
        {
            // Returns whatever HTTPManager.Send returns; with no sendMaxCount given it uses
            // SEND_TYR_COUNT, i.e. 2 attempts.
            return HTTPManager.Instance.Send(nOpcode, kMsg, httpHandler, customData, isShowWaitLayer, isHandleError, sendMaxCount);
        }

        /// <summary>
        /// 发送数据的服务器时间
        /// </summary>
        public long sendServerTime
        {
            get
            {
                return m_sendServerTime;
            }
            set
            {
                m_sendServerTime = value;
            }
        }

        /// <summary>
        /// 服务器id
        /// </summary>
        public int serverID
        {
            set
            {
                m_serverID = value;
            }
            get
            {
                return m_serverID;
            }
        }

        /// <summary>
        /// facebook服务器
        /// </summary>
        public string facebookUrl { set; get; }

        /// <summary>
        /// 服务器通知链接
        /// </summary>
        public string serverNoticUrl
        {
            set
            {
                m_serverNoticUrl = value;
            }
            get
            {
                return m_serverNoticUrl;
            }
        }

        /// <summary>
        /// 客服中心链接
        /// </summary>
        public string keFuUrl
        {
            set
            {
                m_keFuUrl = value;
            }
            get
            {
                return m_keFuUrl;
            }
        }

        /// <summary>
        /// 玩家id
        /// </summary>
        public long playerID
        {
            set
            {
                m_playerID = value;
            }
            get
            {
                return m_playerID;
            }
        }

        /// <summary>
        /// 玩家session
        /// </summary>
        public string sessionKey
        {
            set
            {
                m_sessionKey = value;
            }

            get
            {
                return m_sessionKey;
            }
        }
    }
}
