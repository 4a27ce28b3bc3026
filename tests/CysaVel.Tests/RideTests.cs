using System;
using System.Collections.Generic;
using System.IO;
using AssetLoad;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;
using Xunit;
using static Harness;

// The role's own pages (rides, talismans, titles, chong xue, tong xuan, xin jue, settings, player
// info) opened through UIPageManager on the data that ships beside the code, with the role's records filled
// as the login's reply handlers fill them; a tap goes through UICamera, and the request reaches a server
// made here that answers with the reply the test gives.
public class RideTests : IDisposable
{
    readonly string m_oldFolder = StandInHost.DataFolder;
    readonly string m_folder = Path.Combine(Path.GetTempPath(), "cysavel-ride-" + Guid.NewGuid().ToString("N"));
    readonly List<object> m_requests = new List<object>();
    ReplyServer m_server;

    public RideTests()
    {
        DirectoryInfo root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!Directory.Exists(Path.Combine(root.FullName, "002_CysaVel", "data"))) root = root.Parent;
        Copy(Path.Combine(root.FullName, "002_CysaVel", "data"), m_folder);
        StandInHost.DataFolder = m_folder;
        AssetBundleManager.Instance.Initialize();
        for (int i = 0; i < 10 && !AssetBundleManager.Instance.IsInitialized; i++) StandInHost.RunFrame(1f / 30f);
        DictDataManager.Instance.PreInit();
        DictDataManager.Instance.Init("Dict/", null);
        SceneManager.NewScene();
        UserManager.Instance.InitPlayer(new SCGetPlayerInfo
        {
            playerBaseInfo = new InstPlayer { playerId = 10001, nickName = "Wanderer", level = 30, startHeroId = 1001, iconHeroId = 1001, titleId = 1 },
            playerEconomy = new InstPlayerEconomy { gold = 1000, ruby = 100 },
        });
        UserManager.Instance.CurPlayer.InitPlayerPower(new InstPlayerPower());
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
    }

    public void Dispose()
    {
        if (m_server != null) m_server.Close();
        UIPageManager.Release();
        DictDataManager.Release();
        StandInHost.Quit();
        NetManager.ResetNet();
        // The role's records go with the test, as a new login makes them anew.
        UserManager.Release();
        HeroManager.Release();
        RideManager.Release();
        TalismanManager.Release();
        UITitleManager.Release();
        XinJueManager.Release();
        TongXuanManager.Release();
        ChongXueManager.Release();
        StandInHost.DataFolder = m_oldFolder;
        Directory.Delete(m_folder, true);
    }

    void Serve(Func<object, object> reply)
    {
        m_server = new ReplyServer(m_folder, m_requests, reply);
    }

    [Fact]
    public void RideLevelsUpThroughItsPageAndAtItsCapGetsThePagesTipWithNothingSent()
    {
        Serve(request => new SCRideLevelUp { rideInfo = new InstRideInfo { level = 3, qualityId = 1, useRide = true } });
        UserManager.Instance.CurPlayer.InitRide(new InstRideInfo { level = 2, qualityId = 1, useRide = true });
        UIPage page = UIPageManager.Instance.OpenPage("Ride/UIRidePage", string.Empty);
        RunUntil(() => page.GetComponentInChildren<UIRideUpInfo>() != null);   // its screens come in after 0.3 s
        UIRideUpInfo info = page.GetComponentInChildren<UIRideUpInfo>();
        Assert.Equal("2/3", info.m_LevelLb.text);

        Tap(page, "RightScreen/UIRideUpInfo(Clone)/UpBtn");
        RunUntil(() => RideManager.Instance.CurPlayerRide.Level == 3);
        Assert.IsType<CSRideLevelUp>(Assert.Single(m_requests));
        info = page.GetComponentInChildren<UIRideUpInfo>();
        Assert.Equal("3/3", info.m_LevelLb.text);

        // At the table's last level the page refuses by itself.
        Tap(page, "RightScreen/UIRideUpInfo(Clone)/UpBtn");
        StandInHost.RunFrame(1f / 30f);
        Assert.Contains(LanguageManager.Instance.GetText("ride", "rideIsMaxLevel"), Tips());
        RunUntil(() => m_requests.Count > 1);
        Assert.Single(m_requests);
    }

    [Fact]
    public void RideCostumeChosenOnTheCostumeTabIsRiddenIn()
    {
        Serve(request => new SCRideUseCustume { rideCustumeId = ((CSRideUseCustume)request).custumeId });
        // The role owns the White Stag for ever (leftSecond -1), not ridden in yet.
        InstRideInfo ride = new InstRideInfo { level = 2, qualityId = 1, useRide = true };
        ride.custumeInfos.Add(new InstRideCustumeInfo { custumeId = 1, leftSecond = -1 });
        UserManager.Instance.CurPlayer.InitRide(ride);
        UIPage page = UIPageManager.Instance.OpenPage("Ride/UIRidePage", "type=2");
        RunUntil(() => page.GetComponentInChildren<UIRideChangeLeftScreen>() != null);
        StandInHost.RunFrame(1f / 30f);   // the list's toggles start

        UIRideNameCell[] cells = page.GetComponentsInChildren<UIRideNameCell>();
        Assert.Equal(2, cells.Length);   // no costume, and the White Stag
        UICamera.Tap(cells[1].m_Toggle.gameObject);
        StandInHost.RunFrame(1f / 30f);
        UIRideChangeRightScreen right = page.GetComponentInChildren<UIRideChangeRightScreen>();
        UICamera.Tap(right.m_activeToggle.gameObject);
        RunUntil(() => RideManager.Instance.CurPlayerRide.CustumeId == 1);

        Assert.Equal(1, Assert.IsType<CSRideUseCustume>(Assert.Single(m_requests)).custumeId);
        Assert.Equal(1, RideManager.Instance.CurPlayerRide.CustumeId);
    }

    [Fact]
    public void XinJueIsActivatedThroughItsPageAndAtFullStarsOffersNoStarUp()
    {
        Serve(request => new SCXinJuePromote { xinJueInfo = new XinJueInfo { xueJueId = 100201, starLv = 0 } });
        // The role's hero, its techniques from the tables with none active yet, and the hero open for xin jue.
        SCGetPlayerMainGrowInfo main = new SCGetPlayerMainGrowInfo();
        main.hero.Add(new InstPlayerHero { heroId = 1002, heroLevel = 30 });
        Records(main);
        XinJueManager.Instance.InitOpenHeros(new List<int> { 1002 });
        UIXinJuePage.OpenXinJuePage(1002);   // as the hero page's xin jue button does
        UIPage page = UIPageManager.Instance.CurPage;
        StandInHost.RunFrame(1f / 30f);   // the page shows the hero its options name

        Tap(page, "Screen/UIXinJueActive(Clone)/ActiveBtn");
        RunUntil(() => XinJueManager.Instance.GetXinJue(100201).StarLv == 0);
        CSXinJuePromote promote = Assert.IsType<CSXinJuePromote>(Assert.Single(m_requests));
        Assert.Equal(100201, promote.xinJueId);
        Assert.NotNull(page.GetComponentInChildren<UIXinJueStarUp>());

        // At the table's last star the screen offers no star up: its button gives way to the full stars text.
        HeroManager.Instance.GetHero(1002).InitHeroXinjue(new XinJueInfo { xueJueId = 100201, starLv = 2 });
        page.GetComponent<UIXinJuePage>().RefreshHeroMethod(1002);
        StandInHost.RunFrame(1f / 30f);   // the screen it replaced goes at the frame's end
        UIXinJueStarUp starUp = page.GetComponentInChildren<UIXinJueStarUp>();
        Assert.False(starUp.m_starUpBtn.gameObject.activeSelf);
        Assert.Equal(LanguageManager.Instance.GetText("xinJue", "isMaxStarLv"), starUp.m_maxLvLb.text);
    }

    [Fact]
    public void TongXuanLevelsUpThroughItsPageAndLockedGetsThePagesTipWithNothingSent()
    {
        Serve(request => request is CSTongxuanMainInfo
            ? (object)new SCTongxuanMainInfo { tongxuanLevelSection = 5, tongxuanStepsSection = 5, resetNeedItem = new SingleObject { objId = 2, valNum = 50 } }
            : new SCTongxuanUpLevel { tongXuanInfo = new InstTongXuanInfo { heroId = 1002, id = 1, level = 2 } });
        SCGetPlayerMainGrowInfo main = new SCGetPlayerMainGrowInfo();
        main.hero.Add(new InstPlayerHero { heroId = 1002, heroLevel = 30 });
        Records(main);
        HeroManager.Instance.GetHero(1002).InitHeroTongXuan(new List<InstTongXuanInfo> { new InstTongXuanInfo { heroId = 1002, id = 1, level = 1 } });
        bool mainInfo = false;
        TongXuanManager.Instance.TongXuanMain(1002, (code, extra, custom) => mainInfo = true, null);   // as the skill page's tong xuan part asks
        RunUntil(() => mainInfo);
        TongXuanLevelUpPage page = (TongXuanLevelUpPage)UIPageManager.Instance.OpenPage("TongXuan/TongXuanLevelUpPage", "heroid=1002&tongXuanId=1");
        Assert.Equal("200", page.m_needGoldLab.text);   // the price of level 1 to 2, in the row of level 1's section

        Tap(page, "UpBtn");
        RunUntil(() => UIPageManager.Instance.CurPage is TongXuanUpLevelSuccessPage);
        CSTongxuanUpLevel up = Assert.IsType<CSTongxuanUpLevel>(m_requests[1]);
        Assert.Equal(1002, up.heroId);
        Assert.Equal(1, up.tongxuanId);
        Assert.Equal(2, TongXuanManager.Instance.GetTongXuan(1002, 1).Level);

        // Level 3 needs a xin jue star, which the hero has not: the page refuses by itself.
        Tap(page, "UpBtn");
        StandInHost.RunFrame(1f / 30f);
        Assert.Contains(LanguageManager.Instance.GetText("TongXuan", "tongxuanlock") + " " + TongXuanManager.Instance.GetUnlockDecs(TongXuanManager.Instance.GetTongXuan(1002, 1).LevelUnlockModel), Tips());
        RunUntil(() => m_requests.Count > 2);
        Assert.Equal(2, m_requests.Count);
    }

    [Fact]
    public void ChongXueLevelsUpOnItsPageWithThePillChosenAndIsRefusedWhileItCostsMoreGoldThanTheRoleHas()
    {
        Serve(request => new SCLevelUpXueUseGoods { xueInfo = new InstXueInfo { heroId = 1002, xueId = 1, level = 2 } });
        SCGetPlayerMainGrowInfo main = new SCGetPlayerMainGrowInfo();
        main.hero.Add(new InstPlayerHero { heroId = 1002, heroLevel = 30 });
        Records(main);
        UserManager.Instance.CurPlayer.InitPlayerGoods(new List<InstPlayerGoods> { new InstPlayerGoods { goodsId = 30104, stackNum = 5 } });
        // As the hero page's acupoint opens it.
        AcuPointUpPage page = (AcuPointUpPage)UIPageManager.Instance.OpenPage("Skill/AcuPointUpPage", string.Empty, true);
        page.Init(1002, 1);

        Tap(page, "Scroll/Grid/30104");
        Assert.Equal("1200", page.m_NeedMoneyLb.text);   // 1200 experience a pill, a gold each: more than the role's 1000
        Tap(page, "UpBtn");
        Assert.IsType<YesAndNoBox>(UIPageManager.Instance.CurPage);   // the game's box for too little gold
        RunUntil(() => m_requests.Count > 0);
        Assert.Empty(m_requests);
        UserManager.Instance.CurPlayer.InitPlayerEconomy(new InstPlayerEconomy { gold = 2000 });
        Tap(page, "UpBtn");
        RunUntil(() => ChongXueManager.Instance.GetXue(1002, 1).Level == 2);

        CSLevelUpXueUseGoods up = Assert.IsType<CSLevelUpXueUseGoods>(Assert.Single(m_requests));
        Assert.Equal(1, up.xueId);
        Assert.Equal(30104, Assert.Single(up.usedItems).objId);
    }

    // A level up the server refuses leaves the page's button working: the next tap asks again.
    [Fact]
    public void ChongXueLevelUpRefusedByTheServerIsAskedAgainOnTheNextTap()
    {
        Serve(request => new ErrorMessage { code = 1, msgType = (int)DictNetErrorTypeEnum.Attention, msg = "refused" });
        SCGetPlayerMainGrowInfo main = new SCGetPlayerMainGrowInfo();
        main.hero.Add(new InstPlayerHero { heroId = 1002, heroLevel = 30 });
        Records(main);
        UserManager.Instance.CurPlayer.InitPlayerGoods(new List<InstPlayerGoods> { new InstPlayerGoods { goodsId = 30104, stackNum = 5 } });
        UserManager.Instance.CurPlayer.InitPlayerEconomy(new InstPlayerEconomy { gold = 2000 });
        AcuPointUpPage page = (AcuPointUpPage)UIPageManager.Instance.OpenPage("Skill/AcuPointUpPage", string.Empty, true);
        page.Init(1002, 1);

        Tap(page, "Scroll/Grid/30104");
        Tap(page, "UpBtn");
        RunUntil(() => Tips().Contains("refused"));
        Tap(page, "UpBtn");
        RunUntil(() => m_requests.Count > 1);
        Assert.Equal(2, m_requests.Count);
    }

    [Fact]
    public void PictureQualityChosenOnTheSettingsPageIsSavedAndTakenOnTheNextStart()
    {
        // The engine stand-in keeps one PlayerPrefs for all tests: the keys the page sets are put back after.
        string[] keys = { "Screen_Effect_Lv", "Is_Open_Music", "quality", "quality_prior" };
        Dictionary<string, int> before = new Dictionary<string, int>();
        foreach (string key in keys) if (PlayerPrefs.HasKey(key)) before[key] = PlayerPrefs.GetInt(key);
        try { SettingsPage(); }
        finally
        {
            foreach (string key in keys)
                if (before.ContainsKey(key)) PlayerPrefs.SetInt(key, before[key]); else PlayerPrefs.DeleteKey(key);
        }
    }

    void SettingsPage()
    {
        UIPage page = UIPageManager.Instance.OpenPage("SetUp/UISetupPage", string.Empty);
        Tap(page, "Picture/High");
        Tap(page, "Bottom/Music/Toggle");
        for (int i = 0; i < 40; i++) StandInHost.RunFrame(1f / 30f);

        Assert.Equal(EPerfLv.eGood, PerfMgrFact.Inst().GetPerfLv());
        Assert.Equal(3, BaseSetDataManager.Instance.ScreenEffectLv);
        Assert.False(BaseSetDataManager.Instance.IsOpenMusic);
        // The next start reads the saved file: the chosen level and the music switch stand.
        Assert.Contains("Screen_Effect_Lv\t3", File.ReadAllText(Path.Combine(m_folder, "playerprefs.txt")));
        Assert.Equal(EPerfLv.eGood, new PerfMgrImpl().GetPerfLv());
    }

    [Fact]
    public void OwnInfoPageShowsTheRolesNameAndLevelAndOpensTheRenamePage()
    {
        Serve(request => new SCGetPlayerDetailRankInfos());
        SCGetPlayerMainGrowInfo main = new SCGetPlayerMainGrowInfo();
        main.hero.Add(new InstPlayerHero { heroId = 1002, heroLevel = 30 });
        main.pveTeam.Add(new BattleHero { heroId = 1002 });
        Records(main);
        UserManager.Instance.CurPlayer.InitTeam(1002, main.pveTeam, main.arenaTeam);

        UISelfInfoPage page = (UISelfInfoPage)UIPageManager.Instance.OpenPage("PlayerInfo/UISelfInfoPage");
        Assert.Equal("Wanderer", page.m_labName.text);
        Assert.Equal("30", page.m_labLv.text);
        // The field team: its captain's icon in its place, his fight power beside its title.
        Assert.NotNull(page.m_yewaiNode.GetComponentInChildren<HeroIcon>());
        Assert.Equal(UserManager.Instance.CurPlayer.MMOFightPower.ToString(), page.m_labYewaiPower.text);

        Tap(page, "RenameBtn");
        Assert.IsType<UIRenamePage>(UIPageManager.Instance.CurPage);
    }

    [Fact]
    public void RenameRefusesANameOverSixCharactersWithThePagesTipAndSendsNothing()
    {
        Serve(request => new SCChangeNickname { nickname = ((CSChangeNickname)request).nickname });
        UIPage page = UIPageManager.Instance.OpenPage("PlayerInfo/UIRenamePage");
        ((UIRenamePage)page).m_input.value = "Wanderer of the Vale";
        Tap(page, "ComTanbanBgWithBtn(Clone)/BtnOKOnly");
        StandInHost.RunFrame(1f / 30f);

        Assert.Contains(LanguageManager.Instance.GetText("playerInfo", "canNotMoreThanSix"), Tips());
        RunUntil(() => m_requests.Count > 0);
        Assert.Empty(m_requests);
        Assert.Equal("Wanderer", UserManager.Instance.CurPlayer.NickName);
    }

    [Fact]
    public void GradeShownOverTheRolesHeadReadsItsName()
    {
        // As the role's head shows its grade once the grade page's show switch is on (HeadInfo3D.SetTitleInfo).
        GameObject head = GameObjectPoolManager.Instance.GetGameObjectDirect("UI/BattleUI/3D/HeadTitle3D", true);
        Battle.HeadTitle3D title = head.GetComponent<Battle.HeadTitle3D>();
        title.Init(1);

        Assert.Equal("〈" + DictDataManager.Instance.dictTitle.GetModel(1).titleName + "〉", title.titleName.text);
    }

    [Fact]
    public void TitleChosenOnTheTitlesPageIsWornAndChangedForAnother()
    {
        Serve(request =>
        {
            if (request is CSGetTitleList)
            {
                SCGetTitleList list = new SCGetTitleList();
                list.info.Add(new CysaVel.PB.TitleInfo { titleId = 7, titleType = 0, titleName = "Wayfarer", level = 1, isHave = true });
                list.info.Add(new CysaVel.PB.TitleInfo { titleId = 9, titleType = 0, titleName = "Swordsman", level = 2, isHave = true });
                list.info.Add(new CysaVel.PB.TitleInfo { titleId = 8, titleType = 1, titleName = "Sworn Blade", level = 3 });
                return list;
            }
            return new SCPurposeTitle();
        });
        new GameObject("RightUp").AddComponent<UII_RightUpPart>().OnClickChengHao();
        RunUntil(() => UIPageManager.Instance.CurPage is UITitlePage);
        UITitlePage page = Assert.IsType<UITitlePage>(UIPageManager.Instance.CurPage);
        StandInHost.RunFrame(1f / 30f);

        // The highest owned title is shown first; wearing it sends its id with purpose 1.
        Tap(page, "WearBtn");
        RunUntil(() => page.m_wearObj.activeSelf);
        CSPurposeTitle wear = Assert.IsType<CSPurposeTitle>(m_requests[1]);
        Assert.Equal(1, wear.purpose);
        Assert.Equal(9, wear.titleId);
        Assert.Equal(9, UITitleManager.Instance.GetWearChengHao().Id);

        // Another title's tap shows it, not worn; wearing it changes the worn title.
        Tap(page, "Left/Table/0/Grid/7");
        Assert.False(page.m_wearObj.activeSelf);
        Tap(page, "WearBtn");
        RunUntil(() => page.m_wearObj.activeSelf);
        Assert.Equal(7, ((CSPurposeTitle)m_requests[2]).titleId);
        Assert.Equal(7, UITitleManager.Instance.GetWearChengHao().Id);
    }

    [Fact]
    public void RideSkillLevelUpWithTooLittleGoldForTheNextLevelGetsTheTipWithNothingSent()
    {
        Serve(request => new SCRideSkillLevelUp());
        // Swift Hooves at level 1 (50 gold); its next level takes 100, as its detail shows, and the role has 60.
        UserManager.Instance.CurPlayer.InitPlayerEconomy(new InstPlayerEconomy { gold = 60, ruby = 100 });
        UserManager.Instance.CurPlayer.InitRide(new InstRideInfo { level = 3, qualityId = 2, useRide = true, rideSkillPointNum = 2 });
        UIPage page = UIPageManager.Instance.OpenPage("Ride/UIRidePage", string.Empty);
        RunUntil(() => page.GetComponentInChildren<UIRideSkillCell>() != null);
        StandInHost.RunFrame(1f / 30f);
        UICamera.Tap(page.GetComponentInChildren<UIRideSkillCell>().m_SkillWg.gameObject);

        Tap(page, "ForeFrame/RideSkillDes/UIRideSkillDes/Up/Btn");
        StandInHost.RunFrame(1f / 30f);
        Assert.Contains(LanguageManager.Instance.GetText("common", "noGold"), Tips());
        Assert.Empty(m_requests);
    }

    [Fact]
    public void RideSkillLevelsUpThroughItsDetailWithTheSkillsId()
    {
        Serve(request => new SCRideSkillLevelUp { rideSkillInfo = new InstRideSkillInfo { rideSkillId = 9501, rideSkillLevel = 2 }, rideSkillPointNum = 1 });
        // The second grade unlocks Swift Hooves at level 1; two points to spend.
        UserManager.Instance.CurPlayer.InitRide(new InstRideInfo { level = 3, qualityId = 2, useRide = true, rideSkillPointNum = 2 });
        UIPage page = UIPageManager.Instance.OpenPage("Ride/UIRidePage", string.Empty);
        RunUntil(() => page.GetComponentInChildren<UIRideSkillCell>() != null);
        StandInHost.RunFrame(1f / 30f);
        UICamera.Tap(page.GetComponentInChildren<UIRideSkillCell>().m_SkillWg.gameObject);

        Tap(page, "ForeFrame/RideSkillDes/UIRideSkillDes/Up/Btn");
        RunUntil(() => RideManager.Instance.CurPlayerRide.GetSkills().Exists(x => x.Level == 2));
        Assert.Equal(9501, Assert.IsType<CSRideSkillLevelUp>(Assert.Single(m_requests)).skillId);
        Assert.Equal("2/2", page.transform.Find("ForeFrame/RideSkillDes/UIRideSkillDes").GetComponent<UIRideSkillDes>().m_SkillLevel.text);
    }
}
