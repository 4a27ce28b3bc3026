/*
 * Drives the copy battle page's sweep button against a scripted server from the battle stage
 * harness and checks what the sweep page and battle page show. Each test builds a server handler
 * that answers CSJumpFuben with a reply built from the request and answers anything else with an
 * error. It starts the harness on that server, sets the copy's local record to three stars and
 * opens the battle page for the copy. It then taps the sweep control and steps frames until the
 * sweep page exists. The finally block disposes the server and stops the harness with the saved
 * data folder, so a failed assertion still leaves the host on its earlier folder.
 */
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;
using Xunit;
using static Harness;

// A won copy (three stars) swept from its battle page: the request names the copy and one battle, and
// the sweep page lists the reply's battle with its drops; the battle page's attacks left follow the reply's record.
public class FubenSweepTests
{
    /// <summary>
    /// One copy id serves the local record, the page's query string and the check on the sent
    /// request.
    /// </summary>
    const int FubenCopy = 10101;

    [Fact]
    public void AThreeStarCopySweptShowsTheSweepPageWithTheBattlesDrops()
    {
        string oldFolder = StandInHost.DataFolder;
        BattleStageTests.Server server = new BattleStageTests.Server(request =>
        {
            CSJumpFuben jump = request as CSJumpFuben;
            // Any request other than the sweep gets an error reply with code -1.
            if (jump == null) return new ErrorMessage { code = -1 };
            // dailyTimes echoes the number of battles asked for. After a one-battle sweep the
            // battle page is expected to show "9/10" attacks left.
            SCJumpFuben reply = new SCJumpFuben { instPlayerFuben = new InstPlayerFuben { fubenId = jump.fubenId, star = 3, dailyTimes = jump.battleNum } };
            JumpFubenResult result = new JumpFubenResult { battleOrder = 1 };
            // One goods drop of count 2. It is expected to appear as the label "2" on the first
            // icon in the sweep page's extra grid.
            result.dropGoods.Add(new FubenDropInfo { fubenId = jump.fubenId, dropItem = new SelectedItem { classId = (int)DictClassEnum.Goods, objId = 30001, number = 2 } });
            reply.jumpResult.Add(result);
            return reply;
        });
        try
        {
            BattleStageTests.Start(server);
            // The copy's record is set before the page opens, so the page reads a three-star copy
            // when it builds.
            FubenManager.Instance.GetFubenCopy(FubenCopy).UpdateData(new InstPlayerFuben { fubenId = FubenCopy, star = 3 });
            UIPage battlePage = UIPageManager.Instance.OpenPage("Fuben/UIFubenCopyBattlePage", "copyid=" + FubenCopy, true);
            Tap(battlePage, "Sweep/One");
            BattleStageTests.Frames(() => UIPageManager.Instance.GetPage("Fuben/SweepPage") != null);
            CSJumpFuben sent = server.Last<CSJumpFuben>();
            Assert.Equal(FubenCopy, sent.fubenId);
            // The "Sweep/One" control asks for exactly one battle.
            Assert.Equal(1, sent.battleNum);
            SweepPage sweep = (SweepPage)UIPageManager.Instance.GetPage("Fuben/SweepPage");
            // One child per battle result in the reply.
            Assert.Equal(1, sweep.m_SweepDropItemGrid.transform.childCount);
            Assert.Equal("2", sweep.m_extraGrid.transform.GetChild(0).GetComponent<ItemIcon>().m_numLabel.text);
            Assert.Equal("9/10", ((UIFubenCopyBattlePage)battlePage).m_AttactCountLb.text);
        }
        finally
        {
            server.Dispose();
            BattleStageTests.Stop(oldFolder);
        }
    }

    // A sweep that brings no drops has nothing to reveal: the page's lock goes all the same, so its buttons work.
    [Fact]
    public void ASweepWithoutDropsFreesTheSweepPage()
    {
        string oldFolder = StandInHost.DataFolder;
        BattleStageTests.Server server = new BattleStageTests.Server(request =>
        {
            CSJumpFuben jump = request as CSJumpFuben;
            if (jump == null) return new ErrorMessage { code = -1 };
            SCJumpFuben reply = new SCJumpFuben { instPlayerFuben = new InstPlayerFuben { fubenId = jump.fubenId, star = 3, dailyTimes = jump.battleNum } };
            // A battle result with no drop goods.
            reply.jumpResult.Add(new JumpFubenResult { battleOrder = 1 });
            return reply;
        });
        try
        {
            BattleStageTests.Start(server);
            FubenManager.Instance.GetFubenCopy(FubenCopy).UpdateData(new InstPlayerFuben { fubenId = FubenCopy, star = 3 });
            Tap(UIPageManager.Instance.OpenPage("Fuben/UIFubenCopyBattlePage", "copyid=" + FubenCopy, true), "Sweep/One");
            BattleStageTests.Frames(() => UIPageManager.Instance.GetPage("Fuben/SweepPage") != null);
            SweepPage sweep = (SweepPage)UIPageManager.Instance.GetPage("Fuben/SweepPage");
            // Waits up to 30 * 5 = 150 frames for the lock object to go inactive.
            BattleStageTests.Frames(() => !sweep.m_Lock.gameObject.activeSelf, 30 * 5);
            // No drops, so the extra grid stays empty.
            Assert.Equal(0, sweep.m_extraGrid.transform.childCount);
            Assert.False(sweep.m_Lock.gameObject.activeSelf);
        }
        finally
        {
            server.Dispose();
            BattleStageTests.Stop(oldFolder);
        }
    }
}
