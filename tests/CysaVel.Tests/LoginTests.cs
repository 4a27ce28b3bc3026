/*
 * Walks the login's account step and role naming on the shipped views with local servers. The
 * first test binds an HTTP listener to a free loopback port and runs it on a background thread.
 * That thread unpacks each posted packet bundle, records its bodies and answers a login check with
 * an account echoing the name. The test then copies the shipped data into a temporary folder and
 * writes serverIp.txt pointing at the listener. It wakes Main and steps frames until each login
 * state is reached. The second test uses a ReplyServer that answers name requests per hero. Both
 * close their server and reset the host to the earlier folder in finally blocks.
 */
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
using Xunit;

// The account step of the login on the shipped views, the buttons pressed as their handlers: the
// privacy statement, then the account page, whose empty name gets the page's tip and sends nothing, and whose
// name goes to the server and takes the login on to the server choice.
public class LoginTests
{
    /// <summary>
    /// Copies every shipped file into the target folder under the same relative path. The shipped
    /// folder is found by walking up from the test's base directory.
    /// </summary>
    static void CopyShippedData(string to)
    {
        DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!Directory.Exists(Path.Combine(dir.FullName, "002_CysaVel", "data"))) dir = dir.Parent;
        string from = Path.Combine(dir.FullName, "002_CysaVel", "data");
        foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
        {
            // The remainder after the source folder begins with a separator, so plain
            // concatenation yields the matching path under the target.
            string target = to + file.Substring(from.Length);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target, true);
        }
    }

    /// <summary>
    /// Each frame lasts 1/30 s and is followed by a 5 ms sleep, which gives the listener thread and
    /// the client's network calls time to run.
    /// </summary>
    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            StandInHost.RunFrame(1f / 30f);
            Thread.Sleep(5);
        }
    }

    [Fact]
    public void AnEmptyAccountGetsTheTipAndANameLogsInToTheServerChoice()
    {
        // Binding to port 0 lets the system pick a free port, which is read back and freed for the
        // HTTP listener to use.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string address = "127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        HttpListener server = new HttpListener();
        server.Prefixes.Add("http://" + address + "/badperson/api/");
        server.Start();
        List<object> received = new List<object>();
        Thread answer = new Thread(() =>
        {
            // The loop ends when GetContext throws after the finally block closes the listener.
            while (true)
            {
                HttpListenerContext context;
                try { context = server.GetContext(); }
                catch (HttpListenerException) { return; }
                MemoryStream body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                Dictionary<int, Packet> packets = new Dictionary<int, Packet>();
                PacketBundle.ToObject(body.ToArray(), ref packets);
                // Bundles with no login check get an empty reply body.
                byte[] data = new byte[0];
                foreach (Packet packet in packets.Values)
                {
                    // Locked because the test thread reads the same list.
                    lock (received) received.Add(packet.kBody);
                    // The reply echoes the sent username as the login id, which the test expects
                    // as the account's LoginId and as the remembered last login.
                    CSLoginCheck check = packet.kBody as CSLoginCheck;
                    if (check != null)
                        PacketBundle.ToMsg(OpDefine.SCLoginCheck, new SCLoginCheck { accountInfo = new AccountInfo { loginId = check.username, loginKey = "key" } }, out data);
                }
                context.Response.OutputStream.Write(data, 0, data.Length);
                context.Response.Close();
            }
        });
        answer.IsBackground = true;
        answer.Start();

        string oldFolder = StandInHost.DataFolder;
        string folder = Path.Combine(Path.GetTempPath(), "cysavel-login-" + Guid.NewGuid().ToString("N"));
        CopyShippedData(folder);
        File.WriteAllText(Path.Combine(folder, "serverIp.txt"), address + "\n");
        Reset.To(folder);
        try
        {
            // Main is added while its object is inactive, so its anchor field is set before
            // activation wakes it.
            GameObject mainGo = new GameObject("Main");
            mainGo.SetActive(false);
            mainGo.AddComponent<CysaVel.Main>().m_GameCptAhrObj = new GameObject("ComponentAnchor");
            mainGo.SetActive(true);
            // Steps up to 300 frames for the start-up to reach the resource preparation state.
            for (int i = 0; i < 300 && !(LoginManager.Instance.CurState is LoginState_ResPrepare); i++) Frames(1);
            // As the UI root's SDK callback does on waking (the UI manager adds it once, and an earlier test may
            // have dropped the SDK since).
            PlatformSDK.Instance.InitSDK();
            // The main server net is set up before the account state starts sending.
            NetManager.Instance.InitMainServerNet();
            LoginManager.Instance.ChangeState(LoginStateEnum.AccountLogin);
            Frames(3);
            // Pressing OK on the privacy statement leads on to the account page.
            Assert.IsType<UISecretDesPage>(UIPageManager.Instance.CurPage).OnClickBtnOK();
            for (int i = 0; i < 100 && !(UIPageManager.Instance.CurPage is UILoginAccount); i++) Frames(1);

            UILoginAccount page = Assert.IsType<UILoginAccount>(UIPageManager.Instance.CurPage);
            page.m_input.value = "";
            // An empty name must show the page's tip in a message box and leave the server's list
            // empty.
            page.OnLoginBtn();
            Frames(10);
            Assert.Equal(LanguageManager.Instance.GetText("login", "inputcannotbenull"), UnityEngine.Object.FindObjectOfType<PopMsgBox>().m_Content.text);
            lock (received) Assert.Empty(received);

            page.m_input.value = "tester";
            page.OnLoginBtn();
            // Steps up to 600 frames for the login reply to move the state on to server choice.
            for (int i = 0; i < 600 && !(LoginManager.Instance.CurState is LoginState_SelectServer); i++) Frames(1);

            lock (received) Assert.Equal("tester", Assert.IsType<CSLoginCheck>(received[0]).username);
            Assert.Equal("tester", LoginManager.Instance.LoginAccount.LoginId);
            Assert.IsType<LoginState_SelectServer>(LoginManager.Instance.CurState);
            Assert.Equal("tester", EditorAccount.Instance.GetLastLoginAccount());
        }
        finally
        {
            server.Close();
            Reset.To(oldFolder);
        }
    }

    // Role creation asks the server for random names for its first hero and shows them one at a time;
    // the random button shows the next, and the second hero asks for names of its own.
    [Fact]
    public void TheRolePageShowsTheServersRandomNamesForEachHero()
    {
        string oldFolder = StandInHost.DataFolder;
        string folder = Path.Combine(Path.GetTempPath(), "cysavel-names-" + Guid.NewGuid().ToString("N"));
        CopyShippedData(folder);
        Reset.To(folder);
        List<object> requests = new List<object>();
        // Each name request gets two names suffixed with its hero id, so hero 1001 gets Aldric1001
        // then Brenna1001.
        ReplyServer server = new ReplyServer(folder, requests, request =>
        {
            SCRandomNicknames reply = new SCRandomNicknames();
            reply.nicknames.AddRange(new[] { "Aldric" + ((CSRandomNicknames)request).heroId, "Brenna" + ((CSRandomNicknames)request).heroId });
            return reply;
        });
        try
        {
            DictDataManager.Instance.Init("Dict/", null);
            SceneManager.NewScene();
            UILoginChoseRole page = (UILoginChoseRole)UIPageManager.Instance.OpenPage("Login/UILoginChoseRole");
            Harness.RunUntil(() => page.m_input.value.Length > 0);
            Assert.Equal("Aldric1001", page.m_input.value);
            // The random button shows the next name from the reply already held.
            Harness.Tap(page, "RandomBtn");
            Assert.Equal("Brenna1001", page.m_input.value);
            // Tapping the control named "1" selects the second hero, which sends its own request
            // for hero 1002.
            Harness.Tap(page, "1");
            Harness.RunUntil(() => page.m_input.value != "Brenna1001");
            Assert.Equal("Aldric1002", page.m_input.value);
            // Exactly two requests, one per hero, in order.
            lock (requests) Assert.Equal(new[] { 1001, 1002 }, requests.ConvertAll(r => ((CSRandomNicknames)r).heroId));
        }
        finally
        {
            server.Close();
            Reset.To(oldFolder);
        }
    }
}
