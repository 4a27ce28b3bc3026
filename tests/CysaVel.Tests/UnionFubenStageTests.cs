using CysaVel;
using CysaVel.PB;
using UnityEngine;
using Xunit;

// Issue #21: the union copy stage: a team of a union activity's purpose (6, the union's defence) sets out for a copy
// as a team copy does, but into the union copy's stage and view; the battle page's leave goes back to the town.
public class UnionFubenStageTests
{
    const int TeamCopy = 30101;

    [Fact]
    public void AUnionTeamsCopyIsEnteredWithItsMonstersAndLeftForTheTown()
    {
        string oldFolder = StandInHost.DataFolder;
        BattleStageTests.Server server = new BattleStageTests.Server(request => new ErrorMessage { code = -1 });
        try
        {
            BattleStageTests.Start(server);
            // The cameras the town loaded before (they outlive its stage).
            SceneCameraMgr.Instance.LoadPluginCamera();
            SceneCameraMgr.Instance.LoadCommonCamera();
            // The gateway's team record: the role leads a team for the union's defence (purpose 6).
            new SCSceneTeamInfoChangeHandler().Execute(new SCSceneTeamInfoChange { teamId = "10001", purpose = 6, members = { new SceneTeamMemberInfo { playerId = 10001, playerName = "tester", isLeader = true, isOnline = true } } });
            // The gateway's start of the copy, and its answer to the leave of the town.
            new SCCaptainTryBeginHandler().Execute(new SCCaptainTryBegin { copyId = TeamCopy });
            new SCLeaveSceneHandler().Execute(new SCLeaveScene());
            BattleStageTests.Frames(() => StageMgr.Inst().GetCurStageType() == EStageType.eStageUnionFuben && !StageMgr.Inst().IsLoading());
            Assert.Equal(EStageType.eStageUnionFuben, StageMgr.Inst().GetCurStageType());
            BattleStageTests.Frames(() => false, 30);
            SCTeamFubenBegin begin = new SCTeamFubenBegin { teamFubenInfo = new TeamFubenInfo { sceneType = 90001 } };
            begin.teamFubenInfo.players.Add(RexueStageTests.Fighter(10001, "tester", 1001, 0));
            begin.teamFubenInfo.monsters.Add(new CopyMonster { guid = 900001, copyEnemyID = 3010101, level = 1, pos = new ScenePosition { posX = 3 }, spareHP = 100, maxHp = 100 });
            new SCTeamFubenBeginHandler().Execute(begin);
            BattleStageTests.Frames(() => false, 60);
            Assert.Equal(2, SceneManager.Instance.m_battleEngine.roomData.OrderUpdateHeros.Count);
            Assert.Equal(DictBattleTypeEnum.UnionFuben, SceneManager.Instance.battleType);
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
