using System;
using System.Collections.Generic;
using System.IO;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;
using Xunit;
using static Harness;

// The tasks, sign-in, seven days, the guide and the other pages of the town's side, opened
// as the game opens them, on the shipped tables and views, with the records filled by the game's own
// reply handlers.
[Collection("StandInHost")]
public class TaskTests : IDisposable
{
    readonly string m_oldFolder = StandInHost.DataFolder;
    readonly string m_folder = Path.Combine(Path.GetTempPath(), "cysavel-tasks-" + Guid.NewGuid().ToString("N"));

    static string ShippedData()
    {
        for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
        {
            string data = Path.Combine(dir.FullName, "002_CysaVel", "data");
            if (Directory.Exists(data)) return data;
        }
        throw new DirectoryNotFoundException("002_CysaVel/data");
    }

    // The shipped data, its tables loaded, a scene for the pages and the role as the player reply gives it.
    public TaskTests()
    {
        Copy(ShippedData(), m_folder);
        StandInHost.DataFolder = m_folder;
        // The money bar that the pages put on top (UI/Part/UITopBar's view): its plainest form where it hasn't landed.
        string bar = Path.Combine(m_folder, "Resources", "UI", "Part", "UITopBar");
        if (!File.Exists(Path.Combine(bar, "TopBar.prefab")))
        {
            Directory.CreateDirectory(bar);
            File.WriteAllText(Path.Combine(bar, "TopBar.prefab"), ". UIWidget CysaVel.UI.TopBar\nGrid UIGrid\n. m_Grid = Grid\n");
            foreach (string cell in new[] { "TopBarCell", "TopBarCellShop" })
                File.WriteAllText(Path.Combine(bar, cell + ".prefab"), ". UIWidget CysaVel.UI.TopBarCell\nValue UILabel\nSprite UISprite\nBtn UIButton\n. m_ValueLb = Value\n. m_Sprite = Sprite\n. m_Btn = Btn\n");
        }
        DictDataManager.Release();
        DictDataManager.Instance.PreInit();
        DictDataManager.Instance.Init("Dict/", null);
        new GameObject("ComponentAnchor");   // where the game's timers run, as Main makes it
        // The screen's shape that pages ask the UI root for.
        if (UnityEngine.Object.FindObjectOfType<UIScreen>() == null) new GameObject("UIScreen").AddComponent<UIScreen>();
        SceneManager.NewScene();
        HTTPManager.Instance.Stop();   // requests wait in the queue for the test's answers, not for a server
        UserManager.Instance.InitPlayer(new SCGetPlayerInfo { playerBaseInfo = new InstPlayer { playerId = 10001, nickName = "Wanderer", level = 5 }, playerEconomy = new InstPlayerEconomy { gold = 1000 } });
    }

    public void Dispose()
    {
        UIPageManager.Release();
        TaskManager.Release();
        PushPayManager.Release();
        StandInHost.Quit();
        NetManager.ResetNet();
        StandInHost.DataFolder = m_oldFolder;
        try { Directory.Delete(m_folder, true); } catch (IOException) { }
    }

    // The request the game queued for the server, answered with this reply through its own handler.
    static T Answer<T>(object reply)
    {
        SendPacket sent = HTTPManager.Instance.m_sendQueue.Dequeue();
        int code = (int)typeof(OpDefine).GetField(reply.GetType().Name).GetRawConstantValue();
        sent.httpHandler(new ReceivedPacket(new Dictionary<int, Packet> { { code, new Packet(code, reply) } }, sent, sent.userCustomData), true);
        return (T)sent.kBody;
    }

    static T Filled<T>(T message)
    {
        foreach (System.Reflection.PropertyInfo p in message.GetType().GetProperties())
            if (p.CanWrite && p.PropertyType.IsClass && p.PropertyType.Namespace == "CysaVel.PB")
                p.SetValue(message, Filled(Activator.CreateInstance(p.PropertyType)), null);
        return message;
    }

    static SingleObject Gold(int num) { return new SingleObject { classId = 0, objId = 1, valNum = num }; }

    static TaskInfo Task(int id, TaskInfo.TaskType type, TaskInfo.TaskState state, int targetId, bool achieved)
    {
        TaskInfo info = new TaskInfo { taskId = id, type = type, state = state };
        info.goals.Add(new TaskTarget { targetId = targetId, achieved = achieved, progress = achieved ? 1 : 0 });
        return info;
    }

    [Fact]
    public void TheTaskPageListsTheDailyTasksAndADoneOneCanBeHandedIn()
    {
        SCRefreshTaskInfo reply = new SCRefreshTaskInfo();
        reply.taskInfo.Add(Task(1001, TaskInfo.TaskType.MAIN_LINE, TaskInfo.TaskState.DOING, 100101, false));
        reply.taskInfo.Add(Task(6001, TaskInfo.TaskType.DAILY, TaskInfo.TaskState.OK, 600101, true));
        reply.taskInfo.Add(Task(6002, TaskInfo.TaskType.DAILY, TaskInfo.TaskState.DOING, 600201, false));
        TaskManager.Instance().OnReceiveFreshRemoteTask(reply);

        UITaskPage page = Assert.IsType<UITaskPage>(UIPageManager.Instance.OpenPage("Task/UITaskPage", string.Empty));
        Assert.Contains("尋找客棧老闆", page.m_labTitle.text);
        page.m_taskTypeTable.transform.Find("TaskTypeBtn_6").GetComponent<TaskTypeBtn>().OnBtnClick();
        Assert.True(page.m_node2.activeSelf);
        TaskLine first = page.m_taskLines.transform.Find("TaskLine_0").GetComponent<TaskLine>();
        Assert.Equal(6001, first.m_data.taskId);
        Assert.True(first.m_btnCommit.activeSelf);

        // Handed in: a second tap while the first waits for its answer gets the code's own tip.
        first.OnCommitClick();
        Assert.Null(UnityEngine.Object.FindObjectOfType<PopMsgBox>());
        first.OnCommitClick();
        Assert.Equal(LanguageManager.Instance.GetText("task", "netIsConnectPleaseWait"), UnityEngine.Object.FindObjectOfType<PopMsgBox>().m_Content.text);

        // The server's update finishes it: it leaves the list and the lines are drawn anew.
        SCTaskInfoUpdate update = new SCTaskInfoUpdate();
        update.taskInfo.Add(Task(6001, TaskInfo.TaskType.DAILY, TaskInfo.TaskState.FINISHED, 600101, true));
        TaskManager.Instance().OnTaskInfoUpdate(update);
        Assert.True(TaskManager.Instance().isTaskFinished(6001));
        Assert.Equal(6002, page.m_taskLines.GetComponentsInChildren<TaskLine>()[0].m_data.taskId);
    }

    [Fact]
    public void WithTheMainLineDoneTheTaskPageTakesTheServersUpdate()
    {
        // As tasks2.steps finds it: the main line handed in, so the page opens with no tab chosen.
        SCRefreshTaskInfo reply = new SCRefreshTaskInfo();
        reply.taskInfo.Add(Task(2001, TaskInfo.TaskType.SIDE_LINE, TaskInfo.TaskState.DOING, 200101, false));
        reply.taskInfo.Add(Task(6001, TaskInfo.TaskType.DAILY, TaskInfo.TaskState.OK, 600101, true));
        TaskManager.Instance().OnReceiveFreshRemoteTask(reply);
        Assert.IsType<UITaskPage>(UIPageManager.Instance.OpenPage("Task/UITaskPage", string.Empty));

        SCTaskInfoUpdate update = new SCTaskInfoUpdate();
        update.taskInfo.Add(Task(6001, TaskInfo.TaskType.DAILY, TaskInfo.TaskState.FINISHED, 600101, true));
        TaskManager.Instance().OnTaskInfoUpdate(update);
        Assert.True(TaskManager.Instance().isTaskFinished(6001));
    }

    [Fact]
    public void TheMainLineIsHandedInAtItsNpcByTheHandInTalksButton()
    {
        SCRefreshTaskInfo reply = new SCRefreshTaskInfo();
        reply.taskInfo.Add(Task(1001, TaskInfo.TaskType.MAIN_LINE, TaskInfo.TaskState.OK, 100101, true));
        TaskManager.Instance().OnReceiveFreshRemoteTask(reply);

        // At the hand-in NPC the task's hand-in talk plays (as the walk's end does), its last line with the button.
        DialogManager.ParamTask deliver = new DialogManager.ParamTask { taskId = 1001, isAccept = false };
        DialogManager.Instance.PlayEpisode(DictDataManager.Instance.dictTaskBase.GetModel(1001).deliverEpId, EpisodeType.TASK, deliver);
        EpisodeBtn button = UnityEngine.Object.FindObjectOfType<EpisodeBtn>();
        Assert.Equal(LanguageManager.Instance.GetText("CommonLangue", "UIDialogPage2"), button.m_label.text);
        button.m_clickCB();
        Assert.Null(UIPageManager.Instance.GetPage("Episode/UIDialogPage"));

        // The hand-in went out: another one before its answer gets the code's own tip.
        TaskManager.Instance().DeliverTask(1001);
        Assert.Equal(LanguageManager.Instance.GetText("task", "netIsConnectPleaseWait"), UnityEngine.Object.FindObjectOfType<PopMsgBox>().m_Content.text);
    }

    [Fact]
    public void DailySignInListsTheDaysAndTakesTheOneDue()
    {
        new GameObject("RightUpPart").AddComponent<UII_RightUpPart>().OnLoginGiftBtnClick();
        SCGetDaySign days = new SCGetDaySign { loginDays = 2 };
        days.info.Add(new DaySignInfo { status = 3 });
        days.info.Add(new DaySignInfo { status = 2 });
        days.info.Add(new DaySignInfo { status = 1 });
        foreach (DaySignInfo day in days.info) day.singleObject.Add(Gold(100));
        Assert.IsType<CSGetDaySign>(Answer<object>(days));

        DailySignPage page = Assert.IsType<DailySignPage>(UIPageManager.Instance.CurPage);
        DailySignCell[] cells = page.m_grid.GetComponentsInChildren<DailySignCell>();
        Assert.Equal(3, cells.Length);
        DailySignCell due = Array.Find(cells, c => c.m_getBtn.activeSelf);
        due.OnClickGetBtn();
        CSGetDaySignReward asked = Answer<CSGetDaySignReward>(new SCGetDaySignReward { singleObject = { Gold(100) } });
        Assert.Equal(2, asked.theDay);
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<UIGetRewardBox>());
        Assert.True(due.m_okBtn.activeSelf);
    }

    [Fact]
    public void SevenDaysShowsTodaysTargetsTakesOneAndRefusesADayNotYetCome()
    {
        new GameObject("LeftMiddlePart").AddComponent<UII_LeftMiddlePart>().OnSevenDaysHappy();
        SCGetSevenTargetInfo info = new SCGetSevenTargetInfo { curDay = 1, totalTask = 5, endTime = ServerTimerTool.ServerUtcNow + 86400000L * 6 };
        info.canReward.Add(101);
        Assert.IsType<CSGetSevenTargetInfo>(Answer<object>(info));

        SevenDayPage page = Assert.IsType<SevenDayPage>(UIPageManager.Instance.CurPage);
        SevenDayListContent[] cells = page.m_rightGrid.GetComponentsInChildren<SevenDayListContent>();
        Assert.Equal(2, cells.Length);
        Assert.True(cells[0].m_getBtn.activeSelf);
        Assert.True(cells[1].m_goBtn.activeSelf);

        cells[0].OnClickGet();
        Assert.Equal(101, Answer<CSClaimReward>(new SCClaimReward { items = { Gold(500) } }).id);
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<UIGetRewardBox>());
        Assert.True(cells[0].m_okPic.activeSelf);

        // Day 3 has not come: the page's own tip, and nothing is asked.
        page.OnClickLeftTab(2);
        Assert.Equal(string.Format(LanguageManager.Instance.GetText("sevenDay", "openDay"), 3), UnityEngine.Object.FindObjectOfType<PopMsgBox>().m_Content.text);
        Assert.Empty(HTTPManager.Instance.m_sendQueue);

        // The final reward counts down to its claim, a day before the end: days, hours, minutes, seconds.
        page.OnClickFinalBtn();
        SevenDayFinalPage final = Assert.IsType<SevenDayFinalPage>(UIPageManager.Instance.CurPage);
        StandInHost.RunFrame(1f / 30f);
        Assert.Matches(@"^\[6fff94\]4天23時59分\d\d秒", final.m_timeLabel.text);
    }

    [Fact]
    public void TheGuideLeadsThroughItsStepsOnTheTaskPage()
    {
        // As the game login does with the player reply: no unit done yet, the units from the table.
        StaticData.guideData = new GuideData();
        StaticData.guideData.SetDataBySetverData("0");
        SceneManager.Instance.guideExeUnitManager.SetDataBySetverData();
        SceneManager.Instance.guideExeUnitManager.working = true;   // as the scene starts it
        UIPageManager.Instance.OpenPage("Task/UITaskPage", string.Empty);

        // Step 11: the go-on page opens over the tasks, and the next step waits under it.
        StandInHost.RunFrame(1f / 30f);
        Assert.IsType<UIGuideNextStepPage>(UIPageManager.Instance.CurPage);
        GuideExeUnit unit = SceneManager.Instance.guideExeUnitManager.currentGuideUnit;
        Assert.Equal(12, unit.currentStep.modelData.guide_step_id);
        StandInHost.RunFrame(1f / 30f);
        Assert.Equal(12, unit.currentStep.modelData.guide_step_id);

        // A tap closes it; step 12 runs on the task page and the unit is done.
        UIPageManager.Instance.CurPage.Close();
        StandInHost.RunFrame(1f / 30f);
        Assert.IsType<UITaskPage>(UIPageManager.Instance.CurPage);
        Assert.True(StaticData.guideData.units[2].isDone);
        Assert.Null(SceneManager.Instance.guideExeUnitManager.currentGuideUnit);
    }

    [Fact]
    public void TheActivitiesListTheirTabsAndALoginDaysRewardIsTaken()
    {
        UIActivityMainPage.CreatePage(DictActivityTypeEnum.TOTAL_LOGIN);
        SCActivityList list = new SCActivityList();
        list.activityInfo.Add(new ActivityInfo { activityType = (int)DictActivityTypeEnum.TOTAL_LOGIN, is_show = true });
        Assert.IsType<CSActivityList>(Answer<object>(list));
        UIActivityMainPage page = Assert.IsType<UIActivityMainPage>(UIPageManager.Instance.CurPage);
        UIActivityTab tab = page.gridTab.GetComponentInChildren<UIActivityTab>();
        Assert.True(tab.toggle.value);

        // The chosen tab asks its activity, and its view shows a line a number of days.
        tab.OnBtnClick(tab.toggle);
        SCGetTotalLoginActivityInfo info = new SCGetTotalLoginActivityInfo();
        info.itemList.Add(new ActivityItem { index = 0, condition = 1, isSatisfy = true, rewardList = { new SelectedItem { classId = 0, objId = 1, number = 300 } } });
        info.itemList.Add(new ActivityItem { index = 1, condition = 3, isSatisfy = false });
        Answer<CSGetTotalLoginActivityInfo>(info);
        UICumulativeLoginCell[] cells = page.CurActivty.GetComponent<UICumulativeLoginActivity>().grid.GetComponentsInChildren<UICumulativeLoginCell>();
        Assert.Equal(2, cells.Length);
        Assert.True(cells[1].objNotSatisfy.activeSelf);

        cells[0].OnClickGetReward();
        Assert.Equal(0, Answer<CSGetTotalLoginActivityReward>(new SCGetTotalLoginActivityReward()).index);
        Assert.True(cells[0].objBtnGetRewardGray.activeSelf);
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<UIGetRewardBox>());
        // Taken: a second tap asks nothing.
        cells[0].OnClickGetReward();
        Assert.Empty(HTTPManager.Instance.m_sendQueue);
    }

    // The login days asked again and refused by the server: the days the page shows stay as the first answer gave them.
    [Fact]
    public void ALoginDaysRequestTheServerRefusesKeepsTheDaysShown()
    {
        UIActivityMainPage.CreatePage(DictActivityTypeEnum.TOTAL_LOGIN);
        UIActivityMainPage page = OpenedOn(DictActivityTypeEnum.TOTAL_LOGIN);
        SCGetTotalLoginActivityInfo info = new SCGetTotalLoginActivityInfo();
        info.itemList.Add(new ActivityItem { index = 0, condition = 1, isSatisfy = true });
        Answer<CSGetTotalLoginActivityInfo>(info);

        UIActivityTab tab = page.gridTab.GetComponentInChildren<UIActivityTab>();
        tab.OnBtnClick(tab.toggle);
        SendPacket sent = HTTPManager.Instance.m_sendQueue.Dequeue();
        sent.httpHandler(new ReceivedPacket(new Dictionary<int, Packet> { { 10001, new Packet(10001, new ErrorMessage { code = 1 }) } }, sent, sent.userCustomData), false);
        Assert.Single(ActivityManager.Instance.CumulativeLoginData.itemList);
    }

    // The page opened on a tab (as the town's right-up buttons open it), the tab's activity asked and shown.
    static UIActivityMainPage OpenedOn(DictActivityTypeEnum type)
    {
        SCActivityList list = new SCActivityList();
        list.activityInfo.Add(new ActivityInfo { activityType = (int)type, is_show = true });
        Answer<CSActivityList>(list);
        UIActivityMainPage page = Assert.IsType<UIActivityMainPage>(UIPageManager.Instance.CurPage);
        UIActivityTab tab = page.gridTab.GetComponentInChildren<UIActivityTab>();
        Assert.True(tab.toggle.value);
        tab.OnBtnClick(tab.toggle);
        return page;
    }

    [Fact]
    public void TheLevelGiftDueIsTakenAndOneNotReachedOffersNoTake()
    {
        UIActivityMainPage.CreatePage(DictActivityTypeEnum.LEVEL_GIFT);
        UIActivityMainPage page = OpenedOn(DictActivityTypeEnum.LEVEL_GIFT);
        SCGetActivityLevelGiftRewardList gifts = new SCGetActivityLevelGiftRewardList();
        gifts.levelReward.Add(new LevelReward { id = 1, desc = "1", status = (int)RewardStateEnum.Fulfilled, selectedItem = { new SelectedItem { classId = 0, objId = 1, number = 500 } } });
        gifts.levelReward.Add(new LevelReward { id = 2, desc = "10", status = (int)RewardStateEnum.NotReceived, selectedItem = { new SelectedItem { classId = 0, objId = 2, number = 50 } } });
        Answer<CSGetActivityLevelGiftRewardList>(gifts);
        Transform grid = page.CurActivty.GetComponent<UILevelGiftActivity>().gridCell.transform;
        Assert.Equal(2, grid.childCount);
        Assert.Equal("5/10", grid.Find("1/Level").GetComponent<UILabel>().text);
        Assert.False(grid.Find("1/GetBtn").gameObject.activeSelf);
        Assert.True(grid.Find("1/NotYet").gameObject.activeSelf);

        UICamera.Tap(grid.Find("0/GetBtn").gameObject);
        Assert.Equal(1, Answer<CSGetActivityLevelGiftReward>(new SCGetActivityLevelGiftReward()).levelGiftId);
        Assert.True(grid.Find("0/Received").gameObject.activeSelf);
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<UIGetRewardBox>());
        // The list is asked again, to come back sorted with the taken one last.
        Assert.IsType<CSGetActivityLevelGiftRewardList>(HTTPManager.Instance.m_sendQueue.Peek().kBody);
    }

    [Fact]
    public void TheMonthSignFromTheRightUpPartSignsTheDayDueOnceAndRefusesASecond()
    {
        new GameObject("RightUpPart").AddComponent<UII_RightUpPart>().OnClickMonthSign();
        UIActivityMainPage page = OpenedOn(DictActivityTypeEnum.MONTH_SIGN);
        SCGetMonthDaySign days = new SCGetMonthDaySign { maxDay = 1 };
        days.info.Add(new MonthDaySignInfo { status = 2, singleObject = { Gold(1000) } });
        days.info.Add(new MonthDaySignInfo { status = 1, singleObject = { Gold(2000) } });
        foreach (int day in new[] { 1, 3, 7 }) days.info.Add(new MonthDaySignInfo { day = day, status = 1, singleObject = { Gold(day) } });
        Answer<CSGetMonthDaySign>(days);
        MonthSignPage sign = page.CurActivty.GetComponent<MonthSignPage>();
        Assert.Equal(2, sign.m_grid.transform.childCount);

        sign.OnClickSign();
        CSGetMonthDaySignReward take = Answer<CSGetMonthDaySignReward>(new SCGetMonthDaySignReward { singleObject = { Gold(1000) } });
        Assert.Equal(1, take.type);
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<UIGetRewardBox>());
        Assert.Equal(string.Format(LanguageManager.Instance.GetText("activity", "curDayNum"), 1), sign.m_curNumLab.text);
        // Signed today: the page's own box, and nothing is asked.
        sign.OnClickSign();
        Assert.Equal(LanguageManager.Instance.GetText("activity", "hadSign"), UnityEngine.Object.FindObjectOfType<PopMsgBox>().m_Content.text);
        Assert.Empty(HTTPManager.Instance.m_sendQueue);
    }

    [Fact]
    public void ATaskThatNeedsAHigherLevelShowsTheWaysToLevelUp()
    {
        SCRefreshTaskInfo reply = new SCRefreshTaskInfo();
        reply.taskInfo.Add(Task(2001, TaskInfo.TaskType.SIDE_LINE, TaskInfo.TaskState.DOING, 200101, false));
        TaskManager.Instance().OnReceiveFreshRemoteTask(reply);
        TaskManager.Instance().GuideTask(2001);
        UILevelUpWayPage page = Assert.IsType<UILevelUpWayPage>(UIPageManager.Instance.CurPage);
        // The modules that give experience, in their order: the copies, the tasks.
        UILevelUpWayCell[] ways = page.m_grid.GetComponentsInChildren<UILevelUpWayCell>();
        Assert.Equal(new[] { "副本", "任務" }, Array.ConvertAll(ways, way => way.m_moduleName.text));
        ways[1].OnGoThere();
        Assert.IsType<UITaskPage>(UIPageManager.Instance.CurPage);
    }

    [Fact]
    public void GetBackTakesBackForMoneyAndRefusesWhatTheRoleCannotPay()
    {
        new GameObject("RightUpPart").AddComponent<UII_RightUpPart>().OnClickGetBackBtn();
        SCGetTredemptionInfoMsg missed = new SCGetTredemptionInfoMsg();
        missed.redemptionInfo.Add(new RedemptionInfo { id = 1, num = 2, totalCostGold = 100, totalCostRuby = 50, selectedItem = { new SelectedItem { classId = 0, objId = 1, number = 200 } } });
        Assert.IsType<CSGetTredemptionInfoMsg>(Answer<object>(missed));
        GetBackPage page = Assert.IsType<GetBackPage>(UIPageManager.Instance.CurPage);
        GetBackContent line = page.m_grid.GetComponentInChildren<GetBackContent>();
        Assert.Equal("日常任務", line.m_taskText.text);

        // For rubies: the role has none, so the page's own tip and nothing is asked.
        line.OnClickDiamondBtn();
        GetBackPopPage pop = Assert.IsType<GetBackPopPage>(UIPageManager.Instance.CurPage);
        pop.OnClickOKBtn();
        Assert.Equal(LanguageManager.Instance.GetText("getback", "rubyNot"), UnityEngine.Object.FindObjectOfType<PopMsgBox>().m_Content.text);
        Assert.Empty(HTTPManager.Instance.m_sendQueue);
        pop.OnClickCancelBtn();

        // For money, which it has: asked with the line's kind, and the line goes.
        line.OnClickNormalBtn();
        ((GetBackPopPage)UIPageManager.Instance.CurPage).OnClickOKBtn();
        CSTredemption asked = Answer<CSTredemption>(new SCTredemption());
        Assert.Equal(1, asked.tredemptionType);
        Assert.Equal(0, asked.type);
        Assert.IsType<GetBackPage>(UIPageManager.Instance.CurPage);
        StandInHost.RunFrame(1f / 30f);
        Assert.Null(page.m_grid.GetComponentInChildren<GetBackContent>());
    }

    [Fact]
    public void APopWindowOfTomorrowsGiftGoesOnToTheSignIn()
    {
        UIPopWindowPage.DirectShow("ad_img_denglu_08", 10);
        UIPopWindowPage pop = Assert.IsType<UIPopWindowPage>(UIPageManager.Instance.CurPage);
        Assert.True(pop.objBtnGoNow.activeSelf);
        Assert.False(pop.objBtnKnow.activeSelf);

        pop.BtnGoNow();
        Assert.IsType<CSGetDaySign>(Answer<object>(new SCGetDaySign { loginDays = 1 }));
        Assert.IsType<DailySignPage>(UIPageManager.Instance.CurPage);
    }

    [Fact]
    public void APushPayConditionAsksTheServerUntilItsCountIsReached()
    {
        PushPayManager.Instance.ReachCondition(DictPushPayConditionEnum.GetHero);
        Assert.Equal((int)DictPushPayConditionEnum.GetHero, Answer<CSCheckPushPay>(new SCCheckPushPay { checkResult = 1 }).behaviorId);

        // Its count reached: the next time the condition holds, nothing is asked.
        PushPayManager.Instance.ReachCondition(DictPushPayConditionEnum.GetHero);
        Assert.Empty(HTTPManager.Instance.m_sendQueue);
    }

    [Fact]
    public void AHeroGainedBringsThePushPayOfferWhoseChargeMakesAnOrder()
    {
        PaymentManager.Instance.GetPaymentInfo(null);   // as the login does
        SCGetPaymentInfo products = new SCGetPaymentInfo();
        products.paymentInfoList.Add(new CysaVel.PB.PaymentInfo { paymentId = "ruby60", paymentType = "once", money = 6, moneyType = "RMB", charge = 60 });
        Answer<CSGetPaymentInfo>(products);
        // What the hero-got page does with a hero gained: the shipped condition row 4 holds for it, and it asks.
        Hero hero = HeroManager.Instance.GetHero(1003);
        Assert.True(PushPayManager.Instance.IsSuccessGetHero(hero));
        PushPayManager.Instance.ReachCondition(DictPushPayConditionEnum.GetHero);
        SCCheckPushPay offer = new SCCheckPushPay { checkResult = 10, paymentId = "ruby60" };
        offer.pushPayRewards.Add(new CysaVel.PB.PushPayReward { rewardId = "1", price = 60, reward = new SelectedItem { classId = 2, objId = 30002, number = 20 } });
        Assert.Equal("1003", Answer<CSCheckPushPay>(offer).param);

        UIGrowPayPage page = (UIGrowPayPage)UIAttentionPageManager.Instance.GetAttentionPage("UIGrowPayPage");
        Assert.Equal(1, page.m_payItemGrid.transform.childCount);
        // Its charge asks for an order of the payment with the chosen reward; the page closes.
        page.OnClickCharge();
        CSGenerateOrderEditor order = (CSGenerateOrderEditor)HTTPManager.Instance.m_sendQueue.Dequeue().kBody;
        Assert.Equal("ruby60", order.paymentId);
        Assert.Equal("1", order.pushPayRewardId);
    }

    [Fact]
    public void AVipGiftAskedForAndNotPaidStaysUnbought()
    {
        bool answered = false;
        VipManager.Instance.BuyVipGift(2, (code, extra, custom) => answered = code == 0, null);
        Assert.Equal(2, Answer<CSBuyVipGift>(new SCBuyVipGift()).vipGiftId);
        Assert.True(answered);
        Assert.False(VipManager.Instance.IsHaveBuyVipGift(2));
    }

    [Fact]
    public void ThePlayMethodPageShowsTheOpenMethodsAndTheRingTaskCardOpensItsPage()
    {
        PlayMethodPage.CreaatPlayMethodPage();
        // Each method's record as the server sends it, every part there; the ring task's rings all run.
        SCGetPlayMethodBaseInfo info = Filled(new SCGetPlayMethodBaseInfo());
        info.circulationTaskInfo.usedata.totleUseCount = 10;
        info.openMethods.AddRange(new[] { 202, 212 });
        Assert.IsType<CSGetPlayMethodBaseInfo>(Answer<object>(info));
        PlayMethodPage page = Assert.IsType<PlayMethodPage>(UIPageManager.Instance.CurPage);
        PlayMethodCell[] cells = page.m_Effect.GetComponentsInChildren<PlayMethodCell>(true);
        Assert.Equal(new[] { "202", "212" }, Array.ConvertAll(cells, c => c.name));

        StandInHost.RunFrame(1f / 30f);   // the cards come in
        UICamera.Tap(cells[1].gameObject);
        UIRingTaskPage ring = Assert.IsType<UIRingTaskPage>(UIPageManager.Instance.CurPage);
        Assert.Equal("0/10", ring.m_leftTimes.text);
    }
}
