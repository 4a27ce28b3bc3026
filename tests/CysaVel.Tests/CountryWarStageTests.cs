using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;
using Xunit;

// The country war stage, which the server runs: the entry check's yes leaves the town for the war's
// scene; once it is loaded the stage asks the server to enter, and the server's answer brings the two countries'
// players, which the battle engine plays on the country battle page; the war's info page leaves it for the town.
public class CountryWarStageTests
{
    [Fact]
    public void ACountryWarIsEnteredWithItsSidesAndLeftForTheTown()
    {
        string oldFolder = StandInHost.DataFolder;
        BattleStageTests.Server server = new BattleStageTests.Server(request => new ErrorMessage { code = -1 });
        try
        {
            BattleStageTests.Start(server);
            // The cameras the town loaded before (they outlive its stage).
            SceneCameraMgr.Instance.LoadPluginCamera();
            SceneCameraMgr.Instance.LoadCommonCamera();
            // The entry check's answer (the war's info page's enter button), and the gateway's answer to the leave.
            SceneManager.Instance.OnCheckEnterCountryBattle(new SCCheckEnterCountryWar { enterResult = 0 }, true);
            new SCLeaveSceneHandler().Execute(new SCLeaveScene());
            BattleStageTests.Frames(() => StageMgr.Inst().GetCurStageType() == EStageType.eStageCountryBattle && !StageMgr.Inst().IsLoading());
            Assert.Equal(EStageType.eStageCountryBattle, StageMgr.Inst().GetCurStageType());
            BattleStageTests.Frames(() => false, 30);
            SCEnterCountryWar start = new SCEnterCountryWar { sceneInfo = new CountryWarSceneInfo { sceneType = 200, offCountry = 1 } };
            start.sceneInfo.players.Add(RexueStageTests.Fighter(10001, "tester", 1001, 0));
            start.sceneInfo.players.Add(RexueStageTests.Fighter(20001, "Bruno", 1002, 4));
            new SCEnterCountryWarHandler().Execute(start);
            BattleStageTests.Frames(() => false, 60);
            Assert.NotNull(UIPageManager.Instance.GetPage("Home/UICountryBattlePage"));
            Assert.Equal(2, SceneManager.Instance.m_battleEngine.roomData.OrderUpdateHeros.Count);
            // The battle's info page's leave button, and the gateway's answer.
            SceneManager.Instance.RequestLeaveCountryBttle();
            new SCLeaveCountryWarHandler().Execute(new SCLeaveCountryWar());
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
