/*
 * Defines the packets exchanged with the server. A base opcode-and-body pair is extended by a
 * socket packet that stamps its creation time and by an HTTP request packet that tracks retries
 * and which server path to use. A further wrapper holds the packets parsed from a reply.
 */
using System;

namespace CysaVel
{
    public class Packet
    {
        public int nOpCode;
        public object kBody;

        public Packet()
        {
            nOpCode = 0;
            kBody = null;
        }

        public Packet(int code, object buff)
        {
            nOpCode = code;
            kBody = buff;
        }
    }

    public class SocketPacket : Packet
    {
        public int receivedCode;
        public Ipacket.PacketHandler socketHandler;
        public NetCustom userCustomData;
        public long timer = 0L;

        /// <summary>
        /// timer records the server time at which the packet was built.
        /// </summary>
        public SocketPacket(int code, object buff, int redCode, Ipacket.PacketHandler handler, NetCustom customData)
        {
            nOpCode = code;
            receivedCode = redCode;
            kBody = buff;

            socketHandler = handler;
            userCustomData = customData;
            timer = ServerTimerTool.ServerUtcNow;
        }
    }

    public class SendPacket : Packet
    {
        public enum UrlWay
        {
            Domain,
            Ip,
        }

        public object userCustomData = null;
        // 是否处理错误
        public bool isHandleError = true;
        // 是否显示等待界面
        public bool isShowWaitLayer = true;
        // 发包时间
        public long sendTime;
        // 发送次数
        public int sendCount;
        // 最大发送次数
        public int sendMaxCount;
        // 处理方法
        public HttpHandler httpHandler;
        // 域名地址
        private string domianUrl;
        // IP地址
        private string ipUrl;
        // 方式类型
        private UrlWay urlWayType;

        public string DomianUrl
        {
            get
            {
                return domianUrl;
            }
        }

        public string IpUrl
        {
            get
            {
                return ipUrl;
            }
        }

        public UrlWay UrlWayType
        {
            get
            {
                return urlWayType;
            }
        }

        public SendPacket(int code, object buff) : base(code, buff)
        {
            this.sendCount = 0;
            this.sendMaxCount = 0;
        }

        /// <summary>
        /// Stores both paths. The choice between them changes only when isDns is true; otherwise
        /// urlWayType keeps its default, Domain, the enum's first value.
        /// </summary>
        public void SetDomianIp(string domianUrlStr, string ipUrlStr, string domian, bool isDns)
        {
            domianUrl = domianUrlStr;
            ipUrl = ipUrlStr;

            if (isDns)
            {
                CheckUrlType(domian);
            }
        }

        /// <summary>
        /// Resolves the domain with Dns.GetHostEntry, a blocking lookup on the calling thread, and
        /// uses the first address only to test for success. An empty domain, a failed lookup or an
        /// empty address list each select Ip.
        /// </summary>
        private void CheckUrlType(string domian)
        {
            if (string.IsNullOrEmpty(domian))
            {
                urlWayType = UrlWay.Ip;
                return;
            }

            string ip = string.Empty;

            try
            {
                System.Net.IPHostEntry iPHostEntry = System.Net.Dns.GetHostEntry(domian);
                System.Net.IPAddress[] iPs = iPHostEntry.AddressList;
                if (iPs != null && iPs.Length > 0)
                {
                    ip = iPs[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogFact.Inst().LogError("IPHostEntry Error! " + ex.Message);
            }

            if (string.IsNullOrEmpty(ip))
            {
                urlWayType = UrlWay.Ip;
            }
            else
            {
                urlWayType = UrlWay.Domain;
            }
        }

        /// <summary>
        /// True once sendCount reaches sendMaxCount: count 2 of 3 allows another try, count 3 of 3
        /// does not.
        /// </summary>
        public bool isReachMaxCount()
        {
            return sendCount >= sendMaxCount;
        }

        public void ResetSendCount()
        {
            sendCount = 0;
        }
    }

    public class ReceivedPacket
    {
        // 发的包
        public Packet sendPackt = null;
        // 自定传的数据结构
        public object userCustomData = null;
        // 返回的包
        public System.Collections.Generic.Dictionary<int, Packet> m_packetDict = new System.Collections.Generic.Dictionary<int, Packet>();

        /// <summary>
        /// Keeps the given dictionary itself, so it is shared with the ResponseData it came from.
        /// </summary>
        public ReceivedPacket(System.Collections.Generic.Dictionary<int, Packet> packets, Packet send, object tData)
        {
            m_packetDict = packets;
            sendPackt = send;
            userCustomData = tData;
        }

        public bool IsIncludePacket(int opDefine)
        {
            return m_packetDict.ContainsKey(opDefine);
        }

        public Packet GetPacket(int opDefine)
        {
            if (IsIncludePacket(opDefine))
            {
                return m_packetDict[opDefine];
            }

            return null;
        }

        /// <summary>
        /// Returns null when the opcode is absent.
        /// </summary>
        public object GetPacketBody(int opDefine)
        {
            Packet pt = GetPacket(opDefine);

            if(pt == null)
            {
                return null;
            }

            return pt.kBody;
        }
    }
}
