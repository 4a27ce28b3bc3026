using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;
using Xunit;

// The world boss stage, which the server runs: the entry check's yes leaves the town for the boss's scene
// (world_boss_config 12); once it is loaded the stage asks the server to enter, and the server's answer brings the
// role and the boss of the scene's enemy table, which the battle engine plays on the battle page with the boss's
// blood bar; the boss's hp and the end come only from the server (its hurt data fills the bar, its result opens the
// result page); the battle page's leave goes back to the town.
public class WorldBossStageTests
{
    [Fact]
    public void AWorldBossIsEnteredShowsTheServersHpAndResultAndIsLeftForTheTown()
    {
        string oldFolder = StandInHost.DataFolder;
        BattleStageTests.Server server = new BattleStageTests.Server(request => new ErrorMessage { code = -1 });
        try
        {
            BattleStageTests.Start(server);
            SceneCameraMgr.Instance.LoadPluginCamera();
            SceneCameraMgr.Instance.LoadCommonCamera();
            // The player record's world boss: open for the hour.
            long now = ServerTimerTool.ServerUtcNow;
            WorldBossManager.Instance.InitData(new WorldBossData { startTime = now - 60000, endTime = now + 3600000 });
            Assert.Equal(WorldBossState.HaveOpen, WorldBossManager.Instance.WorldBossStage);
            // What the entry check's yes does, and the gateway's answer to the leave.
            SceneManager.Instance.RequestLeaveMmoSceneToWorldBoss();
            new SCLeaveSceneHandler().Execute(new SCLeaveScene());
            BattleStageTests.Frames(() => StageMgr.Inst().GetCurStageType() == EStageType.eStageWorldBossBattle && !StageMgr.Inst().IsLoading());
            Assert.Equal(EStageType.eStageWorldBossBattle, StageMgr.Inst().GetCurStageType());
            BattleStageTests.Frames(() => false, 30);
            SCEnterWorldBossScene enter = new SCEnterWorldBossScene { sceneInfo = new WorldBossSceneInfo { sceneType = WorldBossManager.Instance.SceneId } };
            enter.sceneInfo.players.Add(RexueStageTests.Fighter(10001, "tester", 1001, 0));
            enter.sceneInfo.monsters.Add(new SceneMonster { guid = 3001, scene_enemyID = 3001, level = 1, pos = new ScenePosition { posX = 4 }, spareHP = 1000, maxHp = 1000 });
            new SCEnterWorldBossSceneHandler().Execute(enter);
            BattleStageTests.Frames(() => false, 60);
            UIPage page = UIPageManager.Instance.GetPage("UIBattlePage");
            Assert.NotNull(page);
            new SCWorldBossHurtDataHandler().Execute(new SCWorldBossHurtData { bossLeftHp = 600, bossTotalHp = 1000 });
            Assert.Equal("600 /1000", page.transform.Find("Root/BossBloodAnchor/BossBloodBar(Clone)/BloodTxt").GetComponent<UILabel>().text);
            // The server's end: the boss killed, the role first with its damage.
            SCWorldBossResult result = new SCWorldBossResult { isKill = true, laskAttackPlayerName = "tester" };
            result.playerHurtRank.Add(new playerHurtRankItem { rank = 1, playerName = "tester", hurt = 400, playerId = 10001 });
            new SCWorldBossResultHandler().Execute(result);
            BattleStageTests.Frames(() => UIPageManager.Instance.GetPage("WorldBoss/UIWorldBossResultPage") != null);
            UIPage resultPage = UIPageManager.Instance.GetPage("WorldBoss/UIWorldBossResultPage");
            Assert.NotNull(resultPage);
            Assert.Equal("400", resultPage.transform.Find("Hurt").GetComponent<UILabel>().text);
            Assert.Equal("tester", resultPage.transform.Find("KillBoss/Name").GetComponent<UILabel>().text);
            // The battle page's leave (its box's yes), and the gateway's answer.
            UII_LeaveBtn.LeaveScene();
            new SCLeaveWorldBossHandler().Execute(new SCLeaveWorldBoss());
            BattleStageTests.Frames(() => StageMgr.Inst().GetCurStageType() == EStageType.eStageMMoBattle);
            Assert.Equal(EStageType.eStageMMoBattle, StageMgr.Inst().GetCurStageType());
        }
        finally
        {
            server.Dispose();
            BattleStageTests.Stop(oldFolder);
        }
    }

    // A fallen hero's ruby reborn (the reborn page's button) asks the server its cost, the reborn box asks
    // with that cost, and its yes sends the in-place reborn while the rubies are enough.
    [Fact]
    public void AFallenHerosRubyRebornAsksWithTheServersCostAndItsYesSendsIt()
    {
        string oldFolder = StandInHost.DataFolder;
        BattleStageTests.Server server = new BattleStageTests.Server(request => new ErrorMessage { code = -1 });
        List<object> received = new List<object>();
        TcpListener gateway = Harness.Gateway(received, request => request is CSStandingRebornPanelMessage ? new SCStandingRebornPanelMessage { curTimesCost = 20 } : null);
        try
        {
            BattleStageTests.Start(server);
            MainSocketController.Instance.Init("127.0.0.1", ((IPEndPoint)gateway.LocalEndpoint).Port);
            BattleStageTests.Frames(() => received.Exists(r => r is CSLoginTcp));
            SceneManager.Instance.battleType = DictBattleTypeEnum.WorldBoss;
            UserManager.Instance.CurPlayer.InitPlayerEconomy(new InstPlayerEconomy { ruby = 50 });
            MMOTeamDieManager.Instance.OnRebornCallBack(1);
            BattleStageTests.Frames(() => UIPageManager.Instance.GetPage("UIBox/RebornNoticeBox") != null);
            RebornNoticeBox box = Assert.IsType<RebornNoticeBox>(UIPageManager.Instance.GetPage("UIBox/RebornNoticeBox"));
            Assert.Equal(20, MMOTeamDieManager.Instance.RebornMoney);

            UICamera.Tap(box.m_LeftBtn.gameObject);
            BattleStageTests.Frames(() => received.Exists(r => r is CSScenePlayerRequestReborn));
            lock (received) Assert.Equal(1, ((CSScenePlayerRequestReborn)received.Find(r => r is CSScenePlayerRequestReborn)).rebornType);
        }
        finally
        {
            server.Dispose();
            gateway.Stop();
            MainSocketController.Release();
            BattleStageTests.Stop(oldFolder);
        }
    }
}
