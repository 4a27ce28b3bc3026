using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;
using Xunit;

// Issue #24: the friends, chat, mail and team pages opened as the game opens them, on the data that ships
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
}
