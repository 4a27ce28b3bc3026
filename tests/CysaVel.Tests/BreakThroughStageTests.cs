using System.Collections.Generic;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;
using Xunit;

// The breakthrough's player floor (and below, its monster floor), entered as its pages enter it (the main page from the server's state,
// the floor's enemies, the challenge with the team the state names), its battle built on the engine from the floor's
// table row and the server's records, fought by the heroes' own AI to the breakthrough's result page, and the
// engine's result reported.
public class BreakThroughStageTests
{
    /// <summary>
    /// The one player enemy's id: the floor-1 enemy list names it, and the challenge's selectId and
    /// the battle show page's heroid parameter must carry it back.
    /// </summary>
    const long Enemy = 20012;

    [Fact]
    public void APlayerFloorIsFoughtFromItsPagesToItsReportedResult()
    {
        // Saved before Start so that Stop in the finally can put the data folder back, even if an
        // assertion throws.
        string oldFolder = StandInHost.DataFolder;
        // The handler picks its reply by the request's type. The checks never overlap, so their
        // order does not matter, and anything unmatched falls through to the error reply.
        BattleStageTests.Server server = new BattleStageTests.Server(request =>
        {
            if (request is CSBreakThroughGetState)
            {
                // Floor 1 of 2 in progress, so the main page's fight button picks floor 1's type
                // from the level table. The current and max props are equal, so hero 1001 starts
                // at full hp and mp.
                SCBreakThroughGetState state = new SCBreakThroughGetState { maxLevel = 2, curLevel = 1, state = (int)BreakThroughInfo.StateEnum.DoingLevel };
                state.team.Add(new BattleHero { playerId = 10001, heroId = 1001, roleType = 0 });
                state.curHeroProp.Add(new CysaVel.PB.SimpleHeroProp { heroId = 1001, hp = 1000, mp = 100 });
                state.maxHeroProp.Add(new CysaVel.PB.SimpleHeroProp { heroId = 1001, hp = 1000, mp = 100 });
                return state;
            }
            if (request is CSBreakThroughGetPlayerEnemyLevel)
            {
                SCBreakThroughGetPlayerEnemyLevel level = new SCBreakThroughGetPlayerEnemyLevel();
                // The enemy page's list holds only this player. The defender actually fought comes
                // from the challenge reply's enemyInfos, not from captainHeroId.
                level.playerEnemys.Add(new PlayerSimpleInfo { playerId = Enemy, nickName = "Bruno", level = 1, captainHeroId = 1003 });
                level.pointStarInfo.Add(new BreakThroughPointStarInfo { starPlus = 1, pointPlus = { 1, 1, 1 } });
                return level;
            }
            if (request is CSBreakThroughBreakPlayerEnemyLevel)
            {
                SCBreakThroughBreakPlayerEnemyLevel fight = new SCBreakThroughBreakPlayerEnemyLevel { randomSeed = 7, attackPlayerInfo = Fighter(10001, "tester", 1001) };
                fight.enemyInfos.Add(new BreakThroughEnemyInfo { enemy = new BreakThroughEnemyProp { enemyId = 1003, heroProp = Props() }, spareHP = 1000, spareMp = 100, seed = 7, level = 1 });
                return fight;
            }
            CSBreakThroughBreakPlayerEnemyLevelResult end = request as CSBreakThroughBreakPlayerEnemyLevelResult;
            // The result reply echoes the client's isWin and gives one star for a win and none for
            // a loss.
            if (end != null)
                return new SCBreakThroughBreakPlayerEnemyLevelResult { isWin = end.isWin, star = end.isWin ? 1 : 0 };
            return new ErrorMessage { code = -1 };
        });
        try
        {
            // Starts the host with this server; the pages' requests go to the handler from here
            // on.
            BattleStageTests.Start(server);
            // The scene camera, as the town before it leaves it loaded.
            SceneCameraMgr.Instance.LoadCommonCamera();
            // Opening the main page sends the state request; the level check below reads the floor
            // from that reply.
            UIFourHolesMainPage.OpenBreakThroughMainPage();
            BattleStageTests.Frames(() => UIPageManager.Instance.GetPage("FourHoles/UIFourHolesMainPage") != null);
            Assert.Equal(1, BreakThroughManager.Instance.CurInfo.CurLevel.Level);
            // The main page's fight button: the floor's type (the level table) opens the player enemies' page.
            ((UIFourHolesMainPage)UIPageManager.Instance.GetPage("FourHoles/UIFourHolesMainPage")).OnClickFight();
            BattleStageTests.Frames(() => UIPageManager.Instance.GetPage("FourHoles/UIJiHolesPage") != null);
            // The battle show page's challenge; outside the town the stage is left to the town's leave-scene answer.
            BreakThroughManager.Instance.RequestEnterPlayerEnemyBattle(Enemy, null);
            // Waits for both the sent challenge and the applied seed, so the asserts below read a
            // complete request and the stage change finds its battle data.
            BattleStageTests.Frames(() => server.Last<CSBreakThroughBreakPlayerEnemyLevel>() != null && BreakThroughManager.Instance.BattleInfo.RandSeed == 7);
            CSBreakThroughBreakPlayerEnemyLevel attack = server.Last<CSBreakThroughBreakPlayerEnemyLevel>();
            Assert.Equal(Enemy, attack.selectId);
            // The challenge's team is the one the state reply named: hero 1001 alone.
            Assert.Equal(1001, attack.myTeam[0].heroId);
            // The test changes the stage itself because, outside the town, nothing else moves it
            // to the breakthrough battle.
            StageMgr.Inst().ChangeStage(EStageType.eStageBreakThrough);
            BattleStageTests.Frames(() => UIPageManager.Instance.GetPage("UIBattlePage") != null && !StageMgr.Inst().IsLoading());
            // The room is captured once so that the asserts after the fight read the same objects
            // the engine fought with.
            Battle.Engine.EngineRoom room = SceneManager.Instance.m_battleEngine.roomData;
            Assert.Equal(1003, room.init_defenders[0].heros[0].heroId);
            // The auto battle button, as the user taps it.
            AutoBattleMgr.Inst.SwitchState(AutoBattleState.Auto);
            // Allows up to 4500 frames for the fight to end and the breakthrough's result page to
            // open.
            BattleStageTests.Frames(() => UIPageManager.Instance.GetPage("FourHoles/UIFourHolesChallengeResultPage") != null, 30 * 150);
            // A side's main hero fell, and the engine's result is what was reported.
            Assert.True(room.init_attackers[0].mainHero.isDead || room.init_defenders[0].mainHero.isDead);
            // Whatever the engine decided, the reported isWin must match the manager's BattleInfo.
            Assert.Equal(BreakThroughManager.Instance.BattleInfo.IsWin, server.Last<CSBreakThroughBreakPlayerEnemyLevelResult>().isWin);
        }
        finally
        {
            server.Dispose();
            // Clears the singleton so the next test's state reply builds a new CurInfo.
            BreakThroughManager.Release();
            BattleStageTests.Stop(oldFolder);
        }
    }

    // The monster floor (floor 2 of break_through_level.txt): its page from the server's copy, the fight against the
    // copy's monster built from its enemy and attribute tables, and the star that the engine's result gives reported.
    [Fact]
    public void AMonsterFloorIsFoughtFromItsPageToItsReportedResult()
    {
        // Saved for the restore in the finally.
        string oldFolder = StandInHost.DataFolder;
        BattleStageTests.Server server = new BattleStageTests.Server(request =>
        {
            if (request is CSBreakThroughGetState)
            {
                // Floor 2 is the monster floor, so OnClickFight opens UIKuHolesPage instead of the
                // player enemies' page.
                SCBreakThroughGetState state = new SCBreakThroughGetState { maxLevel = 2, curLevel = 2, state = (int)BreakThroughInfo.StateEnum.DoingLevel };
                state.team.Add(new BattleHero { playerId = 10001, heroId = 1001, roleType = 0 });
                state.curHeroProp.Add(new CysaVel.PB.SimpleHeroProp { heroId = 1001, hp = 1000, mp = 100 });
                state.maxHeroProp.Add(new CysaVel.PB.SimpleHeroProp { heroId = 1001, hp = 1000, mp = 100 });
                return state;
            }
            if (request is CSBreakThroughGetMonsterLevel)
            {
                // Copy 80002 with three time thresholds. The loop gives starPlus 3, 2 and 1 for i
                // = 0, 1 and 2, each with base point 20.
                SCBreakThroughGetMonsterLevel level = new SCBreakThroughGetMonsterLevel { copyId = 80002, copyTimeLevel = { 60, 120, 180 } };
                for (int i = 0; i < 3; i++) level.pointStarInfo.Add(new BreakThroughPointStarInfo { starPlus = 3 - i, basePoint = 20, pointPlus = { 1, 1, 1 } });
                return level;
            }
            if (request is CSBreakThroughBreakMonsterLevel)
            {
                SCBreakThroughBreakMonsterLevel fight = new SCBreakThroughBreakMonsterLevel { randomSeed = 7, attackPlayerInfo = Fighter(10001, "tester", 1001) };
                fight.monsters.Add(new CopyMonster { guid = 80002, copyEnemyID = 80002, level = 1, pos = new ScenePosition { posX = 3, posZ = -3, eulerY = 270 }, spareHP = 300, maxHp = 300, seed = 80002 });
                return fight;
            }
            CSBreakThroughBreakMonsterLevelResult end = request as CSBreakThroughBreakMonsterLevelResult;
            if (end != null)
                return new SCBreakThroughBreakMonsterLevelResult { isWin = end.isWin, star = end.star };
            return new ErrorMessage { code = -1 };
        });
        try
        {
            // Same start as the player floor, including the common camera the town would have
            // loaded.
            BattleStageTests.Start(server);
            SceneCameraMgr.Instance.LoadCommonCamera();
            UIFourHolesMainPage.OpenBreakThroughMainPage();
            BattleStageTests.Frames(() => UIPageManager.Instance.GetPage("FourHoles/UIFourHolesMainPage") != null);
            ((UIFourHolesMainPage)UIPageManager.Instance.GetPage("FourHoles/UIFourHolesMainPage")).OnClickFight();
            BattleStageTests.Frames(() => UIPageManager.Instance.GetPage("FourHoles/UIKuHolesPage") != null);
            // The cast fails unless the manager built floor 2 as a monster level; the name
            // asserted comes from that level.
            Assert.Equal("地穴妖王", ((BreakThroughLevel_Monster)BreakThroughManager.Instance.CurInfo.CurLevel).MonsterName);
            // The battle show page's challenge (type 6, the monster's copy).
            BreakThroughManager.Instance.RequestEnterMonsterBattle(80002, null);
            // Only the applied seed is awaited here; the challenge request itself is not
            // inspected.
            BattleStageTests.Frames(() => BreakThroughManager.Instance.BattleInfo.RandSeed == 7);
            StageMgr.Inst().ChangeStage(EStageType.eStageBreakThrough);
            BattleStageTests.Frames(() => UIPageManager.Instance.GetPage("UIBattlePage") != null && !StageMgr.Inst().IsLoading());
            // Captured before the fight, as on the player floor.
            Battle.Engine.EngineRoom room = SceneManager.Instance.m_battleEngine.roomData;
            // The monster's stats are its attribute row's (common_attribute_copy_enemy_80002: 300 hp).
            Assert.Equal(300, (int)room.init_defenders[0].heros[0].heroAttribtueManager.maxHp.value);
            AutoBattleMgr.Inst.SwitchState(AutoBattleState.Auto);
            BattleStageTests.Frames(() => UIPageManager.Instance.GetPage("FourHoles/UIFourHolesChallengeResultPage") != null, 30 * 150);
            CSBreakThroughBreakMonsterLevelResult reported = server.Last<CSBreakThroughBreakMonsterLevelResult>();
            // The monster floor counts as won exactly when the defender's main hero died.
            Assert.Equal(room.init_defenders[0].mainHero.isDead, reported.isWin);
            Assert.Equal(80002, reported.copyId);
            // A win reports at least one star and a loss reports zero.
            Assert.True(reported.isWin ? reported.star >= 1 : reported.star == 0);
        }
        finally
        {
            server.Dispose();
            BreakThroughManager.Release();
            BattleStageTests.Stop(oldFolder);
        }
    }

    // The battle show page's battle button while an owned hero that is alive and may join stays on the bench: the
    // page asks first, and the challenge goes out only on its yes.
    [Fact]
    public void TheBattleShowPageAsksFirstWhileAUsableHeroStaysOnTheBench()
    {
        // Saved for the restore in the finally.
        string oldFolder = StandInHost.DataFolder;
        BattleStageTests.Server server = new BattleStageTests.Server(request =>
        {
            // Only the state is answered: floor 1 with no sweep. The challenge gets the error
            // reply, but the test only checks that it went out.
            if (request is CSBreakThroughGetState) return State(1, 0);
            return new ErrorMessage { code = -1 };
        });
        try
        {
            BattleStageTests.Start(server);
            Player player = UserManager.Instance.CurPlayer;
            // Two owned heroes while the team holds only 1001, so hero 1002 stays on the bench and
            // the page must ask before challenging.
            player.InitPlayerHero(new List<InstPlayerHero> { new InstPlayerHero { playerId = 10001, heroId = 1001, heroLevel = 1 }, new InstPlayerHero { playerId = 10001, heroId = 1002, heroLevel = 1 } }, new List<InstHeroEquip>(), new List<InstHeroSkill>(), new List<InstHeroSkillPos>());
            // An empty list is enough to initialise the player's remaining data before the pages
            // read it.
            player.InitPlayerXues(new List<InstXueInfo>());
            UIFourHolesMainPage.OpenBreakThroughMainPage();
            BattleStageTests.Frames(() => UIPageManager.Instance.GetPage("FourHoles/UIFourHolesMainPage") != null);
            // As the floor's enemy cell's fight button opens it.
            UIPageManager.Instance.OpenPage("Fuben/UIBattleShowHero", "type=6&&heroid=" + Enemy, true);
            BattleStageTests.Frames(() => UIPageManager.Instance.CurPage is UIBattleShowHero);
            Harness.Tap(UIPageManager.Instance.CurPage, "BattleBtn");
            // Allows 30 frames for the question box to become the current page.
            BattleStageTests.Frames(() => UIPageManager.Instance.CurPage is YesAndNoBox, 30);
            Assert.IsType<YesAndNoBox>(UIPageManager.Instance.CurPage);
            // No challenge may go out before the answer.
            Assert.Null(server.Last<CSBreakThroughBreakPlayerEnemyLevel>());
            // The box's yes; only after it does the challenge carry the enemy's id.
            Harness.Tap(UIPageManager.Instance.CurPage, "All/Left");
            BattleStageTests.Frames(() => server.Last<CSBreakThroughBreakPlayerEnemyLevel>() != null);
            Assert.Equal(Enemy, server.Last<CSBreakThroughBreakPlayerEnemyLevel>().selectId);
        }
        finally
        {
            server.Dispose();
            BreakThroughManager.Release();
            BattleStageTests.Stop(oldFolder);
        }
    }

    /// <summary>
    /// Shared state reply: the given floor of 5 with 4 stars, sweep allowed up to canSweep (0 means
    /// none). Hero 1001 is at 500 of 1000 hp.
    /// </summary>
    static SCBreakThroughGetState State(int floor, int canSweep)
    {
        SCBreakThroughGetState state = new SCBreakThroughGetState { maxLevel = 5, curLevel = floor, curStar = 4, canSwapLevel = canSweep, state = (int)BreakThroughInfo.StateEnum.DoingLevel };
        state.team.Add(new BattleHero { playerId = 10001, heroId = 1001, roleType = 0 });
        state.curHeroProp.Add(new CysaVel.PB.SimpleHeroProp { heroId = 1001, hp = 500, mp = 100 });
        state.maxHeroProp.Add(new CysaVel.PB.SimpleHeroProp { heroId = 1001, hp = 1000, mp = 100 });
        return state;
    }

    // The buff floor (floor 3): its one-hero buff (the third, break_through_buff.txt's id 2) opens the choose-hero
    // page over it, whose choose button buys it for that hero; the floor's cell then shows it bought.
    [Fact]
    public void AOneHeroBuffIsBoughtThroughTheChooseHeroPage()
    {
        // Saved for the restore in the finally.
        string oldFolder = StandInHost.DataFolder;
        BattleStageTests.Server server = new BattleStageTests.Server(request =>
        {
            if (request is CSBreakThroughGetState) return State(3, 0);
            // Buff ids in cell order 1, 3, 2, so the third cell (index 2) holds id 2, and none is
            // bought yet.
            if (request is CSBreakThroughGetBuffLevel) return new SCBreakThroughGetBuffLevel { canBuyBuffIds = { 1, 3, 2 }, haveBuyStates = { false, false, false } };
            CSBreakThroughBuyBuff buy = request as CSBreakThroughBuyBuff;
            if (buy != null)
                return new SCBreakThroughBuyBuff { haveBuyStates = { false, false, true }, curStar = 4, ownBuffs = { new AttrValue { attrId = 2, attrValue = 0.3f, attrValueType = "p" } } };
            return new ErrorMessage { code = -1 };
        });
        try
        {
            BattleStageTests.Start(server);
            UIFourHolesMainPage.OpenBreakThroughMainPage();
            BattleStageTests.Frames(() => UIPageManager.Instance.GetPage("FourHoles/UIFourHolesMainPage") != null);
            ((UIFourHolesMainPage)UIPageManager.Instance.GetPage("FourHoles/UIFourHolesMainPage")).OnClickFight();
            BattleStageTests.Frames(() => UIPageManager.Instance.GetPage("FourHoles/UIDestroyHolesPage") != null);
            UIDestroyHolesPage floor = (UIDestroyHolesPage)UIPageManager.Instance.GetPage("FourHoles/UIDestroyHolesPage");
            // Child index 2 is the third cell, the one-hero buff.
            UIHolesBuffCell cell = floor.m_Grid.transform.GetChild(2).GetComponent<UIHolesBuffCell>();
            cell.OnClick();
            // Fetched without waiting, so the cell's click must open the choose page within the
            // same call.
            UIPage choose = UIPageManager.Instance.GetPage("FourHoles/UIFourHolesChooseHeroPage");
            choose.GetComponentInChildren<UIFourHolesChooseHeroCell>().OnClickChooseAddPropHero();
            BattleStageTests.Frames(() => server.Last<CSBreakThroughBuyBuff>() != null && cell.m_IsBuy.gameObject.activeSelf);
            CSBreakThroughBuyBuff sent = server.Last<CSBreakThroughBuyBuff>();
            // Buff index 2 of floor 3 for hero 1001.
            Assert.Equal(new[] { 2, 3, 1001 }, new[] { sent.buyBuffIndex, sent.level, sent.selectHeroId });
            Assert.True(cell.m_IsBuy.gameObject.activeSelf);
            Assert.Equal(2, BreakThroughManager.Instance.CurInfo.OwnBuffs[0].AttrId);
        }
        finally
        {
            server.Dispose();
            BreakThroughManager.Release();
            BattleStageTests.Stop(oldFolder);
        }
    }

    // The sweep: from floor 1 to the server's sweep floor 4, its three steps (rewards, the buff floor passed, the
    // reward floor passed) on the sweep page, then the next floor on the main page.
    [Fact]
    public void TheSweepStepsThroughItsPageToTheNextFloor()
    {
        string oldFolder = StandInHost.DataFolder;
        // Shared with the handler: it counts next-step requests and decides which floor the state
        // reply reports.
        int step = 0;
        BattleStageTests.Server server = new BattleStageTests.Server(request =>
        {
            // Floor 1 until step reaches 3, then floor 5; canSweep 4 makes the sweep button show.
            if (request is CSBreakThroughGetState) return State(step < 3 ? 1 : 5, 4);
            if (request is CSBreakThroughSweep) return new SCBreakThroughSweep { state = (int)BreakThroughInfo.StateEnum.Swap, curLevel = 4, curStar = 4 };
            if (request is CSBreakThroughSweepState || request is CSBreakThroughSweepNextStep)
            {
                // Only a next-step request advances the count; a state request reports the current
                // step.
                if (request is CSBreakThroughSweepNextStep) step++;
                SCBreakThroughSweepNextStep next = new SCBreakThroughSweepNextStep { sweepState = step };
                next.buffInfos.Add(new BreakThroughBuffBuyInfo { level = 3, canBuyBuffIds = { 1, 3, 2 }, haveBuyStates = { false, false, false } });
                next.randRewardInfos.Add(new BreakThroughRandRewardInfo { level = 4 });
                if (request is CSBreakThroughSweepNextStep) return next;
                // The state reply carries the same buff and reward entries as the next-step reply.
                return new SCBreakThroughSweepState { sweepState = step, buffInfos = { next.buffInfos[0] }, randRewardInfos = { next.randRewardInfos[0] } };
            }
            // Ending the level sets step to 3, so any later state request reports floor 5.
            if (request is CSBreakThroughEndCurLevel) { step = 3; return new SCBreakThroughEndCurLevel { nextLevel = 5 }; }
            return new ErrorMessage { code = -1 };
        });
        try
        {
            BattleStageTests.Start(server);
            UIFourHolesMainPage.OpenBreakThroughMainPage();
            BattleStageTests.Frames(() => UIPageManager.Instance.GetPage("FourHoles/UIFourHolesMainPage") != null);
            UIFourHolesMainPage main = (UIFourHolesMainPage)UIPageManager.Instance.GetPage("FourHoles/UIFourHolesMainPage");
            // Visible because the state reply allows sweeping to floor 4.
            Assert.True(main.m_SweepBtn.activeSelf);
            // The sweep box's yes.
            main.SendOnSweepMessage();
            BattleStageTests.Frames(() => UIPageManager.Instance.GetPage("FourHoles/UIFourHolesSweepPage") != null);
            UIFourHolesSweepPage sweep = (UIFourHolesSweepPage)UIPageManager.Instance.GetPage("FourHoles/UIFourHolesSweepPage");
            // First step: once the step arrives, the buff floor's info appears on the sweep page's
            // screen.
            sweep.OnClickNext();
            BattleStageTests.Frames(() => sweep.m_Screen.GetComponentInChildren<UIFourHolesBuffAddInfo>() != null);
            // The buff floor entry is floor 3, as the handler's buffInfos says.
            Assert.Equal(3, BreakThroughManager.Instance.CurInfo.SweepInfo.BuffLevels[0].Level);
            sweep.OnClickNext();
            // Second step: the reward floor's box info.
            BattleStageTests.Frames(() => sweep.m_Screen.GetComponentInChildren<UIFourHolesHideBoxInfo>() != null);
            sweep.OnClickNext();
            // After the last step the sweep page closes and the main page remains.
            BattleStageTests.Frames(() => UIPageManager.Instance.GetPage("FourHoles/UIFourHolesSweepPage") == null && UIPageManager.Instance.GetPage("FourHoles/UIFourHolesMainPage") != null);
            // The main page's floor comes from the end-of-level reply and the state reply after
            // it, both giving floor 5.
            Assert.Equal(5, BreakThroughManager.Instance.CurInfo.CurLevel.Level);
        }
        finally
        {
            server.Dispose();
            BreakThroughManager.Release();
            BattleStageTests.Stop(oldFolder);
        }
    }

    /// <summary>
    /// Full-health props shared by the attacker's hero and the player floor's enemy.
    /// </summary>
    static HeroProp Props()
    {
        return new HeroProp { maxHp = new MaxHp { baseHp = 1000 }, hp = 1000, mp = 100, moveSpeed = 5, magAtk = 100, magDef = 50 };
    }

    /// <summary>
    /// Attacker info with one level-1 hero at full hp and mp, as the challenge replies send it.
    /// </summary>
    static PlayerFightingObj Fighter(long id, string name, int hero)
    {
        PlayerFightingObj fighter = new PlayerFightingObj { instPlayers = new InstPlayer { playerId = id, nickName = name, level = 1, startHeroId = hero }, instRideInfo = new InstRideInfo() };
        fighter.heroInfos.Add(new HeroInfo { instPlayerHeros = new InstPlayerHero { playerId = id, heroId = hero, heroLevel = 1 }, heroProps = Props(), spareHP = 1000, spareMP = 100 });
        return fighter;
    }
}
