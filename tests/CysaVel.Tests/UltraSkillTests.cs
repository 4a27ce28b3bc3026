using System.Collections.Generic;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;
using Xunit;

// The ultra skill (a hero's kind 3 terminate skill, in skill place 0) tapped on the battle page's big skill
// button in a manual fuben battle: copy 10102's weak first enemy, killed by the hero's first skill, fills the hero's
// energy; the tap casts the ultra skill and its background and screen pages open over the battle.
public class UltraSkillTests
{
    const int FubenCopy = 10102, Hero = 1002, Ultra = 10023;

    [Fact]
    public void TheUltraSkillTappedOnceTheEnergyIsFullOpensItsPages()
    {
        string oldFolder = StandInHost.DataFolder;
        BattleStageTests.Server server = new BattleStageTests.Server(request => request is CSBeginFubenBattle ? (object)new SCBeginFubenBattle { battleRandomSeed = 7, seed = "11" } : new ErrorMessage { code = -1 });
        try
        {
            BattleStageTests.Start(server);
            // The role's hero 1002 with its places as the server gives them: the terminate skill at 0, a skill at 1.
            Player player = UserManager.Instance.CurPlayer;
            player.InitPlayerHero(new List<InstPlayerHero> { new InstPlayerHero { playerId = 10001, heroId = Hero, heroLevel = 1 } }, new List<InstHeroEquip>(), new List<InstHeroSkill>(),
                new List<InstHeroSkillPos> { new InstHeroSkillPos { heroId = Hero, skillId = Ultra, index = 0 }, new InstHeroSkillPos { heroId = Hero, skillId = 10021, index = 1 } });
            player.InitTeam(Hero, new List<BattleHero> { new BattleHero { playerId = 10001, heroId = Hero } }, new List<BattleHero>());
            player.InitPlayerXues(new List<InstXueInfo>());
            player.InitXinJues(new List<XinJueInfo>());
            DictCommonAttributeManager.Instance.Load("copy_enemy_" + FubenCopy, null, false);
            FubenManager.Instance.FightCopy(FubenCopy);
            BattleStageTests.Frames(() => StageMgr.Inst().GetCurStageType() == EStageType.eStageFubenBattle && !StageMgr.Inst().IsLoading() && UIPageManager.Instance.GetPage("UIBattlePage") != null);
            Transform handler = UIPageManager.Instance.GetPage("UIBattlePage").transform.Find("Root/SkillsAnchor/Handler(Clone)");
            Battle.Engine.EngineHero hero = SceneManager.Instance.m_battleEngine.mainPlayerHero;
            Assert.Equal(Ultra, handler.Find("BigSkill").GetComponent<UIHandlerSkillCell>().m_SkillId);
            // The big skill's button takes taps only with the energy full: the first skill is tapped until then.
            for (int i = 0; i < 20 && hero.heroAttribtueManager.anger < hero.heroAttribtueManager.maxAnger; i++)
            {
                handler.Find("Slot1/UIHandlerSkillCell(Clone)").gameObject.SendMessage("OnClick");
                BattleStageTests.Frames(() => false, 40);
            }
            BattleStageTests.Frames(() => handler.Find("BigSkill").GetComponent<BoxCollider>().enabled, 60);
            Assert.True(handler.Find("BigSkill").GetComponent<BoxCollider>().enabled);
            handler.Find("BigSkill").gameObject.SendMessage("OnClick");
            BattleStageTests.Frames(() => UIPageManager.Instance.GetPage("UltraSkill/UIUltraSkillScreen") != null, 60);
            Assert.Equal(Ultra, hero.heroSkillManager.currentSkill.modelData.id);
            Assert.True(UIPageManager.Instance.GetPage("UltraSkill/UIUltraSkillBgPage").IsOpen());
            Assert.True(UIPageManager.Instance.GetPage("UltraSkill/UIUltraSkillScreen").IsOpen());
        }
        finally
        {
            server.Dispose();
            BattleStageTests.Stop(oldFolder);
        }
    }
}
