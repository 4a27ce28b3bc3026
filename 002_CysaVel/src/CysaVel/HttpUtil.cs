/*
 * Runs one background thread that takes packets from HTTPManager's send queue, posts each one to
 * the server and reports the outcome through HandleNetResponse. Start and Stop toggle a pause flag
 * that the loop polls every 100 ms, while Reset sets the end flag and aborts the thread. Each
 * packet is retried until a reply arrives or its attempt limit is reached.
 */
using System;
using System.Threading;
using System.Net;
using CysaVel;
using CysaVel.UI;

namespace CysaVel
{
    public class HttpUtil
    {
        private Thread m_thread;
        private HTTPManager m_http;
        /// <summary>
        /// One client is reused for every request, and only the worker thread uses it.
        /// </summary>
        private WebClient webClient = new ShortWebClient();

        private bool m_stop;
        private readonly Object m_stopLock = new Object();
        private bool m_end;
        private readonly Object m_endLock = new Object();

        public HttpUtil(HTTPManager httpManager)
        {
            m_http = httpManager;

            m_thread = new Thread(WebThreadHandle);
            m_thread.Start();
        }

        /// <summary>
        /// False once the worker is paused or ended; HTTPManager checks this to decide whether to
        /// show a wait layer.
        /// </summary>
        public bool IsRunning()
        {
            return (!m_end && !m_stop);
        }

        public void Start()
        {
            lock (m_stopLock)
            {
                m_stop = false;
            }
        }

        public void Stop()
        {
            lock (m_stopLock)
            {
                m_stop = true;
            }
        }

        public void Reset()
        {
            lock (m_endLock)
            {
                m_end = true;
            }

            m_thread.Abort();
            m_thread = null;
        }

        public void WebThreadHandle()
        {
            while (true)
            {
                // The pause is checked first, so a paused loop keeps sleeping and does not reach
                // the end check.
                if (m_stop)
                {
                    Thread.Sleep(100);
                    continue;
                }

                if (m_end)
                {
                    break;
                }

                SendPacket sendPacket = null;
                lock (m_http.m_sendLock)
                {
                    if (m_http.m_sendQueue.Count > 0)
                    {
                        sendPacket = m_http.m_sendQueue.Dequeue();
                    }
                }

                if (sendPacket == null)
                {
                    Thread.Sleep(100);
                    continue;
                }

                // This is the same lock HandleNetResponse holds for its statistics, so send and
                // receive records never interleave.
                lock (HTTPManager.Instance.m_statisticsLock)
                {
                    try
                    {
                        NetStatFact.Instance.RecordHttpSendMsg(sendPacket.nOpCode);
                    }
                    catch (Exception e)
                    {
                        LogFact.Inst().LogError("WebThreadHandle NetStatFact RecordHttpSendMsg Error:" + e.ToString());
                    }
                }
                
                
                // sendCount rises before each try. With sendMaxCount 3 the packet is posted up to
                // three times, and after the third failure 3 >= 3 reports a timeout; a limit of 0
                // or 1 gives one try. Only WebException is caught, and it leaves result null.
                while (true)
                {
                    sendPacket.sendCount++;

                    byte[] result = null;
                    try
                    {
                        NetManager.Instance.sendServerTime = sendPacket.sendTime;
                        byte[] data;
                        PacketBundle.ToMsg(sendPacket.nOpCode, sendPacket.kBody, out data);
                        string method = "POST";
                        Uri uri = new Uri(SelectUrl(sendPacket));
                        result = webClient.UploadData(uri, method, data);
                    }
                    catch (WebException e)
                    {
                        CysaVel.LogFact.Inst().LogMsg("httpUtil:" + e.ToString());
                    }

                    if (result != null)
                    {
                        m_http.HandleNetResponse(sendPacket, true, result);
                        break;
                    }
                    else
                    {
                        if (!sendPacket.isReachMaxCount())
                        {
                            continue;
                        }
                        else
                        {
                            m_http.HandleNetResponse(sendPacket, false, null);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the path that matches the packet's UrlWayType, or an empty string for a null
        /// packet.
        /// </summary>
        private string SelectUrl( SendPacket sendPacket )
        {
            if( sendPacket == null )
            {
                return string.Empty;
            }

            switch (sendPacket.UrlWayType)
            {
                case SendPacket.UrlWay.Domain:
                    return sendPacket.DomianUrl;              
                case SendPacket.UrlWay.Ip:
                    return sendPacket.IpUrl;
                default:
                    return string.Empty;
            }
        }
    }

    /// <summary>
    /// Each request waits at most 30000 ms overall and 20000 ms per read or write, so a stalled
    /// attempt fails and counts toward the retry limit.
    /// </summary>
    public class ShortWebClient : WebClient
    {
        public ShortWebClient()
        {
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            HttpWebRequest request = (HttpWebRequest)base.GetWebRequest(address);

            request.Timeout = 30000;
            request.ReadWriteTimeout = 20000;

            return request;
        }
    }
}
