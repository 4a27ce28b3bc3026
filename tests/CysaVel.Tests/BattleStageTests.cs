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
using static Harness;

// Each battle stage entered as its page enters it, played on the battle engine to its result
// page, the result reported where the code reports it, and back to the town.
public class BattleStageTests
{
    /// <summary>
    /// FubenCopy keys both the copy's enemy attribute load and FightCopy; Hero is the only hero,
    /// serving as start hero, team member and team captain.
    /// </summary>
    const int FubenCopy = 10101, Hero = 1001;

    // The game server's part: each request is kept, and answered with what the answer function gives.
    internal sealed class Server : IDisposable
    {
        readonly HttpListener m_listener = new HttpListener();
        /// <summary>
        /// The listener thread writes this list while the test thread reads it, so every access
        /// locks on the list itself.
        /// </summary>
        public readonly List<object> Received = new List<object>();
        public readonly string Address;

        public Server(Func<object, object> answer)
        {
            // Binding to port 0 lets the OS pick a free loopback port; the probe is stopped so
            // that HttpListener can take that same port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Address = "127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // HttpListener prefixes must end with a slash.
            m_listener.Prefixes.Add("http://" + Address + "/");
            m_listener.Start();
            Thread thread = new Thread(() =>
            {
                // The loop only ends when GetContext throws, which happens once Dispose closes the
                // listener.
                while (true)
                {
                    HttpListenerContext context;
                    try { context = m_listener.GetContext(); }
                    catch (Exception) { return; }
                    MemoryStream body = new MemoryStream();
                    context.Request.InputStream.CopyTo(body);
                    // One body can carry several packets; ToObject fills this dictionary, and each
                    // packet is answered in turn.
                    Dictionary<int, Packet> packets = new Dictionary<int, Packet>();
                    PacketBundle.ToObject(body.ToArray(), ref packets);
                    List<byte> data = new List<byte>();
                    foreach (Packet packet in packets.Values)
                    {
                        lock (Received) Received.Add(packet.kBody);
                        object reply = answer(packet.kBody);
                        byte[] frame;
                        // The opcode is found by reflection, so OpDefine needs a static field
                        // named exactly like the reply's type. For example, an SCBeginFubenBattle
                        // reply is framed with OpDefine.SCBeginFubenBattle.
                        PacketBundle.ToMsg((int)typeof(OpDefine).GetField(reply.GetType().Name).GetValue(null), reply, out frame);
                        data.AddRange(frame);
                    }
                    // All replies to one request go back concatenated in a single response body.
                    context.Response.OutputStream.Write(data.ToArray(), 0, data.Count);
                    context.Response.Close();
                }
            });
            // As a background thread, the listener never keeps the test process alive.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Returns the newest recorded body of type T, or null when none has arrived yet.
        /// </summary>
        public T Last<T>() { lock (Received) return (T)Received.FindLast(x => x is T); }

        public void Dispose() { m_listener.Close(); }
    }

    /// <summary>
    /// Runs at most max frames of 1/30 s each, testing until before every frame. The default of
    /// 3600 frames is two minutes of game time. Reaching the cap returns silently, so the callers'
    /// asserts report the miss. The short sleep leaves the listener thread time to answer.
    /// </summary>
    internal static void Frames(Func<bool> until, int max = 30 * 120)
    {
        for (int i = 0; i < max && !until(); i++)
        {
            StandInHost.RunFrame(1f / 30f);
            Thread.Sleep(2);
        }
    }

    // The game as it stands after the login: started, tables loaded, the role's records filled by the
    // game's own record setters (one hero in the fuben team, the first chapter open, the ride at its first
    // level and quality as the server gives it).
    internal static void Start(Server server, params InstHeroSkillPos[] skillsInUse)
    {
        DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!Directory.Exists(Path.Combine(dir.FullName, "002_CysaVel", "data"))) dir = dir.Parent;
        // Each run gets a fresh temporary copy, so writing serverIp.txt never touches the
        // checked-in data.
        string folder = Path.Combine(Path.GetTempPath(), "cysavel-stage-" + Guid.NewGuid().ToString("N"));
        Copy(Path.Combine(dir.FullName, "002_CysaVel", "data"), folder);
        File.WriteAllText(Path.Combine(folder, "serverIp.txt"), server.Address + "\n");
        StandInHost.DataFolder = folder;
        SceneManager.Instance = null;
        GameObject mainGo = new GameObject("Main");
        // Main is added while its object is inactive, so m_GameCptAhrObj is set before Unity runs
        // its Awake on SetActive(true).
        mainGo.SetActive(false);
        GameObject anchor = new GameObject("ComponentAnchor");
        mainGo.AddComponent<CysaVel.Main>().m_GameCptAhrObj = anchor;
        mainGo.SetActive(true);
        // Waits, for at most 300 frames, until the login state machine reaches resource
        // preparation.
        Frames(() => LoginManager.Instance.CurState is LoginState_ResPrepare, 300);
        // The dictionaries are released and loaded again so their tables come from the copied
        // folder; Init finishes asynchronously and reports through the callback.
        DictDataManager.Release();
        DictCommonAttributeManager.Release();
        bool loaded = false;
        DictDataManager.Instance.Init("Dict/", () => loaded = true);
        DictCommonAttributeManager.Instance.Load(string.Empty, null, true);
        Frames(() => loaded, 300);
        NetManager.Instance.InitHttp(server.Address, server.Address);
        // playerID 10001 matches the playerId used in every record below and in the server's
        // answers.
        NetManager.Instance.playerID = 10001;
        Player player = UserManager.Instance.CurPlayer;
        player.InitData(new InstPlayer { playerId = 10001, nickName = "tester", level = 1, startHeroId = Hero });
        player.InitPlayerHero(new List<InstPlayerHero> { new InstPlayerHero { playerId = 10001, heroId = Hero, heroLevel = 1 } }, new List<InstHeroEquip>(), new List<InstHeroSkill>(), new List<InstHeroSkillPos>(skillsInUse));
        player.InitTeam(Hero, new List<BattleHero> { new BattleHero { playerId = 10001, heroId = Hero } }, new List<BattleHero>());
        player.InitPlayerEconomy(new InstPlayerEconomy());
        player.InitPlayerPower(new InstPlayerPower());
        player.InitPlayerXues(new List<InstXueInfo>());
        player.InitRide(new InstRideInfo { level = 1, qualityId = 1 });
        player.InitZhenFas(new List<ZhenYanItem>());
        player.InitXinJues(new List<XinJueInfo>());
        player.InitFubenChapter(new List<InstPlayerFuben>(), new List<InstPlayerChapterBox>());
        FubenManager.Instance.InitData(player.FubenChapters);
    }

    /// <summary>
    /// Tears down the singletons that Start and the battle filled, then restores the data folder
    /// the test saved.
    /// </summary>
    internal static void Stop(string oldFolder)
    {
        UIPageManager.Release();
        UIManager.Release();
        StandInHost.Quit();
        NetManager.ResetNet();
        SceneManager.Instance = null;
        FubenManager.Release();
        BiographyManager.Release();
        DictDataManager.Release();
        DictCommonAttributeManager.Release();
        LoginManager.Release();
        StandInHost.DataFolder = oldFolder;
    }

    [Fact]
    public void AFubenCopyIsFoughtToItsResultAndTheResultPageGoesBackToTheTown()
    {
        string oldFolder = StandInHost.DataFolder;
        // Begin requests get fixed seeds; end requests echo the reported win with three stars on a
        // win and none on a loss; anything else gets error code -1.
        Server server = new Server(request =>
        {
            if (request is CSBeginFubenBattle)
                return new SCBeginFubenBattle { battleRandomSeed = 7, seed = "11" };
            CSEndFubenBattle end = request as CSEndFubenBattle;
            if (end != null)
                return new SCEndFubenBattle { isWin = end.isWin, InstPlayerFuben = new InstPlayerFuben { fubenId = end.fubenId, star = end.isWin ? 3 : 0 } };
            return new ErrorMessage { code = -1 };
        });
        try
        {
            Start(server);
            // What the copy's page does on open and on the fight button.
            DictCommonAttributeManager.Instance.Load("copy_enemy_" + FubenCopy, null, false);
            FubenManager.Instance.FightCopy(FubenCopy);
            Frames(() => StageMgr.Inst().GetCurStageType() == EStageType.eStageFubenBattle && !StageMgr.Inst().IsLoading());
            // The auto battle button, as the user taps it.
            AutoBattleMgr.Inst.SwitchState(AutoBattleState.Auto);
            Frames(() => UIPageManager.Instance.GetPage("BattleResult/UIResultPage") != null);
            Assert.Equal(EStageType.eStageFubenBattle, StageMgr.Inst().GetCurStageType());
            Assert.True(SceneManager.Instance.m_battleEngine.isWin);
            // The end report can land after the result page opens, so this waits both for the
            // server to receive it and for the pass to be recorded locally.
            Frames(() => server.Last<CSEndFubenBattle>() != null && FubenManager.Instance.IsCopyPass(FubenCopy));
            Assert.True(server.Last<CSEndFubenBattle>().isWin);
            ((UIResultPage)UIPageManager.Instance.GetPage("BattleResult/UIResultPage")).OnClickNextBtn();
            // eStageMMoBattle is the town stage the result page returns to.
            Frames(() => StageMgr.Inst().GetCurStageType() == EStageType.eStageMMoBattle);
            Assert.Equal(EStageType.eStageMMoBattle, StageMgr.Inst().GetCurStageType());
        }
        finally
        {
            server.Dispose();
            Stop(oldFolder);
        }
    }

    // The battle page's leave button, once its question is answered yes: the copy is left midway for the
    // town, and no result is reported.
    [Fact]
    public void ACopyLeftMidwayGoesBackToTheTownWithNoResult()
    {
        string oldFolder = StandInHost.DataFolder;
        // Only the begin request is answered, so an end report would get an error.
        Server server = new Server(request => request is CSBeginFubenBattle ? (object)new SCBeginFubenBattle { battleRandomSeed = 7, seed = "11" } : new ErrorMessage { code = -1 });
        try
        {
            Start(server);
            DictCommonAttributeManager.Instance.Load("copy_enemy_" + FubenCopy, null, false);
            FubenManager.Instance.FightCopy(FubenCopy);
            Frames(() => StageMgr.Inst().GetCurStageType() == EStageType.eStageFubenBattle && !StageMgr.Inst().IsLoading());
            AutoBattleMgr.Inst.SwitchState(AutoBattleState.Auto);
            // Lets the auto battle run for 60 frames, two seconds, with no condition before
            // leaving.
            Frames(() => false, 60);
            UII_LeaveBtn.LeaveScene();
            Frames(() => StageMgr.Inst().GetCurStageType() == EStageType.eStageMMoBattle && !StageMgr.Inst().IsLoading());
            Assert.Equal(EStageType.eStageMMoBattle, StageMgr.Inst().GetCurStageType());
            // Leaving midway must send no end report and open no result page.
            Assert.Null(server.Last<CSEndFubenBattle>());
            Assert.Null(UIPageManager.Instance.GetPage("BattleResult/UIResultPage"));
        }
        finally
        {
            server.Dispose();
            Stop(oldFolder);
        }
    }

}
