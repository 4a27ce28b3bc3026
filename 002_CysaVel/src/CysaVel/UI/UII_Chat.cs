/*
 * Drives the small chat strip: it shows the latest pushed chat message and lets the player hold
 * the channel icon to record and send voice chat. OnOpen opens the brief window and wires the
 * icon's long press to OnPressVoice, OnReleaseVoice and OnDragOutVoice. It also registers
 * OnChatPushCallback with ChatManager and OnTeamStateChange with TeamManager; OnClose and
 * OnDestroy remove these again. Tab changes set m_curChannel and the icon sprite after an unlock
 * check. Releasing the icon stops recording, and StopRecordDelegate then calls SendChatVoice,
 * which applies a per-channel cooldown and the world-chat ruby cost. Opening or closing the brief
 * window also moves the buff list on the home or battle page.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel;
using System;

namespace CysaVel.UI
{
	public class UII_Chat : MonoBehaviour
	{
		public UIBaseCtrl m_ctrl;
		public GameObject m_voiceLogo;
		public UILabel m_chatContent;
		public GameObject m_chatContentRoot;
		public UIRedTip m_redTip;
		//频道Icon
		public UISprite m_curChannelSp;
		//频道列表
		public GameObject m_voiceList;
		//喇叭按钮
		public GameObject m_openListBtn;
		//弹出框
		public GameObject m_chatTipObj;

		public UITab m_tab;

		/// <summary>
		/// The selected tab as a ChatType. It changes only after OnTabChange succeeds, or directly
		/// in InitLeftToggleList.
		/// </summary>
		private ChatType m_curChatType;
		/// <summary>
		/// The channel id passed to ChatSpeak and used as the cooldown key in m_lastSpeakTime.
		/// OnTabChange sets it from DictChatEnum, and InitLeftToggleList sets it to 7 or 2
		/// directly.
		/// </summary>
		private int m_curChannel;

		//聊天小文本是否已经开
		private bool m_isBriefWindowOpen;
		//上一条信息到来时间
		private long m_lastMsgComeTime;

		/// <summary>
		/// 各个频道所能使用语音的页签
		/// </summary>
		private List<ChatType> m_voiceChatType = new List<ChatType> () {
		};

		//最后聊天时间
		private Dictionary<int, long> m_lastSpeakTime = new Dictionary<int, long>();
		//等级
		private int level;
		//长按
		private bool isPress = false;
		public void OnOpen ()
		{
			OpenBriefWindow ();
			m_lastMsgComeTime = 0; 
			UILongPress longPress = m_curChannelSp.GetComponent<UILongPress> ();
			// The icon must be held for 0.3 seconds before recording starts. Releasing it sends
			// the recording, while dragging out cancels it.
			longPress.m_seconds = 0.3f;
			longPress.m_longPressCallback=new Void_Void(OnPressVoice);
			longPress.m_longPressEndCallback=new Void_Bool(OnReleaseVoice);
			longPress.m_longPressDragOutCallback=new Void_Void(OnDragOutVoice);
			// This is a single assignment rather than an event subscription, so it replaces any
			// earlier handler. OnClose and OnDestroy set it back to null.
			ChatManager.Instance.WorldPushCallback = OnChatPushCallback;
			m_redTip.HideTip ();
			m_redTip.Init (TipRedShowType.ChatAll);
			InitChatVoice ();
			// Joining and leaving a team both go to OnTeamStateChange. The TeamManager singleton
			// holds these delegates, so they are removed in both OnClose and OnDestroy.
			TeamManager.Instance.AddTeamInfoChangeCallback (OnTeamStateChange);
			TeamManager.Instance.AddRecvQuitTeamCallback (OnTeamStateChange);
		}

		public void OnClose ()
		{
			TeamManager.Instance.RemoveTeamInfoChangeCallback (OnTeamStateChange);
			TeamManager.Instance.RemoveRecvQuitTeamCallback (OnTeamStateChange);
			ChatManager.Instance.WorldPushCallback=null;
		}

		/// <summary>
		/// Repeats OnClose's unregistration, so the singletons stop calling into a destroyed
		/// component even when OnClose was never called.
		/// </summary>
		void OnDestroy ()
		{
			TeamManager.Instance.RemoveTeamInfoChangeCallback (OnTeamStateChange);
			TeamManager.Instance.RemoveRecvQuitTeamCallback (OnTeamStateChange);
			ChatManager.Instance.WorldPushCallback=null;
		}

		void Update ()
		{
			// Advances the voice plugin once per frame while this component is enabled.
			VoicePlugin.GetInstance ().Tick ();
		}

		/// <summary>
		/// Builds a single line of NGUI markup for the message. It starts with the channel's colour
		/// and word and closes the colour with "[-]", then adds the sender when present and the
		/// content with line breaks turned into spaces. Team or recruit info replaces that text
		/// with a localized template.
		/// </summary>
		private void OnChatPushCallback (ChatMsgInfo info)
		{
			// CloseBriefWindow clears this flag, so the next pushed message reopens the window and
			// replays its tween.
			if (!m_isBriefWindowOpen) {
				OpenBriefWindow ();
			}
			//消息文本
			string msg = ChatManager.Instance.GetChatTypeColor ((DictChatEnum)info.ChatChannel) + ChatManager.Instance.GetChatTypeWord ((DictChatEnum)info.ChatChannel) + "[-]";
			// System-style messages with no ChatUser get no sender part. Otherwise the server name
			// is followed by the player name in green brackets.
			if(info.ChatUser!=null) {
				msg += info.GsName;
				msg += "[00ff00]" + "[" + info.ChatUser.Name + "]" +"[-]";
			}
			string chatContent = info.ChatContent;

			//去掉回车
			chatContent = chatContent.Replace ('\n', ' ').Replace ('\r', ' ');

			msg += chatContent;
			// A non-empty TeamId means a team recruiting post, filled with the purpose text and
			// level limit. Otherwise it is a player looking for a team, described by level,
			// captain hero name and purpose.
			if (info.TeamInfo != null) {   //带有队伍信息
				m_chatContent.color = new Color (1, 1, 1);
				m_chatContent.effectStyle = UILabel.Effect.None;
				string purposeStr = TeamManager.Instance.GetPurposeText (info.TeamInfo.Purpose);
				if (info.TeamInfo.TeamId!=null && info.TeamInfo.TeamId != string.Empty) {    //队伍队长信息
					msg = string.Format (LanguageManager.Instance.GetText ("team", "choutContentForm3"), purposeStr, info.TeamInfo.LimitLevel);
				} else {      //玩家信息
					string heroName = DictDataManager.Instance.dictHero.GetModel (info.ChatUser.CaptainHeroId).name;
					msg = string.Format (LanguageManager.Instance.GetText ("team", "choutContentForm4"), info.ChatUser.Level,heroName, purposeStr);
				}
			}

			// The required level is ApplyLevelLimit * 5 + 20, so a limit of 3 gives 35. When the
			// limit is 0 or less, the field keeps the value from an earlier message.
			if(info.RecruitInfo != null) {   //帮派招募信息
				m_chatContent.color = new Color(1, 1, 1);
				m_chatContent.effectStyle = UILabel.Effect.None;
				if(info.RecruitInfo.ApplyLevelLimit > 0)  {
					this.level =  info.RecruitInfo.ApplyLevelLimit * 5 + 20;
				}
				// Without a union name, msg keeps the text built above.
				if(info.RecruitInfo.UnionName != null && info.RecruitInfo.UnionName != string.Empty)  {
					msg = string.Format(LanguageManager.Instance.GetText("team", "choutContentForm5"), info.RecruitInfo.UnionName,this.level);
				}
			}

			// This runs after any template replacement, so the sparring line is added to every
			// kind of message.
			if (info.IsQiecuo)  {
				msg = msg + "\n" + LanguageManager.Instance.GetText("Qiecuo", "hanhuaContent");
			}

			m_voiceLogo.SetActive(info.IsVoice);
			//截断信息长度
			if (msg.Length > 80) {
				// The length includes colour markup, not just visible text. A 95-character msg is
				// cut to its first 80 characters plus "...", which makes 83.
				msg = msg.Substring (0, 80);
				msg += "...";
			}
			m_chatContent.text = msg;
			m_lastMsgComeTime = ServerTimerTool.ServerUtcNow;
		}

		#region chatvoice
		//开始初始化聊天语音信息
		private void InitChatVoice ()
		{
			// The default state shows the list button with the channel list collapsed and no voice
			// logo. When the VoiceChat module is off, the button, the list and the channel icon
			// are all hidden, which also removes the long press used for recording.
			m_openListBtn.SetActive (true);
			m_voiceList.SetActive (false);
			m_voiceLogo.SetActive(false);
			InitLeftToggleList ();
			if (!ModuleManager.Instance.IsModuleOnOrOff(DictOnoffEnum.VoiceChat)) {
				m_openListBtn.SetActive(false);
				m_voiceList.SetActive(false);
				m_curChannelSp.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// 每个频道的类型和对应的频道 ID
		/// </summary>
		private void InitLeftToggleList ()
		{
			// These tab, type and channel values are set directly here, without OnTabChange's
			// unlock check. Each call also adds one entry to m_voiceChatType.
			if (SceneManager.Instance.battleType == DictBattleTypeEnum.DragonTreasure) { //疯狂抢滩进来是全世界
				m_tab.Init (7, OnTabChange);
				m_curChatType = ChatType.ChatCurrent;
				m_curChannel = 7;
				m_voiceChatType.Add (ChatType.ChatCurrent);
			} else {
				m_tab.Init (1, OnTabChange); // 0 世界 1全部
				m_curChatType = ChatType.ChatWorld;
				m_curChannel = 2;
				m_voiceChatType.Add (ChatType.ChatWorld);
			}
		}
		#endregion
		/// <summary>
		/// ResetToBeginning before PlayForward makes the tween replay from its start on every open,
		/// even if the window is already shown.
		/// </summary>
		void OpenBriefWindow ()
		{
			m_chatContentRoot.SetActive (true);
			m_chatContentRoot.GetComponent<UITweener> ().ResetToBeginning ();
			m_chatContentRoot.GetComponent<UITweener> ().PlayForward ();
			m_isBriefWindowOpen = true;

			UpwardBuffPos();
		}

		/// <summary>
		/// 上移拉伸灰背景时 上移buff图标(首页或战场场景)
		/// </summary>
		void UpwardBuffPos()
		{
			//销毁buff说明
			SEvt_UI_HomePageBuffDesDestroy evt = new SEvt_UI_HomePageBuffDesDestroy();
			// The description-destroy event is sent first, so any open buff description closes
			// before the list moves.
			SceneEventManager.SendEvent (evt);

			// The home page is checked first and the battle page second; if neither is found,
			// nothing moves. The raised position is y = 0, and DownWardBuffPos restores y = -70.
			if (GameObject.Find("Home/UIHomePage") != null) {

				GameObject mHomePage = GameObject.Find ("Home/UIHomePage");
				GameObject root = (mHomePage.transform.Find("Root") as Transform).gameObject;
				GameObject buffAnchor = (root.transform.Find("BuffAnchor") as Transform).gameObject;
				Transform buffList = buffAnchor.transform.Find ("BuffList(Clone)");
				//上移buff图标位置
				buffList.localPosition = new Vector3(0, 0, 0);
				// Turning the list off and back on runs its OnDisable and OnEnable after the move.
				buffList.gameObject.SetActive (false);
				buffList.gameObject.SetActive (true);

			} else if (GameObject.Find("UIBattlePage") != null) {

				GameObject mBattlePage = GameObject.Find ("UIBattlePage");
				GameObject roots = (mBattlePage.transform.Find("Root") as Transform).gameObject;
				GameObject buffAnchors = (roots.transform.Find("BuffAnchor") as Transform).gameObject;
				Transform buffLists = buffAnchors.transform.Find ("BuffList(Clone)");
				//上移buff图标位置
				buffLists.localPosition = new Vector3(0, 0, 0);
				buffLists.gameObject.SetActive (false);
				buffLists.gameObject.SetActive (true);
			}
		}

		/// <summary>
		/// 下移缩小之前灰背景时 下移buff图标(首页或战场场景)
		/// </summary>
		void DownWardBuffPos()
		{
			//销毁buff说明
			SEvt_UI_HomePageBuffDesDestroy evt = new SEvt_UI_HomePageBuffDesDestroy();
			SceneEventManager.SendEvent (evt);

			// Mirrors UpwardBuffPos, but puts the buff list back at y = -70 under whichever page
			// is found.
			if (GameObject.Find("Home/UIHomePage") != null) {

				GameObject mHomePage = GameObject.Find ("Home/UIHomePage");
				GameObject root = (mHomePage.transform.Find("Root") as Transform).gameObject;
				GameObject buffAnchor = (root.transform.Find("BuffAnchor") as Transform).gameObject;
				Transform buffList = buffAnchor.transform.Find ("BuffList(Clone)");
				//归位buff图标位置
				buffList.localPosition = new Vector3(0, -70, 0);
				buffList.gameObject.SetActive (false);
				buffList.gameObject.SetActive (true);

			} else if (GameObject.Find("UIBattlePage") != null) {

				GameObject mBattlePage = GameObject.Find ("UIBattlePage");
				GameObject roots = (mBattlePage.transform.Find("Root") as Transform).gameObject;
				GameObject buffAnchors = (roots.transform.Find("BuffAnchor") as Transform).gameObject;
				Transform buffLists = buffAnchors.transform.Find ("BuffList(Clone)");
				//归位buff图标位置
				buffLists.localPosition = new Vector3(0, -70, 0);
				buffLists.gameObject.SetActive (false);
				buffLists.gameObject.SetActive (true);
			}
		}

		/// <summary>
		/// Hides the window at once, with no tween, and moves the buff list back down.
		/// </summary>
		void CloseBriefWindow ()
		{
			m_chatContentRoot.SetActive (false);
			m_isBriefWindowOpen = false;

			DownWardBuffPos ();
		}
		/// <summary>
		/// 点击小聊天窗口
		/// </summary>
		public void OnBriefWindowClick ()
		{
			//频道选择
			string strParam = string.Empty;
			// In the DragonTreasure battle the full chat page opens on tab 7. Elsewhere the
			// parameter stays empty.
			if (SceneManager.Instance.battleType == DictBattleTypeEnum.DragonTreasure) {
				strParam = String.Format ("tab={0}", 7);
			} 
			UIPageManager.Instance.OpenPage ("Chat/UIChatPage", strParam, true);
		}

		private void OnClick ()
		{
		}

		/// <summary>
		/// 判断频道是否解锁
		/// </summary>
		private bool CheckChannelUnlock (int channel, bool withTip = true)
		{
			// Country chat is refused for the ZhongLi country type, and team chat is refused
			// outside a team. Union and every other channel return true. withTip decides whether a
			// refusal also shows a popup.
			switch (channel) {
			//国家频道 
			case (int)DictChatEnum.Country:
				if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.ZhongLi) {
					if (withTip) {
						BoxManager.intance.CreatPopMsgBox (LanguageManager.Instance.GetText ("Chat", "countryChatLimitTip"));
					}
					return false;
				} else {
					return true;
				}
			//公会
			case (int)DictChatEnum.Union:
				return true;
			//队伍
			case (int)DictChatEnum.Team:
				if (!TeamManager.Instance.IsInTeam) {
					if (withTip) {
						BoxManager.intance.CreatPopMsgBox (LanguageManager.Instance.GetText ("Chat", "teamChatLimitTip"));
					}
					return false;
				} else {
					return true;
				}
			}

			return true;
		}

		/// <summary>
		/// 点击聊天范围后
		/// </summary>
		public bool OnTabChange (int index)
		{
			// A locked channel returns false and leaves the channel, type and sprite unchanged. An
			// index matching no case skips the switch but is still stored as the type.
			switch ((ChatType)index) {
			case ChatType.ChatWorld:
				if (CheckChannelUnlock ((int)DictChatEnum.World)) {
					m_curChannel = (int)DictChatEnum.World;
					m_curChannelSp.spriteName = "liaotian_img_shijie2";
				} else {
					return false;
				}
				break;
			case ChatType.ChatCountry:
				if (CheckChannelUnlock ((int)DictChatEnum.Country)) {
					m_curChannel = (int)DictChatEnum.Country;
					m_curChannelSp.spriteName = "liaotian_img_guojia2";
				} else {
					return false;
				}
				break;
			case ChatType.ChatGang:
				if (CheckChannelUnlock ((int)DictChatEnum.Union)) {
					m_curChannel = (int)DictChatEnum.Union;
					m_curChannelSp.spriteName = "liaotian_img_banghui2";
				} else {
					return false;
				}
				break;
			case ChatType.ChatTeam:
				if (CheckChannelUnlock ((int)DictChatEnum.Team)) {
					m_curChannel = (int)DictChatEnum.Team;
					m_curChannelSp.spriteName = "liaotian_img_duiwu2";
				} else {
					return false;
				}
				break;
			case ChatType.ChatCurrent:
				if (CheckChannelUnlock ((int)DictChatEnum.TreasureScene)) {
					m_curChannel = (int)DictChatEnum.TreasureScene;
					m_curChannelSp.spriteName = "liaotian_img_longquan2";
				} else {
					return false;
				}
				break;
			case ChatType.ChatQieCuo:
				if (CheckChannelUnlock ((int)DictChatEnum.QieCuo)) {
					m_curChannel = (int)DictChatEnum.QieCuo;
					m_curChannelSp.spriteName = "liaotian_img_qiecuo2";
				} else {
					return false;
				}
				break;
			}
			m_curChatType = (ChatType)index;
			m_curChannelSp.MakePixelPerfect ();
			// A successful change also collapses the channel list, which does nothing when the
			// VoiceChat module is off.
			CloseChannelList ();
			return true;
		}

		/// <summary>
		/// Joining a team switches the tab to team chat, and leaving switches it back to world.
		/// </summary>
		public void OnTeamStateChange ()
		{
			if (TeamManager.Instance.IsInTeam) {
				m_tab.OutChangeTab ((int)ChatType.ChatTeam);
			} else { //退出队伍了，回到全部
				m_tab.OutChangeTab ((int)ChatType.ChatWorld);
			}
		}
		/// <summary>
		/// 开始录音
		/// </summary>
		public void OnPressVoice(){
			// isPress marks an active recording, so OnDragOutVoice acts only between press and
			// release.
			isPress = true;
			// OnRecordTimeOut is passed as the callback for when the maximum recording length is
			// reached.
			ChatVoiceSendTip.CreateRecordVoice(m_chatTipObj, OnRecordTimeOut);
			VoicePlugin.GetInstance().StartRecord();
		}
		/// <summary>
		/// 结束录音
		/// </summary>
		// not dragout, send directly
		public void OnReleaseVoice(bool isDragOut){
			isPress = false;
			// The recording tip is cleared on every release. Only a release without drag-out stops
			// with StopRecordDelegate, which sends the voice chat.
			UITools.CleanParentChlid(m_chatTipObj);
			if(!isDragOut)  {
				VoicePlugin.CallbackData cd = new VoicePlugin.CallbackData();
				VoicePlugin.GetInstance().StopRecord(this.StopRecordDelegate, cd, true);
			}
		}
		/// <summary>
		/// 取消录音
		/// </summary>
		// dragout !!!!!!!need to cancel, do not send message
		public void OnDragOutVoice(){
			// A drag-out after release is ignored, because OnReleaseVoice has already cleared
			// isPress.
			if (isPress) {
				ChatVoiceSendTip.CreateCancelSend(m_chatTipObj);
				VoicePlugin.CallbackData cd = new VoicePlugin.CallbackData();
				// Stopping with a null delegate and false sends nothing.
				VoicePlugin.GetInstance().StopRecord(null, cd, false);
			}
		}
		/// <summary>
		/// 录音时间到。  声音最大长度限制
		/// </summary>
		private void  OnRecordTimeOut(){
			// On timeout the player gets a popup, and the recording is then handled like a normal
			// release, so it is sent.
			BoxManager.intance.CreatPopMsgBox( LanguageManager.Instance.GetText("GVoice", "recordTimeUp"));
			// (Chat to others that record time is up , and send the message directly)
			OnReleaseVoice(false);
		}
		/// <summary>
		/// 
		/// 按钮点击
		/// 展开聊天频道列表
		/// </summary>
		public void OnClickOpenList ()
		{
			// Opening and closing the list flips the button and the list together. This does
			// nothing while the VoiceChat module is off.
			if (!ModuleManager.Instance.IsModuleOnOrOff(DictOnoffEnum.VoiceChat)) {
				return;
			}
			m_openListBtn.SetActive (!m_openListBtn.activeSelf);
			m_voiceList.SetActive (!m_voiceList.activeSelf);
		}
		/// <summary>
		/// 关闭频道列表
		/// </summary>
		private void CloseChannelList()
		{
			if (!ModuleManager.Instance.IsModuleOnOrOff(DictOnoffEnum.VoiceChat)) {
				return;
			}
			m_openListBtn.SetActive(true);
			m_voiceList.SetActive(false);
		}
		/// <summary>
		/// 录音结束调用这个函数来发送聊天
		/// </summary>
		public void StopRecordDelegate(object obj, bool istrue){
			// Both arguments are ignored; sending always uses the current channel and the plugin's
			// mCallbackData.
			LogFact.Inst().LogMsg("SendChatVoice");
			SendChatVoice();
		}
		public void SendChatVoice()
		{
			// The cooldown is per channel: coldTime is in seconds and is multiplied by 1000 to
			// match ServerUtcNow. For example, a 10 s cooldown after speaking at 1,000,000 blocks
			// until 1,010,000. A channel never spoken on has no entry, so it is not blocked.
			long targetId = ChatManager.Instance.LastChatPlayerId;
			int coldTime = ChatManager.Instance.GetChatColdDownTime(m_curChannel);
			if (m_lastSpeakTime.ContainsKey(m_curChannel) && (m_lastSpeakTime[m_curChannel] + coldTime * 1000) > ServerTimerTool.ServerUtcNow) {
				var type = m_curChatType;
				// A type of 0 is shown as world chat in the cooldown popup.
				if (type == 0) {
					type = ChatType.ChatWorld;
				}
				BoxManager.intance.CreatPopMsgBox(
					string.Format(
						LanguageManager.Instance.GetText("Chat", "chatTimeLimitTip"),
						ChatManager.Instance.GetChatTypeWord(type),
						coldTime
				));
				return;
			}
			//超出限制仍然需要红宝石
			var needRuby = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.WorldChatOverMaxCost);
			// Once the free world-chat count is used up, sending costs needRuby rubies. A player
			// without enough rubies gets a popup and nothing is sent.
			if (m_curChannel == (int)DictChatEnum.World && ChatManager.Instance.LeftChatCount <= 0 && 
				UserManager.Instance.CurPlayer.GetEconomyValue (EconomyEnum.Ruby) < needRuby) {
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("common", "noRuby"));
				return;
			}
			// With enough rubies, a confirm box shows the cost. The message is sent and the
			// cooldown starts only if the player confirms.
			if (m_curChannel == (int)DictChatEnum.World && ChatManager.Instance.LeftChatCount <= 0) {
				BoxManager.intance.CreatNeedEcomTwoBtnBox(LanguageManager.Instance.GetText("Chat", "thistimeCost"), ShowEconomyEnum.Ruby, needRuby.ToString(),
					LanguageManager.Instance.GetText("Chat", "isgoon"), (bool done) => {
						if (done) {
							long teamId = 0;
							if(TeamManager.Instance.IsInTeam)
							{
								// The team id is a string in TeamManager and is parsed to a long
								// for ChatSpeak; 0 means no team.
								teamId = long.Parse(TeamManager.Instance.TeamId);
							}
							ChatVoiceInfo cvi = new ChatVoiceInfo();
							cvi.m_voiceLength = VoicePlugin.GetInstance().mCallbackData.timeNap;
							cvi.m_chatVoiceFileId = VoicePlugin.GetInstance().mCallbackData.fileId;
							ChatManager.Instance.ChatSpeak(m_curChannel, VoicePlugin.GetInstance().mCallbackData.content, targetId, teamId, true, cvi);
							m_lastSpeakTime[m_curChannel] = ServerTimerTool.ServerUtcNow;
						}
				}, "", "", "", "", false);
			} else{
				// Free sends go straight out, and the cooldown timestamp is recorded right after
				// ChatSpeak.
				long teamID = 0;
				if (TeamManager.Instance.IsInTeam) {
					teamID = Int64.Parse(TeamManager.Instance.TeamId);
				}
				ChatVoiceInfo cvi = new ChatVoiceInfo();
				cvi.m_voiceLength = VoicePlugin.GetInstance().mCallbackData.timeNap;
				cvi.m_chatVoiceFileId = VoicePlugin.GetInstance().mCallbackData.fileId;
				ChatManager.Instance.ChatSpeak(m_curChannel, VoicePlugin.GetInstance().mCallbackData.content, targetId, teamID, true, cvi);
				m_lastSpeakTime[m_curChannel] = ServerTimerTool.ServerUtcNow;
			}
		}

	}
}
