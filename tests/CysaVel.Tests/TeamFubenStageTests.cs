using CysaVel;
using CysaVel.PB;
using UnityEngine;
using Xunit;

// The team copy stage, which the server runs: the team's start (the gateway's SCCaptainTryBegin) leaves
// the town for the copy's scene; once it is loaded the copy asks the server to begin, and the server's answer
// brings the team and the copy's monsters (rows of the copy's enemy table), which the battle engine plays, the
// heroes fighting on auto; the battle page's leave goes back to the town.
public class TeamFubenStageTests
{
    const int TeamCopy = 30101;

    [Fact]
    public void ATeamCopyIsEnteredWithItsMonstersAndLeftForTheTown()
    {
        string oldFolder = StandInHost.DataFolder;
        BattleStageTests.Server server = new BattleStageTests.Server(request => new ErrorMessage { code = -1 });
        try
        {
            BattleStageTests.Start(server);
            // The cameras the town loaded before (they outlive its stage).
            SceneCameraMgr.Instance.LoadPluginCamera();
            SceneCameraMgr.Instance.LoadCommonCamera();
            // The gateway's team record: the role leads a team copy team (purpose 3).
            new SCSceneTeamInfoChangeHandler().Execute(new SCSceneTeamInfoChange { teamId = "10001", purpose = 3, members = { new SceneTeamMemberInfo { playerId = 10001, playerName = "tester", isLeader = true, isOnline = true } } });
            // The gateway's start of the copy, and its answer to the leave of the town.
            new SCCaptainTryBeginHandler().Execute(new SCCaptainTryBegin { copyId = TeamCopy });
            new SCLeaveSceneHandler().Execute(new SCLeaveScene());
            BattleStageTests.Frames(() => StageMgr.Inst().GetCurStageType() == EStageType.eStageTeamFuben && !StageMgr.Inst().IsLoading());
            Assert.Equal(EStageType.eStageTeamFuben, StageMgr.Inst().GetCurStageType());
            BattleStageTests.Frames(() => false, 30);
            SCTeamFubenBegin begin = new SCTeamFubenBegin { teamFubenInfo = new TeamFubenInfo { sceneType = 90001 } };
            begin.teamFubenInfo.players.Add(RexueStageTests.Fighter(10001, "tester", 1001, 0));
            begin.teamFubenInfo.monsters.Add(new CopyMonster { guid = 900001, copyEnemyID = 3010101, level = 1, pos = new ScenePosition { posX = 3 }, spareHP = 100, maxHp = 100 });
            new SCTeamFubenBeginHandler().Execute(begin);
            BattleStageTests.Frames(() => false, 60);
            Assert.Equal(2, SceneManager.Instance.m_battleEngine.roomData.OrderUpdateHeros.Count);
            // The leader's team fights on auto; the battle page's leave goes back to the town.
            Assert.Equal(AutoBattleState.Auto, AutoBattleMgr.Inst.CurState);
            UII_LeaveBtn.LeaveScene();
            new SCLeaveSceneHandler().Execute(new SCLeaveScene());
            BattleStageTests.Frames(() => StageMgr.Inst().GetCurStageType() == EStageType.eStageMMoBattle);
            Assert.Equal(EStageType.eStageMMoBattle, StageMgr.Inst().GetCurStageType());
        }
        finally
        {
            server.Dispose();
            BattleStageTests.Stop(oldFolder);
        }
    }
}
