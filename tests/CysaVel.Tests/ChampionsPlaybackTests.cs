using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;
using Xunit;

// The champions (ZhengBa) stage, a playback of a fight the server recorded: the champions page's review
// tab lists the role's fight, whose playback button asks for it; the playback request's answer names the scene,
// the two sides and the winner; the stage builds both sides' heroes from the tables, plays
// the record on the battle engine on its playback page, which shows the end once the record is played out; its
// leave goes back to the town.
public class ChampionsPlaybackTests
{
    static ChampionsPlaybackPlayerInfo Side(long playerId, string name, int heroId, float x)
    {
        HeroProp props = new HeroProp { hp = 500, maxHp = new MaxHp { baseHp = 500 } };
        ChampionsPlaybackPlayerInfo side = new ChampionsPlaybackPlayerInfo { instPlayers = new InstPlayer { playerId = playerId, nickName = name, level = 1, startHeroId = heroId }, instRideInfo = new InstRideInfo() };
        side.heroInfos.Add(new ChampionsPlaybackHeroInfo { guid = playerId, pos = new ScenePosition { posX = x }, heroInfo = new HeroInfo { instPlayerHeros = new InstPlayerHero { playerId = playerId, heroId = heroId, heroLevel = 1 }, heroProps = props, spareHP = 500 } });
        return side;
    }

    [Fact]
    public void ARecordedFightIsPlayedBackOnItsPageToItsEndAndLeftForTheTown()
    {
        string oldFolder = StandInHost.DataFolder;
        BattleStageTests.Server server = new BattleStageTests.Server(request => request is CSChampionsPlayback
            ? (object)new SCChampionsPlayback { sceneId = 90001, cameraPos = new ServerVector3(), cameraAngle = new ServerVector3(), atkPlayerInfo = Side(10001, "tester", 1001, 0), defPlayerInfo = Side(20001, "Bruno", 1002, 4), playerId = 20001, battleTime = 30 }
            : request is CSMainChampions ? new SCMainChampions()
            : request is CSGetChampionHuiGuInfo
            ? new SCGetChampionHuiGuInfo { records = { new OneFightInfo { oneFightUid = 7, fightType = ChampionsFightType.JiFenSaiOne, selfPlayerInfo = new PlayerSimpleInfo { playerId = 10001, nickName = "tester" }, enemyPlayerInfo = new PlayerSimpleInfo { playerId = 20001, nickName = "Bruno" } } } }
            : new ErrorMessage { code = -1 });
        try
        {
            BattleStageTests.Start(server);
            // The champions page's review tab, and its fight's playback button.
            UIZhengBaMainPage.CreateZhengbaMainPage();
            UIPage main = null;
            BattleStageTests.Frames(() => (main = UIPageManager.Instance.GetPage("ZhengBa/UIZhengBaMainPage")) != null);
            Harness.Tap(main, "Tabs/2");
            BattleStageTests.Frames(() => main.transform.Find("m_screen/Review(Clone)/m_grid/m_content(Clone)") != null);
            Harness.Tap(main, "m_screen/Review(Clone)/m_grid/m_content(Clone)/PlayBtn");
            BattleStageTests.Frames(() => StageMgr.Inst().GetCurStageType() == EStageType.eStageChampionsBattle && !StageMgr.Inst().IsLoading());
            Assert.Equal(EStageType.eStageChampionsBattle, StageMgr.Inst().GetCurStageType());
            Assert.Equal(7, server.Last<CSChampionsPlayback>().oneFightUid);
            Assert.Equal("Bruno", SceneManager.Instance.m_battleEngine.roomData.init_defenders[0].playerName);
            // The playback page: both sides, then, the record played out, the end and its leave, which goes back.
            UIChampionsPlaybackBattlePgae page = null;
            BattleStageTests.Frames(() => (page = UIPageManager.Instance.GetPage("BattleUI/UIChampionsPlaybackBattlePgae") as UIChampionsPlaybackBattlePgae) != null && page.m_BattleOverClickLeaveBtnLab.gameObject.activeSelf);
            Assert.Equal("tester", page.m_attackHero.m_MainPlayerName.text);
            Assert.Equal("Bruno", page.m_defendHero.m_MainPlayerName.text);
            Assert.Equal(20001, ChampionsManager.Instance.ChampionsInfo.ChampionsBattlePlaybackInfo.WinPlayerId);
            page.OnClickLeave();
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
