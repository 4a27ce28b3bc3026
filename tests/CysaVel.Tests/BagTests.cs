/*
 * Tests the bag, equipment, shop, lottery and payment pages against the shipped data and a local
 * reply server. Each test gets a fresh instance from xUnit: the constructor copies the data folder
 * to a temp folder, loads bundles and dictionaries from it, starts a ReplyServer and builds a role
 * with 500 gold, 50 ruby and five of each of six goods. Tests open pages, tap or call their
 * handlers, and step frames with RunUntil. They then check what was sent through Sent and Count,
 * which read the request list the server fills. Dispose releases the singletons in a set order and
 * deletes the temp folder.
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

// The bag, equipment, shop, lottery and payment jobs on the data that ships beside the code, their
// pages opened through UIPageManager, their requests sent by the game's own net code to a server in the test
// that keeps what it got and answers with the paired reply.
public class BagTests : IDisposable
{
    /// <summary>
    /// Read when the instance is built, before the constructor points DataFolder at the copy, so
    /// Dispose can put the earlier folder back.
    /// </summary>
    readonly string m_oldFolder = StandInHost.DataFolder;
    /// <summary>
    /// A new GUID-named folder for each instance, so a test that rewrites a dictionary file changes
    /// only its own copy and never the shipped data.
    /// </summary>
    readonly string m_folder = Path.Combine(Path.GetTempPath(), "cysavel-bag-" + Guid.NewGuid().ToString("N"));
    ReplyServer m_server;
    /// <summary>
    /// Handed to the ReplyServer, which adds every decoded request to it; Sent and Count lock it
    /// while they read.
    /// </summary>
    readonly List<object> m_requests = new List<object>();
    // The test's own answer to a request (null: the paired reply, empty, with the success code).
    Func<object, object> m_answer = request => null;

    /// <summary>
    /// Steps run in order: find and copy the data, point StandInHost at the copy, load asset
    /// bundles, load dictionaries, start the server, build the scene, then the role.
    /// </summary>
    public BagTests()
    {
        // Walks up from the test binary's folder until a parent holds 002_CysaVel/data.
        DirectoryInfo root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!Directory.Exists(Path.Combine(root.FullName, "002_CysaVel", "data"))) root = root.Parent;
        Copy(Path.Combine(root.FullName, "002_CysaVel", "data"), m_folder);
        StandInHost.DataFolder = m_folder;
        AssetBundleManager.Instance.Initialize();
        // Runs at most ten frames of 1/30 s and stops as soon as the bundle manager reports itself
        // ready; nothing here fails if it never does.
        for (int i = 0; i < 10 && !AssetBundleManager.Instance.IsInitialized; i++) StandInHost.RunFrame(1f / 30f);
        // Releasing first drops any tables an earlier test loaded, so PreInit and Init read the
        // copied folder afresh.
        DictDataManager.Release();
        DictDataManager.Instance.PreInit();
        DictDataManager.Instance.Init("Dict/", null);
        // The paired reply, empty, with the success code, unless the test answers itself.
        m_server = new ReplyServer(m_folder, m_requests, request => m_answer(request)
            ?? PBConvert.toObject((int)typeof(OpDefine).GetField(request.GetType().Name).GetRawConstantValue() + 1, new byte[0]));
        UIManager.Release();                    // the UI root is made anew from its view in this scene
        SceneManager.NewScene();
        new GameObject("ComponentAnchor");      // the scene's anchor, where the timers run
        // The role as the game's login reply makes it: its money and goods.
        SCGetPlayerInfo info = new SCGetPlayerInfo { playerBaseInfo = new InstPlayer { playerId = 7, nickName = "Hero", level = 10 }, playerEconomy = new InstPlayerEconomy { gold = 500, ruby = 50 } };
        // Five each of goods 30001 to 30006; later checks rest on these counts, such as a sell box
        // showing 5 × 10 = 50 and a pack use box showing 5.
        foreach (int id in new[] { 30001, 30002, 30003, 30004, 30005, 30006 }) info.playerGoods.Add(new InstPlayerGoods { goodsId = id, stackNum = 5 });
        UserManager.Instance.InitPlayer(info);
        // The reply's gift list is never filled here, so the VIP manager starts with no gifts
        // bought.
        VipManager.Instance.InitHaveBuyVipGiftIds(info.haveBuyVipGiftIds);
        Server server = new Server();
        // Server 1, named S1, saved as the login manager's server.
        server.InitData(new ServerInfo { serverId = 1, serverName = "S1" });
        LoginManager.Instance.SaveServerInfo(server);
    }

    /// <summary>
    /// The server is closed first so no reply lands during teardown; the temp folder is deleted
    /// last, after the host quits and the old folder is restored.
    /// </summary>
    public void Dispose()
    {
        m_server.Close();
        UIPageManager.Release();
        DictDataManager.Release();
        NetManager.ResetNet();
        UserManager.Release();
        PaymentManager.Release();
        ShopManager.Release();      // its timer goes while the scene's timer anchor stands
        VipManager.Release();
        LoginManager.Release();
        TimerFactory.Release();
        StandInHost.Quit();
        StandInHost.DataFolder = m_oldFolder;
        Directory.Delete(m_folder, true);
    }

    /// <summary>
    /// The newest request of type T, or null if none of that type came; tests call this after the
    /// pages send.
    /// </summary>
    T Sent<T>() where T : class
    {
        lock (m_requests) return m_requests.FindLast(r => r is T) as T;
    }

    /// <summary>
    /// How many requests of type T have come so far; used to prove a tap sent nothing or sent only
    /// once.
    /// </summary>
    int Count<T>()
    {
        lock (m_requests) return m_requests.FindAll(r => r is T).Count;
    }

    /// <summary>
    /// Scans the bag grid's children for the icon whose GoodId matches; null means the current tab
    /// does not show that goods.
    /// </summary>
    static BackpackIcon Slot(UIBagMainPage bag, int goodsId)
    {
        foreach (Transform slot in bag.m_Grid.transform)
            if (slot.GetComponent<BackpackIcon>().GoodId == goodsId) return slot.GetComponent<BackpackIcon>();
        return null;
    }

    /// <summary>
    /// Iron Ore (30001) sells at 10 each; with 5 held the box opens at 50, one tap on minus leaves
    /// 4, and the request carries 4.
    /// </summary>
    [Fact]
    public void TheBagShowsItsGoodsByTypeAndSellsTheChosenOnes()
    {
        // The looping bag page lists every goods the role holds: the six given in the constructor.
        UIBagMainPageLoop town = (UIBagMainPageLoop)UIPageManager.Instance.OpenPage("Bag/UIBagMainPageLoop", string.Empty);
        StandInHost.RunFrame(1f / 30f);
        Assert.Equal(6, town.m_goodsIdList.Count);
        UIPageManager.Instance.ClosePage(town);

        UIBagMainPage bag = (UIBagMainPage)UIPageManager.Instance.OpenPage("Bag/UIBagMainPage", string.Empty, true);
        StandInHost.RunFrame(1f / 30f);
        Assert.NotNull(Slot(bag, 30002));

        // The toggle is set on before its handler is called with it, as a tap would leave it.
        bag.m_Toggles[2].value = true;      // the materials tab, turned on
        bag.ShowMaterial(bag.m_Toggles[2]);
        StandInHost.RunFrame(1f / 30f);
        Assert.NotNull(Slot(bag, 30001));
        // On the materials tab 30001 shows and 30002 does not, so the two goods fall under
        // different types in the data.
        Assert.Null(Slot(bag, 30002));

        Slot(bag, 30001).OnClickBg();
        Assert.Contains("Iron Ore", bag.m_NameLb.text);
        Assert.Equal("10", bag.m_Price.text);
        bag.OnClickSale();
        UIBagUseOrSaleBox box = Assert.IsType<UIBagUseOrSaleBox>(UIPageManager.Instance.CurPage);
        Assert.Equal("50", box.m_Price.text);
        box.OnClickSub();
        UICamera.Tap(box.m_OperateBtn.gameObject);
        // The sale goes through the net, and the box closes once the reply comes back.
        RunUntil(() => UIPageManager.Instance.CurPage == bag);

        CSSellGoods sold = Sent<CSSellGoods>();
        Assert.Equal(30001, sold.toSell[0].objId);
        Assert.Equal(4, sold.toSell[0].number);
        Assert.Same(bag, UIPageManager.Instance.CurPage);
    }

    /// <summary>
    /// The order-check reply reads payStatus each time, so the payment stays unpaid while it is
    /// empty and completes only once the test sets it to success.
    /// </summary>
    [Fact]
    public void APaymentMakesAnOrderThatStaysUnpaidUntilTheTestsOwnAnswerSaysPaid()
    {
        // Captured by the answer lambda; changing it later changes the next order check's reply.
        string payStatus = string.Empty;
        m_answer = request =>
        {
            if (request is CSGetPaymentInfo)
            {
                SCGetPaymentInfo info = new SCGetPaymentInfo { shopId = "test" };
                info.paymentInfoList.Add(new CysaVel.PB.PaymentInfo { paymentId = "ruby60", paymentType = "once", money = 6, moneyType = "RMB", charge = 60, paymentName = "60 Ruby", paymentDesc = "" });
                return info;
            }
            if (request is CSGenerateOrderEditor) return new SCGenerateOrderEditor { orderId = "order-1", payNoticeUrl = "" };
            if (request is CSCheckOrderEditor) return new SCCheckOrderEditor { payStatus = payStatus };
            return null;
        };
        bool paid = false;
        PaymentManager.Instance.RegisterPaymentSuc(() => paid = true);
        bool listed = false;
        // The payment list must be loaded before the recharge page opens, since the page builds
        // one grid cell per listed payment.
        PaymentManager.Instance.GetPaymentInfo((code, info, custom) => listed = true);
        RunUntil(() => listed);
        // The first recharge's page: with no VIP gift to take, its button goes to the recharge page.
        UIFirstChargePage first = (UIFirstChargePage)UIPageManager.Instance.OpenPage("FirstCharge/UIFirstChargePage", string.Empty);
        first.BtnGo();
        UIPaymentPage page = Assert.IsType<UIPaymentPage>(UIPageManager.Instance.CurPage);
        // Exactly one cell: the single ruby60 payment that the test's reply listed.
        Assert.Equal(1, page.m_grid.transform.childCount);

        UICamera.Tap(page.m_grid.transform.GetChild(0).gameObject);
        // Waiting for two checks shows that an unpaid answer makes the page ask again.
        RunUntil(() => Count<CSCheckOrderEditor>() >= 2);

        Assert.Equal("ruby60", Sent<CSGenerateOrderEditor>().paymentId);
        Assert.Equal("order-1", Sent<CSCheckOrderEditor>().orderId);
        Assert.False(paid);
        // The run stops at the second check, so exactly two were sent and none was answered as
        // paid.
        Assert.Equal(2, Count<CSCheckOrderEditor>());

        // The next check's reply carries success, which fires the registered payment callback.
        payStatus = "PAY_STATUS_SUCCESS";
        RunUntil(() => paid);
        Assert.True(paid);
    }

    // The lottery page, its gold draw answered with a Star Stone, as the login and the town's button open it.
    UILotteryPage OpenLottery()
    {
        // Only the query and the one-time gold draw get a custom reply; the draw always brings
        // goods 30005.
        m_answer = request =>
        {
            if (request is CSChouKaQuery) return new SCChouKaQuery { lotteryData = new LotteryBaseData() };
            if (request is CSGoldOneTime)
                return new SCGoldOneTime { lotteryData = new LotteryBaseData(), singleObject = new SingleObject { classId = (int)DictClassEnum.Goods, objId = 30005, valNum = 1 } };
            return null;
        };
        bool listed = false;
        PaymentManager.Instance.GetPaymentInfo((code, info, custom) => listed = true);     // as the login does
        // Asks the server for the lottery data and opens the page once it arrives; the wait also
        // covers the payment list.
        UILotteryPage.SendSerGetData(0);
        RunUntil(() => listed && UIPageManager.Instance.CurPage is UILotteryPage);
        return (UILotteryPage)UIPageManager.Instance.CurPage;
    }

    /// <summary>
    /// A gold draw sends the GOLD type and its result page shows the Star Stone (30005). A ten-ruby
    /// draw costs more than the role's 50 ruby, so a yes/no box opens, nothing is sent, and its
    /// left button opens the recharge page.
    /// </summary>
    [Fact]
    public void AGoldDrawShowsWhatItBroughtAndTenRubyDrawsNeedMoreRubyThanTheRoleHas()
    {
        UILotteryPage lottery = OpenLottery();

        lottery.OnClickFind();
        UIFindLottery gold = lottery.m_ShowGm.GetComponentInChildren<UIFindLottery>();
        gold.OnClickOneMoney();
        RunUntil(() => UIPageManager.Instance.CurPage is UILotteryGetGoodsPage);
        Assert.Equal(CSGoldOneTime.GoldChouKaType.GOLD, Sent<CSGoldOneTime>().chouKaType);
        UILotteryGetGoodsPage got = Assert.IsType<UILotteryGetGoodsPage>(UIPageManager.Instance.CurPage);
        RunUntil(() => got.m_ShowGrid.GetComponentInChildren<UILotteryGetCell>() != null);
        Assert.Contains("Star Stone", got.m_ShowGrid.GetComponentInChildren<UILotteryGetCell>().m_IconName.text);
        got.OnClcikBack();
        RunUntil(() => UIPageManager.Instance.CurPage is UILotteryPage);

        lottery.OnClcikRecruitHero();
        UIRecruitLottery ruby = lottery.m_ShowGm.GetComponentInChildren<UIRecruitLottery>();
        ruby.OnClickTenRuby();
        YesAndNoBox tip = Assert.IsType<YesAndNoBox>(UIPageManager.Instance.CurPage);
        Assert.Null(Sent<CSRubyTenTime>());
        UICamera.Tap(tip.m_LeftBtn.gameObject);
        Assert.IsType<UIPaymentPage>(UIPageManager.Instance.CurPage);
    }

    /// <summary>
    /// A second tap on the one-draw button while the first draw's box is opening must not send
    /// another request: the count stays at one.
    /// </summary>
    [Fact]
    public void AGoldDrawTappedAgainWhileItsBoxOpensIsAskedOnce()
    {
        UILotteryPage lottery = OpenLottery();
        lottery.OnClickFind();
        UIFindLottery gold = lottery.m_ShowGm.GetComponentInChildren<UIFindLottery>();
        UICamera.Tap(gold.m_OneBtn);
        // The say object turning inactive marks that the first draw's reply arrived.
        RunUntil(() => !gold.m_sayGm.activeSelf);     // drawn: the box opens
        UICamera.Tap(gold.m_OneBtn);
        RunUntil(() => UIPageManager.Instance.CurPage is UILotteryGetGoodsPage);
        Assert.Equal(1, Count<CSGoldOneTime>());
    }

    /// <summary>
    /// Both the item list and the refresh get the same two wares in positions 1 and 3, with a
    /// refresh cost of 20.
    /// </summary>
    [Fact]
    public void TheShopShowsItsWaresBuysTheChosenOneRefusesOneTheRoleCannotPayAndRefreshes()
    {
        m_answer = request =>
        {
            if (!(request is CSAskShopItemList || request is CSRefreshShop)) return null;
            InstShopData shop = new InstShopData { refreshCost = 20 };
            shop.shopItems.Add(new ShopItem { shopItemId = 1001, shopId = 2, position = 1, singleObject = new SingleObject { classId = (int)DictClassEnum.Goods, objId = 30001, valNum = 1 }, costType = 1, price = 100, canMaxNum = 99 });
            shop.shopItems.Add(new ShopItem { shopItemId = 1003, shopId = 2, position = 3, singleObject = new SingleObject { classId = (int)DictClassEnum.Goods, objId = 30006, valNum = 1 }, costType = 2, price = 80, canMaxNum = 99 });
            if (request is CSRefreshShop) return new SCRefreshShop { shopData = shop };
            return new SCAskShopItemList { shopData = shop };
        };
        // The "type=2" argument picks shop type 2, which the list request must carry.
        UIShopPage page = (UIShopPage)UIPageManager.Instance.OpenPage("Shop/UIShopPage", "type=2", true);
        RunUntil(() => page.m_otherShopObj.m_shopItemGrid.transform.childCount == 2);
        Assert.Equal(2, Sent<CSAskShopItemList>().shopType);
        ShopItemPref[] wares = page.m_otherShopObj.m_shopItemGrid.GetComponentsInChildren<ShopItemPref>();
        Assert.Contains("Iron Ore", wares[0].m_shopItemName.text);
        Assert.Equal("80", wares[1].m_shopItemPrice.text);

        wares[0].OnClickShopItem();
        BuyShopItemPage buy = Assert.IsType<BuyShopItemPage>(UIPageManager.Instance.CurPage);
        buy.OnClickBuyBtn();
        // After the buy reply the buy page closes and the bought ware shows its sold mark.
        RunUntil(() => UIPageManager.Instance.CurPage == page);
        CSBuyItemInShop bought = Sent<CSBuyItemInShop>();
        Assert.Equal(2, bought.shopType);
        Assert.Equal(1001, bought.shopItemId);
        Assert.True(wares[0].m_isSelledSpr.enabled);

        // 80 ruby: the role has 50.
        wares[1].OnClickShopItem();
        ((BuyShopItemPage)UIPageManager.Instance.CurPage).OnClickBuyBtn();
        // The 80 ruby ware is more than the 50 held, so a yes/no box opens and the buy count stays
        // at one.
        Assert.IsType<YesAndNoBox>(UIPageManager.Instance.CurPage);
        Assert.Equal(1, Count<CSBuyItemInShop>());
        ((YesAndNoBox)UIPageManager.Instance.CurPage).NoClick();
        Assert.Same(page, UIPageManager.Instance.CurPage);

        // A refresh for 20 ruby, asked first and then confirmed.
        page.m_otherShopObj.OnClickRefreshBtn();
        ((UINeedEcomTwoBtnBox)UIPageManager.Instance.CurPage).YesClick();
        // Waits for both the refresh request and the grid rebuilt from its reply with two wares
        // again.
        RunUntil(() => Sent<CSRefreshShop>() != null && page.m_otherShopObj.m_shopItemGrid.GetComponentsInChildren<ShopItemPref>().Length == 2);
        Assert.Equal(2, Sent<CSRefreshShop>().shopType);
    }

    /// <summary>
    /// The mystery shop is shop type 7 and starts closed.
    /// </summary>
    [Fact]
    public void TheMysteryShopOpensOnlyWhileTheGameStartSaysItIsOpen()
    {
        m_answer = request =>
        {
            if (!(request is CSAskShopItemList)) return null;
            InstShopData shop = new InstShopData();
            shop.shopItems.Add(new ShopItem { shopItemId = 7001, shopId = 7, position = 1, singleObject = new SingleObject { classId = (int)DictClassEnum.Goods, objId = 30005, valNum = 1 }, costType = 2, price = 30, canMaxNum = 1 });
            return new SCAskShopItemList { shopData = shop };
        };
        // Closed: asked for, the shop opens on the equipment shop instead.
        UIShopPage page = (UIShopPage)UIPageManager.Instance.OpenPage("Shop/UIShopPage", "type=7", true);
        // The equipment shop's draw query is what shows the page fell back to the equipment shop;
        // no item list is asked.
        RunUntil(() => Sent<CSShopChouKaQuery>() != null);
        Assert.Null(Sent<CSAskShopItemList>());
        UIPageManager.Instance.ClosePage(page);

        // State 1 with an end one hour ahead (3,600,000 ms, since 1000 is a second here) marks the
        // shop open, and the list for type 7 is then asked.
        ShopManager.Instance.UpdateMysteryShopState(1, ServerTimerTool.ServerUtcNow + 3600000);     // as the game start's reply does
        page = (UIShopPage)UIPageManager.Instance.OpenPage("Shop/UIShopPage", "type=7", true);
        RunUntil(() => page.m_otherShopObj.m_shopItemGrid.transform.childCount == 1);
        Assert.Equal(7, Sent<CSAskShopItemList>().shopType);
        Assert.Contains("Star Stone", page.m_otherShopObj.m_shopItemGrid.GetComponentInChildren<ShopItemPref>().m_shopItemName.text);
    }

    [Fact]
    public void TheShopPageOnTheMysteryShopTurnsToTheEquipmentShopOnceTheMysteryShopCloses()
    {
        // Opens the mystery shop with one second left, so the test can wait out its end on the
        // frame loop.
        ShopManager.Instance.UpdateMysteryShopState(1, ServerTimerTool.ServerUtcNow + 1000);     // open, its end a second away
        UIShopPage page = (UIShopPage)UIPageManager.Instance.OpenPage("Shop/UIShopPage", "type=7", true);
        RunUntil(() => Sent<CSAskShopItemList>() != null);
        Assert.Null(Sent<CSShopChouKaQuery>());

        // Only after the end passes does the equipment shop's query go out, while the same page
        // stays on top.
        RunUntil(() => Sent<CSShopChouKaQuery>() != null);     // its end passed: the page opens again without it
        Assert.False(ShopManager.Instance.IsMysteryShopOpen);
        Assert.NotNull(Sent<CSShopChouKaQuery>());
        Assert.Same(page, UIPageManager.Instance.CurPage);
    }

    /// <summary>
    /// Each reply carries the equipment's next state: levels rise by one, a break raises quality by
    /// one, star up moves 51001 to 51002 at class 1, and star down moves it back.
    /// </summary>
    [Fact]
    public void AnEquipmentLevelsUpBreaksAndStarsUpAndDownOnItsPagesAsTheRepliesSay()
    {
        List<InstPlayerHero> heroes = new List<InstPlayerHero> { new InstPlayerHero { playerId = 7, heroId = 1001, heroLevel = 10 } };
        InstHeroEquip next = new InstHeroEquip { heroId = 1001, partId = 1, equipId = 51001, equipLevel = 1, curQualityId = 1 };
        UserManager.Instance.CurPlayer.InitPlayerHero(heroes, new List<InstHeroEquip> { next }, new List<InstHeroSkill>(), new List<InstHeroSkillPos>());
        UserManager.Instance.CurPlayer.InitZhenFas(new List<ZhenYanItem>());       // as the login's other grow info does
        // The equipment object the pages update in place; the test watches its Level, QualityId,
        // Id and StarId change as replies arrive.
        Equip weapon = EquipManager.Instance.GetEquipForPartId(1001, 1);
        m_answer = request =>
        {
            // A new object each time, carrying the last state forward, so a reply never changes
            // one handed out by an earlier reply.
            next = new InstHeroEquip { heroId = 1001, partId = 1, equipId = next.equipId, equipLevel = next.equipLevel, curQualityId = next.curQualityId, curClass = next.curClass };
            if (request is CSEquipLevelUp || request is CSEquipBatchLevelUp) next.equipLevel++;
            if (request is CSEquipBreak) next.curQualityId++;
            if (request is CSEquipStarUp) { next.equipId = 51002; next.curClass = 1; }
            if (request is CSEquipStarDown) { next.equipId = 51001; next.curClass = 0; }
            return request is CSEquipLevelUp ? new SCEquipLevelUp { heroEquip = next } : request is CSEquipBatchLevelUp ? new SCEquipBatchLevelUp { heroEquip = next }
                : request is CSEquipBreak ? new SCEquipBreak { heroEquip = next } : request is CSEquipStarUp ? new SCEquipStarUp { heroEquip = next }
                : request is CSEquipStarDown ? (object)new SCEquipStarDown { heroEquip = next } : null;
        };

        // The level up page: one level, then the batch; at level 3 (part_unit_quality_up.txt) it turns to the break.
        ZhenRongNormalEquipBreakPage page = (ZhenRongNormalEquipBreakPage)UIPageManager.Instance.OpenPage("ZhenRong/ZhenRongNormalEquipBreakPage", "heroid=1001&equipid=51001", true);
        UICamera.Tap(page.m_LevelUpBtn);
        // Level 1 becomes 2 after one level-up reply.
        RunUntil(() => weapon.Level == 2);
        Assert.Equal(1001, Sent<CSEquipLevelUp>().heroId);
        Assert.Equal(1, Sent<CSEquipLevelUp>().partId);
        UICamera.Tap(page.m_OneKeyLevelUpBtn);
        // The batch reply raises the level to 3, where the page swaps its level-up part for the
        // break part.
        RunUntil(() => page.m_Break.activeSelf);
        Assert.Equal(3, weapon.Level);
        UICamera.Tap(page.m_BreakBtnLb.transform.parent.gameObject);
        RunUntil(() => weapon.QualityId == 2);
        Assert.Equal(2, weapon.QualityId);
        Assert.Equal(1, Sent<CSEquipBreak>().partId);

        // The star page: with 3 of the 4 Star Stones it asks, star up is refused and nothing is sent.
        UserManager.Instance.SyncItemChange(new List<ItemChange> { new ItemChange { classId = (int)DictClassEnum.Goods, objId = 30005, incrNum = -2, finalNum = 3 } });
        EquipStarUpPage star = (EquipStarUpPage)UIPageManager.Instance.OpenPage("ZhenRong/EquipStarUpPage", "heroid=1001&equipid=51001", true);
        UICamera.Tap(star.m_StarUpBtn.gameObject);
        UserManager.Instance.SyncItemChange(new List<ItemChange> { new ItemChange { classId = (int)DictClassEnum.Goods, objId = 30005, incrNum = 1, finalNum = 4 } });
        // Raised to 4, the same tap now sends the star-up request, and the count proves the first
        // tap sent none.
        UICamera.Tap(star.m_StarUpBtn.gameObject);
        RunUntil(() => weapon.Id == 51002);
        Assert.Equal(1, weapon.StarId);
        Assert.Equal(1, Count<CSEquipStarUp>());       // the refused tap sent nothing
        UICamera.Tap(star.m_StarDownBtn.gameObject);
        EquipStarDownPage down = Assert.IsType<EquipStarDownPage>(UIPageManager.Instance.CurPage);
        // Star down asks 20 to confirm, and its reply brings the equipment back to 51001 at star
        // 0.
        Assert.Equal("20", down.m_CostNumLb.text);
        down.OnClickConfirmBtn();
        RunUntil(() => weapon.Id == 51001);
        Assert.Equal(0, weapon.StarId);
    }

    /// <summary>
    /// The necklace (part 5, 55001) levels up through goods slots; tapping the first opens a choice
    /// page of the experience goods held.
    /// </summary>
    [Fact]
    public void ASpecialEquipmentsGoodsSlotOffersTheWhetstonesHeld()
    {
        List<InstPlayerHero> heroes = new List<InstPlayerHero> { new InstPlayerHero { playerId = 7, heroId = 1001, heroLevel = 10 } };
        InstHeroEquip necklace = new InstHeroEquip { heroId = 1001, partId = 5, equipId = 55001, equipLevel = 1, curQualityId = 1 };
        UserManager.Instance.CurPlayer.InitPlayerHero(heroes, new List<InstHeroEquip> { necklace }, new List<InstHeroSkill>(), new List<InstHeroSkillPos>());
        UserManager.Instance.CurPlayer.InitZhenFas(new List<ZhenYanItem>());

        // The necklace (part 5) levels up by experience goods: a goods slot opens their choice, four of the five held.
        ZhenRongSpecialEquipBreakPage page = (ZhenRongSpecialEquipBreakPage)UIPageManager.Instance.OpenPage("ZhenRong/ZhenRongSpecialEquipBreakPage", "heroid=1001&equipid=55001", true);
        UICamera.Tap(page.m_SpecLevelGoods[0].gameObject);
        ZhenRongEquipBreakNeedPage choice = Assert.IsType<ZhenRongEquipBreakNeedPage>(UIPageManager.Instance.CurPage);
        Assert.Equal(4, choice.m_grid.GetComponentsInChildren<ZhenRongEquipBreakNeedCell>().Length);
        Assert.Equal("Whetstone", choice.m_grid.GetComponentInChildren<ZhenRongEquipBreakNeedCell>().m_GoodName.text);
    }

    // The star page's preview of the bonds that the Iron Sword's next star (51002) joins: one of the all-parts
    // kind (relationType 1) is active only with every part owned after it, one of the any-part kind (0) with one.
    [Fact]
    public void TheStarUpPreviewTakesABondsPartsAllOrAnyByItsKind()
    {
        // Rows are written into the temp copy, tab-separated, then the dictionaries are reloaded
        // so the new rows take effect.
        string dict = Path.Combine(m_folder, "Resources", "Dict");
        // A part 2 unit at star 1, above the hero's 52001 (star 0), in both bonds of hero 1001.
        File.AppendAllText(Path.Combine(dict, "part_unit.txt"), "52002\t2\t0\t1\tpart|52001_name\tpart|52001_desc\t52001\t52001\t1\t0\t52001\t10\n");
        // Bond 1 is of the all-parts kind (1), bond 2 of the any-part kind (0); both list 51002
        // and 52002.
        File.WriteAllText(Path.Combine(dict, "part_unit_relation.txt"), "1\t1001\t1\t51002|52002\tpart|51001_name\tpart|51001_desc\t0\t0\t1\t10\n"
            + "2\t1001\t0\t51002|52002\tpart|51002_name\tpart|51002_desc\t0\t0\t1\t10\n");
        DictDataManager.Release();
        DictDataManager.Instance.PreInit();
        DictDataManager.Instance.Init("Dict/", null);
        List<InstPlayerHero> heroes = new List<InstPlayerHero> { new InstPlayerHero { playerId = 7, heroId = 1001, heroLevel = 10 } };
        List<InstHeroEquip> equips = new List<InstHeroEquip> { new InstHeroEquip { heroId = 1001, partId = 1, equipId = 51001, equipLevel = 1, curQualityId = 1 },
            new InstHeroEquip { heroId = 1001, partId = 2, equipId = 52001, equipLevel = 1, curQualityId = 1 } };
        UserManager.Instance.CurPlayer.InitPlayerHero(heroes, equips, new List<InstHeroSkill>(), new List<InstHeroSkillPos>());

        List<YuanFen> bonds = EquipManager.Instance.GetEquipForPartId(1001, 1).GetStarUpYuanFen();
        // After star up the hero would hold 51002 but only 52001, not 52002: the all-parts bond
        // misses a part (false) and the any-part bond has one (true).
        Assert.Equal(new[] { false, true }, bonds.ConvertAll(bond => bond.Active));
        // An inactive bond's name starts with the not-active colour tag.
        Assert.StartsWith("[" + UICommon.Color_Title_NotActive + "]", bonds[0].Name);
    }

    // A cost in gold (prop 1) reads the role's gold, and an economy icon given a click callback takes a tap
    // on its frame.
    [Fact]
    public void AGoldCostReadsTheRolesGoldAndAnEconomyIconWithACallbackTakesATap()
    {
        // The label reads held over needed: 500 gold held, 100 asked, "500/100".
        ItemIcon cost = IconFact.CreateCostItemIcon((int)DictClassEnum.Player, (int)DictPropEnum.Gold, 100);
        Assert.Equal("500/100", cost.m_numLabel.text);

        EconomyEnum tapped = EconomyEnum.Unkown;
        // The callback gets the icon's economy type when its frame is tapped.
        EconomyIcon gold = IconFact.CreateEconomyIcon(EconomyEnum.Gold, (economy, icon) => tapped = economy);
        UICamera.Tap(gold.m_frame.gameObject);
        Assert.Equal(EconomyEnum.Gold, tapped);
    }

    // A break item shows its material as the goods' icon (30002's quality frame) and what is held of it.
    [Fact]
    public void ABreakItemShowsItsMaterialsIconAndCount()
    {
        // The item is built by hand from bare GameObjects, with just the label and holder it
        // fills.
        ZhenRongBreakItem item = new GameObject("Item").AddComponent<ZhenRongBreakItem>();
        item.m_goodNum = new GameObject("Num").AddComponent<UILabel>();
        item.m_Good = new GameObject("Good");
        Goods need = new Goods();
        need.InitData(30002, 8);
        item.Init(need);
        // 5 of goods 30002 held against the 8 needed gives "5/8".
        Assert.Equal("5/8", item.m_goodNum.text);
        Assert.Equal("pu_img_pz_lv", item.m_Good.GetComponentInChildren<GoodsIcon>().m_frame.spriteName);
    }

    [Fact]
    public void TheBagOpensAPackTakesTheChosenThingOfAChestAndShowsWhereGoodsComeFrom()
    {
        // Goods 30003 is a pack: using it sends all 5 held, under its limit of ten. Goods 30004 is
        // a chest with two choices: confirming with none chosen sends nothing, and picking 30006
        // sends box 2 with one item.
        UIBagMainPage bag = (UIBagMainPage)UIPageManager.Instance.OpenPage("Bag/UIBagMainPage", string.Empty, true);
        StandInHost.RunFrame(1f / 30f);
        Slot(bag, 30003).OnClickBg();
        bag.OnClickUse();
        UIBagUseOrSaleBox use = Assert.IsType<UIBagUseOrSaleBox>(UIPageManager.Instance.CurPage);
        Assert.Equal("5", use.m_OperateNum.text);       // at most the pack's own limit of ten, all five held
        UICamera.Tap(use.m_OperateBtn.gameObject);
        RunUntil(() => UIPageManager.Instance.CurPage == bag);
        Assert.Equal(30003, Sent<CSUseRandomBox>().toUse[0].objId);
        Assert.Equal(5, Sent<CSUseRandomBox>().toUse[0].number);

        Slot(bag, 30004).OnClickBg();
        bag.OnClickUse();
        UIBagUseGiftBoxPage chest = Assert.IsType<UIBagUseGiftBoxPage>(UIPageManager.Instance.CurPage);
        ItemIcon[] things = chest.m_grids.GetComponentsInChildren<ItemIcon>();
        Assert.Equal(2, things.Length);
        chest.OnClickConfirm();                         // nothing chosen: the page's own tip, nothing sent
        Assert.Null(Sent<CSGetOneMoreBoxReward>());
        chest.OnClickItem((int)DictClassEnum.Goods, 30006, things[1]);
        chest.OnClickConfirm();
        RunUntil(() => Sent<CSGetOneMoreBoxReward>() != null && UIPageManager.Instance.CurPage == bag);
        Assert.Equal(2, Sent<CSGetOneMoreBoxReward>().boxId);
        Assert.Equal(1, Sent<CSGetOneMoreBoxReward>().itemNum);

        // The source page for Iron Ore lists one way to get it.
        UICommon.OpenGoodsGetInfoPage(30001);
        GoodsGetInfoPage from = Assert.IsType<GoodsGetInfoPage>(UIPageManager.Instance.CurPage);
        Assert.Contains("Iron Ore", from.m_GoodsName.text);
        Assert.Equal(1, from.m_Grid.transform.childCount);
    }

    // The gold finger's box reads the day's uses from the server and its price and gold from
    // gold_finger.txt and the level's standard (player_level: 1900 at level 10); a use shows its result, and
    // at the VIP level's limit (11) the box shows its VIP part.
    [Fact]
    public void TheGoldFingerShowsThePriceOfTheNextUseItsResultAndTheVipPartAtTheLimit()
    {
        // Each use raises this count, and the info reply reads it back, so the second box sees the
        // day's uses.
        int used = 0;
        m_answer = request =>
        {
            if (request is CSGetBuyGoldInfo) return new SCGetBuyGoldInfo { buyCount = used };
            if (request is CSUseGoldFinger) return new SCUseGoldFinger { dayBuyCount = ++used, critAdd = 3800, critOdds = 2 };
            return null;
        };
        UserManager.Instance.CurPlayer.InitShopData(new InstPlayerShopData());     // as the login does
        UseGoldFingerBox.OpenUseGoldFingerBox();
        RunUntil(() => UIPageManager.Instance.CurPage is UseGoldFingerBox);
        UseGoldFingerBox box = Assert.IsType<UseGoldFingerBox>(UIPageManager.Instance.CurPage);
        Assert.Equal("0", box.m_RubyNum.text);
        // With no uses yet the next use costs 0 ruby and brings 1900 gold at level 10.
        Assert.Equal("1900", box.m_CoinNum.text);

        box.OnClickOne();
        RunUntil(() => UIPageManager.Instance.CurPage is UseGoldSucceedPage);
        Assert.Equal("+3800", Assert.IsType<UseGoldSucceedPage>(UIPageManager.Instance.CurPage).m_CoinNum.text);
        // After one use the next one costs 2 ruby, and the use part stays shown.
        Assert.Equal("2", box.m_RubyNum.text);
        Assert.True(box.m_UseGold.activeSelf);

        // Eleven uses is the VIP level's limit, so the reopened box shows its VIP part instead of
        // the use part.
        used = 11;
        UIPageManager.Instance.ClosePage(UIPageManager.Instance.CurPage);
        UIPageManager.Instance.ClosePage(box);
        UseGoldFingerBox.OpenUseGoldFingerBox();
        // Waits for the second info request, so the box shows the answer with 11 uses.
        RunUntil(() => UIPageManager.Instance.CurPage is UseGoldFingerBox && Count<CSGetBuyGoldInfo>() == 2);
        box = Assert.IsType<UseGoldFingerBox>(UIPageManager.Instance.CurPage);
        Assert.True(box.m_CheckVip.activeSelf);
        Assert.False(box.m_UseGold.activeSelf);
    }

    // Stamina: the price is common_config 6's for the day's buys;
    // a buy asks the count again and the box shows the next price; a price above the role's ruby is refused by
    // the code's own box, nothing sent.
    [Fact]
    public void StaminaIsBoughtAtTheDaysPriceAndRefusedWhenTheRubyIsShort()
    {
        // Counts the buys the server got; the info reply reads it back as the day's buy count.
        int bought = 0;
        m_answer = request =>
        {
            if (request is CSGetBuyPowerInfo) return new SCGetBuyPowerInfo { buyTimes = bought };
            if (request is CSBuyPower) bought++;
            return null;
        };
        UserManager.Instance.CurPlayer.InitPlayerPower(new InstPlayerPower());
        PlayerPowerManager.Instance.CurBuyPowerTimes((code, extra, custom) => UIPageManager.Instance.OpenPage("Shop/BuyPowerBox"));
        RunUntil(() => UIPageManager.Instance.CurPage is BuyPowerBox);
        BuyPowerBox box = Assert.IsType<BuyPowerBox>(UIPageManager.Instance.CurPage);
        // No buys yet: the first costs 20 ruby.
        Assert.Equal("20", box.m_RubyNumLb.text);

        box.OnClickBuy();
        // After a buy the box asks the count again; with one buy the price is 40.
        RunUntil(() => Count<CSGetBuyPowerInfo>() == 2 && box.m_RubyNumLb.text == "40");
        Assert.Equal("40", box.m_RubyNumLb.text);

        box.OnClickBuy();       // 40 ruby asked, 50 held
        RunUntil(() => Count<CSGetBuyPowerInfo>() == 3);
        // The buy replies are empty and change no goods, so the role still holds 50 ruby until the
        // test drops it to 10.
        UserManager.Instance.CurPlayer.SyncItemChange(new ItemChange { classId = (int)DictClassEnum.Player, objId = (int)DictPropEnum.Ruby, incrNum = -40, finalNum = 10 });
        box.OnClickBuy();       // 60 asked, 10 held
        // 60 ruby asked, 10 held: the code opens its own box and the buy count stays at two.
        Assert.IsType<YesAndNoBox>(UIPageManager.Instance.CurPage);
        Assert.Equal(2, Count<CSBuyPower>());
    }

    // The equipment shop's free draw: the shop page's equipment part asks its state, its once button draws free
    // (after the box's three seconds), and the result page shows what the reply brought.
    [Fact]
    public void TheEquipmentShopsFreeDrawShowsWhatItBrought()
    {
        // The draw query says the next draw is free, with 20 for one draw and 180 for ten.
        m_answer = request =>
        {
            if (request is CSShopChouKaQuery) return new SCShopChouKaQuery { isFree = true, onceNeedNum = 20, tenNeedNum = 180, leftMustCounts = 10 };
            if (request is CSShopChouKaOneTime) return new SCShopChouKaOneTime { singleObject = new SingleObject { classId = (int)DictClassEnum.Goods, objId = 30005, valNum = 1 } };
            return null;
        };
        UIShopPage page = (UIShopPage)UIPageManager.Instance.OpenPage("Shop/UIShopPage", string.Empty, true);
        // The ten-draw price label reading 180 shows the query's reply reached the page.
        RunUntil(() => page.m_equipShopObj.m_tenLotteryMoneyObj.m_numLab.text == "180");
        page.m_equipShopObj.OnOnceLotteryClickBtn();
        // 100 frames at 1/30 s come to about 3.3 seconds, past the box's three seconds before the
        // draw is sent.
        for (int i = 0; i < 100; i++) StandInHost.RunFrame(1f / 30f);
        RunUntil(() => UIPageManager.Instance.CurPage is EquipShopResultPage);
        // A free draw sends the FREE type, and the result page shows Star Stone from the reply.
        Assert.Equal(CSShopChouKaOneTime.ShopChouKaType.FREE, Sent<CSShopChouKaOneTime>().shopChouKaType);
        EquipShopResultPage result = Assert.IsType<EquipShopResultPage>(UIPageManager.Instance.CurPage);
        Assert.Contains("Star Stone", result.m_resultItemList.GetComponentInChildren<UILotteryGetCell>(true).m_IconName.text);
    }
}
