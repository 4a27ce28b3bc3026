using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Battle;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;
using Xunit;
using static Harness;

// The town entered as the TCP login enters it, with the role's records as the login's
// handlers leave them, and the gateway's scene answer given to the game's own handler.
public class TownTests
{
    const int Hero = 1002;
    const string Name = "Wanderer";

    static void Frames(Func<bool> until, int max = 30 * 60)
    {
        for (int i = 0; i < max && !until(); i++)
        {
            StandInHost.RunFrame(1f / 30f);
            Thread.Sleep(2);
        }
    }

    // The game server's part for the login's records: each request gets its reply by name, empty but for the
    // role (its player record, its hero and team, its main line task); the gateway's address is refused.
    static HttpListener Serve(out string address)
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        address = "127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        HttpListener server = new HttpListener();
        server.Prefixes.Add("http://" + address + "/");
        server.Start();
        Thread thread = new Thread(() =>
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = server.GetContext(); }
                catch (Exception) { return; }
                MemoryStream body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                Dictionary<int, Packet> packets = new Dictionary<int, Packet>();
                PacketBundle.ToObject(body.ToArray(), ref packets);
                List<byte> data = new List<byte>();
                foreach (Packet packet in packets.Values)
                {
                    string name = "SC" + packet.kBody.GetType().Name.Substring(2);
                    System.Reflection.FieldInfo code = typeof(OpDefine).GetField(name);
                    Type type = typeof(SCBeginGame).Assembly.GetType("CysaVel.PB." + name);
                    if (code == null || type == null) continue;
                    byte[] frame;
                    if (packet.kBody is CSGetGatewayInfo)
                    {
                        PacketBundle.ToMsg(OpDefine.ErrorMessage, new ErrorMessage { code = -1 }, out frame);
                        data.AddRange(frame);
                        continue;
                    }
                    object reply = PBConvert.toObject((int)code.GetValue(null), new byte[0]) ?? Activator.CreateInstance(type);
                    // A record the reply holds is there, empty, as the server sends a role's records.
                    foreach (System.Reflection.PropertyInfo field in type.GetProperties())
                        if (field.CanWrite && field.PropertyType.Namespace == type.Namespace && field.GetValue(reply) == null)
                            field.SetValue(reply, Activator.CreateInstance(field.PropertyType));
                    if (reply is SCBeginGame) ((SCBeginGame)reply).playerId = 10001;
                    if (reply is SCGetPlayerInfo)
                        ((SCGetPlayerInfo)reply).playerBaseInfo = new InstPlayer { playerId = 10001, nickName = Name, level = 1, startHeroId = Hero, iconHeroId = Hero };
                    // The role's main line task: talk with the town's guard (the task's first target).
                    if (reply is SCGetPlayerTaskInfo)
                        ((SCGetPlayerTaskInfo)reply).taskInfo.Add(new TaskInfo { taskId = 1001, state = TaskInfo.TaskState.DOING, goals = { new TaskTarget { targetId = 100101 } } });
                    // The role's mount, as a new role has it.
                    if (reply is SCGetPlayerOtherGrowInfo)
                        ((SCGetPlayerOtherGrowInfo)reply).instRideInfo = new InstRideInfo { level = 1, qualityId = 1, useRide = true };
                    // Three escorts a day, all left.
                    if (reply is SCConvoyTimesCdInfo)
                        ((SCConvoyTimesCdInfo)reply).dailyCanUseTimes = ((SCConvoyTimesCdInfo)reply).dailyMaxTimes = 3;
                    SCGetPlayerMainGrowInfo grow = reply as SCGetPlayerMainGrowInfo;
                    if (grow != null)
                    {
                        grow.hero.Add(new InstPlayerHero { playerId = 10001, heroId = Hero, heroLevel = 1 });
                        grow.captainHeroId = Hero;
                        grow.pveTeam.Add(new BattleHero { playerId = 10001, heroId = Hero });
                    }
                    PacketBundle.ToMsg((int)code.GetValue(null), reply, out frame);
                    data.AddRange(frame);
                }
                context.Response.OutputStream.Write(data.ToArray(), 0, data.Count);
                context.Response.Close();
            }
        });
        thread.IsBackground = true;
        thread.Start();
        return server;
    }

    // Started on the shipped data, the role taken and logged in by the login's own state (its handlers keep
    // the role's records), then the town stage entered as LoginTcpHandler enters it and the gateway's
    // SCEnterScene handed to its handler.
    static HttpListener EnterTown()
    {
        string address;
        HttpListener server = Serve(out address);
        DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!Directory.Exists(Path.Combine(dir.FullName, "002_CysaVel", "data"))) dir = dir.Parent;
        string folder = Path.Combine(Path.GetTempPath(), "cysavel-town-" + Guid.NewGuid().ToString("N"));
        Copy(Path.Combine(dir.FullName, "002_CysaVel", "data"), folder);
        File.WriteAllText(Path.Combine(folder, "serverIp.txt"), address + "\n");
        StandInHost.DataFolder = folder;
        SceneManager.Instance = null;
        GameObject mainGo = new GameObject("Main");
        mainGo.SetActive(false);
        mainGo.AddComponent<CysaVel.Main>().m_GameCptAhrObj = new GameObject("ComponentAnchor");
        mainGo.SetActive(true);
        Frames(() => LoginManager.Instance.CurState is LoginState_ResPrepare, 300);
        DictDataManager.Release();
        bool loaded = false;
        DictDataManager.Instance.Init("Dict/", () => loaded = true);
        Frames(() => loaded, 300);
        // The tables kept in memory (the scene enemies' attributes among them), as the version check loads them.
        DictCommonAttributeManager.Release();
        DictCommonAttributeManager.Instance.Load(string.Empty, null, true);
        // As the UI root's SDK callback does on waking.
        PlatformSDK.Instance.InitSDK();
        NetManager.Instance.InitHttp(address, address);
        LoginAccountInfo account = new LoginAccountInfo();
        account.InitData("tester", "key", string.Empty);
        LoginManager.Instance.OnAccountLoginSuc(account);
        Server chosen = new Server();
        chosen.InitData(new ServerInfo { globalId = 1, serverId = 1, serverName = "stand-in", serverIp = address, serverDomain = address });
        LoginManager.Instance.SaveServerInfo(chosen);
        LoginManager.Instance.PreEnterPlayer = new CysaVel.PreEnterPlayerInfo { PlayerId = 10001, HeroId = Hero, Nickname = Name, Level = 1 };
        LoginManager.Instance.ChangeState(LoginStateEnum.GameLogin);
        Frames(() => LoginManager.Instance.CurState is LoginState_TcpLogin);

        MiniMapMgr.Inst.targetGo = null;
        SceneManager.Instance.SetLastSceneId(100);
        SceneManager.Instance.RequestFirstEnterMmoScene();
        // The scene's loading ends in ViewMMOManager.OnSceneLoadFinished, which marks the hero on the mini map
        // and asks the gateway for the scene.
        Frames(() => MiniMapMgr.Inst.targetGo != null);
        EnterScene(100);
        return server;
    }

    // What the gateway answers to CSEnterScene, given to the game's handler as the socket gives it.
    static void EnterScene(int sceneId, bool dead = false)
    {
        SCEnterSceneHandler.m_handle_type = ENTER_SCENE_TYPE.CHANGE_SCENE;
        ScenePlayer self = Self();
        self.isDead = dead;
        new SCEnterSceneHandler().Execute(new SCEnterScene { sceneInfo = new SceneInfo { sceneType = sceneId, lineId = 1, players = { self }, deadTime = dead ? ServerTimerTool.ServerUtcNow : 0 } });
        Frames(() => UIPageManager.Instance.GetPage("Home/UIHomePage") != null, 60);
    }

    // The role in the scene as the gateway reports it: its player record and its hero with the hero's
    // attributes (the hero table's, as the game itself reckons them).
    static ScenePlayer Self() { return Role(10001, Name); }

    static ScenePlayer Role(long playerId, string name)
    {
        Hero hero = HeroManager.Instance.GetHero(Hero);
        hero.UpdateSumAttribute(false);
        HeroProp props = new HeroProp
        {
            hp = (float)hero.GetSumAttribute(AttributeEnum.Hp).Value, maxHp = new MaxHp { baseHp = (float)hero.GetSumAttribute(AttributeEnum.Hp).Value },
            mp = (float)hero.GetSumAttribute(AttributeEnum.Mp).Value,
            moveSpeed = (float)hero.GetSumAttribute(AttributeEnum.Speed).Value,
        };
        return new ScenePlayer
        {
            guid = playerId, pos = new ScenePosition(),
            playerAndHeroInfo = new PlayerFightingObj
            {
                instPlayers = new InstPlayer { playerId = playerId, nickName = name, level = 1, startHeroId = Hero },
                instRideInfo = new InstRideInfo { level = 1, qualityId = 1, useRide = true },
                heroInfos = { new HeroInfo { instPlayerHeros = new InstPlayerHero { playerId = playerId, heroId = Hero, heroLevel = 1 }, heroProps = props, spareHP = props.hp, spareMP = props.mp } },
            },
        };
    }

    static void Leave(HttpListener server, string oldFolder)
    {
        if (server != null) server.Close();
        // The game's own release of its managers, as a relogin does before it leaves the stage.
        ReloginTools.ReleaseBeforeChangeStage();
        UIPageManager.Release();
        StandInHost.Quit();
        NetManager.ResetNet();
        SceneManager.Instance = null;
        DictDataManager.Release();
        LoginManager.Release();
        StandInHost.DataFolder = oldFolder;
    }

    [Fact]
    public void TheTownOpensItsHomePageWithTheRolesHero()
    {
        string oldFolder = StandInHost.DataFolder;
        HttpListener server = null;
        try
        {
            server = EnterTown();
            Assert.Equal(100, SceneManager.Instance.GetCurMmoSceneData().sence_id);
            Assert.IsType<UIHomePage>(UIPageManager.Instance.CurPage);
            ViewActor hero = SceneManager.Instance.m_battleView.PlayerObjCtrl;
            Assert.Equal(Name, hero.instHeroData.player.playerName);
            Assert.Equal(Hero, hero.instHeroData.heroId);
        }
        finally
        {
            Leave(server, oldFolder);
        }
    }

    [Fact]
    public void AWalkTakesTheHeroToItsPointAndTheMiniMapFollows()
    {
        string oldFolder = StandInHost.DataFolder;
        HttpListener server = null;
        try
        {
            server = EnterTown();
            ViewActor hero = SceneManager.Instance.m_battleView.PlayerObjCtrl;
            // A new role's first entry plays its intro (camera, mask, tag-in) once the hero's model is loaded: let it pass.
            Frames(() => SceneCameraMgr.Instance.sceneCamera.camerBase.GetCurrentStateType() == Battle.CameraState.MmoFirstEnter, 30 * 10);
            Frames(() => false, 30 * 2);
            Transform camera = SceneCameraMgr.Instance.sceneCamera.camera.transform;
            Vector3 behind = camera.position - hero.transform.position;
            bool done = false;
            RouteManager.Inst.GoToTarget(new Vector3(10.5f, 0f, 6.5f), () => done = true);
            Frames(() => done, 30 * 90);
            Assert.True(done);
            Assert.True((hero.LocalPosition - new Vector3(10.5f, hero.LocalPosition.y, 6.5f)).magnitude < 0.5f);
            // The camera follows: over the ground it stands where it stood from the hero.
            Frames(() => false, 30);
            Vector3 moved = camera.position - hero.transform.position - behind;
            Assert.True(new Vector3(moved.x, 0f, moved.z).magnitude < 0.5f);
            // The mini map's title follows the hero: the scene's name and its place (100 + x, 100 + z).
            Frames(() => false, 2);
            Assert.EndsWith("110,106", UnityEngine.Object.FindObjectOfType<UII_MiniMap>().titleTxt.text);
        }
        finally
        {
            Leave(server, oldFolder);
        }
    }

    [Fact]
    public void AWalkOffTheWalkableGroundEndsAtItsNearestPointOrStopsAtItsEdge()
    {
        string oldFolder = StandInHost.DataFolder;
        HttpListener server = null;
        try
        {
            server = EnterTown();
            ViewActor hero = SceneManager.Instance.m_battleView.PlayerObjCtrl;
            // The town's ground ends at x = 12: a point 5 beyond it is taken at its nearest point, where the walk ends.
            bool done = false;
            RouteManager.Inst.GoToTarget(new Vector3(17f, 0f, 6f), () => done = true);
            Frames(() => done, 30 * 60);
            Assert.True(done);
            Assert.True((hero.LocalPosition - new Vector3(12f, hero.LocalPosition.y, 6f)).magnitude < 0.5f);
            // A point far off it: no path reaches it, the hero goes no further than the edge and the walk stays open.
            done = false;
            RouteManager.Inst.GoToTarget(new Vector3(12f, 0f, 40f), () => done = true);
            Frames(() => false, 30 * 20);
            Assert.False(done);
            Assert.True(hero.LocalPosition.z <= 12.01f && hero.LocalPosition.z > 11f);
        }
        finally
        {
            Leave(server, oldFolder);
        }
    }

    [Fact]
    public void AnotherRoleThatTheGatewayPushesAppearsInTheTownAndGoes()
    {
        string oldFolder = StandInHost.DataFolder;
        HttpListener server = null;
        try
        {
            server = EnterTown();
            Func<ViewActor> rover = () => Array.Find(UnityEngine.Object.FindObjectsOfType<ViewActor>(), a => a.name.StartsWith("Rover_10002_"));
            SCScenePlayerOperate appear = new SCScenePlayerOperate();
            appear.appearPlayers.Add(new PlayerAppear { playerData = Role(10002, "Rover") });
            new SCScenePlayerOperateHandler().Execute(appear);
            Frames(() => rover() != null, 30 * 5);
            Assert.NotNull(rover());
            SCScenePlayerOperate gone = new SCScenePlayerOperate();
            gone.disappear.Add(new PlayerDisAppear { guid = 10002 });
            new SCScenePlayerOperateHandler().Execute(gone);
            Frames(() => rover() == null, 30 * 5);
            Assert.Null(rover());
        }
        finally
        {
            Leave(server, oldFolder);
        }
    }

    // A change of scene as a gate's confirm asks for it: the gateway's leave answer to its handler, the loading
    // scene's helper through the change, then the gateway's scene answer.
    static void ChangeScene(int sceneId, bool dead = false)
    {
        SceneManager.Instance.RequestChangeMmoScene(sceneId, CSLeaveScene.LeaveReason.TRANSFER_GATE, 0);
        LeaveTo(sceneId, dead);
    }

    // The gateway's leave answer to its handler, the scene's loading, then its scene answer.
    static void LeaveTo(int sceneId, bool dead = false)
    {
        MiniMapMgr.Inst.targetGo = null;
        new SCLeaveSceneHandler().Execute(new SCLeaveScene());
        Frames(() => MiniMapMgr.Inst.targetGo != null, 30 * 10);
        EnterScene(sceneId, dead);
        Frames(() => !SceneManager.Instance.transGateHandler.IsTransBegin, 30 * 5);
    }

    [Fact]
    public void AGateRefusesTheHeroUntilItsTaskIsHandedInThenTakesHimToTheFieldAndBack()
    {
        string oldFolder = StandInHost.DataFolder;
        HttpListener server = null;
        try
        {
            server = EnterTown();
            // The walk into the town's gate (its point (1, 4.2)) brings its question; yes, while the guard's task
            // that opens it is not done, gets the refusal and the hero stays.
            RouteManager.Inst.GoToTarget(new Vector3(1f, 0f, 4.2f));
            Frames(() => UIPageManager.Instance.CurPage is YesAndNoBox && RouteManager.Inst.CurItem == null, 30 * 20);
            Assert.IsType<YesAndNoBox>(UIPageManager.Instance.CurPage).YesClick();
            Assert.EndsWith(LanguageManager.Instance.GetText("CommonLangue", "notask"), UnityEngine.Object.FindObjectOfType<PopMsgBox>().m_Content.text);
            Assert.False(SceneManager.Instance.transGateHandler.IsTransBegin);
            // The task handed in (the gateway's task update): the same yes now takes the hero through.
            TaskManager.Instance().OnTaskInfoUpdate(new SCTaskInfoUpdate { taskInfo = { new TaskInfo { taskId = 1001, state = TaskInfo.TaskState.FINISHED } } });
            SceneManager.Instance.OnCollideTransferGate(SceneManager.Instance.m_battleView.PlayerObjCtrl, 3);
            LeaveTo(101);
            Assert.Equal(101, SceneManager.Instance.GetCurMmoSceneData().sence_id);
            Assert.Equal("yewai", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            Assert.False(SceneManager.Instance.transGateHandler.IsTransBegin);
            Assert.Null(GameObject.Find("RootTransEffect"));
            Assert.NotNull(UIPageManager.Instance.GetPage("Home/UIHomePage"));
            // The field's gate back to the town.
            SceneManager.Instance.OnCollideTransferGate(SceneManager.Instance.m_battleView.PlayerObjCtrl, 4);
            LeaveTo(100);
            Assert.Equal(100, SceneManager.Instance.GetCurMmoSceneData().sence_id);
            Assert.Equal("zhucheng", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        }
        finally
        {
            Leave(server, oldFolder);
        }
    }

    [Fact]
    public void AHeroDeadInTheFieldGetsTheDeathPageAndIsBornAgainInTheTown()
    {
        string oldFolder = StandInHost.DataFolder;
        HttpListener server = null;
        try
        {
            server = EnterTown();
            // The gateway answers the field's scene with the role dead there, then whether its whole team is dead.
            ChangeScene(101, true);
            typeof(MMOTeamDieManager).GetMethod("OnSendIsAllDie", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(MMOTeamDieManager.Instance, new object[] { new SCGetMMOTeamDieInfo(), true });
            UIMmoHeroDiePage page = Assert.IsType<UIMmoHeroDiePage>(UIPageManager.Instance.CurPage);
            Assert.Equal("陣亡", page.m_Title.text);
            Assert.Equal("回城復活", page.labels[2].text);
            Frames(() => false, 30);
            Assert.Same(page, UIPageManager.Instance.CurPage);
            // Born again in the town: the role leaves the field for scene 100.
            page.OnClickThree();
            LeaveTo(100);
            Assert.Equal(100, SceneManager.Instance.GetCurMmoSceneData().sence_id);
            Assert.Null(UIPageManager.Instance.GetPage("BattleUI/UIMmoHeroDiePage"));
        }
        finally
        {
            Leave(server, oldFolder);
        }
    }

    [Fact]
    public void TheMainLineTaskWalksToTheGuardWhoseDialogShowsHisLines()
    {
        string oldFolder = StandInHost.DataFolder;
        HttpListener server = null;
        try
        {
            server = EnterTown();
            // What the task list's cell does when tapped.
            TaskManager.Instance().GuideTask(1001);
            Frames(() => UIPageManager.Instance.CurPage is UIDialogPage, 30 * 90);
            UIDialogPage page = Assert.IsType<UIDialogPage>(UIPageManager.Instance.CurPage);
            Vector3 guard = new Vector3(8f, 0f, 5f);
            Assert.True((SceneManager.Instance.m_battleView.PlayerObjCtrl.LocalPosition - guard).magnitude < 1.6f);
            Assert.Equal("城門守衛", page.m_name.text);
            Assert.Equal("遠道而來的俠客，主城以北便是郊野。", page.m_content.text);
            page.OnBtnClick();
            Assert.Equal("多謝指點。", page.m_contentRight.text);
        }
        finally
        {
            Leave(server, oldFolder);
        }
    }

    [Fact]
    public void TheTruckPageShowsTheTimesLeftAndItsButtonWalksToTheEscortMaster()
    {
        string oldFolder = StandInHost.DataFolder;
        HttpListener server = null;
        try
        {
            server = EnterTown();
            // As the play method's truck cell opens it.
            UIPageManager.Instance.OpenPage("TruckAndDamage/UITruckPage", string.Empty, true);
            UITruckPage page = Assert.IsType<UITruckPage>(UIPageManager.Instance.CurPage);
            Frames(() => TruckManager.Instance.truckInfo != null, 300);
            Frames(() => false, 2);
            Assert.Equal(LanguageManager.Instance.GetText("Truck", "time") + "3/3", page.m_timeLab.text);
            page.OnClickBtn();
            Assert.IsType<UIHomePage>(UIPageManager.Instance.CurPage);
            Frames(() => RouteManager.Inst.CurItem == null, 30 * 90);
            Assert.True((SceneManager.Instance.m_battleView.PlayerObjCtrl.LocalPosition - new Vector3(-6f, 0f, 4f)).magnitude < 1.6f);
        }
        finally
        {
            Leave(server, oldFolder);
        }
    }

    [Fact]
    public void TheFieldBossPageListsTheBossAndItsGoTakesTheHeroToItsScene()
    {
        string oldFolder = StandInHost.DataFolder;
        HttpListener server = null;
        try
        {
            server = EnterTown();
            // As the play method's cell asks for it; the gateway's answer (boss 1 on line 1) goes to the handler
            // that the request named, as the socket hands it on.
            UIYewaiBossPage.CreatYeWaiBossPage();
            SCGetYewaiBossInfo bosses = new SCGetYewaiBossInfo { limitNoRefrehTime = string.Empty, nolimitNoRefrehTime = string.Empty };
            bosses.infos.Add(new YeWaiBossInfo { bossid = 1, isdie = 1, line = 1, isLimitBoss = 1 });
            typeof(YeWaiBossManager).GetMethod("OnSendGetYewaibossInfo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(YeWaiBossManager.Instance, new object[] { bosses, true });
            Frames(() => false, 3);
            UIYewaiBossPage page = Assert.IsType<UIYewaiBossPage>(UIPageManager.Instance.CurPage);
            Assert.Equal("郊野", Assert.Single(page.m_bossItemList).m_name.text);
            // Go, and "no thanks" to the team box: the hero leaves for the boss's scene, where he walks to the
            // boss's point; it lies off the field's ground (x 15), and the walk ends at the ground's nearest point.
            page.OnClickGo();
            Assert.IsType<UITeamRequestBox>(UIPageManager.Instance.CurPage).OnLeftBtn();
            LeaveTo(101);
            Assert.Equal("yewai", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            Frames(() => RouteManager.Inst.CurItem == null, 30 * 90);
            Assert.True((SceneManager.Instance.m_battleView.PlayerObjCtrl.LocalPosition - new Vector3(12f, 0f, 8f)).magnitude < 0.5f);
        }
        finally
        {
            Leave(server, oldFolder);
        }
    }
    [Fact]
    public void TheLinesPageListsTheLinesAndAChangeOfLineEntersTheSceneAgainOnTheNewLine()
    {
        string oldFolder = StandInHost.DataFolder;
        HttpListener server = null;
        try
        {
            server = EnterTown();
            // The gateway's answer to the lines query, given to its handler: the page lists both lines, the
            // mark on line 1.
            SCQueryLinesInfo lines = new SCQueryLinesInfo { curLine = 1 };
            lines.lineInfos.Add(new LineInfo { sceneType = 100, lineNum = 1, playerNum = 1 });
            lines.lineInfos.Add(new LineInfo { sceneType = 100, lineNum = 2 });
            new SCQueryLinesInfoHandler().Execute(lines);
            UIAllLinePage page = Assert.IsType<UIAllLinePage>(UIPageManager.Instance.CurPage);
            UICurMapLineCell[] cells = page.m_LineGrid.GetComponentsInChildren<UICurMapLineCell>();
            Assert.Equal(new[] { true, false }, Array.ConvertAll(cells, c => c.m_LinePointEffect.activeSelf));
            // Line 2 taken; the gateway grants it, the scene is left and entered again on line 2: the tip, the mark.
            cells[1].OnClickChangeLine();
            ServerLineManager.Instance.ReceiveChangeLine(new SCChangeLine(), true);
            new SCLeaveSceneHandler().Execute(new SCLeaveScene());
            ScenePlayer self = Self();
            new SCEnterSceneHandler().Execute(new SCEnterScene { sceneInfo = new SceneInfo { sceneType = 100, lineId = 2, players = { self } } });
            Assert.Equal(2, ServerLineManager.Instance.CurLine);
            Assert.Contains("2", UnityEngine.Object.FindObjectOfType<PopMsgBox>().m_Content.text);
            Assert.Equal(new[] { false, true }, Array.ConvertAll(cells, c => c.m_LinePointEffect.activeSelf));
        }
        finally
        {
            Leave(server, oldFolder);
        }
    }
}
