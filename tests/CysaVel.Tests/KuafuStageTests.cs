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

// The cross-server ladder's battle, entered as the ladder's page enters it (the ladder's record and
// team from the server's enter answer, the attack sent with that team and the enemy's rank, the server's two
// fighting records kept), the ladder stage's battle built on the engine from them in the ladder's scene, and the
// duel fought by the heroes' own AI to the result page, the engine's result reported.
public class KuafuStageTests
{
    /// <summary>
    /// The enemy's player id is used for the defender record in the attack answer and to check the
    /// attack request's target.
    /// </summary>
    const long Enemy = 20012;

    [Fact]
    public void ALadderChallengeIsFoughtFromTheTwoRecordsToItsReportedResult()
    {
        string oldFolder = StandInHost.DataFolder;
        List<object> received = new List<object>();
        BattleStageTests.Server server = new BattleStageTests.Server(request => new ErrorMessage { code = -1 });
        // Each request reaching the gateway is added to received, and a request of a type not
        // handled below gets null.
        TcpListener gateway = Harness.Gateway(received, request =>
        {
            if (request is CSEnterKuafuTianTi)
            {
                // Rank 3 and this one-hero team are what the attack request must echo back as
                // myRank and myTeam.
                SCEnterKuafuTianTi enter = new SCEnterKuafuTianTi { rankNum = 3, leftAttackNum = 5, isEnterTianTi = true, tiantiType = Kuafutype.KuafuTianti, tiantiSceneId = 90001, kuafuteamInfo = new CysaVel.PB.KuafuTeamInfo() };
                enter.kuafuteamInfo.team.Add(new BattleHero { playerId = 10001, heroId = 1001 });
                return enter;
            }
            if (request is CSTianTiAttack)
                return new SCTianTiAttack { randomSeed = 7, seed = "7", attackPlayerInfo = Fighter(10001, "tester", 1001), attackedPlayerInfo = Fighter(Enemy, "Bruno", 1003) };
            CSTianTiResult end = request as CSTianTiResult;
            if (end != null)
                return new SCTianTiResult { result = end.result, beforeRank = 3, afterRank = end.result == 1 ? 2 : 3 };
            return null;
        });
        try
        {
            BattleStageTests.Start(server);
            MainSocketController.Instance.Init("127.0.0.1", ((IPEndPoint)gateway.LocalEndpoint).Port);
            BattleStageTests.Frames(() => Last<CSLoginTcp>(received) != null, 300);   // the link works: it logs in first
            KuafuTianTi ladder = KuaFuManager.Instance.TiantiManager;
            bool entered = false;
            // The enter answer has to arrive first because its rank and team feed the attack
            // request checked below.
            ladder.GetTianTiInfo((code, extra, custom) => entered = true);
            BattleStageTests.Frames(() => entered);
            // The challenge button's request; its answer leaves the town for the ladder stage.
            ladder.EnterTiantiBattle(Enemy, 2, null);
            // BattleInfo is set from the attack answer, so by then the attack request is already
            // in received.
            BattleStageTests.Frames(() => ladder.BattleInfo != null);
            CSTianTiAttack attack = Last<CSTianTiAttack>(received);
            Assert.Equal(Enemy, attack.otherPlayerId);
            Assert.Equal(3, attack.myRank);
            // The enemy's rank is the 2 passed to EnterTiantiBattle.
            Assert.Equal(2, attack.enmRank);
            Assert.Equal(1001, attack.myTeam[0].heroId);
            Assert.Equal(Kuafutype.KuafuTianti, attack.tiantiType);
            StageMgr.Inst().ChangeStage(EStageType.StageKuafuTiantiBattle);
            // Waits until the arena battle page exists and the stage has finished loading, so the
            // engine's room is built.
            BattleStageTests.Frames(() => UIPageManager.Instance.GetPage("BattleUI/UIArenaBattlePgae") != null && !StageMgr.Inst().IsLoading());
            Battle.Engine.EngineRoom room = SceneManager.Instance.m_battleEngine.roomData;
            Assert.Equal(DictBattleTypeEnum.KuafuTianti, SceneManager.Instance.battleType);
            Assert.Equal("Bruno", room.init_defenders[0].playerName);
            // Allows up to 3000 frames for the heroes' AI to finish the duel.
            BattleStageTests.Frames(() => UIPageManager.Instance.GetPage("BattleResult/UIResultPage") != null, 30 * 100);
            // A side fell, and the engine's result is reported and shown.
            Assert.True(room.init_attackers[0].mainHero.isDead || room.init_defenders[0].mainHero.isDead);
            // A dead defender means the attacker won, which is reported as 1; otherwise the result
            // is 0.
            Assert.Equal(room.init_defenders[0].mainHero.isDead ? 1 : 0, Last<CSTianTiResult>(received).result);
            UIResultPage page = (UIResultPage)UIPageManager.Instance.GetPage("BattleResult/UIResultPage");
            // The win window is shown exactly when the ladder's own BattleInfo records a win.
            Assert.Equal(ladder.BattleInfo.IsWin, page.m_ArenaWInWinDowNew.gameObject.activeSelf);
        }
        finally
        {
            server.Dispose();
            gateway.Stop();
            MainSocketController.Release();
            KuaFuManager.Release();
            BattleStageTests.Stop(oldFolder);
        }
    }

    // The ladder page's challenge button, as the ladder's enter answer leaves it: with no attacks left the page's tip
    // refuses it; with attacks left but the cool down running it asks first for the cool down's reset, at its price.
    // Neither sends an attack.
    [Fact]
    public void TheLadderPagesChallengeIsRefusedWithoutAttacksAndAsksForAResetInTheCoolDown()
    {
        string oldFolder = StandInHost.DataFolder;
        List<object> received = new List<object>();
        int enters = 0;
        BattleStageTests.Server server = new BattleStageTests.Server(request => new ErrorMessage { code = -1 });
        TcpListener gateway = Harness.Gateway(received, request =>
        {
            // Only enter requests are answered, so no attack could get a reply.
            if (!(request is CSEnterKuafuTianTi)) return null;
            SCEnterKuafuTianTi enter = new SCEnterKuafuTianTi { rankNum = 3, isEnterTianTi = true, tiantiType = Kuafutype.KuafuTianti, kuafuteamInfo = new CysaVel.PB.KuafuTeamInfo() };
            enter.kuafuteamInfo.team.Add(new BattleHero { playerId = 10001, heroId = 1001 });
            enter.canFightplayerInfos.Add(new ArenaPlayerInfo { arenaSimpleInfo = new PlayerArenaSimpleInfo { playerId = Enemy, nickName = "Bruno", level = 14, captainHeroId = 1003, areanRank = 2 } });
            enter.buyTiantiAttactCosts.Add(20);
            enter.TiantiResetCDCostRuby.Add(10);
            enter.ChangeTiantiEnemyCostRuby.Add(0);
            // The first enter answer leaves leftAttackNum at its default, so there are no attacks.
            // Later answers give 5 attacks and a cool down ending 600000 past the server's clock.
            if (++enters > 1)
            {
                enter.leftAttackNum = 5;
                enter.cdEndTime = ServerTimerTool.ServerUtcNow + 600000;
            }
            return enter;
        });
        try
        {
            BattleStageTests.Start(server);
            MainSocketController.Instance.Init("127.0.0.1", ((IPEndPoint)gateway.LocalEndpoint).Port);
            BattleStageTests.Frames(() => Last<CSLoginTcp>(received) != null);
            // Opening the ladder page sends the first enter request.
            TiantiMianPageInter.OutEnterTianti();
            BattleStageTests.Frames(() => UIPageManager.Instance.GetPage("Arena/UIArenaMainPage") != null);
            UIPage page = UIPageManager.Instance.GetPage("Arena/UIArenaMainPage");
            Harness.Tap(page, "BattleBtn");
            Assert.Contains("挑戰次數不足", Harness.Tips());
            bool entered = false;
            // The second enter request refreshes the ladder with attacks left and the cool down
            // running.
            KuaFuManager.Instance.TiantiManager.GetTianTiInfo((code, extra, custom) => entered = true);
            BattleStageTests.Frames(() => entered);
            Harness.Tap(page, "BattleBtn");
            UINeedEcomTwoBtnBox box = UnityEngine.Object.FindObjectOfType<UINeedEcomTwoBtnBox>();
            Assert.NotNull(box);
            // 10 is the first cool-down reset price set above, so the box must show it.
            Assert.Contains("10", Array.ConvertAll(box.GetComponentsInChildren<UILabel>(), label => label.text));
            Assert.Null(Last<CSTianTiAttack>(received));
        }
        finally
        {
            server.Dispose();
            gateway.Stop();
            MainSocketController.Release();
            KuaFuManager.Release();
            BattleStageTests.Stop(oldFolder);
        }
    }

    /// <summary>
    /// Takes the lock on the list the gateway appends to and returns the newest request of type T,
    /// or null if there is none.
    /// </summary>
    static T Last<T>(List<object> received) { lock (received) return (T)received.FindLast(x => x is T); }

    static PlayerFightingObj Fighter(long id, string name, int hero)
    {
        // Both sides get these same stats: 1000 hp and spare hp, and 100 mp.
        HeroProp props = new HeroProp { maxHp = new MaxHp { baseHp = 1000 }, hp = 1000, mp = 100, moveSpeed = 5, magAtk = 100, magDef = 50 };
        PlayerFightingObj fighter = new PlayerFightingObj { instPlayers = new InstPlayer { playerId = id, nickName = name, level = 1, startHeroId = hero }, instRideInfo = new InstRideInfo() };
        fighter.heroInfos.Add(new HeroInfo { instPlayerHeros = new InstPlayerHero { playerId = id, heroId = hero, heroLevel = 1 }, heroProps = props, spareHP = 1000, spareMP = 100 });
        return fighter;
    }
}
