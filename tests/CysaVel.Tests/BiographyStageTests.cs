using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;
using Xunit;

// The biography stage, in a test class (so a process) of its own: a battle fought after another one in
// the same process does not reach its result page (the state a first battle leaves is global).
public class BiographyStageTests
{
    const int BiographyCopy = 720101;

    // A biography copy, as its pages start it: the chapter page (opened from the play method page) asks the
    // server for the chapters, the chapter's item opens its copy page, whose fight button asks for the seeds;
    // the biography stage fights it out to the result page, which reports the result and goes back.
    [Fact]
    public void ABiographyCopyIsFoughtFromItsPagesToItsResult()
    {
        string oldFolder = StandInHost.DataFolder;
        BattleStageTests.Server server = new BattleStageTests.Server(request =>
        {
            if (request is CSGetBiographyChapterList) return new SCGetBiographyChapterList();
            if (request is CSGetBiographyMissionList) return new SCGetBiographyMissionList();
            if (request is CSBeginBiographiesBattle) return new SCBeginBiographiesBattle { battleRandomSeed = 7, seed = "11" };
            CSEndBiographiesBattle end = request as CSEndBiographiesBattle;
            return end != null ? (object)new SCEndBiographiesBattle { isWin = end.isWin } : new ErrorMessage { code = -1 };
        });
        try
        {
            BattleStageTests.Start(server);
            UIPageManager.Instance.OpenPage("HeroBiography/HeroBiographyChapterPage", string.Empty, true);
            HeroBiographyChapterItem item = null;
            BattleStageTests.Frames(() => (item = UIPageManager.Instance.GetPage("HeroBiography/HeroBiographyChapterPage").GetComponentInChildren<HeroBiographyChapterItem>()) != null);
            item.OnChapterClick();
            BattleStageTests.Frames(() => server.Last<CSGetBiographyMissionList>() != null);
            BattleStageTests.Frames(() => false, 30);
            ((HeroBiographyCopyPage)UIPageManager.Instance.GetPage("HeroBiography/HeroBiographyCopyPage")).OnClickBattle();
            BattleStageTests.Frames(() => StageMgr.Inst().GetCurStageType() == EStageType.eStageHeroBiography && !StageMgr.Inst().IsLoading());
            AutoBattleMgr.Inst.SwitchState(AutoBattleState.Auto);
            BattleStageTests.Frames(() => UIPageManager.Instance.GetPage("BattleResult/UIResultPage") != null);
            Assert.True(SceneManager.Instance.m_battleEngine.isWin);
            BattleStageTests.Frames(() => server.Last<CSEndBiographiesBattle>() != null);
            Assert.Equal(BiographyCopy, server.Last<CSEndBiographiesBattle>().fubenId);
            Assert.True(server.Last<CSEndBiographiesBattle>().isWin);
            ((UIResultPage)UIPageManager.Instance.GetPage("BattleResult/UIResultPage")).OnClickNextBtn();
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
