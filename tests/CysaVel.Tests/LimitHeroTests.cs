/*
 * Runs the activity page's limit hero boxes and count activity rewards against a local reply
 * server, on a full client built from a copy of the shipped data. The constructor finds the
 * shipped data folder by walking up from the test's base directory and copies it into a per-test
 * temporary folder. It points the host at the copy, initialises asset bundles, loads the
 * dictionaries, and starts a new scene with the anchor and screen objects. It then seeds a level 5
 * player. Open<T> must run in each test: it creates the server that records every request into
 * m_requests. Dispose closes that server, releases the page, limit hero, timer and dictionary
 * singletons, quits the host and resets the net. It then restores the data folder and deletes the
 * copy.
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

// The activity page's limit hero score boxes and its count activity, opened as the town's activity
// buttons open them (UIActivityMainPage.CreatePage) on the shipped views; the requests reach a server made here that
// answers with the replies the test gives.
public class LimitHeroTests : IDisposable
{
    readonly string m_oldFolder = StandInHost.DataFolder;
    readonly string m_folder = Path.Combine(Path.GetTempPath(), "cysavel-limit-" + Guid.NewGuid().ToString("N"));
    readonly List<object> m_requests = new List<object>();
    /// <summary>
    /// Read once, so the activity window, the limit hero times and every reply share one instant.
    /// Adding 86400000L, a day in milliseconds, puts each end one day later.
    /// </summary>
    readonly long m_now = ServerTimerTool.ServerUtcNow;
    /// <summary>
    /// Set only by Open. Dispose calls Close on it, so a test that never calls Open fails in
    /// Dispose.
    /// </summary>
    ReplyServer m_server;

    public LimitHeroTests()
    {
        // Walks up parent directories until one holds 002_CysaVel/data. Each test then works on
        // its own copy, which Dispose deletes.
        DirectoryInfo root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!Directory.Exists(Path.Combine(root.FullName, "002_CysaVel", "data"))) root = root.Parent;
        Copy(Path.Combine(root.FullName, "002_CysaVel", "data"), m_folder);
        StandInHost.DataFolder = m_folder;
        AssetBundleManager.Instance.Initialize();
        // Steps frames of 1/30 s until asset bundles report initialised, giving up after 10
        // frames.
        for (int i = 0; i < 10 && !AssetBundleManager.Instance.IsInitialized; i++) StandInHost.RunFrame(1f / 30f);
        // PreInit runs before Init loads the dictionary tables from "Dict/".
        DictDataManager.Instance.PreInit();
        DictDataManager.Instance.Init("Dict/", null);
        SceneManager.NewScene();
        new GameObject("ComponentAnchor");
        new GameObject("UIScreen").AddComponent<UIScreen>();   // the screen's shape that the page asks the UI root for
        UserManager.Instance.InitPlayer(new SCGetPlayerInfo { playerBaseInfo = new InstPlayer { playerId = 10001, nickName = "Wanderer", level = 5 }, playerEconomy = new InstPlayerEconomy { ruby = 50 } });
    }

    public void Dispose()
    {
        // Releases singletons before the host quits and the folder is deleted, so the next test
        // builds them anew on its own folder.
        m_server.Close();
        UIPageManager.Release();
        LimitHeroManager.Release();
        TimerFactory.Release();
        DictDataManager.Release();
        StandInHost.Quit();
        NetManager.ResetNet();
        StandInHost.DataFolder = m_oldFolder;
        Directory.Delete(m_folder, true);
    }

    // The page opened on that activity's tab, its panel shown from the tab's answer.
    T Open<T>(DictActivityTypeEnum type, Func<object, object> reply) where T : Component
    {
        // The activity list is answered here with one shown activity of the requested type, open
        // from m_now for a day. Every other request goes to the test's reply function.
        m_server = new ReplyServer(m_folder, m_requests, request => request is CSActivityList
            ? new SCActivityList { activityInfo = { new ActivityInfo { activityType = (int)type, is_show = true, startTime = m_now, end_time = m_now + 86400000L } } }
            : reply(request));
        UIActivityMainPage.CreatePage(type);
        // Returns only once the activity page is current and its panel of type T has been built
        // from the tab's reply.
        RunUntil(() => UIPageManager.Instance.CurPage is UIActivityMainPage && UIPageManager.Instance.CurPage.GetComponentInChildren<T>() != null);
        return UIPageManager.Instance.CurPage.GetComponentInChildren<T>();
    }

    [Fact]
    public void AReachedScoreBoxIsOpenedFromItsRewardPageAndOneBelowItsScoreSendsNothing()
    {
        LimitHeroManager.Instance.UpDateActiveTime(m_now - 1000, m_now + 86400000L);   // as the begin game's reply sets it
        UILimitHeroPgae limit = Open<UILimitHeroPgae>(DictActivityTypeEnum.FAMOUS_HERO, request =>
        {
            // Opening a box returns the box's score and one goods reward.
            if (request is CSOpenLimitHeroBox) return new SCOpenLimitHeroBox { boxscroe = 10, items = { new SingleObject { classId = (int)DictClassEnum.Goods, objId = 30002, valNum = 5 } } };
            // A score of 10 reaches the box of 10 but not the box of 20.
            SCGetLimitHeroInfo info = new SCGetLimitHeroInfo { score = 10, rank = 1, limitHeroStartTime = m_now - 1000, endTime = m_now + 86400000L, herodata = { new LimitheroSimpleData { heroid = 1003, star = 1 } } };
            info.scoreBox.Add(new CysaVel.PB.LimitHeroScoreBox { score = 10, status = 2, singleObject = { new SingleObject { classId = (int)DictClassEnum.Goods, objId = 30002, valNum = 5 } } });
            info.scoreBox.Add(new CysaVel.PB.LimitHeroScoreBox { score = 20, status = 1, singleObject = { new SingleObject { classId = (int)DictClassEnum.Goods, objId = 31201, valNum = 2 } } });
            return info;
        });
        UILimitHeroBox[] boxes = limit.GetComponentsInChildren<UILimitHeroBox>();
        // The boxes appear in the order of the reply's scoreBox list.
        Assert.Equal(new[] { 10, 20 }, Array.ConvertAll(boxes, box => box.score));

        // The box of 20, not reached: its page's button takes no tap, and its take sends nothing.
        boxes[1].OnClickOpenBox();
        UILimitBoxRewardPage page = Assert.IsType<UILimitBoxRewardPage>(UIPageManager.Instance.GetPage("LimitHero/UILimitBoxRewardPage"));
        // With the collider off, a real tap cannot reach the button. OnClickGet is then called
        // directly to show that the handler itself sends nothing, which the single-request check
        // below confirms.
        Assert.False(page.m_getBtn.GetComponent<BoxCollider>().enabled);
        page.OnClickGet();
        page.Close();

        // The box of 10: taken, and shown taken.
        boxes[0].OnClickOpenBox();
        page = Assert.IsType<UILimitBoxRewardPage>(UIPageManager.Instance.GetPage("LimitHero/UILimitBoxRewardPage"));
        Assert.True(page.m_getBtn.GetComponent<BoxCollider>().enabled);
        // A tap through the camera, which only reaches the button because its collider is enabled.
        UICamera.Tap(page.m_getBtn);
        RunUntil(() => boxes[0].m_get.gameObject.activeSelf);
        // Exactly one box request, carrying score 10. The earlier direct call on the box of 20
        // added none.
        Assert.Equal(10, Assert.IsType<CSOpenLimitHeroBox>(Assert.Single(m_requests.FindAll(request => request is CSOpenLimitHeroBox))).score);
        Assert.True(boxes[0].m_get.gameObject.activeSelf);
    }

    [Fact]
    public void ACountActivitysDueRewardIsTakenOnceAndOneNotReachedOffersNoButton()
    {
        UIStatisticalActivitiesActivity panel = Open<UIStatisticalActivitiesActivity>(DictActivityTypeEnum.COUNT_ACTIVITY, request =>
        {
            if (request is CSGetCountActivityReward) return new SCGetCountActivityReward();
            SCGetCountActivityInfo info = new SCGetCountActivityInfo { startTime = m_now, endTime = m_now + 86400000L };
            // Item 1 is satisfied and item 2 is not. The cells follow this order.
            info.itemList.Add(new ActivityItem { index = 1, isSatisfy = true, describe = "初入江湖", rewardList = { new SelectedItem { classId = (int)DictClassEnum.Goods, objId = 30002, number = 5 } } });
            info.itemList.Add(new ActivityItem { index = 2, isSatisfy = false, describe = "小有名氣", rewardList = { new SelectedItem { classId = (int)DictClassEnum.Goods, objId = 30005, number = 2 } } });
            return info;
        });
        UIStatisticalActivitiesCell[] cells = panel.grid.GetComponentsInChildren<UIStatisticalActivitiesCell>();
        // The unmet item shows its not-satisfied marker in place of the take button.
        Assert.False(cells[1].objBtnGetReward.activeSelf);
        Assert.True(cells[1].objNotSatisfy.activeSelf);

        UICamera.Tap(cells[0].objBtnGetReward);
        // The grey button replaces the take button once the reward reply arrives.
        RunUntil(() => cells[0].objBtnGetRewardGray.activeSelf);
        Assert.True(cells[0].objBtnGetRewardGray.activeSelf);
        // Taken: a second take sends nothing.
        cells[0].OnClickGetReward();
        // Ten net ticks give a second request time to go out before the requests are counted.
        for (int i = 0; i < 10; i++) NetManager.Instance.NetTick(1f / 30f);
        // Only the first take reached the server, with index 1.
        Assert.Equal(1, Assert.IsType<CSGetCountActivityReward>(Assert.Single(m_requests.FindAll(request => request is CSGetCountActivityReward))).index);
    }
}
