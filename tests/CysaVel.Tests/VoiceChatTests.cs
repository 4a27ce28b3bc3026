using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;
using Xunit;

// A voice message through the game's voice code (VoicePlugin, ticked by the town's chat bar) and the
// GCloud Voice engine's stand-in: recorded while the bar's voice button is held, and played from the row of a
// message that carries it on the chat page, for its length.
[Collection("StandInHost")]
public class VoiceChatTests : IDisposable
{
    readonly string m_oldFolder = StandInHost.DataFolder;
    readonly string m_folder = Path.Combine(Path.GetTempPath(), "cysavel-voice-" + Guid.NewGuid().ToString("N"));

    public VoiceChatTests()
    {
        string data = null;
        for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); data == null && dir != null; dir = dir.Parent)
            if (Directory.Exists(Path.Combine(dir.FullName, "002_CysaVel", "data"))) data = Path.Combine(dir.FullName, "002_CysaVel", "data");
        Harness.Copy(data, m_folder);
        Reset.To(m_folder);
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
        Reset.To(m_oldFolder);
        Directory.Delete(m_folder, true);
    }

    [Fact]
    public void AVoiceMessageRecordedOnTheChatBarShowsItsLengthAndItsRowPulsesForItWhilePlaying()
    {
        GameObject anchor = new GameObject("ChatAnchor");
        UITools.AddChild(UITools.CreatObj("UI/Pages/Home/ChatBrief"), anchor);
        ChatCtrl bar = new ChatCtrl(anchor);
        bar.Open();                                          // the town's chat bar, as UIHomePage opens it
        VoicePlugin voice = VoicePlugin.GetInstance();
        voice.InitGVoice(UserManager.Instance.CurPlayer.Uid.ToString());   // as the login does
        for (int i = 0; i < 3; i++) StandInHost.RunFrame(1f / 30f);
        Assert.Empty(Harness.Tips());                        // no "voice failed to start"

        bar.uii.OnPressVoice();                              // the bar's voice button held: its long press
        Thread.Sleep(1200);
        bar.uii.OnReleaseVoice(false);
        Harness.RunUntil(() => voice.mCallbackData.fileId != null);
        Assert.Equal(2, voice.mCallbackData.timeNap);        // 1.2 s recorded, counted in whole seconds up

        UIChatPage page = (UIChatPage)UIPageManager.Instance.OpenPage("Chat/UIChatPage", "tab=1");
        SCChatPush push = new SCChatPush { chatInfo = new ChatInfo { sendChannel = (int)DictChatEnum.World, sendContent = "", sendTime = 1, isVoice = true,
            chatVoiceInfo = new CysaVel.PB.ChatVoiceInfo { chatVoiceId = voice.mCallbackData.fileId, chatVoiceLength = voice.mCallbackData.timeNap },
            senderInfo = new PlayerSimpleInfo { playerId = 20001, nickName = "Mira", level = 12 } } };
        new SCChatPushHandler().Execute(push);
        UIChatItemNormal row = page.m_container.GetComponentsInChildren<UIChatItemNormal>().Single();
        Assert.Equal("2", row.m_chatTime.text);

        TweenAlpha pulse = row.m_voiceSp.GetComponent<TweenAlpha>();
        UICamera.Tap(row.transform.Find("Bg").gameObject);
        Harness.RunUntil(() => pulse.enabled);               // the play starts on the next frame
        Stopwatch playing = Stopwatch.StartNew();
        Assert.True(pulse.enabled);
        Harness.RunUntil(() => !pulse.enabled);
        Assert.False(pulse.enabled);
        Assert.True(playing.ElapsedMilliseconds > 1800);     // the message's 2 s, not the tween's own 1 s
        Assert.Empty(Harness.Tips());
    }
}
