using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;
using Xunit;

// The duel (qie cuo) between two players, which the server runs: its pushed invitation puts the red dot
// on; the duel button opens the invitation with both sides from the server's answer, and accepting sends it; the
// server's word to go leaves the town for the duel's scene (common_config 392), where the server's answer to the
// enter brings both players onto the battle page with the duel's clock; the battle page's leave goes back. The
// duel's answers come through the main socket's own link (a gateway of the test's), as their callbacks wait there.
public class QieCuoStageTests
{
    [Fact]
    public void ADuelIsAcceptedEnteredByBothAndLeftForTheTown()
    {
        string oldFolder = StandInHost.DataFolder;
        BattleStageTests.Server server = new BattleStageTests.Server(request => new ErrorMessage { code = -1 });
        SCGetQiecuoInfo info = new SCGetQiecuoInfo { fromPlayerId = 20001 };
        info.invitee.Add(new PlayerSimpleInfo { playerId = 10001, nickName = "tester", level = 1, captainHeroId = 1001, heros = { new InstPlayerHero { playerId = 10001, heroId = 1001, heroLevel = 1, star = 1, heroQualityId = 1 } } });
        info.inviter.Add(new PlayerSimpleInfo { playerId = 20001, nickName = "Bruno", level = 1, captainHeroId = 1002, heros = { new InstPlayerHero { playerId = 20001, heroId = 1002, heroLevel = 1, star = 1, heroQualityId = 1 } } });
        SCEnterQiecuoScene enter = new SCEnterQiecuoScene { sceneInfo = new QieCuoSceneInfo { sceneType = 400 } };
        enter.sceneInfo.players.Add(RexueStageTests.Fighter(10001, "tester", 1001, -3));
        enter.sceneInfo.players.Add(RexueStageTests.Fighter(20001, "Bruno", 1002, 3));
        List<object> received = new List<object>();
        TcpListener gateway = Harness.Gateway(received, request =>
        {
            if (request is CSGetQiecuoInfo) return info;
            if (request is CSAcceptQiecuo) return new SCAcceptQiecuo();
            if (request is CSEnterQiecuoScene) { enter.downTime = ServerTimerTool.ServerUtcNow + 180000; return enter; }
            if (request is CSLeaveQiecuoScene) return new SCLeaveQiecuoScene();
            return null;
        });
        try
        {
            BattleStageTests.Start(server);
            MainSocketController.Instance.Init("127.0.0.1", ((IPEndPoint)gateway.LocalEndpoint).Port);
            BattleStageTests.Frames(() => false, 30);
            SceneCameraMgr.Instance.LoadPluginCamera();
            SceneCameraMgr.Instance.LoadCommonCamera();
            // Bruno's invitation, pushed with the time to answer.
            new SCNoticePlayerQieStageHandler().Execute(new SCNoticePlayerQieStage { IsHaveRed = true, fromPlayerId = 20001, downTime = ServerTimerTool.ServerUtcNow + 60000, QieStageMsg = string.Empty });
            Assert.True(QieCuoDataManager.Instance.IsHaveRed);
            // The duel button with its red dot, and the server's answer: both sides.
            UIQieCuoBattlePlayerInfo.OpenUIQieCuoBattlePlayerInfo();
            BattleStageTests.Frames(() => UIPageManager.Instance.GetPage("QieCuo/UIQieCuoBattlePlayerInfo") != null);
            UIPage invitation = UIPageManager.Instance.GetPage("QieCuo/UIQieCuoBattlePlayerInfo");
            Assert.NotNull(invitation);
            Assert.Equal("[FFE191]Bruno[-]", invitation.transform.Find("Grid/UIQieCuoBattlePlayerInfoCell(Clone)/Grid/UIQieCuoPlayerCell(Clone)/Name").GetComponent<UILabel>().text);
            Harness.Tap(invitation, "AcceptBtn");
            Assert.Null(UIPageManager.Instance.GetPage("QieCuo/UIQieCuoBattlePlayerInfo"));
            BattleStageTests.Frames(() => { lock (received) return received.Exists(r => r is CSAcceptQiecuo); });
            CSAcceptQiecuo accept;
            lock (received) accept = (CSAcceptQiecuo)received.Find(r => r is CSAcceptQiecuo);
            Assert.True(accept.accept);
            Assert.Equal(20001, accept.fromPlayerId);
            // The server's word to go, and its answer to the leave of the town.
            new SCNotifyQiecuoSceneHandler().Execute(new SCNotifyQiecuoScene());
            new SCLeaveSceneHandler().Execute(new SCLeaveScene());
            BattleStageTests.Frames(() => StageMgr.Inst().GetCurStageType() == EStageType.eStageQieCuoBattle && !StageMgr.Inst().IsLoading());
            Assert.Equal(EStageType.eStageQieCuoBattle, StageMgr.Inst().GetCurStageType());
            // Once the scene is loaded the stage asks to enter, and the gateway's answer brings both players.
            BattleStageTests.Frames(() => UIPageManager.Instance.GetPage("UIBattlePage") != null);
            Assert.NotNull(UIPageManager.Instance.GetPage("UIBattlePage"));
            BattleStageTests.Frames(() => false, 60);
            Assert.NotNull(SceneManager.Instance.m_battleEngine.GetBattleCellByServerPlayerID(10001));
            Assert.NotNull(SceneManager.Instance.m_battleEngine.GetBattleCellByServerPlayerID(20001));
            Assert.InRange(QieCuoDataManager.Instance.PkDwonTime, 170000, 180000);
            // The battle page's leave (its box's yes), and the gateway's answer.
            UII_LeaveBtn.LeaveScene();
            BattleStageTests.Frames(() => StageMgr.Inst().GetCurStageType() == EStageType.eStageMMoBattle);
            Assert.Equal(EStageType.eStageMMoBattle, StageMgr.Inst().GetCurStageType());
        }
        finally
        {
            server.Dispose();
            gateway.Stop();
            QieCuoDataManager.Release();
            BattleStageTests.Stop(oldFolder);
        }
    }
}
