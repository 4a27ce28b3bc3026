using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;
using Xunit;

// The union copy stage: a team of two of a union activity's purpose (6, the union's defence): the team
// page's centre button asks the server for the activity's difficulties, and the difficulty's start calls the team
// to the activity's copy; the gateway's start takes the team, as a team copy's does, but into the union copy's stage
// and view; the battle page's leave goes back to the town.
public class UnionFubenStageTests
{
    const int TeamCopy = 30101;

    [Fact]
    public void AUnionTeamsCopyIsEnteredWithItsMonstersAndLeftForTheTown()
    {
        string oldFolder = StandInHost.DataFolder;
        BattleStageTests.Server server = new BattleStageTests.Server(request => request is CSJoinUnionActivity
            ? (object)new SCJoinUnionActivity { info = { new UnionOneActivityInfo { itemId = 1, openLevel = 1, unionLevel = 1, copyId = TeamCopy } } }
            : new ErrorMessage { code = -1 });
        try
        {
            BattleStageTests.Start(server);
            // The cameras the town loaded before (they outlive its stage).
            SceneCameraMgr.Instance.LoadPluginCamera();
            SceneCameraMgr.Instance.LoadCommonCamera();
            // The gateway's team record: the role leads a team of two of its union for the union's defence (purpose 6).
            new SCSceneTeamInfoChangeHandler().Execute(new SCSceneTeamInfoChange { teamId = "10001", purpose = 6, members = { new SceneTeamMemberInfo { playerId = 10001, playerName = "tester", avatar = 1001, unionId = 1, isLeader = true, isOnline = true }, new SceneTeamMemberInfo { playerId = 20002, playerName = "Oskar", avatar = 1001, unionId = 1, isOnline = true } } });
            // The team page's centre button: the activity's difficulties; the difficulty's start calls the team.
            UIPage team = UIPageManager.Instance.OpenPage("Team/UITeamPage", "&purpose=6&copyId=" + TeamCopy);
            BattleStageTests.Frames(() => false, 10);
            Harness.Tap(team, "InTeam/CenterBtn");
            UIPage activity = null;
            BattleStageTests.Frames(() => (activity = UIPageManager.Instance.GetPage("Union/UIUnionActivityPopPage")) != null);
            Assert.Equal(1, server.Last<CSJoinUnionActivity>().activityId);
            BattleStageTests.Frames(() => false, 5);
            Harness.Tap(activity, "m_grid/m_contentObj(Clone)/Btns/Btn");
            Assert.Contains(LanguageManager.Instance.GetText("union", "waitOk"), Harness.Tips());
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
