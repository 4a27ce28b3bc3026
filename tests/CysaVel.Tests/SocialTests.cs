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
        // Rows handed on for tables that other helpers hold (/work/wt/rows/h24), until they stand in main.
        foreach (string file in Directory.GetFiles("/work/wt/rows/h24/002_CysaVel/data", "*", SearchOption.AllDirectories))
            File.AppendAllText(m_folder + file.Substring("/work/wt/rows/h24/002_CysaVel/data".Length), File.ReadAllText(file));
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

    static string Text(string path)
    {
        GameObject go = GameObject.Find(path);
        return go == null ? null : go.GetComponent<UILabel>().text;
    }

    static PopMsgBox Tip()
    {
        return UnityEngine.Object.FindObjectsOfType<PopMsgBox>().LastOrDefault();
    }

    [Fact]
    public void ChatPageShowsTheTipForAnEmptyMessageAndTheMessagesThatTheGatewayPushes()
    {
        UIChatPage page = (UIChatPage)UIPageManager.Instance.OpenPage("Chat/UIChatPage", "tab=1");

        page.m_input.value = "   ";
        page.OnSendClick();
        Assert.Equal(LanguageManager.Instance.GetText("Chat", "chatContentEmptyTip"), Tip().m_Content.text);

        SCChatPush push = new SCChatPush { chatInfo = new ChatInfo { sendChannel = (int)DictChatEnum.World, sendContent = "Anyone for the mine?", sendTime = 1, senderInfo = new PlayerSimpleInfo { playerId = 20001, nickName = "Mira", level = 12 } } };
        new SCChatPushHandler().Execute(push);

        UIChatItemNormal row = page.m_container.GetComponentsInChildren<UIChatItemNormal>().Single();
        Assert.Equal("Anyone for the mine?", row.m_chatContent.text);
        Assert.Contains("Mira", row.m_playerName.text);
    }
}
