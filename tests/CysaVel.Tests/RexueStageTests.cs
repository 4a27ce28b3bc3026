using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;
using Xunit;

// The rexue (blood battle) stage, which the server runs: its check's success leaves the town for the
// battle's scene; once it is loaded the stage asks the server to start, and the server's answer brings the sides,
// which the battle engine plays on the country battle page; the battle's info page leaves it for the town.
public class RexueStageTests
{
    // A side's player in the battle's scene, as the gateway brings it: its record and its hero with its hp.
    internal static ScenePlayer Fighter(long playerId, string name, int heroId, float x)
    {
        ScenePlayer player = new ScenePlayer { guid = playerId, pos = new ScenePosition { posX = x }, playerAndHeroInfo = new PlayerFightingObj { instPlayers = new InstPlayer { playerId = playerId, nickName = name, level = 1, startHeroId = heroId }, instRideInfo = new InstRideInfo() } };
        player.playerAndHeroInfo.heroInfos.Add(new HeroInfo { instPlayerHeros = new InstPlayerHero { playerId = playerId, heroId = heroId, heroLevel = 1 }, heroProps = new HeroProp { hp = 500, maxHp = new MaxHp { baseHp = 500 } }, spareHP = 500 });
        return player;
    }

    [Fact]
    public void ARexueBattleIsEnteredWithItsSidesAndLeftForTheTown()
    {
        string oldFolder = StandInHost.DataFolder;
        BattleStageTests.Server server = new BattleStageTests.Server(request => new ErrorMessage { code = -1 });
        try
        {
            BattleStageTests.Start(server);
            // The cameras the town loaded before (they outlive its stage).
            SceneCameraMgr.Instance.LoadPluginCamera();
            SceneCameraMgr.Instance.LoadCommonCamera();
            // What the check's success does (the state war page's easy button), and the gateway's answer to the leave.
            SceneManager.Instance.DoRequestRexueBattle(0);
            new SCLeaveSceneHandler().Execute(new SCLeaveScene());
            BattleStageTests.Frames(() => StageMgr.Inst().GetCurStageType() == EStageType.eStageRexueBattle && !StageMgr.Inst().IsLoading());
            Assert.Equal(EStageType.eStageRexueBattle, StageMgr.Inst().GetCurStageType());
            BattleStageTests.Frames(() => false, 30);
            SCBloodBattleStart start = new SCBloodBattleStart { sceneInfo = new CountryWarSceneInfo { sceneType = 500, offCountry = 1 } };
            start.sceneInfo.players.Add(Fighter(10001, "tester", 1001, 0));
            start.sceneInfo.players.Add(Fighter(20001, "Bruno", 1002, 4));
            new SCBloodBattleStartHandler().Execute(start);
            BattleStageTests.Frames(() => false, 60);
            Assert.NotNull(UIPageManager.Instance.GetPage("Home/UICountryBattlePage"));
            Assert.Equal(2, SceneManager.Instance.m_battleEngine.roomData.OrderUpdateHeros.Count);
            // The battle's info page's leave button, and the gateway's answer.
            SceneManager.Instance.RequestLeaveRexueBttle();
            new SCLeaveBloodBattleHandler().Execute(new SCLeaveBloodBattle());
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
