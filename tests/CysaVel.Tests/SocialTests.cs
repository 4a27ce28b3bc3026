using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;
using Xunit;

// The friends, chat, mail and team pages opened as the game opens them, on the data that ships
// beside the code, and filled by the game's own handlers of the server's replies and pushes.
[Collection("StandInHost")]
public class SocialTests : IDisposable
{
    readonly string m_oldFolder = StandInHost.DataFolder;
    readonly string m_folder = Path.Combine(Path.GetTempPath(), "cysavel-social-" + Guid.NewGuid().ToString("N"));

    public SocialTests()
    {
        string data = null;
        for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); data == null && dir != null; dir = dir.Parent)
            if (Directory.Exists(Path.Combine(dir.FullName, "002_CysaVel", "data"))) data = Path.Combine(dir.FullName, "002_CysaVel", "data");
        foreach (string file in Directory.GetFiles(data, "*", SearchOption.AllDirectories))
        {
            string target = m_folder + file.Substring(data.Length);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target, true);
        }
        StandInHost.DataFolder = m_folder;
        GameObject mainGo = new GameObject("Main");
        mainGo.SetActive(false);
        mainGo.AddComponent<CysaVel.Main>().m_GameCptAhrObj = new GameObject("ComponentAnchor");
        mainGo.SetActive(true);
        for (int i = 0; i < 30; i++) StandInHost.RunFrame(1f / 30f);
        DictDataManager.Instance.Init("Dict/", null);   // as the version check does
        for (int i = 0; i < 30; i++) StandInHost.RunFrame(1f / 30f);
    }

    public void Dispose()
    {
        UIPageManager.Release();
        StandInHost.Quit();
        NetManager.ResetNet();
        StandInHost.DataFolder = m_oldFolder;
        Directory.Delete(m_folder, true);
    }

    // A reply that the server sent to a request made with a callback, as the net code hands it on.
    static ReceivedPacket Reply(int code, object body, LogicDelegate callback)
    {
        return new ReceivedPacket(new Dictionary<int, Packet> { { code, new Packet(code, body) } }, null, new NetCustom { customDelegate = callback });
    }

    // The town's bar of other buttons, as UIHomePage adds it.
    static UII_OtherBtns OtherButtons()
    {
        return UITools.CreatObj("UI/Pages/Home/OtherBtn").GetComponentInChildren<UII_OtherBtns>();
    }

    static PopMsgBox Tip()
    {
        return UnityEngine.Object.FindObjectsOfType<PopMsgBox>().LastOrDefault();
    }

    [Fact]
    public void ChatPageShowsTheTipForAnEmptyMessageAndTheMessagesThatTheGatewayPushes()
    {
        GameObject anchor = new GameObject("ChatAnchor");
        UITools.AddChild(UITools.CreatObj("UI/Pages/Home/ChatBrief"), anchor);
        ChatCtrl bar = new ChatCtrl(anchor);
        bar.Open();                                    // the town's chat bar, as UIHomePage opens it
        UIChatPage page = (UIChatPage)UIPageManager.Instance.OpenPage("Chat/UIChatPage", "tab=1");

        page.m_input.value = "   ";
        page.OnSendClick();
        Assert.Equal(LanguageManager.Instance.GetText("Chat", "chatContentEmptyTip"), Tip().m_Content.text);

        SCChatPush push = new SCChatPush { chatInfo = new ChatInfo { sendChannel = (int)DictChatEnum.World, sendContent = "Anyone for the mine?", sendTime = 1, senderInfo = new PlayerSimpleInfo { playerId = 20001, nickName = "Mira", level = 12 } } };
        new SCChatPushHandler().Execute(push);

        UIChatItemNormal row = page.m_container.GetComponentsInChildren<UIChatItemNormal>().Single();
        Assert.Equal("Anyone for the mine?", row.m_chatContent.text);
        Assert.Contains("Mira", row.m_playerName.text);
        Assert.EndsWith("[Mira][-]Anyone for the mine?", bar.uii.m_chatContent.text);

        // The player's own message shows from the send's reply: the server's push of it to the channel adds no row.
        push.chatInfo = new ChatInfo { sendChannel = (int)DictChatEnum.World, sendContent = "Hello, town!", sendTime = 2, senderInfo = new PlayerSimpleInfo { playerId = UserManager.Instance.CurPlayer.Uid, nickName = "Wanderer" } };
        new SCChatPushHandler().Execute(push);
        Assert.Single(page.m_container.GetComponentsInChildren<UIChatItemNormal>());
    }

    [Fact]
    public void MailPageListsTheMailsOfTheReplyAndShowsTheFirstWithItsAttachmentToTake()
    {
        SCMailList list = new SCMailList();
        list.mailList.Add(new MailInfo { mailId = 7, sender = "Town Hall", title = "Welcome", content = "A small gift to start with.", sendTime = 1 });
        list.mailList[0].attachment.Add(new SelectedItem { classId = 0, objId = 1, number = 100 });
        list.mailList.Add(new MailInfo { mailId = 8, sender = "Mira", title = "Read me", content = "Seen.", readState = true, sendTime = 1 });

        EmailManager.Instance().ReceiveHttpPageOpen(Reply(OpDefine.SCMailList, list, OtherButtons().GetEmailInfo), true);

        UIEmailPage page = Assert.IsType<UIEmailPage>(UIPageManager.Instance.CurPage);
        EmailList[] rows = page.m_grid.GetComponentsInChildren<EmailList>();
        Assert.Equal(new[] { "Welcome", "Read me" }, rows.Select(r => r.m_emailTitle.text));
        Assert.Equal("A small gift to start with.", page.m_rightContent.text);
        Assert.True(page.m_rightBtn.gameObject.activeSelf);
        Assert.True(rows[0].m_boxPic.gameObject.activeSelf);
    }

    [Fact]
    public void FriendsPageShowsTheFriendsOfTheReplyAndAnEmptySearchGetsItsTipAndNoRequest()
    {
        SCOpenFriendPage friends = new SCOpenFriendPage { maxFriendsNum = 50 };
        friends.friends.Add(new FriendRelationInfo { friendId = 20002, powerToMeState = 2, playerInfo = new PlayerSimpleInfo { playerId = 20002, nickName = "Oskar", level = 9, online = true } });

        FriendsManager.Instance().ReceiveHttpFirstOpen(Reply(OpDefine.SCOpenFriendPage, friends, OtherButtons().OpenFriendsPage), true);

        UIFriendsPage page = Assert.IsType<UIFriendsPage>(UIPageManager.Instance.CurPage);
        FriendsListContent row = page.m_rightGrid.GetComponentsInChildren<FriendsListContent>().Single();
        Assert.Equal("Oskar", row.m_nameLabel.text);
        Assert.True(row.m_sendBtn.gameObject.activeSelf);
        Assert.Equal("1/50", page.m_bottomLabelNum.text);

        page.m_inputText.value = string.Empty;
        page.onSearchBtn();
        Assert.Equal(LanguageManager.Instance.GetText("Friends", "searchText"), Tip().m_Content.text);
        Assert.Single(page.m_rightGrid.GetComponentsInChildren<FriendsListContent>());
    }

    [Fact]
    public void AnInvitationShowsOnTheTeamPageAndTheTeamThatTheGatewayPushesShowsOnTheLeftOfTheTown()
    {
        GameObject anchor = new GameObject("LeftPartAnchor");
        UITools.AddChild(UITools.CreatObj("UI/Pages/Home/LeftPart"), anchor);
        LeftPartCtrl left = new LeftPartCtrl(anchor);
        left.Open();                                   // as UIHomePage opens its parts
        GuideManager.Instance.HideGuide();             // no guide runs (the guide's view starts with its panels shown)

        SCInviteSceneTeamRequst invite = new SCInviteSceneTeamRequst { teamId = "T20001", teamPurpose = 4, playerInfo = new PlayerSimpleInfo { playerId = 20001, nickName = "Mira", level = 12 } };
        new SCInviteSceneTeamRequstHandler().Execute(invite);
        UITeamPage page = (UITeamPage)UIPageManager.Instance.OpenPage("Team/UITeamPage", string.Empty);
        page.OnOutTabBtn(page.m_tabBtnList[1].gameObject);
        UITeamInviteCell cell = page.m_inviteTab.m_grid.GetComponentsInChildren<UITeamInviteCell>().Single();
        Assert.Equal("Mira", cell.m_leaderNameLb.text);
        cell.OnAgreeBtn();                             // accepted: the town's left part turns to the team
        page.Close();

        SCSceneTeamInfoChange team = new SCSceneTeamInfoChange { teamId = "T20001", purpose = 4, limitLevel = 20 };
        team.members.Add(new SceneTeamMemberInfo { playerId = 20001, playerName = "Mira", level = 12, isLeader = true, isOnline = true });
        team.members.Add(new SceneTeamMemberInfo { playerId = UserManager.Instance.CurPlayer.Uid, playerName = "Wanderer", level = 3, isOnline = true });
        new SCSceneTeamInfoChangeHandler().Execute(team);

        UITeamOnLeftPart part = left.uiiLeftpart.m_nodeTeam.GetComponent<UITeamOnLeftPart>();
        Assert.True(part.m_rootInTeam.activeSelf);
        UITeamCellOnLeftPart[] members = part.m_grid.GetComponentsInChildren<UITeamCellOnLeftPart>();
        Assert.Equal(new[] { true, false }, members.Select(m => m.m_leaderMark.activeSelf));
        Assert.EndsWith("3", members[1].m_playerLevel.text);
    }
    [Fact]
    public void PlayerInfoPageShowsAnotherPlayersLevelPowerAndInfoLines()
    {
        // The server's details of Tamsin, as the friends' frame hands them to the page it opens.
        HeroFightPowerValue power = new HeroFightPowerValue { heroId = 1002, fightPower = 2310, mmoFightPower = 2310, fubenFightPower = 2310, arenaFightPower = 2310 };
        PlayerSimpleInfo simple = new PlayerSimpleInfo { playerId = 20003, nickName = "Tamsin", level = 15, captainHeroId = 1002, titleId = 1, countryType = 2 };
        simple.heros.Add(new InstPlayerHero { playerId = 20003, heroId = 1002, heroLevel = 15, fightPower = power });
        PlayerDetailInfo detail = new PlayerDetailInfo { simpleInfo = simple, capatainHeroId = 1002, levelRank = 3, fightPowerRank = -1, arenaRank = -1 };
        detail.pveTeam.Add(new BattleHero { heroId = 1002, roleType = 0 });
        detail.arenaTeam.Add(new BattleHero { heroId = 1002, roleType = 0 });

        UIPlayerInfoPage page = (UIPlayerInfoPage)UIPageManager.Instance.OpenPage("PlayerInfo/UIPlayerInfoPage", string.Empty, true);
        page.FreshData(new SCGetPlayerDetailInfoMessage { playerDetailInfo = detail });

        Assert.Equal("Tamsin", page.m_labName.text);
        Assert.Equal("15", page.m_labLv.text);
        Assert.Equal(new[] { "2310", "2310", "2310" }, new[] { page.m_labFubenPower.text, page.m_labArenaPower.text, page.m_labYewaiPower.text });
        InfoLine[] lines = page.m_table.GetComponentsInChildren<InfoLine>();
        Assert.Equal(6, lines.Length);
        Assert.Equal(LanguageManager.Instance.GetText("playerInfo", "countryQi"), lines[1].m_labValue.text);
        Assert.Equal(new[] { "3", LanguageManager.Instance.GetText("playerInfo", "rankTooLow") }, new[] { lines[3].m_labValue.text, lines[4].m_labValue.text });
    }

    [Fact]
    public void RedPacketCreatePageTakesTheKeyboardsNumberAndRefusesAnEmptyAmount()
    {
        // The country's red packets with the server's limits (count 2-20, cost 10-50 ruby) and coin scale 100.
        // (What the list's reply leaves in the chat manager, set as its parse sets them.)
        typeof(ChatManager).GetField("m_hongbaoLimits", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(ChatManager.Instance, new List<int> { 2, 10, 10, 50, 2, 10, 10, 50, 2, 20, 10, 50, 2, 20, 10, 50 });
        typeof(ChatManager).GetProperty("CoinHongbaoScale").SetValue(ChatManager.Instance, 100, null);
        typeof(ChatManager).GetProperty("MyLeftCoinSendTimes").SetValue(ChatManager.Instance, 3, null);
        UIHongbaoCreatePage page = (UIHongbaoCreatePage)UIPageManager.Instance.OpenPage("Chat/UIHongbaoCreatePage", "channel=2", true);
        Assert.Equal("1000", page.m_labZongEValue.text);

        // The cost's keyboard: 2, 5 and OK make the cost 25, the total 2500.
        page.OnHongbaoCostClick();
        UINumberKeyBoard keyboard = page.m_keyboardRoot.GetComponentInChildren<UINumberKeyBoard>();
        UIEventListener.Get(keyboard.m_numberBtnList[2]).onClick(keyboard.m_numberBtnList[2]);
        UIEventListener.Get(keyboard.m_numberBtnList[5]).onClick(keyboard.m_numberBtnList[5]);
        keyboard.OnConfirmBtnClick();
        Assert.Equal("2500", page.m_labZongEValue.text);

        // Emptied on the keyboard, the amount is nothing: put in is refused with the page's tip and the page stays.
        page.OnHongbaoCostClick();
        keyboard = page.m_keyboardRoot.GetComponentInChildren<UINumberKeyBoard>();
        keyboard.OnDeleteBtnClick();
        keyboard.OnDeleteBtnClick();
        page.OnCreateBtn();
        Assert.Equal(LanguageManager.Instance.GetText("Chat", "hongbaoNumerrortip"), Tip().m_Content.text);
        Assert.Same(page, UIPageManager.Instance.CurPage);
    }

    [Fact]
    public void AnAnnouncementThatEndsAfterTheChannelChangedLeavesItsOwnQueueAndTheNextChannelsComes()
    {
        // The server's announcements: one for the main channel (type 1) and one for the recruit page's (type 3).
        SCWorldAnnunciate announcements = new SCWorldAnnunciate();
        announcements.annunciateList.Add(new Annunciate { type = 1, content = "The inn opens" });
        announcements.annunciateList.Add(new Annunciate { type = 3, content = "Mira recruits Lu" });
        AnnouceMgr.Inst.SetShowType(DictTipChannelTypeEnum.Main);
        new SCWorldAnnunciateHandler().Execute(announcements);
        BattleUIAnnouce_UII shown = UnityEngine.Object.FindObjectOfType<BattleUIAnnouce_UII>();
        Assert.Equal("The inn opens", shown.m_label.text);

        // The recruit page opens while it scrolls by; once it has gone, the recruit's announcement shows.
        AnnouceMgr.Inst.SetShowType(DictTipChannelTypeEnum.Recruit);
        ((BattleUIAnnouce)shown.m_uiBase).OnShowEnd();   // as its slide's timer does
        Assert.Equal("Mira recruits Lu", shown.m_label.text);
        Assert.True(AnnouceMgr.Inst.m_showing);
    }

    // The bar's voice messages go out on its channel, so the world channel's cost and cool down hold on every tab
    // that sends to it, and a tab refused out of a team leaves the bar as it was.
    [Fact]
    public void TheChatBarsVoiceMessagesPayTheWorldChannelsCostAndKeepItsCoolDown()
    {
        GameObject anchor = new GameObject("ChatAnchor");
        UITools.AddChild(UITools.CreatObj("UI/Pages/Home/ChatBrief"), anchor);
        ChatCtrl bar = new ChatCtrl(anchor);
        bar.Open();
        VoicePlugin.GetInstance().mCallbackData = new VoicePlugin.CallbackData { timeNap = 2, fileId = "voice-1" };   // the recording's
        string noRuby = LanguageManager.Instance.GetText("common", "noRuby");

        // No free world message left and no ruby: refused after the team tab is refused, and on the all tab.
        ChatManager.Instance.LeftChatCount = 0;
        Assert.False(bar.uii.OnTabChange((int)ChatType.ChatTeam));   // the tab's call, out of a team
        bar.uii.SendChatVoice();
        Assert.Equal(noRuby, Harness.Tips().Last());
        UICamera.Tap(bar.uii.m_tab.m_tabs[0].gameObject);
        bar.uii.SendChatVoice();
        Assert.Equal(2, Harness.Tips().Count(tip => tip == noRuby));

        // Free messages left, on the world tab, the team tab refused again: a second message within the world
        // channel's 5 s is refused with its name.
        UICamera.Tap(bar.uii.m_tab.m_tabs[1].gameObject);
        bar.uii.OnTabChange((int)ChatType.ChatTeam);
        ChatManager.Instance.LeftChatCount = 5;
        bar.uii.SendChatVoice();
        bar.uii.SendChatVoice();
        string world = ChatManager.Instance.GetChatTypeWord(ChatType.ChatWorld);
        Assert.Equal(string.Format(LanguageManager.Instance.GetText("Chat", "chatTimeLimitTip"), world, 5), Harness.Tips().Last());
    }
}
