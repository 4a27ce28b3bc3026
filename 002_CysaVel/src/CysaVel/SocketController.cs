/*
 * Worker threads and the main thread share m_client, m_stream and the received queue under m_lock;
 * the state is a volatile field that both sides write. Each Connect creates a fresh TcpClient and
 * makes it current. A worker whose client is no longer current drops its data and exits quietly,
 * which is how Close and Reconnect retire old threads without joining them. Callers give the
 * address, port and beat through InitSocket, then call OrderedUpdate every frame.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using CysaVel.PB;

namespace CysaVel
{
    /// <summary>
    /// One named TCP link to a game server, in PacketBundle frames. Connecting and reading run on
    /// worker threads; what arrives waits in a queue until OrderedUpdate (each frame, on the main
    /// thread) hands it to the default handler in order, and sends the heartbeat every beat period
    /// while the link works. An error message from the server stands as an empty reply.
    /// </summary>
    public class SocketController
    {
        /// <summary>
        /// Receives the opcode and the decoded object; the object is null for entries queued by
        /// HandleErrorMsg.
        /// </summary>
        public delegate void MessageHandler(int opCode, object msg);

        private static Dictionary<string, SocketController> m_channels = new Dictionary<string, SocketController>();

        /// <summary>
        /// Returns the controller already registered under name, or creates and registers a new
        /// unconnected one. A second call with the same name gets the first instance, and its state
        /// is not reset.
        /// </summary>
        public static SocketController AddSocketChannel(string name)
        {
            SocketController channel;
            if (!m_channels.TryGetValue(name, out channel))
            {
                channel = new SocketController();
                m_channels.Add(name, channel);
            }
            return channel;
        }

        private string m_address;
        private int m_port;
        /// <summary>
        /// Beat period in seconds; 0 or less turns the heartbeat off in OrderedUpdate.
        /// </summary>
        private float m_beatSeconds;
        private int m_beatOpCode;
        /// <summary>
        /// The worker resets this to 0 on connect, so the first beat goes out on the first
        /// OrderedUpdate once realtimeSinceStartup has passed the period.
        /// </summary>
        private float m_lastBeat;
        private MessageHandler m_handler;
        private TcpClient m_client;
        private NetworkStream m_stream;
        /// <summary>
        /// Both the main thread and the workers write this field; volatile lets each side see the
        /// other's writes without taking the lock.
        /// </summary>
        private volatile SocketState m_state = SocketState.NONE;
        /// <summary>
        /// The worker fills this queue and OrderedUpdate drains it; every access in this class is
        /// under m_lock.
        /// </summary>
        private readonly Queue<KeyValuePair<int, object>> m_received = new Queue<KeyValuePair<int, object>>();
        private readonly object m_lock = new object();

        public SocketState State
        {
            get { return m_state; }
        }

        /// <summary>
        /// Close runs first, so any earlier link is retired before the new settings apply; the int
        /// beat period is stored as a float.
        /// </summary>
        public void InitSocket(string address, int port, int beatSeconds, int beatOpCode)
        {
            Close();
            m_address = address;
            m_port = port;
            m_beatSeconds = beatSeconds;
            m_beatOpCode = beatOpCode;
            Connect();
        }

        public void SetDefaultHandler(MessageHandler handler)
        {
            m_handler = handler;
        }

        /// <summary>
        /// Reuses the address, port and beat from the last InitSocket; messages still queued from
        /// the old link are discarded by Close.
        /// </summary>
        public void Reconnect()
        {
            Close();
            Connect();
        }

        /// <summary>
        /// Takes the client out under the lock and closes it outside the lock. Clearing m_client
        /// tells the old worker, at its next check, to stop without logging. The state ends as
        /// CLOSE even when there was no client.
        /// </summary>
        public void Close()
        {
            TcpClient client;
            lock (m_lock)
            {
                client = m_client;
                m_client = null;
                m_stream = null;
                m_received.Clear();
            }
            if (client != null)
            {
                client.Close();
            }
            m_state = SocketState.CLOSE;
        }

        public void Send(int protoId, object msg)
        {
            byte[] data;
            PacketBundle.ToMsg(protoId, msg, out data);
            // Read once into a local, so a Close on another thread between the check and the write
            // cannot turn the stream into null.
            NetworkStream stream = m_stream;
            if (m_state != SocketState.WORKING || stream == null)
            {
                return;
            }
            try
            {
                stream.Write(data, 0, data.Length);
            }
            catch (Exception e)
            {
                LogFact.Inst().LogWarning("SocketController.Send " + protoId + ": " + e.Message);
                // A failed write only sets ERROR; the client stays open until Close or Reconnect.
                m_state = SocketState.ERROR;
            }
        }

        /// <summary>
        /// The reply awaited under opCode will not come: an empty one goes to the handler instead.
        /// </summary>
        public void HandleErrorMsg(int opCode)
        {
            // Queued behind messages already received, so the handler sees it in arrival order.
            lock (m_lock)
            {
                m_received.Enqueue(new KeyValuePair<int, object>(opCode, null));
            }
        }

        /// <summary>
        /// Takes the lock for each item and releases it before the handler runs. A handler may
        /// therefore call Send or HandleErrorMsg, and an entry it queues is handled in the same
        /// call.
        /// </summary>
        public void OrderedUpdate()
        {
            while (true)
            {
                KeyValuePair<int, object> msg;
                lock (m_lock)
                {
                    if (m_received.Count == 0)
                        break;
                    msg = m_received.Dequeue();
                }
                if (m_handler != null)
                {
                    m_handler(msg.Key, msg.Value);
                }
            }
            // Example: with a period of 10, a last beat at 35.2 and now at 45.3, the gap of 10.1
            // is at least 10, so a beat is sent and the clock restarts at 45.3.
            float now = UnityEngine.Time.realtimeSinceStartup;
            if (m_state == SocketState.WORKING && m_beatSeconds > 0 && now - m_lastBeat >= m_beatSeconds)
            {
                m_lastBeat = now;
                Send(m_beatOpCode, PBConvert.toObject(m_beatOpCode, new byte[0]));
            }
        }

        private void Connect()
        {
            // A new TcpClient for each attempt. Publishing it as m_client before the thread starts
            // lets a later Close or Connect replace this attempt even while it is still
            // connecting.
            TcpClient client = new TcpClient();
            lock (m_lock)
            {
                m_client = client;
            }
            m_state = SocketState.CONNECTING;
            // A background thread, so it does not keep the process alive at exit.
            Thread thread = new Thread(() => Run(client));
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Connects, then reads frames until the link fails or another Connect or Close replaces it.
        /// </summary>
        private void Run(TcpClient client)
        {
            try
            {
                client.Connect(m_address, m_port);
                lock (m_lock)
                {
                    // Replaced while connecting: return without touching the state, which now
                    // belongs to the newer client.
                    if (m_client != client)
                        return;
                    m_stream = client.GetStream();
                }
                m_lastBeat = 0;
                m_state = SocketState.WORKING;
                NetworkStream stream = client.GetStream();
                // Each frame is a fixed header with the opcode read at offset 0 and the body
                // length at offset 4, followed by that many body bytes.
                byte[] head = new byte[PacketBundle.HeadSize];
                while (true)
                {
                    ReadAll(stream, head, head.Length);
                    int opCode = PacketBundle.ReadInt(head, 0);
                    int length = PacketBundle.ReadInt(head, 4);
                    // A length of 0 gives an empty body, and ReadAll returns at once; a negative
                    // length throws here and ends the link through the catch.
                    byte[] body = new byte[length];
                    ReadAll(stream, body, length);
                    object msg = PBConvert.toObject(opCode, body);
                    lock (m_lock)
                    {
                        // Checked again before each enqueue, so frames read after a Close or
                        // Reconnect are never handed over.
                        if (m_client != client)
                            return;
                        m_received.Enqueue(new KeyValuePair<int, object>(opCode, msg));
                    }
                }
            }
            catch (Exception e)
            {
                lock (m_lock)
                {
                    // Errors from a replaced client, including those caused by Close closing it,
                    // are dropped without logging.
                    if (m_client != client)
                        return;
                }
                LogFact.Inst().LogWarning("SocketController " + m_address + ":" + m_port + ": " + e.Message);
                m_state = SocketState.ERROR;
            }
        }

        /// <summary>
        /// NetworkStream.Read may return fewer bytes than asked, so this loops until count bytes
        /// are in; a return of 0 means the peer closed and becomes EndOfStreamException. Example: a
        /// count of 8 read as 3 and then 5 ends after two reads.
        /// </summary>
        private static void ReadAll(NetworkStream stream, byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                    throw new System.IO.EndOfStreamException("connection closed");
                read += n;
            }
        }
    }
}
