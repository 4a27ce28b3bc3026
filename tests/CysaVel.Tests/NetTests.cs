/*
 * Checks how serverIp.txt in the data folder redirects the client's server addresses, and that a
 * version check reaches a local server through the client's own net code. The first test only
 * switches the data folder and writes the setting file. The second binds an HTTP listener to a
 * free loopback port and answers a single request on a background thread. It copies the shipped
 * data with the setting pointing at that listener, wakes Main, and moves the login to the version
 * check. It then steps frames until the reply's resource URL is stored. Both restore the host's
 * data folder in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CysaVel;
using CysaVel.PB;
using UnityEngine;
using Xunit;

// The server setting (the data folder's serverIp.txt) points the client at this machine, and
// the check-version exchange goes through the client's own net code.
public class NetTests
{
    /// <summary>
    /// A new empty folder under the system temp path, named with a fresh GUID.
    /// </summary>
    static string NewFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "cysavel-net-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    /// <summary>
    /// Copies the shipped data folder found above the test's base directory, keeping relative
    /// paths.
    /// </summary>
    static void CopyShippedData(string to)
    {
        DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!Directory.Exists(Path.Combine(dir.FullName, "002_CysaVel", "data"))) dir = dir.Parent;
        string from = Path.Combine(dir.FullName, "002_CysaVel", "data");
        foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
        {
            string target = to + file.Substring(from.Length);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target, true);
        }
    }

    [Fact]
    public void TheSettingGivesEveryServerAddressWhereSetAndTheFixedOnesStayUnset()
    {
        string oldFolder = StandInHost.DataFolder;
        string folder = NewFolder();
        StandInHost.DataFolder = folder;
        try
        {
            // With no setting file, the fixed addresses are read first to compare against later.
            string fixedIp = IPConfig.ServerIp();
            string fixedDomain = IPConfig.ServerDoamin();
            Assert.DoesNotContain("127.0.0.1", fixedIp);

            string setting = Path.Combine(folder, "serverIp.txt");
            // A comment line, a blank line and an address with a trailing comment. Only the
            // address before the comment is expected back, and it overrides the device, server and
            // domain addresses.
            File.WriteAllLines(setting, new[] { "// the stand-in", "", "127.0.0.1:9000 // loopback" });
            Assert.Equal("127.0.0.1:9000", IPConfig.DeviceServerIp());
            Assert.Equal("127.0.0.1:9000", IPConfig.ServerIp());
            Assert.Equal("127.0.0.1:9000", IPConfig.ServerDoamin());
            // The SDK callback URL is built from the set address plus the API path and the login
            // check path.
            Assert.Equal("http://127.0.0.1:9000/badperson/api/ssdk/login/check", IPConfig.SuperSDKUserCallBackUrl());

            // A file holding only a commented-out address sets nothing, so the fixed values come
            // back.
            File.WriteAllLines(setting, new[] { "// 127.0.0.1:9000" });
            Assert.Equal(fixedIp, IPConfig.ServerIp());
            Assert.Equal(fixedDomain, IPConfig.ServerDoamin());
        }
        finally
        {
            StandInHost.DataFolder = oldFolder;
        }
    }

    [Fact]
    public void TheCheckVersionRequestReachesTheSetAddressAndItsReplyReachesTheLoginState()
    {
        // Binding to port 0 picks a free port, which is released for the HTTP listener to use.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string address = "127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        HttpListener server = new HttpListener();
        server.Prefixes.Add("http://" + address + "/badperson/api/");
        server.Start();
        CSCheckVersion received = null;
        Thread answer = new Thread(() =>
        {
            // The thread answers one request only. A second request from the client would get no
            // answer.
            HttpListenerContext context = server.GetContext();
            MemoryStream body = new MemoryStream();
            context.Request.InputStream.CopyTo(body);
            Dictionary<int, Packet> packets = new Dictionary<int, Packet>();
            PacketBundle.ToObject(body.ToArray(), ref packets);
            // Takes the body stored under the check-version op code from the unpacked bundle.
            received = (CSCheckVersion)packets[OpDefine.CSCheckVersion].kBody;
            // The reply echoes the game version and names a resource URL on the same server. The
            // wait loop below watches for that URL.
            SCCheckVersion reply = new SCCheckVersion { gameVersion = received.gameVersion, resourceUpdateUrl = "http://" + address + "/res/" };
            byte[] data;
            PacketBundle.ToMsg(OpDefine.SCCheckVersion, reply, out data);
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        });
        answer.IsBackground = true;
        answer.Start();

        string oldFolder = StandInHost.DataFolder;
        string folder = NewFolder();
        CopyShippedData(folder);
        File.WriteAllText(Path.Combine(folder, "serverIp.txt"), address + "\n");
        Reset.To(folder);
        try
        {
            GameObject mainGo = new GameObject("Main");
            mainGo.SetActive(false);
            mainGo.AddComponent<CysaVel.Main>().m_GameCptAhrObj = new GameObject("ComponentAnchor");
            mainGo.SetActive(true);
            // Steps up to 300 frames for start-up to reach the resource preparation state.
            for (int i = 0; i < 300 && !(LoginManager.Instance.CurState is LoginState_ResPrepare); i++) StandInHost.RunFrame(1f / 30f);
            NetManager.Instance.InitMainServerNet();
            LoginManager.Instance.ChangeState(LoginStateEnum.CheckVersion);
            // Steps up to 300 frames, sleeping 10 ms each, until the client stores the reply's
            // resource URL.
            for (int i = 0; i < 300 && GameConfig.Instance.resUrl != "http://" + address + "/res/"; i++)
            {
                StandInHost.RunFrame(1f / 30f);
                Thread.Sleep(10);
            }

            // The request carried the client's own app version, which also ends up in the game
            // config.
            Assert.Equal(VersionConfig.appVersion, received.gameVersion.appVersion);
            Assert.Equal("http://" + address + "/res/", GameConfig.Instance.resUrl);
            Assert.Equal(VersionConfig.appVersion, GameConfig.Instance.AppVersion);
        }
        finally
        {
            // Closing the listener is done in finally so the port is freed even when an assertion
            // fails.
            server.Close();
            Reset.To(oldFolder);
        }
    }
}
