using System;
using System.IO;
using System.Net;
using System.Text;
using CysaVel;
using CysaVel.PB;
using LitJson;
using supersdkUnity;
using UnityEngine;
using Xunit;

// On a channel other than the default, PlatformSDK goes through the SuperSDK bridge, and the phone
// SDK's stand-in answers through the callbacks on UI Root.
public class ChannelTests
{
    // The game server's login check, which does not run in this process: it answers the account and the game's
    // data that the SDK sends with the app_data that the game logs in with.
    class LoginCheck : WebRequest, IWebRequestCreate
    {
        readonly MemoryStream m_body = new MemoryStream();
        WebRequest IWebRequestCreate.Create(Uri uri) { return new LoginCheck(); }
        public override string Method { get; set; }
        public override string ContentType { get; set; }
        public override int Timeout { get; set; }
        public override Stream GetRequestStream() { return m_body; }
        public override WebResponse GetResponse()
        {
            JsonData body = JsonMapper.ToObject(Encoding.UTF8.GetString(m_body.ToArray()));
            string device = (string)JsonMapper.ToObject((string)body["data"])["deviceKey"];
            return new Reply("{\"account_id\":\"" + body["sdk_uid"] + "\",\"account_key\":\"key-" + device + "\"}");
        }
    }

    class Reply : WebResponse
    {
        readonly string m_text;
        public Reply(string text) { m_text = text; }
        public override Stream GetResponseStream() { return new MemoryStream(Encoding.UTF8.GetBytes(m_text)); }
        public override void Close() { }
    }

    [Fact]
    public void AChannelInitsLogsInThroughTheCallbacksReportsTheRoleAndEndsAPaymentUnpaid()
    {
        string oldFolder = StandInHost.DataFolder;
        string folder = Path.Combine(Path.GetTempPath(), "cysavel-channel-" + Guid.NewGuid().ToString("N"));
        // The shipped data (the tip's view and texts), with a channel set.
        DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!Directory.Exists(Path.Combine(dir.FullName, "002_CysaVel", "data"))) dir = dir.Parent;
        string shipped = Path.Combine(dir.FullName, "002_CysaVel", "data");
        foreach (string file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
        {
            Directory.CreateDirectory(Path.GetDirectoryName(folder + file.Substring(shipped.Length)));
            File.Copy(file, folder + file.Substring(shipped.Length), true);
        }
        File.WriteAllText(Path.Combine(folder, "supersdk.txt"), "SSDK_CHANNEL_ID=AND0001\naccount=alice\n");
        Reset.To(folder);
        StringWriter log = new StringWriter();
        TextWriter oldOut = Console.Out;
        Console.SetOut(log);
        try
        {
            WebRequest.RegisterPrefix(IPConfig.SuperSDKUserCallBackUrl(), new LoginCheck());
            new GameObject("UI Root").AddComponent<PlatformSDKCallBack>();
            StandInHost.RunFrame(1f / 30f);
            Assert.Equal("AND0001", PlatformSDK.Instance.PlatformId);
            Assert.True(PlatformSDK.Instance.IsInitSuc);

            PlatformSDK.Instance.Login();
            StandInHost.RunFrame(1f / 30f);
            Assert.True(SuperSDKUnity3D.isLogin());
            Assert.Equal("alice", LoginManager.Instance.LoginAccount.LoginId);
            Assert.Equal("key-" + DeviceInfo.DeviceIdentifier(), LoginManager.Instance.LoginAccount.LoginKey);

            UserManager.Instance.CurPlayer.InitData(new InstPlayer { playerId = 7, nickName = "Hero", level = 3 });
            Server server = new Server();
            server.InitData(new ServerInfo { serverId = 1, serverName = "S1" });
            LoginManager.Instance.SaveServerInfo(server);
            PlatformSDK.Instance.SubmitData_Login();
            Assert.True(PlatformSDK.Instance.Pay(new PaymentItem(), "order-1", string.Empty));
            StandInHost.RunFrame(1f / 30f);
            // The payment's failed step is its pay result: the code's own tip says the platform's service failed.
            Assert.Equal(LanguageManager.Instance.GetText_Net("netSdkIsBad"), UnityEngine.Object.FindObjectOfType<CysaVel.UI.PopMsgBox>().m_Content.text);
        }
        finally
        {
            Console.SetOut(oldOut);
            Reset.To(oldFolder);
        }
        string text = log.ToString();
        Assert.Contains("call({\"funName\":\"submitData\"", text);
        Assert.Contains("\"roleName\":\"Hero\"", text);
        Assert.Contains("\"cp_order_id\":\"order-1\"", text);
        Assert.Contains("Platform Pay Fail:error_no: 10002", text);
    }
}
