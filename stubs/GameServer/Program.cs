// Stand-in for the game's server, which is not here: it lets the client's own net code run against this
// machine. HTTP at http://<address>/badperson/api (PacketBundle frames in, PacketBundle frames out) and the
// TCP gateway (the same frames both ways); Replies.cs says what each request gets. It computes no game
// rules and never reports a payment paid. Each exchange is logged in one line.
//   mono GameServer.exe [host:port] [gatewayPort] [resource folder]
// (default 127.0.0.1:8080, 8081 and res/ beside the program: a copy of the client's shipped
// StreamingAssets, so the resource update finds the client's own files, and nothing to update).
// Typing "push <message name>" (an SC message of OpDefine) on its input sends that message, empty, to every
// client connected to the gateway.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CysaVel;

static class Program
{
    static readonly List<NetworkStream> s_gatewayClients = new List<NetworkStream>();
    static string s_resFolder;

    static int Main(string[] args)
    {
        string address = args.Length > 0 ? args[0] : "127.0.0.1:8080";
        int gatewayPort = args.Length > 1 ? int.Parse(args[1]) : 8081;
        s_resFolder = Path.GetFullPath(args.Length > 2 ? args[2] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "res"));
        Replies replies = new Replies(address, gatewayPort);

        HttpListener http = new HttpListener();
        http.Prefixes.Add("http://" + address + "/");
        http.Start();
        string host = address.Split(':')[0];
        TcpListener gateway = new TcpListener(IPAddress.Parse(host), gatewayPort);
        gateway.Start();
        Log("listening: http://" + address + Replies.ApiPath + ", gateway " + host + ":" + gatewayPort + ", resources http://" + address + Replies.ResPath + " from " + s_resFolder);

        new Thread(() => AcceptGateway(gateway, replies)) { IsBackground = true }.Start();
        new Thread(ReadCommands) { IsBackground = true }.Start();
        while (true)
        {
            HttpListenerContext context = http.GetContext();
            try
            {
                Serve(context, replies);
            }
            catch (Exception e)
            {
                Log("HTTP " + context.Request.Url.AbsolutePath + " failed: " + e);
                context.Response.StatusCode = 500;
            }
            context.Response.Close();
        }
    }

    public static void Log(string line)
    {
        Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + line);
    }

    static void Serve(HttpListenerContext context, Replies replies)
    {
        string path = context.Request.Url.AbsolutePath.TrimEnd('/');
        byte[] body;
        using (MemoryStream ms = new MemoryStream())
        {
            context.Request.InputStream.CopyTo(ms);
            body = ms.ToArray();
        }
        byte[] answer;
        string file;
        if (path == Replies.ApiPath)
        {
            answer = replies.AnswerHttp(body);
        }
        else if (path == Replies.ApiPath + "/ssdk/login/check")
        {
            answer = Encoding.UTF8.GetBytes(replies.SdkLoginCheck(context.Request.QueryString, Encoding.UTF8.GetString(body)));
        }
        else if (path == Replies.ApiPath + "/notice")
        {
            answer = Encoding.UTF8.GetBytes("<html><body>Notice of the game server stand-in.</body></html>");
            Log("HTTP notice");
        }
        else if (path.StartsWith(Replies.ResPath, StringComparison.Ordinal)
            && File.Exists(file = Path.GetFullPath(Path.Combine(s_resFolder, path.Substring(Replies.ResPath.Length))))
            && file.StartsWith(s_resFolder + Path.DirectorySeparatorChar, StringComparison.Ordinal))
        {
            answer = File.ReadAllBytes(file);
            Log("HTTP " + path + ": " + answer.Length + " bytes");
        }
        else
        {
            Log("HTTP " + path + ": not served");
            context.Response.StatusCode = 404;
            return;
        }
        context.Response.ContentLength64 = answer.Length;
        if (context.Request.HttpMethod != "HEAD") context.Response.OutputStream.Write(answer, 0, answer.Length);
    }

    static void AcceptGateway(TcpListener gateway, Replies replies)
    {
        while (true)
        {
            TcpClient client = gateway.AcceptTcpClient();
            new Thread(() => ServeGateway(client, replies)) { IsBackground = true }.Start();
        }
    }

    // Reads frames until the client goes; each request's reply frames go back on the same link.
    static void ServeGateway(TcpClient client, Replies replies)
    {
        NetworkStream stream = client.GetStream();
        lock (s_gatewayClients) s_gatewayClients.Add(stream);
        Log("gateway: " + client.Client.RemoteEndPoint + " connected");
        try
        {
            byte[] head = new byte[PacketBundle.HeadSize];
            while (ReadAll(stream, head))
            {
                byte[] frame = new byte[PacketBundle.HeadSize + PacketBundle.ReadInt(head, 4)];
                head.CopyTo(frame, 0);
                if (!ReadAll(stream, frame, PacketBundle.HeadSize)) break;
                byte[] answer = replies.AnswerGateway(frame, stream);
                lock (stream) stream.Write(answer, 0, answer.Length);
            }
        }
        catch (Exception e)
        {
            Log("gateway: " + e.Message);
        }
        lock (s_gatewayClients) s_gatewayClients.Remove(stream);
        client.Close();
        Log("gateway: client gone");
    }

    static bool ReadAll(NetworkStream stream, byte[] buffer, int from = 0)
    {
        for (int read = from; read < buffer.Length;)
        {
            int n = stream.Read(buffer, read, buffer.Length - read);
            if (n <= 0) return false;
            read += n;
        }
        return true;
    }

    static void ReadCommands()
    {
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ');
            if (words.Length != 2 || words[0] != "push") continue;
            byte[] frame = Replies.EmptyFrame(words[1]);
            if (frame == null)
            {
                Log("push: no message " + words[1]);
                continue;
            }
            Push(frame, words[1]);
        }
    }

    // Sends a framed message to every client on the gateway, as the server pushes one.
    public static void Push(byte[] frame, string name)
    {
        lock (s_gatewayClients)
        {
            foreach (NetworkStream stream in s_gatewayClients)
                lock (stream) stream.Write(frame, 0, frame.Length);
            Log("push " + name + " to " + s_gatewayClients.Count + " client(s)");
        }
    }
}
