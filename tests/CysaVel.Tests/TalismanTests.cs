/*
 * Drives the game's talisman pages end to end, one test at a time as the assembly disables test
 * parallelization. The constructor copies the shipped data to a fresh temp folder, loads the asset
 * bundles and dictionaries from it, and builds a level 30 player with hero 1002 and two talismans.
 * A test then calls Serve before any tap that sends a request: the ReplyServer answers each
 * request with the object the test's lambda returns and appends the request to m_requests, which
 * the asserts read by position. Taps, frame loops and shown tips come from Harness, and Dispose
 * releases the managers and deletes the folder.
 */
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

// The talisman pages: the hero's talisman page (Talisman/UITalismanPage, its wear, reset, rebuild,
// replace and advance tabs), the compound page and the decompose-and-sell page opened through UIPageManager
// on the data that ships beside the code, the role's records filled as the login's reply handlers fill them;
// a tap goes through UICamera, and the request reaches a server made here that answers with the reply the
// test gives.
public class TalismanTests : IDisposable
{
    /// <summary>
    /// Path, under the talisman page, of the wear tab's instantiated content; every wear-tab lookup
    /// is built on this prefix, so a renamed prefab or clone breaks them all at once.
    /// </summary>
    const string Equip = "Equip/EquipContent(Clone)/";
    /// <summary>
    /// The data folder in use before this test, put back in Dispose so the next test starts from
    /// its own setting.
    /// </summary>
    readonly string m_oldFolder = StandInHost.DataFolder;
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own folder named by a new
    /// Guid and none reads another's leftovers.
    /// </summary>
    readonly string m_folder = Path.Combine(Path.GetTempPath(), "cysavel-talisman-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Requests in the order the server received them: m_requests[0] is the first sent,
    /// m_requests[1] the second.
    /// </summary>
    readonly List<object> m_requests = new List<object>();
    /// <summary>
    /// Stays null until Serve runs; Dispose closes it only when a test set one up.
    /// </summary>
    ReplyServer m_server;

    public TalismanTests()
    {
        // Climbs from the test binary's folder, one parent at a time, to the first folder that
        // holds 002_CysaVel/data.
        DirectoryInfo root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!Directory.Exists(Path.Combine(root.FullName, "002_CysaVel", "data"))) root = root.Parent;
        // The tests run on a throwaway copy, so whatever the game writes to its data folder never
        // touches the shipped files.
        Copy(Path.Combine(root.FullName, "002_CysaVel", "data"), m_folder);
        StandInHost.DataFolder = m_folder;
        // Bundles must be ready before the dictionaries and pages load; the loop runs at most 10
        // frames of 1/30 s and stops as soon as IsInitialized turns true.
        AssetBundleManager.Instance.Initialize();
        for (int i = 0; i < 10 && !AssetBundleManager.Instance.IsInitialized; i++) StandInHost.RunFrame(1f / 30f);
        // PreInit runs before Init, which reads the dictionaries under Dict/ in the copied folder.
        DictDataManager.Instance.PreInit();
        DictDataManager.Instance.Init("Dict/", null);
        SceneManager.NewScene();
        // The login's player record: id 10001 at level 30 with 1000 gold and 100 ruby, set before
        // the hero and talisman records that hang off CurPlayer.
        UserManager.Instance.InitPlayer(new SCGetPlayerInfo
        {
            playerBaseInfo = new InstPlayer { playerId = 10001, nickName = "Wanderer", level = 30, startHeroId = 1001, iconHeroId = 1001, titleId = 1 },
            playerEconomy = new InstPlayerEconomy { gold = 1000, ruby = 100 },
        });
        // An empty power record, so CurPlayer has one when the pages read it.
        UserManager.Instance.CurPlayer.InitPlayerPower(new InstPlayerPower());
        // Only the hero list is filled, with hero 1002 at level 30; the other lists passed to
        // InitPlayerHero stay empty.
        SCGetPlayerMainGrowInfo main = new SCGetPlayerMainGrowInfo();
        main.hero.Add(new InstPlayerHero { heroId = 1002, heroLevel = 30 });
        UserManager.Instance.CurPlayer.InitPlayerHero(main.hero, main.heroExc, main.heroSkill, main.instHerosSkillPos);
        // The login's record of the role's talismans and the slot's unlock material (one fodder).
        TalismanManager.Instance.InittAllTalismanInfo(new List<TalismanInfo>
        {
            new TalismanInfo { talismanId = 1, name = "Jade Seal", goodsId = 30201, quality = 2, durability = 100, durabilityMax = 100 },
            new TalismanInfo { talismanId = 2, name = "Bronze Mirror", goodsId = 30202, quality = 3, durability = 100, durabilityMax = 100 },
        });
        // Two values: 30101 and a count of 1. The role holds none of item 30101, so the unlock
        // panel later reads "0/1".
        TalismanManager.Instance.unLockMaterial.AddRange(new[] { 30101, 1 });
    }

    /// <summary>
    /// Order matters: the server closes first so no reply lands mid-teardown, and the folder is
    /// deleted last, after everything that could read it is released.
    /// </summary>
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
        TalismanManager.Release();
        StandInHost.DataFolder = m_oldFolder;
        Directory.Delete(m_folder, true);
    }

    // The hero page's talisman slot opens the page on the hero; its wear tab is shown once tapped.
    UIPage OpenOnHero()
    {
        // Set before the page opens, so the page opens on hero 1002.
        TalismanManager.Instance.curShowHero = HeroManager.Instance.GetHero(1002);
        UIPage page = UIPageManager.Instance.OpenPage("Talisman/UITalismanPage", "type=1", true);
        // One frame passes between the open and the first tap, as it would before a player's
        // touch.
        StandInHost.RunFrame(1f / 30f);
        // Tab 0 is the wear tab, which OpenTab leaves out of its numbering (1 rebuild to 4
        // advance).
        Tap(page, "Tabs/0");
        return page;
    }

    /// <summary>
    /// The lambda receives each decoded request object and returns the reply; the server also reads
    /// the temp data folder.
    /// </summary>
    void Serve(Func<object, object> reply)
    {
        // The server is created here, so any tap that sends must come after Serve.
        m_server = new ReplyServer(m_folder, m_requests, reply);
    }

    [Fact]
    public void TalismanChosenOnTheWearTabIsWornByTheHero()
    {
        // The reply marks talisman 1 as equipped by hero 1002, the change the test waits for
        // below.
        Serve(request => new SCEquipTalisman
        {
            talismanInfo = new TalismanInfo { talismanId = 1, name = "Jade Seal", goodsId = 30201, quality = 2, durability = 100, durabilityMax = 100, equippedHero = 1002 },
        });
        // Hero 1002's talisman slot counts as unlocked, so the wear tab shows its list instead of
        // the Lock the next test taps.
        TalismanManager.Instance.unlockHeroList.Add(1002);
        UIPage page = OpenOnHero();
        // Before any choice, the details panel shows the Bronze Mirror, talisman 2.
        Assert.Equal("Bronze Mirror", page.transform.Find(Equip + "Details/Panel/Item/Name").GetComponent<UILabel>().text);

        // The grid row named 11 turns out to be the Jade Seal: the request then carries talismanId
        // 1.
        Tap(page, Equip + "Scroll/Grid/11/Icon/Bg");
        Tap(page, Equip + "EquipBtn");
        RunUntil(() => TalismanManager.Instance.GetTalismanInfo(1).equippedHeroId == 1002);

        // Assert.Single also proves that exactly one request went out for the wear.
        CSEquipTalisman sent = Assert.IsType<CSEquipTalisman>(Assert.Single(m_requests));
        Assert.Equal(1002, sent.heroId);
        Assert.Equal(1, sent.talismanId);
        Assert.True(page.transform.Find(Equip + "UnEquipBtn").gameObject.activeSelf);
    }

    [Fact]
    public void SlotUnlockWithTooLittleMaterialGetsThePanelsTipWithNothingSent()
    {
        // A reply is ready, but the test expects no request to use it.
        Serve(request => new SCUnlockTalisman { heroId = 1002 });
        UIPage page = OpenOnHero();
        // With 1002 not in unlockHeroList, the wear tab shows the slot's Lock.
        Assert.True(page.transform.Find(Equip + "Lock").gameObject.activeSelf);

        Tap(page, Equip + "Lock");
        // Colour tags are stripped before the compare: the role holds 0 of the 1 needed.
        Assert.Equal("0/1", page.transform.Find(Equip + "LockTips/LockTipsPanel(Clone)/Cost").GetComponent<UILabel>().text.Replace("[ff0000]", "").Replace("[-]", ""));
        Tap(page, Equip + "LockTips/LockTipsPanel(Clone)/UnlockBtn");
        StandInHost.RunFrame(1f / 30f);

        Assert.Contains(LanguageManager.Instance.GetText("Talisman", "noMaterial"), Tips());
        // Gives a request the frames it would need to reach the server, so the empty check below
        // is not passed merely by being too early.
        RunUntil(() => m_requests.Count > 0);
        Assert.Empty(m_requests);
        Assert.DoesNotContain(1002, TalismanManager.Instance.unlockHeroList);
    }

    [Fact]
    public void TalismanCompoundedOnItsPageIsTheRoles()
    {
        // Two replies in order: the compose list first, then the compound itself, which adds
        // talisman 3.
        Serve(request => request is CSGetComposeList
            ? (object)new SCGetComposeList { composeInfos = { new ComposeInfo { talismanId = 3, goodsId = 30101, durability = 100, level = 1,
                compoundMaterial = new SelectedItem { classId = 2, objId = 30102, number = 2 }, compoundCost = new SelectedItem { objId = 1, number = 100 } } } }
            : new SCComposeTalisman { talismanConfigId = 3, talismanInfo = new TalismanInfo { talismanId = 3, name = "Iron Bell", goodsId = 30101, durabilityMax = 100 } });

        TalismanManager.Instance.OpenComposePage();   // as the wear tab's compound button does
        // The compound page opens only after the list's reply, so the test waits for it before
        // looking it up.
        RunUntil(() => UIPageManager.Instance.GetPage("Talisman/UITalismanCompoundPage") != null);
        UIPage page = UIPageManager.Instance.GetPage("Talisman/UITalismanCompoundPage");
        StandInHost.RunFrame(1f / 30f);
        Tap(page, "ComposeBtn");
        Tap(Assert.IsType<YesAndNoBox>(UIPageManager.Instance.CurPage), "All/Left");   // the page asks first
        RunUntil(() => TalismanManager.Instance.GetTalismanInfo(3) != null);

        // Index 1, since m_requests[0] is the compose list's request.
        Assert.Equal(3, Assert.IsType<CSComposeTalisman>(m_requests[1]).talismanConfigId);
        Assert.Equal("Iron Bell", TalismanManager.Instance.GetTalismanInfo(3).name);
    }
    // The page opened with the talisman chosen, and one of its tabs tapped (1 rebuild ... 4 advance).
    static UIPage OpenTab(int tab, long talismanId)
    {
        // Every talisman gets a three-entry isNB list of false before the page reads them.
        foreach (TalismanData t in TalismanManager.Instance.GetAllTalismanInfo()) t.isNB = new List<bool> { false, false, false };
        // Both ids are set, so whichever tab is tapped opens on the same talisman.
        TalismanManager.Instance.LastChoseTalismanId = talismanId;
        TalismanManager.Instance.LastAdvanceTalismanId = talismanId;
        UIPage page = UIPageManager.Instance.OpenPage("Talisman/UITalismanPage", "type=1", true);
        StandInHost.RunFrame(1f / 30f);
        Tap(page, "Tabs/" + tab);
        return page;
    }

    /// <summary>
    /// Talisman 2 as the replies return it, a fresh object on each call so drawn and saved lists do
    /// not mix.
    /// </summary>
    static TalismanInfo Mirror()
    {
        return new TalismanInfo { talismanId = 2, name = "Bronze Mirror", goodsId = 30202, quality = 3, durability = 100, durabilityMax = 100, isNB = { false, false, false } };
    }

    static TalismanAttrValue Attr(string name, int value)
    {
        // Every attribute gets attrId 1 and a range of 1 to 100; only the name and value differ
        // between tests.
        return new TalismanAttrValue { attrId = 1, attrName = name, attrValueType = "a", attrValue = value, minAttrValue = 1, maxAttrValue = 100 };
    }

    static string Text(UIPage page, string path)
    {
        return page.transform.Find(path).GetComponent<UILabel>().text;
    }

    [Fact]
    public void TalismanResetOnTheResetTabShowsTheDrawnAttributeBesideTheOldOnesAndSavedTakesTheirPlace()
    {
        TalismanInfo drawn = Mirror(), saved = Mirror();
        drawn.toRandomAttrResetList.Add(Attr("Attack", 12));
        saved.randomAttrList.Add(Attr("Attack", 12));
        Serve(request => request is CSResetTalismanFixedAndRandomAttr
            ? (object)new SCResetTalismanFixedAndRandomAttr { talismanInfo = drawn }
            : new SCSaveTalismanFixedAndRandomAttrResetResult { talismanInfo = saved });
        // Tab 2 is the reset tab, opened on the Bronze Mirror (talisman 2).
        UIPage page = OpenTab(2, 2);
        const string Reset = "Reset/ResetContent(Clone)/Have/";

        Tap(page, Reset + "BuildBtn");
        // The drawn attribute appears in the New grid only once the reset's reply has been
        // handled.
        RunUntil(() => page.transform.Find(Reset + "New/Grid/TalisAtrCell(Clone)") != null);
        Assert.Equal(2, Assert.IsType<CSResetTalismanFixedAndRandomAttr>(Assert.Single(m_requests)).talismanId);
        Assert.Equal("Attack", Text(page, Reset + "New/Grid/TalisAtrCell(Clone)/Name"));
        Tap(page, Reset + "SaveBtn");
        // After the save's reply the same attribute moves into the Old grid.
        RunUntil(() => page.transform.Find(Reset + "Old/Grid/TalisAtrCell(Clone)") != null);

        Assert.Equal(2, Assert.IsType<CSSaveTalismanFixedAndRandomAttrResetResult>(m_requests[1]).talismanId);
        Assert.Equal("Attack", Text(page, Reset + "Old/Grid/TalisAtrCell(Clone)/Name"));
        // Once the draw is saved, nothing is left to save and the button hides.
        Assert.False(page.transform.Find(Reset + "SaveBtn").gameObject.activeSelf);
    }

    [Fact]
    public void TalismanAutoResetAsksForTheTickedTargetsAndStopsOnceOneComesUp()
    {
        TalismanInfo drawn = Mirror();
        drawn.toRandomAttrResetList.Add(Attr("Attack", 12));
        // isOK true answers that a ticked target came up, so the auto reset stops after one reply.
        Serve(request => new SCAutoResetTalismanFixedAndRandomAttr { talismanInfo = drawn, isOK = true });
        UIPage page = OpenTab(2, 2);
        Tap(page, "Reset/ResetContent(Clone)/Have/AutoBtn");
        UIPage targets = Assert.IsType<UITalismanResetTargetAttPage>(UIPageManager.Instance.CurPage);
        StandInHost.RunFrame(1f / 30f);   // each target's toggle starts ticked
        Tap(targets, "ResetBtn");
        RunUntil(() => UIPageManager.Instance.CurPage is UITalismanConfirmPage);
        CSAutoResetTalismanFixedAndRandomAttr sent = Assert.IsType<CSAutoResetTalismanFixedAndRandomAttr>(Assert.Single(m_requests));
        // The targets may arrive in any order, so their ids are sorted before the compare.
        List<int> asked = sent.targetOfResetAttrList.ConvertAll(target => target.attrId);
        asked.Sort();
        Assert.Equal(new[] { 1, 2, 3 }, asked);   // talisman_attr_reset_target's attributes
        Assert.Equal("Attack", Text(page, "Reset/ResetContent(Clone)/Have/New/Grid/TalisAtrCell(Clone)/Name"));
    }

    [Fact]
    public void TalismanRebuiltOnTheRebuildTabKeepsTheNewBasicAttributeOnceSaved()
    {
        TalismanInfo drawn = Mirror(), saved = Mirror();
        drawn.toBasicAttrResetList.Add(Attr("Defense", 30));
        saved.basicAttrList.Add(Attr("Defense", 30));
        Serve(request => request is CSResetTalismanBasicAttr
            ? (object)new SCResetTalismanBasicAttr { talismanInfo = drawn }
            : new SCSaveTalismanBasicAttrResetResult { talismanInfo = saved });
        UIPage page = OpenTab(1, 2);
        const string Have = "Rebuild/ReBuildContent(Clone)/Have/";

        Tap(page, Have + "BuildBtn");
        // The rebuild's draw shows in the right-hand grid until it is saved.
        RunUntil(() => page.transform.Find(Have + "Right/Rect/Grid/Line(Clone)") != null);
        Assert.Equal("Defense", Text(page, Have + "Right/Rect/Grid/Line(Clone)/Name"));
        Tap(page, Have + "SaveBtn");
        RunUntil(() => page.transform.Find(Have + "Left/Grid/Line(Clone)") != null);

        Assert.Equal(2, Assert.IsType<CSResetTalismanBasicAttr>(m_requests[0]).talismanId);
        Assert.Equal(2, Assert.IsType<CSSaveTalismanBasicAttrResetResult>(m_requests[1]).talismanId);
        Assert.Equal("Defense", Text(page, Have + "Left/Grid/Line(Clone)/Name"));
        // After the save the build button is shown again for the next rebuild.
        Assert.True(page.transform.Find(Have + "BuildBtn").gameObject.activeSelf);
    }

    [Fact]
    public void TalismanAttributeReplacedOnTheReplaceTabIsKeptOnceSaved()
    {
        TalismanInfo drawn = Mirror(), saved = Mirror();
        drawn.toRandomAttrReplaceList.Add(Attr("Health", 80));
        saved.randomAttrList.Add(Attr("Health", 80));
        Serve(request => request is CSReplaceTalismanFixedAndRandomAttr
            ? (object)new SCReplaceTalismanFixedAndRandomAttr { talismanInfo = drawn }
            : new SCSaveTalismanFixedAndRandomAttrReplaceResult { talismanInfo = saved });
        UIPage page = OpenTab(3, 2);
        const string Have = "Replace/ReplaceContent(Clone)/Have/";

        // The replace's draw shows on the right and moves to the left grid once saved.
        Tap(page, Have + "ReplaceBtn");
        RunUntil(() => page.transform.Find(Have + "Right/Details/Grid/Line(Clone)") != null);
        Assert.Equal("Health", Text(page, Have + "Right/Details/Grid/Line(Clone)/Name"));
        Tap(page, Have + "SaveBtn");
        RunUntil(() => page.transform.Find(Have + "Left/Grid/Line(Clone)") != null);

        Assert.Equal(2, Assert.IsType<CSReplaceTalismanFixedAndRandomAttr>(m_requests[0]).talismanId);
        Assert.Equal(2, Assert.IsType<CSSaveTalismanFixedAndRandomAttrReplaceResult>(m_requests[1]).talismanId);
        Assert.Equal("Health", Text(page, Have + "Left/Grid/Line(Clone)/Name"));
    }

    [Fact]
    public void AdvancedTalismanGoesUpALevelOnTheAdvanceTabAfterThePagesQuestion()
    {
        // Talisman 3 at level 1 with a next level of 2, costing 200 of the player's class item
        // objId 1, the cost the tab then shows.
        TalismanManager.Instance.UpdateTalismanInfo(new TalismanInfo { talismanId = 3, name = "Iron Bell", goodsId = 30203, quality = 2, level = 1, durabilityMax = 100,
            nextAdvanceAttr = new NextAdvanceAttr { level = 2, score = 110, nextAdvanceAttr = Attr("Attack", 20) }, advanceCost = new SelectedItem { classId = (int)DictClassEnum.Player, objId = 1, number = 200 } });
        Serve(request => new SCLevelupTalisman { talismanInfo = new TalismanInfo { talismanId = 3, name = "Iron Bell", goodsId = 30203, quality = 2, level = 2, durabilityMax = 100 } });
        UIPage page = OpenTab(4, 3);
        Assert.Equal("200", Text(page, "Advance/AdvanceContent(Clone)/Have/Cost"));

        Tap(page, "Advance/AdvanceContent(Clone)/Have/AdvanceBtn");
        Tap(Assert.IsType<YesAndNoBox>(UIPageManager.Instance.CurPage), "All/Left");   // the page asks first
        RunUntil(() => TalismanManager.Instance.GetTalismanInfo(3).level == 2);

        CSLevelupTalisman sent = Assert.IsType<CSLevelupTalisman>(Assert.Single(m_requests));
        Assert.Equal(3, sent.talismanId);
        // No material talismans were put in, so the level-up request's list stays empty.
        Assert.Empty(sent.talismanIds);
    }

    // The advance's material panel offers the same-quality talismans not yet advanced: the Jade Seal (level 0),
    // not the Copper Bell, advanced already (level 1).
    [Fact]
    public void AdvanceMaterialsAreTheSameQualityTalismansNotYetAdvanced()
    {
        // The Iron Bell (being advanced) and the Copper Bell are both quality 2 at level 1; the
        // Jade Seal is quality 2 at level 0 and the Bronze Mirror is quality 3.
        TalismanManager.Instance.UpdateTalismanInfo(new TalismanInfo { talismanId = 3, name = "Iron Bell", goodsId = 30203, quality = 2, level = 1, durabilityMax = 100 });
        TalismanManager.Instance.UpdateTalismanInfo(new TalismanInfo { talismanId = 4, name = "Copper Bell", goodsId = 30203, quality = 2, level = 1, durabilityMax = 100 });
        UIPage page = OpenTab(4, 3);
        Tap(page, "Advance/AdvanceContent(Clone)/Have/Left/Add");
        // Assert.Single proves the Jade Seal is the only one offered.
        AdvanceItem offered = Assert.Single(page.transform.Find("Advance/AdvanceContent(Clone)/MatPanel/Details/Grid").GetComponentsInChildren<AdvanceItem>());
        Assert.Equal("Jade Seal", offered.nameLabel.text);
    }

    // The Jade Seal put in as a material stays on its place when the Iron Bell's row is tapped again, as it stays
    // chosen for the advance.
    [Fact]
    public void AMaterialPutInStaysShownWhenTheSameTalismanIsTappedAgain()
    {
        TalismanManager.Instance.UpdateTalismanInfo(new TalismanInfo { talismanId = 3, name = "Iron Bell", goodsId = 30203, quality = 2, level = 1, durabilityMax = 100 });
        UIPage page = OpenTab(4, 3);
        Tap(page, "Advance/AdvanceContent(Clone)/Have/Left/Add");
        Tap(page, "Advance/AdvanceContent(Clone)/MatPanel/PutBtn");   // the Jade Seal, the panel's first
        StandInHost.RunFrame(1f / 30f);
        // The Iron Bell's row again, as on the wear tab's grid.
        Tap(page, "Advance/AdvanceContent(Clone)/Scroll/Grid/11/Icon/Bg");
        StandInHost.RunFrame(1f / 30f);
        // The Add button staying hidden and an icon in its place show the material is still put
        // in.
        Assert.False(page.transform.Find("Advance/AdvanceContent(Clone)/Have/Left/Add").gameObject.activeSelf);
        Assert.NotNull(page.transform.Find("Advance/AdvanceContent(Clone)/Have/Left/Icon").GetComponentInChildren<GoodsIcon>());
    }

    [Fact]
    public void TalismansPickedOnTheDecomposePageAreSoldOrWithoutAPriceDecomposed()
    {
        // The sell reply removes talisman 2 and the decompose reply talisman 1, the records the
        // test waits on.
        Serve(request => request is CSSellTalismanList ? (object)new SCSellTalismanList { talismanId = { 2 } } : new SCDecomposeTalismanList { talismanId = { 1 } });
        // The bag page is opened first, as the decompose page is reached from it.
        UIPageManager.Instance.OpenPage("Bag/UIBagMainPageLoop", "", true);
        UIPage page = UIPageManager.Instance.OpenPage("Talisman/UITalismanDecomposeAndSalePage", "2", true);   // as the bag's decompose button
        StandInHost.RunFrame(1f / 30f);
        const string Cell = "Scroll/Row(Clone)/Icon(Clone)/BackpackIcon(Clone)/Bg";
        Tap(page, "SaleBtn");
        StandInHost.RunFrame(1f / 30f);
        Assert.Contains(LanguageManager.Instance.GetText("Talisman", "selectOne"), Tips());   // nothing picked: nothing sent

        Tap(page, Cell);   // the Bronze Mirror, which sells for 50
        Assert.Equal("50", Text(page, "SaleReward/Label"));
        Tap(page, "SaleBtn");
        Tap(Assert.IsType<YesAndNoBox>(UIPageManager.Instance.CurPage), "All/Left");   // the page asks first
        RunUntil(() => TalismanManager.Instance.GetTalismanInfo(2) == null);
        Tap(page, Cell);   // the Jade Seal, which has no price: no sale
        // The sale button's collider is disabled for a talisman with no price, so only decompose
        // can act on it.
        Assert.False(page.transform.Find("SaleBtn").GetComponent<BoxCollider>().enabled);
        Tap(page, "DecomposeBtn");
        Tap(Assert.IsType<YesAndNoBox>(UIPageManager.Instance.CurPage), "All/Left");
        RunUntil(() => TalismanManager.Instance.GetTalismanInfo(1) == null);

        // Sell is sent first and decompose second, each carrying only the talisman picked for it.
        Assert.Equal(new List<long> { 2 }, Assert.IsType<CSSellTalismanList>(m_requests[0]).talismanId);
        Assert.Equal(new List<long> { 1 }, Assert.IsType<CSDecomposeTalismanList>(m_requests[1]).talismanId);
    }
}
