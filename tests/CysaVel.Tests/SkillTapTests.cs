using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;
using Xunit;

// A skill tapped on the battle page in a manual fuben battle, and the page's leader bar (a class of its own: the
// stage manager and the auto battle's state stay in the process between tests, and a second copy fought there
// finds the first's).
public class SkillTapTests
{
    const int FubenCopy = 10101, Hero = 1001;

    // A skill put in use fills the battle page's first skill slot; a tap on it (manual battle) casts it at the
    // enemy the hero faces.
    [Fact]
    public void ASkillTappedOnTheBattlePageIsCastAtTheEnemy()
    {
        string oldFolder = StandInHost.DataFolder;
        BattleStageTests.Server server = new BattleStageTests.Server(request => request is CSBeginFubenBattle ? (object)new SCBeginFubenBattle { battleRandomSeed = 7, seed = "11" } : new ErrorMessage { code = -1 });
        try
        {
            BattleStageTests.Start(server, new InstHeroSkillPos { heroId = Hero, skillId = 10011, index = 1 });
            DictCommonAttributeManager.Instance.Load("copy_enemy_" + FubenCopy, null, false);
            FubenManager.Instance.FightCopy(FubenCopy);
            BattleStageTests.Frames(() => StageMgr.Inst().GetCurStageType() == EStageType.eStageFubenBattle && !StageMgr.Inst().IsLoading() && UIPageManager.Instance.GetPage("UIBattlePage") != null);
            Battle.Engine.EngineHero hero = null;
            BattleStageTests.Frames(() => (hero = SceneManager.Instance.m_battleEngine.mainPlayerHero) != null && hero.heroInterface.GetConditionDetectionEnemy(out Vector3 at, out Battle.Engine.EngineHero near, 3));
            // The server's push of the hero's power: the battle page's leader bar shows the line-up's fuben power.
            new SCHeroFightPowerChangeMessageHandler().Execute(new SCHeroFightPowerChangeMessage { heroFightPowerValues = { new HeroFightPowerValue { heroId = Hero, mmoFightPower = 100, fubenFightPower = 300 } } });
            Assert.Equal("300", UIPageManager.Instance.GetPage("UIBattlePage").GetComponentInChildren<UII_LeaderRole>().fightPowerTxt.text);
            UIPageManager.Instance.GetPage("UIBattlePage").transform.Find("Root/SkillsAnchor/Handler(Clone)/Slot1/UIHandlerSkillCell(Clone)").gameObject.SendMessage("OnClick");
            BattleStageTests.Frames(() => false, 10);
            Assert.Equal(10011, hero.heroSkillManager.currentSkill.modelData.id);
            Assert.False(hero.heroSkillManager.skills[10011].IsReady);
        }
        finally
        {
            server.Dispose();
            BattleStageTests.Stop(oldFolder);
        }
    }
}
