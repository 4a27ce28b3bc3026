using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;
using Xunit;

// The arena battle, challenged as the arena page challenges (its team and the enemy's rank sent, the
// server's two fighting records kept), the arena stage's battle built on the engine from them, its page open, and
// the duel fought by the heroes' own AI with the shipped skills to the result page, the result reported.
public class ArenaStageTests
{
    const long Enemy = 20012;

    [Fact]
    public void AnArenaChallengeIsFoughtFromTheTwoRecordsToItsReportedResult()
    {
        string oldFolder = StandInHost.DataFolder;
        BattleStageTests.Server server = new BattleStageTests.Server(request =>
        {
            if (request is CSEnterArena)
            {
                SCEnterArena enter = new SCEnterArena { rankNum = 3, totalAttackNum = 5, leftAttackNum = 5 };
                enter.team.Add(new BattleHero { playerId = 10001, heroId = 1001 });
                return enter;
            }
            if (request is CSArenaAttack)
                return new SCArenaAttack { randomSeed = 7, seed = "7", attackPlayerInfo = Fighter(10001, "tester", 1001), attackedPlayerInfo = Fighter(Enemy, "Bruno", 1003) };
            CSArenaResult end = request as CSArenaResult;
            if (end != null)
                return new SCArenaResult { result = end.result, beforeRank = 3, afterRank = end.result == 1 ? 2 : 3 };
            return new ErrorMessage { code = -1 };
        });
        try
        {
            BattleStageTests.Start(server);
            ArenaManager.Instance.GetEnterArenaInfo(null);
            BattleStageTests.Frames(() => ArenaManager.Instance.CurArenaInfo != null);
            // The challenge button's request; outside the town the reply is kept and the stage is left to the
            // town's leave-scene answer, which changes to the arena stage.
            ArenaManager.Instance.RequestEnterArenaBattle(Enemy, 2, null);
            BattleStageTests.Frames(() => ArenaManager.Instance.CurArenaInfo.BattleInfo != null);
            CSArenaAttack attack = server.Last<CSArenaAttack>();
            Assert.Equal(Enemy, attack.otherPlayerId);
            Assert.Equal(3, attack.myRank);
            Assert.Equal(1001, attack.myTeam[0].heroId);
            StageMgr.Inst().ChangeStage(EStageType.eStageArenaBattle);
            BattleStageTests.Frames(() => UIPageManager.Instance.GetPage("BattleUI/UIArenaBattlePgae") != null && !StageMgr.Inst().IsLoading());
            Assert.Equal(2, SceneManager.Instance.m_battleEngine.roomData.init_attackers.Count + SceneManager.Instance.m_battleEngine.roomData.init_defenders.Count);
            Assert.Equal("Bruno", SceneManager.Instance.m_battleEngine.roomData.init_defenders[0].playerName);
            Battle.Engine.EngineRoom room = SceneManager.Instance.m_battleEngine.roomData;
            BattleStageTests.Frames(() => UIPageManager.Instance.GetPage("BattleResult/UIResultPage") != null, 30 * 100);
            // A side fell (the hits reach the enemy the attack walked up to), and the engine's result is reported.
            Assert.True(room.init_attackers[0].mainHero.isDead || room.init_defenders[0].mainHero.isDead);
            Assert.Equal(ArenaManager.Instance.CurArenaInfo.BattleInfo.IsWin ? 1 : 0, server.Last<CSArenaResult>().result);
        }
        finally
        {
            server.Dispose();
            BattleStageTests.Stop(oldFolder);
        }
    }

    static PlayerFightingObj Fighter(long id, string name, int hero)
    {
        HeroProp props = new HeroProp { maxHp = new MaxHp { baseHp = 1000 }, hp = 1000, mp = 100, moveSpeed = 5, magAtk = 100, magDef = 50 };
        PlayerFightingObj fighter = new PlayerFightingObj { instPlayers = new InstPlayer { playerId = id, nickName = name, level = 1, startHeroId = hero }, instRideInfo = new InstRideInfo() };
        fighter.heroInfos.Add(new HeroInfo { instPlayerHeros = new InstPlayerHero { playerId = id, heroId = hero, heroLevel = 1 }, heroProps = props, spareHP = 1000, spareMP = 100 });
        return fighter;
    }
}
