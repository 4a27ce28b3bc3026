using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;
using Xunit;

// Issue #21: the arena battle, challenged as the arena page challenges (its team and the enemy's rank sent, the
// server's two fighting records kept), and the arena stage's battle built on the engine from them, its page open.
public class ArenaBattleTests
{
    const long Enemy = 20012;

    [Fact]
    public void AnArenaChallengeBuildsTheArenaBattleFromTheTwoRecords()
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
            HandedOnRows();
            ArenaManager.Instance.GetEnterArenaInfo(null);
            BattleStageTests.Frames(() => ArenaManager.Instance.CurArenaInfo != null);
            // The challenge button's request; outside the town the reply is kept and the stage is left to the
            // town's leave-scene answer, which changes to the arena stage.
            ArenaManager.Instance.RequestEnterArenaBattle(Enemy, 2, null);
            BattleStageTests.Frames(() => ArenaManager.Instance.CurArenaInfo.BattleInfo != null, 300);
            CSArenaAttack attack = server.Last<CSArenaAttack>();
            Assert.Equal(Enemy, attack.otherPlayerId);
            Assert.Equal(3, attack.myRank);
            Assert.Equal(1001, attack.myTeam[0].heroId);
            StageMgr.Inst().ChangeStage(EStageType.eStageArenaBattle);
            BattleStageTests.Frames(() => UIPageManager.Instance.GetPage("BattleUI/UIArenaBattlePgae") != null && !StageMgr.Inst().IsLoading());
            Assert.Equal(2, SceneManager.Instance.m_battleEngine.roomData.init_attackers.Count + SceneManager.Instance.m_battleEngine.roomData.init_defenders.Count);
            Assert.Equal("Bruno", SceneManager.Instance.m_battleEngine.roomData.init_defenders[0].playerName);
        }
        finally
        {
            server.Dispose();
            BattleStageTests.Stop(oldFolder);
        }
    }

    // The arena's rows handed on for the shared tables (the arena scene, its born points, the top ten's rank, the
    // duel's behaviours), added to the test's data copy while main lacks them, and the tables read again.
    static void HandedOnRows()
    {
        string dict = System.IO.Path.Combine(StandInHost.DataFolder, "Resources", "Dict");
        string[][] rows =
        {
            new[] { "common_config.txt", "92\t20", "103\t90001", "104\t10301|10302|10303|10304|10305|10306|10307|10308", "105\t90" },
            new[] { "battle_config.txt", "2\t1" },
            new[] { "scene_point_xinshou.txt", "10301\txinshou\t10301\t-3\t0\t-3\t90", "10302\txinshou\t10302\t-3\t0\t-1\t90", "10303\txinshou\t10303\t-3\t0\t1\t90",
                "10304\txinshou\t10304\t-3\t0\t3\t90", "10305\txinshou\t10305\t3\t0\t-3\t270", "10306\txinshou\t10306\t3\t0\t-1\t270",
                "10307\txinshou\t10307\t3\t0\t1\t270", "10308\txinshou\t10308\t3\t0\t3\t270" },
        };
        foreach (string[] table in rows)
        {
            string path = System.IO.Path.Combine(dict, table[0]);
            string have = System.IO.File.ReadAllText(path);
            if (!have.EndsWith("\n")) have += "\n";
            for (int i = 1; i < table.Length; i++)
                if (!have.Contains(table[i] + "\n")) have += table[i] + "\n";
            System.IO.File.WriteAllText(path, have);
        }
        DictDataManager.Release();
        bool loaded = false;
        DictDataManager.Instance.Init("Dict/", () => loaded = true);
        BattleStageTests.Frames(() => loaded, 300);
    }

    static PlayerFightingObj Fighter(long id, string name, int hero)
    {
        HeroProp props = new HeroProp { maxHp = new MaxHp { baseHp = 1000 }, hp = 1000, mp = 100 };
        PlayerFightingObj fighter = new PlayerFightingObj { instPlayers = new InstPlayer { playerId = id, nickName = name, level = 1, startHeroId = hero }, instRideInfo = new InstRideInfo() };
        fighter.heroInfos.Add(new HeroInfo { instPlayerHeros = new InstPlayerHero { playerId = id, heroId = hero, heroLevel = 1 }, heroProps = props, spareHP = 1000, spareMP = 100 });
        return fighter;
    }
}
