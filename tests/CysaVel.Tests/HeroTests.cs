using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using AssetLoad;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;
using Xunit;
using static Harness;

// The hero pages (the list, a hero's details, skills, line-up, gather, break down, help fight)
// opened through UIPageManager on the data that ships beside the code, with the role's records filled
// as the login's reply handlers fill them; a tap goes through UICamera, and the request reaches a server
// made here that answers with the reply the test gives.
public class HeroTests : IDisposable
{
    readonly string m_oldFolder = StandInHost.DataFolder;
    readonly string m_folder = Path.Combine(Path.GetTempPath(), "cysavel-hero-" + Guid.NewGuid().ToString("N"));
    readonly List<object> m_requests = new List<object>();
    ReplyServer m_server;
    TcpListener m_gateway;

    public HeroTests()
    {
        DirectoryInfo root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!Directory.Exists(Path.Combine(root.FullName, "002_CysaVel", "data"))) root = root.Parent;
        Copy(Path.Combine(root.FullName, "002_CysaVel", "data"), m_folder);
        StandInHost.DataFolder = m_folder;
        AssetBundleManager.Instance.Initialize();
        for (int i = 0; i < 10 && !AssetBundleManager.Instance.IsInitialized; i++) StandInHost.RunFrame(1f / 30f);
        DictDataManager.Instance.PreInit();
        DictDataManager.Instance.Init("Dict/", null);
        UIManager.Release();                 // the UI root is made anew: the last test's went with its objects
        SceneManager.NewScene();
        new GameObject("ComponentAnchor");   // the scene's anchor of the game's components (timers)
        UserManager.Instance.InitPlayer(new SCGetPlayerInfo
        {
            playerBaseInfo = new InstPlayer { playerId = 10001, nickName = "Wanderer", level = 30, startHeroId = 1001, iconHeroId = 1001, titleId = 1 },
            playerEconomy = new InstPlayerEconomy { gold = 1000, ruby = 100 },
        });
        UserManager.Instance.CurPlayer.InitSkillPoint(new InstHeroSkillPoint { curPoint = 10 });
        Records(new SCGetPlayerMainGrowInfo());
    }

    // The role's records as the login's reply handlers keep them (LoginState_GameLogin), from these replies.
    static void Records(SCGetPlayerMainGrowInfo main)
    {
        SCGetPlayerOtherGrowInfo other = new SCGetPlayerOtherGrowInfo();
        Player player = UserManager.Instance.CurPlayer;
        player.InitPlayerHero(main.hero, main.heroExc, main.heroSkill, main.instHerosSkillPos);
        player.InitPlayerXues(other.instXueInfos);
        player.InitZhenFas(other.zhenYanItems);
        player.InitXinJues(other.xinJueInfos);
        player.InitChengHao(other.info);
        player.InitPlayerTongXuans(other.instTongXuanInfos);
        player.InitTeam(main.captainHeroId, main.pveTeam, main.arenaTeam);
        player.InitHeroHelpFight(other.instHeroHelpFightInfos);
    }

    // The role's heroes 1001 and 1002 at level 5, 1001 the captain in the line-up.
    static void Heroes()
    {
        SCGetPlayerMainGrowInfo main = new SCGetPlayerMainGrowInfo { captainHeroId = 1001 };
        main.hero.Add(new InstPlayerHero { heroId = 1001, heroLevel = 5, star = 1, heroQualityId = 1 });
        main.hero.Add(new InstPlayerHero { heroId = 1002, heroLevel = 5, star = 1, heroQualityId = 1 });
        main.pveTeam.Add(new BattleHero { heroId = 1001 });
        Records(main);
    }

    // The gateway on this machine: the main socket connects to it; each request is kept and answered with the
    // reply that reply makes of it (none for a null).
    void Gateway(Func<object, object> reply)
    {
        m_gateway = Harness.Gateway(m_requests, reply);
        MainSocketController.Instance.Init("127.0.0.1", ((IPEndPoint)m_gateway.LocalEndpoint).Port);
    }

    public void Dispose()
    {
        if (m_server != null) m_server.Close();
        if (m_gateway != null) m_gateway.Stop();
        MainSocketController.Release();
        UIPageManager.Release();
        TimerFactory.Release();
        DictDataManager.Release();
        StandInHost.Quit();
        NetManager.ResetNet();
        StandInHost.DataFolder = m_oldFolder;
        Directory.Delete(m_folder, true);
    }

    void Serve(Func<object, object> reply)
    {
        m_server = new ReplyServer(m_folder, m_requests, reply);
    }

    // Frames run, the net's replies and the timers handled on each, until the condition holds or three seconds pass.
    static void RunUntil(Func<bool> done)
    {
        for (int i = 0; i < 300 && !done(); i++)
        {
            StandInHost.RunFrame(1f / 30f);
            NetManager.Instance.NetTick(1f / 30f);   // as the game's own frame does
            ((TimerMgr)TimerFactory.GetInstance()).Update();
            System.Threading.Thread.Sleep(10);
        }
    }

    [Fact]
    public void HeroListOpensAHerosDetailsAndLevelsItUp()
    {
        Serve(request => new SCGiveHeroExpGoodses { instPlayerHero = new InstPlayerHero { heroId = 1001, heroLevel = 6, star = 1, heroQualityId = 1 } });
        Heroes();
        UIPage list = UIPageManager.Instance.OpenPage("ZhenRong/AllHeroShowPage", "type=2");
        Assert.IsType<AllHeroShowPage>(list);
        RunUntil(() => false);
        HeroShowCell cell = list.transform.Find("Scroll/HeroGrid/1").GetComponent<HeroShowCell>();
        Assert.Equal(1001, cell.HeroId);
        Tap(list, "Scroll/HeroGrid/1");
        ZhenRongMainPage page = Assert.IsType<ZhenRongMainPage>(UIPageManager.Instance.CurPage);
        Assert.Equal(LanguageManager.Instance.GetText("common", "level") + "5", page.m_HeroLv.text);
        StandInHost.RunFrame(1f / 30f);   // the tabs start

        Tap(page, "Tabs/1");
        ZhenRongUpGradeInfo level = page.GetComponentInChildren<ZhenRongUpGradeInfo>();
        Assert.Equal("0/600", level.m_SliderLb.text);
        Tap(page, "InfoGrid/ZhenRongUpGradeInfo(Clone)/OneKeyBtn");
        RunUntil(() => HeroManager.Instance.GetHero(1001).Level == 6);
        Assert.Equal(1001, Assert.IsType<CSHeroLevelUpOnekey>(Assert.Single(m_requests)).heroId);
        Assert.Equal(LanguageManager.Instance.GetText("common", "level") + "6", page.m_HeroLv.text);
        Assert.Equal("0/700", level.m_SliderLb.text);
    }

    // The hero list's first hero: its details page, on the level tab.
    ZhenRongMainPage OpenLevelTab()
    {
        UIPage list = UIPageManager.Instance.OpenPage("ZhenRong/AllHeroShowPage", "type=2");
        RunUntil(() => false);
        Tap(list, "Scroll/HeroGrid/1");
        ZhenRongMainPage page = Assert.IsType<ZhenRongMainPage>(UIPageManager.Instance.CurPage);
        StandInHost.RunFrame(1f / 30f);   // the tabs start
        Tap(page, "Tabs/1");
        return page;
    }

    // A one-key level up the server refuses (the hero may not pass the role's level) is told on its page.
    [Fact]
    public void AOneKeyLevelUpTheServerRefusesIsToldOnItsPage()
    {
        Serve(request => new ErrorMessage { code = 69523 });
        Heroes();
        ZhenRongMainPage page = OpenLevelTab();
        Tap(page, "InfoGrid/ZhenRongUpGradeInfo(Clone)/OneKeyBtn");
        string refused = LanguageManager.Instance.GetText("zhenRong", "unPlayerLvLimit");
        RunUntil(() => Tips().Contains(refused));
        Assert.IsType<CSHeroLevelUpOnekey>(Assert.Single(m_requests));
        Assert.Contains(refused, Tips());
    }

    // An experience good held and let go, and the feed the server refuses: the page's lock goes and the bar is
    // the hero's own again.
    [Fact]
    public void AnExperienceFeedTheServerRefusesUnlocksThePageAndShowsTheHerosExperience()
    {
        Serve(request => new ErrorMessage { code = 69523 });
        Heroes();
        List<InstPlayerGoods> goods = new List<InstPlayerGoods>();
        foreach (int id in GoodsManager.Instance.GetHeroExpGoods()) goods.Add(new InstPlayerGoods { goodsId = id, stackNum = 3 });
        UserManager.Instance.CurPlayer.InitPlayerGoods(goods);
        ZhenRongMainPage page = OpenLevelTab();
        ZhenRongUpGradeInfo level = page.GetComponentInChildren<ZhenRongUpGradeInfo>();
        level.m_upItems[0].OnPressUp();   // held, as the item's press does, for a few frames, then let go
        for (int i = 0; i < 3; i++) StandInHost.RunFrame(1f / 30f);
        Assert.NotEqual("0/600", level.m_SliderLb.text);
        level.m_upItems[0].OnRelease();
        RunUntil(() => m_requests.Count == 1 && !page.m_EffectLock.activeSelf);
        Assert.IsType<CSGiveHeroExpGoodses>(Assert.Single(m_requests));
        Assert.False(page.m_EffectLock.activeSelf);
        Assert.Equal("0/600", level.m_SliderLb.text);
    }

    [Fact]
    public void AHeroWithItsSoulStonesIsSummonedAndWithTooLittleGoldIsRefusedWithNothingSent()
    {
        Serve(request => new SCSummonHero { heroInfo = new SingleObject { classId = (int)DictClassEnum.Hero, objId = 1003, valNum = 1, hero = new InstPlayerHero { heroId = 1003, heroLevel = 1, star = 1, heroQualityId = 1 } } });
        Heroes();
        UserManager.Instance.CurPlayer.InitPlayerGoods(new List<InstPlayerGoods> { new InstPlayerGoods { goodsId = 31003, stackNum = 10 } });
        UIPage list = UIPageManager.Instance.OpenPage("ZhenRong/AllHeroShowPage", "type=2");
        // Hero 1003 is not the role's yet and its ten soul stones are there: its cell, sorted first, offers the summon.
        Assert.Equal(1003, list.transform.Find("Scroll/HeroGrid/1").GetComponent<HeroShowCell>().HeroId);

        // The summon's price, 1000 gold, is more than the role's 100: the game's own box says so and nothing is sent.
        UserManager.Instance.CurPlayer.InitPlayerEconomy(new InstPlayerEconomy { gold = 100 });
        Tap(list, "Scroll/HeroGrid/1");
        Tap(UIPageManager.Instance.CurPage, "m_LeftBtn");
        YesAndNoBox box = Assert.IsType<YesAndNoBox>(UIPageManager.Instance.CurPage);
        Assert.Equal(LanguageManager.Instance.GetText("common", "noGold"), box.m_TitleLb.text);
        RunUntil(() => m_requests.Count > 0);
        Assert.Empty(m_requests);
        Tap(box, "All/Right");
        StandInHost.RunFrame(1f / 30f);

        // With the price in hand the summon goes out and the hero got shows.
        UserManager.Instance.CurPlayer.InitPlayerEconomy(new InstPlayerEconomy { gold = 1000 });
        Tap(UIPageManager.Instance.CurPage, "Scroll/HeroGrid/1");
        Tap(UIPageManager.Instance.CurPage, "m_LeftBtn");
        RunUntil(() => UIPageManager.Instance.CurPage is UIGetHeroPage);
        // The box (one page, opened again) adds its buttons' handlers at each opening, as its code says: the
        // second opening's yes sends the summon more than once.
        Assert.NotEmpty(m_requests);
        // The hero got also asks about the push pay that a hero gained may bring (its GetHero condition).
        Assert.All(m_requests.FindAll(request => !(request is CSCheckPushPay)), request => Assert.Equal(1003, Assert.IsType<CSSummonHero>(request).heroId));
        Assert.True(HeroManager.Instance.IsOwnHero(1003));
        UIGetHeroPage got = (UIGetHeroPage)UIPageManager.Instance.CurPage;
        Assert.Equal(LanguageManager.Instance.GetText("zhenRong", "aptitude") + "：1", got.m_HeroAptitude.text);
    }

    [Fact]
    public void AHerosStarIsRaisedFromItsStarTab()
    {
        Serve(request => new SCUpgradeHeroStar { instPlayerHero = new InstPlayerHero { heroId = 1001, heroLevel = 5, star = 2, heroQualityId = 1 } });
        Heroes();
        UserManager.Instance.CurPlayer.InitPlayerGoods(new List<InstPlayerGoods> { new InstPlayerGoods { goodsId = 31001, stackNum = 10 } });
        UIPage page = UIPageManager.Instance.OpenPage("ZhenRong/ZhenRongMainPage", "heroid=1001");
        StandInHost.RunFrame(1f / 30f);
        Tap(page, "Tabs/3");
        Tap(page, "InfoGrid/ZhenRongHeroStarInfo(Clone)/StarBtn");
        Tap(UIPageManager.Instance.CurPage, "PromoteBtn");
        RunUntil(() => HeroManager.Instance.GetHero(1001).Star == 2);
        Assert.Equal(1001, Assert.IsType<CSUpgradeHeroStar>(Assert.Single(m_requests)).heroId);
        Assert.Equal(2, HeroManager.Instance.GetHero(1001).Star);
        // Once the star's effect has played the success page shows the power and each shown attribute, before
        // (as saved before the request) and after.
        RunUntil(() => UIPageManager.Instance.CurPage is HeroBreakOrUpSucceedPage);
        HeroBreakOrUpSucceedPage done = Assert.IsType<HeroBreakOrUpSucceedPage>(UIPageManager.Instance.CurPage);
        HeroAttCompItem[] rows = done.m_AttGrid.GetComponentsInChildren<HeroAttCompItem>(true);
        Hero hero = HeroManager.Instance.GetHero(1001);
        List<AttributeEnum> shown = UICommon.GetHeroBreakAndStarShowAtr((int)hero.AttackType);
        Assert.Equal(1 + shown.Count, rows.Length);
        Assert.Equal(LanguageManager.Instance.GetText("zhenRong", "fight"), rows[0].m_BeforeAttName.text);
        Hero before = HeroManager.Instance.GenerateHeroForStar(hero, 1, true);
        Assert.Equal("+" + (int)before.GetSumAttribute(shown[0]).Value, rows[1].m_BeforeAttValue.text);
        Assert.Equal("+" + (int)hero.GetSumAttribute(shown[0]).Value, rows[1].m_AfterAttValue.text);
        Assert.NotEqual(rows[1].m_BeforeAttValue.text, rows[1].m_AfterAttValue.text);
    }

    [Fact]
    public void AHelpFightLevelIsRaisedAndRefinedFromItsLevelUpPage()
    {
        Serve(request => request is CSLevelupHeroHelpFight
            ? new SCLevelupHeroHelpFight { heroId = 1001, herohelpFight = new InstHeroHelpFightLevelInfo { level = 1, star = 1 } }
            : (object)new SCXilianHeroHelpFightStar { heroId = 1001, herohelpFight = new InstHeroHelpFightLevelInfo { level = 1, star = 2 } });
        Heroes();
        UIPage page = UIPageManager.Instance.OpenPage("HelpFight/UIHelpFightLevelUpPage", "1001", true);
        StandInHost.RunFrame(1f / 30f);   // the next level's cell starts chosen
        UIHelpFightLevelUpDetail detail = page.GetComponentInChildren<UIHelpFightLevelUpDetail>();
        Assert.Equal(LanguageManager.Instance.GetText("HelpFight", "levelUp"), detail.labbtnOperation.text);
        Tap(page, "Detail/Btn");
        RunUntil(() => HeroManager.Instance.GetHero(1001).HelpFight.Level.Level == 1);
        Assert.Equal(1001, Assert.IsType<CSLevelupHeroHelpFight>(Assert.Single(m_requests)).heroId);
        // The level reached is chosen: its button refines its stars.
        Assert.Equal(LanguageManager.Instance.GetText("HelpFight", "xiLian"), detail.labbtnOperation.text);
        Tap(page, "Detail/Btn");
        RunUntil(() => HeroManager.Instance.GetHero(1001).HelpFight.Level.LevelInfoList[0].Star == 2);
        Assert.Equal(1, Assert.IsType<CSXilianHeroHelpFightStar>(m_requests[1]).level);
    }

    [Fact]
    public void AHelpFightIsResetAfterItsPreviewListsWhatComesBack()
    {
        SelectedItem stones = new SelectedItem { classId = (int)DictClassEnum.Goods, objId = 30002, number = 2 };
        Serve(request => request is CSGetHeroHelpFightResetReturnInfo ? new SCGetHeroHelpFightResetReturnInfo { getItems = { stones } }
            : (object)new SCResetHeroHelpFight { hero = new InstHeroHelpFightInfo { heroId = 1001, beEquipedHeroId = 1002 } });
        Heroes();
        HeroManager.Instance.GetHero(1001).HelpFight.Init(new InstHeroHelpFightInfo { heroId = 1001, beEquipedHeroId = 1002, heroLevel = { new InstHeroHelpFightLevelInfo { level = 1, star = 1 } } });
        // The reset's cost (common_config 419: its third part the rubies the box shows).
        DictDataManager.Instance.dictCommonConfig.Dict[419] = new DictCommonConfig.Model { id = 419, nameValue = "0,2,20" };
        UIPage reset = UIPageManager.Instance.OpenPage("HelpFight/UIHelpFightResetPage", "heroid=1001", true);
        RunUntil(() => reset.transform.Find("Grid").childCount > 0);
        Tap(reset, "ConfirmBtn");
        Tap(Assert.IsType<UINeedEcomTwoBtnBox>(UIPageManager.Instance.CurPage), "m_LeftBtn");
        RunUntil(() => HeroManager.Instance.GetHero(1001).HelpFight.Level.Level == 0);
        Assert.Equal(1001, Assert.IsType<CSResetHeroHelpFight>(m_requests[1]).heroId);
        Assert.False(reset.IsOpen());
    }

    [Fact]
    public void AnotherHeroIsSetToHelpAHeroFight()
    {
        Serve(request => request is CSGetHeroHelpFightIdList ? new SCGetHeroHelpFightIdList { heroIds = { 1002 } }
            : (object)new SCEquipHeroHelpFight { hero = new InstHeroHelpFightInfo { heroId = 1001, beEquipedHeroId = 1002 } });
        Heroes();
        Tap(UIPageManager.Instance.OpenPage("HelpFight/UIHelpFightHeroPage", "heroid=1001"), "EmptyIcon");
        UIPage list = UIPageManager.Instance.CurPage;
        RunUntil(() => list.transform.Find("Scroll/HeroGrid/HeroShowCell(Clone)") != null);
        Tap(list, "Scroll/HeroGrid/HeroShowCell(Clone)");
        Tap(list, "EquipBtn");
        RunUntil(() => UIPageManager.Instance.CurPage is UIHelpFightHeroPage);
        CSEquipHeroHelpFight equip = Assert.IsType<CSEquipHeroHelpFight>(m_requests[1]);
        Assert.Equal(new[] { 1001, 1002 }, new[] { equip.heroId, equip.beEquipedHeroId });
        Assert.Equal(1002, HeroManager.Instance.GetHero(1001).HelpFight.EquipHeroId);
    }

    [Fact]
    public void ASkillIsLevelledUpAndAnotherHerosSkillPutInUse()
    {
        Serve(request => request is CSHeroSkillUpLevel
            ? new SCHeroSkillUpLevel { skillPoint = new InstHeroSkillPoint { curPoint = 9 }, instHeroSkill = { new InstHeroSkill { heroId = 1001, skillId = 10011, skillLevel = 2 } } }
            : (object)new SCChangeHeroSkillPos());
        Heroes();
        UIPage page = UIPageManager.Instance.OpenPage("Skill/SkillPage", "heroid=1001");
        Tap(page, "Screen/SkillUpInfo(Clone)/UpBtn");
        RunUntil(() => m_requests.Count > 0);   // sent half a second after the last tap
        CSHeroSkillUpLevel up = Assert.IsType<CSHeroSkillUpLevel>(Assert.Single(m_requests));
        Assert.Equal(new[] { 1001, 10011, 1 }, new[] { up.heroId, up.skillId, up.levelCount });

        Tap(page, "DownBtn");
        Tap(page, "Tabs/1");
        Tap(page, "Skills/Grid/10021/Click");
        RunUntil(() => m_requests.Count > 1);
        CSChangeHeroSkillPos pos = Assert.IsType<CSChangeHeroSkillPos>(m_requests[1]);
        Assert.Equal(1002, pos.heroId);
        Assert.Equal(10021, Assert.Single(pos.instHeroSkillPos).skillId);
    }

    // Taps refused for want of gold add nothing to the batch's gold: once the gold is there the next tap's level
    // goes out. A tap refused after the batch has gone, before its reply, sends it no second time.
    [Fact]
    public void ASkillLevelUpRefusedForGoldGoesOutOnceTheGoldIsThereAndOnlyOnce()
    {
        int asked = 0;
        ManualResetEvent answer = new ManualResetEvent(false);
        Serve(request =>
        {
            Interlocked.Increment(ref asked);
            answer.WaitOne(3000);   // the reply waits for the test's word
            return new SCHeroSkillUpLevel { skillPoint = new InstHeroSkillPoint { curPoint = 9 }, instHeroSkill = { new InstHeroSkill { heroId = 1001, skillId = 10011, skillLevel = 2 } } };
        });
        Heroes();
        // hero_skill_level's gold for skill 10011 (kind 2, index 1; hero 1001's aptitude 1) to its levels 2 and 3.
        DictDataManager.Instance.dictHeroSkillLevel.Dict[20101002] = new DictHeroSkillLevel.Model { id = 20101002, costGold = 400 };
        DictDataManager.Instance.dictHeroSkillLevel.Dict[20101003] = new DictHeroSkillLevel.Model { id = 20101003, costGold = 700 };
        UserManager.Instance.CurPlayer.InitPlayerEconomy(new InstPlayerEconomy { gold = 300 });
        UIPage page = UIPageManager.Instance.OpenPage("Skill/SkillPage", "heroid=1001");
        StandInHost.RunFrame(1f / 30f);   // the tabs start: the level up panel is made anew
        const string Up = "Screen/SkillUpInfo(Clone)/UpBtn";
        Tap(page, Up);
        Tap(page, Up);   // 400 gold, more than the role's 300: refused twice
        UserManager.Instance.CurPlayer.InitPlayerEconomy(new InstPlayerEconomy { gold = 1000 });
        Tap(page, Up);
        RunUntil(() => asked > 0);   // sent half a second after the tap
        Tap(page, Up);   // level 3's 700 with the batch's 400 is more than 1000: refused
        answer.Set();
        RunUntil(() => m_requests.Count > 1);
        Assert.Equal(1, Assert.IsType<CSHeroSkillUpLevel>(Assert.Single(m_requests)).levelCount);
    }

    // A tap after the batch has gone, before its reply, goes out in a batch of its own once the reply is in.
    [Fact]
    public void ASkillLevelTappedBeforeTheLastBatchsReplyGoesOutAfterIt()
    {
        int asked = 0, level = 1;
        ManualResetEvent answer = new ManualResetEvent(false);
        Serve(request =>
        {
            Interlocked.Increment(ref asked);
            answer.WaitOne(3000);   // the reply waits for the test's word
            level += ((CSHeroSkillUpLevel)request).levelCount;
            return new SCHeroSkillUpLevel { skillPoint = new InstHeroSkillPoint { curPoint = 11 - level }, instHeroSkill = { new InstHeroSkill { heroId = 1001, skillId = 10011, skillLevel = level } } };
        });
        Heroes();
        UIPage page = UIPageManager.Instance.OpenPage("Skill/SkillPage", "heroid=1001");
        StandInHost.RunFrame(1f / 30f);
        const string Up = "Screen/SkillUpInfo(Clone)/UpBtn";
        Tap(page, Up);
        RunUntil(() => asked > 0);   // sent half a second after the tap
        Tap(page, Up);
        answer.Set();
        RunUntil(() => m_requests.Count > 1);
        Assert.Equal(1, Assert.IsType<CSHeroSkillUpLevel>(m_requests[1]).levelCount);
    }

    // Hero 1002's first skill is his terminate skill 10023, not in use: its level up's reply keeps the panel on it,
    // and the next tap levels it again.
    [Fact]
    public void ATerminateSkillNotInUseIsLevelledUpAgainAfterItsReply()
    {
        Serve(request => new SCHeroSkillUpLevel { skillPoint = new InstHeroSkillPoint { curPoint = 9 }, instHeroSkill = { new InstHeroSkill { heroId = 1002, skillId = 10023, skillLevel = 2 } } });
        Heroes();
        UIPage page = UIPageManager.Instance.OpenPage("Skill/SkillPage", "heroid=1002");
        StandInHost.RunFrame(1f / 30f);
        Tap(page, "Screen/SkillUpInfo(Clone)/UpBtn");
        RunUntil(() => SkillManager.Instance.GetSkillsByHeroId(1002)[10023].Level == 2);
        StandInHost.RunFrame(1f / 30f);
        Tap(page, "Screen/SkillUpInfo(Clone)/UpBtn");
        RunUntil(() => m_requests.Count > 1);
        Assert.Equal(10023, Assert.IsType<CSHeroSkillUpLevel>(m_requests[1]).skillId);
    }

    [Fact]
    public void AHeroIsResetAfterItsPreviewListsWhatComesBack()
    {
        SelectedItem pills = new SelectedItem { classId = (int)DictClassEnum.Goods, objId = 31101, number = 4 };
        Serve(request => request is CSQueryResetHeroGet ? new SCQueryResetHeroGet { getItems = { pills } }
            : (object)new SCResetHero { hero = new InstPlayerHero { heroId = 1001, heroLevel = 1, star = 1, heroQualityId = 1 }, getItems = { pills } });
        Heroes();
        ZhenRongMainPage page = (ZhenRongMainPage)UIPageManager.Instance.OpenPage("ZhenRong/ZhenRongMainPage", "heroid=1001");
        page.OnClickHeroRestBtn();   // the button shows where the server's switch 15 (hero reset) is on
        UIHerosBreakDownPage reset = Assert.IsType<UIHerosBreakDownPage>(UIPageManager.Instance.CurPage);
        RunUntil(() => reset.m_list.Count > 0);
        Tap(reset, "ConfirmBtn");
        Tap(Assert.IsType<YesAndNoBox>(UIPageManager.Instance.CurPage), "All/Left");
        RunUntil(() => HeroManager.Instance.GetHero(1001).Level == 1);
        Assert.Equal(1001, Assert.IsType<CSResetHero>(m_requests[1]).heroId);
        Assert.False(reset.IsOpen());
    }

    [Fact]
    public void AHeroWhosePreviewGivesBackOnlyGoldIsResetToo()
    {
        SelectedItem gold = new SelectedItem { classId = (int)DictClassEnum.Player, objId = 1, number = 500 };
        Serve(request => new SCQueryResetHeroGet { getItems = { gold } });
        Heroes();
        ZhenRongMainPage page = (ZhenRongMainPage)UIPageManager.Instance.OpenPage("ZhenRong/ZhenRongMainPage", "heroid=1001");
        page.OnClickHeroRestBtn();
        UIHerosBreakDownPage reset = Assert.IsType<UIHerosBreakDownPage>(UIPageManager.Instance.CurPage);
        RunUntil(() => reset.m_lbCoinCount.text == "500");
        Assert.Equal("500", reset.m_lbCoinCount.text);
        // The gold is what comes back: the confirm asks, as for items.
        Tap(reset, "ConfirmBtn");
        Assert.IsType<YesAndNoBox>(UIPageManager.Instance.CurPage);
    }

    [Fact]
    public void AGiftGoesToTheHeroChosenInTheHeroGather()
    {
        Serve(request => new SCHeroGatherGiveGift { instHero = new InstPlayerHero { heroId = 1001, heroLevel = 5, star = 1, heroQualityId = 1 } });
        Heroes();
        // A gift the hero's gang likes (gang.txt: the Supply Pack); without one the page of those gifts opens instead.
        UserManager.Instance.CurPlayer.InitPlayerGoods(new List<InstPlayerGoods> { new InstPlayerGoods { goodsId = 30003, stackNum = 1 } });
        UIPage page = UIPageManager.Instance.OpenPage("Title/TitlePage", "type=2");   // as the bag's hero list button opens it
        Tap(page, "Screen/UIHeroGatherInfo(Clone)/Scroll/Grid/HeroGatherCell(Clone)");
        Tap(page, "Screen/UIHeroGatherInfo(Clone)/TishengBtn");
        RunUntil(() => m_requests.Count > 0);
        Assert.Equal(1001, Assert.IsType<CSHeroGatherGiveGift>(Assert.Single(m_requests)).heroId);
    }

    [Fact]
    public void TheFightPowerUpPageOpensOnItsInfoAndShowsItsTabs()
    {
        Serve(request => new SCGetFightCapacityActivityInfo { myRank = 5, rankInfo = { new PlayerRankItem { rank = 5, number = 120, playerInfo = new PlayerSimpleInfo { playerId = 10001, nickName = "Wanderer" } } } });
        UIFightPowerUpPage.OpenFightPowerUpPage();   // the town's activity button (ActivityButton, FightPowerUp)
        RunUntil(() => UIPageManager.Instance.CurPage is UIFightPowerUpPage);
        UIPage page = UIPageManager.Instance.CurPage;
        Assert.IsType<CSGetFightCapacityActivityInfo>(Assert.Single(m_requests));
        Assert.NotNull(page.transform.Find("Content/TabActivityReward(Clone)"));
        Tap(page, "Tabs/3");
        Assert.Equal(LanguageManager.Instance.GetText("fightPowerUp", "ruleContent"), page.GetComponentInChildren<UITabActivityRule>().m_ruleLabel.text);
        Tap(page, "Tabs/1");
        RunUntil(() => page.GetComponentInChildren<UIFpuRankCell>() != null);
        UIFpuRankCell row = page.GetComponentInChildren<UIFpuRankCell>();   // the ranking's row, made from the tab's cell
        Assert.Equal(new[] { "5", "Wanderer", "120" }, new[] { row.m_rank.text, row.m_playerName.text, row.m_fightPower.text });
    }

    [Fact]
    public void AZhenYanOfTheZhenFaTabIsLevelledUp()
    {
        Serve(request => new SCZhenYanUpLevel { zhenYanItem = new ZhenYanItem { zhenYanId = 101, zhenYanLevel = 1 } });
        Heroes();
        UIPage page = UIPageManager.Instance.OpenPage("Title/TitlePage", "type=1");   // as the hero list's zhen fa button opens it
        Tap(page, "Screen/ZhenfaInfo(Clone)/TwoLine/Start/Skill");
        Tap(Assert.IsType<SkillDecsPage>(UIPageManager.Instance.CurPage), "Up/UpBtn");
        RunUntil(() => ZhenFaManager.Instance.GetZhenYan(101).Level == 1);
        Assert.Equal(101, Assert.IsType<CSZhenYanUpLevel>(Assert.Single(m_requests)).zhenYanId);
    }

    [Fact]
    public void TheLineUpChangedOnTheTeamPageBeforeAFightIsSentAndKept()
    {
        Serve(request => new ErrorMessage { code = -1 });
        Gateway(request =>
        {
            if (request is CSGetMMOTeamDieInfo) return new SCGetMMOTeamDieInfo();
            if (!(request is CSChangePveTeam)) return null;
            SCChangePveTeam changed = new SCChangePveTeam();
            changed.pveTeam.AddRange(((CSChangePveTeam)request).pveTeam);
            return changed;
        });
        Heroes();
        RunUntil(() => m_requests.Exists(request => request is CSLoginTcp));   // the link works: it logs in first
        // As the copy's fight button opens it: the team's fallen heroes asked first, then the team page.
        UIBattleShowHero.CreatUIBattleShow(() => UIPageManager.Instance.OpenPage("Fuben/UIBattleShowHero", "type=1&copyId=10101", true));
        RunUntil(() => UIPageManager.Instance.CurPage is UIBattleShowHero);
        UIPage page = Assert.IsType<UIBattleShowHero>(UIPageManager.Instance.CurPage);
        HeroShowCell other = new List<HeroShowCell>(page.GetComponentsInChildren<HeroShowCell>()).Find(cell => cell.HeroId == 1002);
        UICamera.Tap(other.gameObject);
        Tap(page, "BattleBtn");
        RunUntil(() => UserManager.Instance.CurPlayer.FubenTeam.ContainsKey(1));
        CSChangePveTeam change = Assert.IsType<CSChangePveTeam>(m_requests.Find(request => request is CSChangePveTeam));
        Assert.Equal(new[] { "1001 at 0", "1002 at 1" }, change.pveTeam.ConvertAll(hero => hero.heroId + " at " + hero.roleType));
        Assert.Equal(1002, UserManager.Instance.CurPlayer.FubenTeam[1]);
    }

    [Fact]
    public void TheLimitHeroLotterysFreeDrawIsSentFromItsActivityTabAndItsScoreShows()
    {
        long now = ServerTimerTool.ServerUtcNow;
        Serve(request =>
        {
            if (request is CSActivityList)
                return new SCActivityList { activityInfo = { new ActivityInfo { activityId = "limit-hero", activityType = (int)DictActivityTypeEnum.FAMOUS_HERO, is_show = true, startTime = now, end_time = now + 86400000L } } };
            if (request is CSGetLimitHeroInfo)
                return new SCGetLimitHeroInfo { free = true, oneCost = 20, tenCost = 180, limitHeroStartTime = now - 1000, endTime = now + 86400000L, herodata = { new LimitheroSimpleData { heroid = 1003, star = 1 } } };
            return new SCLimitHeroLottery { score = 10, rank = 1, items = { new SingleObject { classId = (int)DictClassEnum.Goods, objId = 31003, valNum = 1 } } };
        });
        Heroes();
        LimitHeroManager.Instance.UpDateActiveTime(now - 1000, now + 86400000L);   // as the begin game's reply sets it
        UIActivityMainPage.CreatePage(DictActivityTypeEnum.FAMOUS_HERO);   // the town's limit hero button
        // The page turns its tab on and asks for it.
        RunUntil(() => UIPageManager.Instance.CurPage is UIActivityMainPage && UIPageManager.Instance.CurPage.GetComponentInChildren<UILimitHeroPgae>() != null);
        UILimitHeroPgae limit = UIPageManager.Instance.CurPage.GetComponentInChildren<UILimitHeroPgae>();
        Assert.Equal("180", limit.m_tenRuby.text);
        UICamera.Tap(limit.transform.Find("OneBtn").gameObject);
        RunUntil(() => limit.m_score.text == "10");
        Assert.Equal(1, Assert.IsType<CSLimitHeroLottery>(m_requests.Find(request => request is CSLimitHeroLottery)).times);
        Assert.Equal("1", limit.m_rank.text);
    }
}
