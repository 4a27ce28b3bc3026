using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;

// What the test classes share: a copy of the data folder, frames run as the game's own frame runs them, the tips
// showing now, a tap on a page's object, and a gateway for the main socket.
static class Harness
{
    public static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
        foreach (string dir in Directory.GetDirectories(from)) Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
    }

    // Frames run, the net's replies handled on each, until the condition holds or three seconds pass.
    public static void RunUntil(Func<bool> done)
    {
        for (int i = 0; i < 300 && !done(); i++)
        {
            StandInHost.RunFrame(1f / 30f);
            NetManager.Instance.NetTick(1f / 30f);   // as the game's own frame does
            Thread.Sleep(10);
        }
    }

    // The texts of the short messages showing now.
    public static List<string> Tips()
    {
        return new List<PopMsgBox>(UnityEngine.Object.FindObjectsOfType<PopMsgBox>()).ConvertAll(box => box.m_Content.text);
    }

    public static void Tap(UIPage page, string path)
    {
        UICamera.Tap(page.transform.Find(path).gameObject);
    }

    // The gateway on this machine: the main socket connects to it; each request is kept and answered with what
    // answer makes of it (nothing for a null).
    public static TcpListener Gateway(List<object> received, Func<object, object> answer)
    {
        TcpListener gateway = new TcpListener(IPAddress.Loopback, 0);
        gateway.Start();
        Thread thread = new Thread(() =>
        {
            try
            {
                NetworkStream stream = gateway.AcceptTcpClient().GetStream();
                byte[] head = new byte[PacketBundle.HeadSize];
                while (stream.Read(head, 0, head.Length) == head.Length)
                {
                    byte[] frame = new byte[PacketBundle.HeadSize + PacketBundle.ReadInt(head, 4)];
                    head.CopyTo(frame, 0);
                    for (int read = head.Length; read < frame.Length;) read += stream.Read(frame, read, frame.Length - read);
                    Dictionary<int, Packet> packets = new Dictionary<int, Packet>();
                    PacketBundle.ToObject(frame, ref packets);
                    foreach (Packet packet in packets.Values)
                    {
                        lock (received) received.Add(packet.kBody);
                        object reply = answer(packet.kBody);
                        if (reply == null) continue;
                        byte[] data;
                        PacketBundle.ToMsg((int)typeof(OpDefine).GetField(reply.GetType().Name).GetRawConstantValue(), reply, out data);
                        stream.Write(data, 0, data.Length);
                    }
                }
            }
            catch (Exception) { }
        });
        thread.IsBackground = true;
        thread.Start();
        return gateway;
    }
}

// A server on this machine, named in the data folder's serverIp.txt, that keeps each request and answers it with
// what reply makes of it.
sealed class ReplyServer
{
    readonly HttpListener m_listener = new HttpListener();

    public ReplyServer(string folder, List<object> requests, Func<object, object> reply)
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string address = "127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        File.WriteAllText(Path.Combine(folder, "serverIp.txt"), address + "\n");
        m_listener.Prefixes.Add("http://" + address + "/badperson/api/");
        m_listener.Start();
        Thread answer = new Thread(() =>
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = m_listener.GetContext(); } catch (HttpListenerException) { return; } catch (ObjectDisposedException) { return; }
                MemoryStream body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                Dictionary<int, Packet> packets = new Dictionary<int, Packet>();
                PacketBundle.ToObject(body.ToArray(), ref packets);
                foreach (Packet packet in packets.Values)
                {
                    object sc = reply(packet.kBody);
                    lock (requests) requests.Add(packet.kBody);
                    byte[] data;
                    PacketBundle.ToMsg((int)typeof(OpDefine).GetField(sc.GetType().Name).GetRawConstantValue(), sc, out data);
                    context.Response.OutputStream.Write(data, 0, data.Length);
                }
                context.Response.Close();
            }
        });
        answer.IsBackground = true;
        answer.Start();
        NetManager.Instance.InitMainServerNet();
    }

    public void Close()
    {
        m_listener.Close();
    }
}
