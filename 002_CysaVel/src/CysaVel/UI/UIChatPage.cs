/*
 * Drives the chat window. A row of tab toggles selects a chat type, and OnTogglesChange maps it to
 * a server channel and requests that channel's history. When ChatManager calls UpdateChatList
 * back, the message list is rebuilt. Pushed messages arrive through OnChatPushCallback and are
 * appended by AddChatMsgIntoScrollView, which stacks item prefabs downward from a running Y
 * cursor. Text sends go through OnSendClick, and voice sends go through a long-press record cycle
 * that ends in SendChatVoice; both check channel locks, a per-channel cooldown held by the page,
 * and the world-channel paid-message rule. InitPage runs on every open and reopen, registering the
 * ChatManager callbacks that OnDestroy clears.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Lang = LanguageManager;

namespace CysaVel.UI
{
	public class UIChatPage : UIPage
	{
		/// <summary>
		/// Scroll view the tab buttons drag; InitPage attaches a UIDragScrollView to each tab so
		/// dragging a tab scrolls this view instead of doing nothing.
		/// </summary>
		public UIScrollView m_tabScrollView;
		
		/// <summary>
		/// Tab toggles indexed so that each index equals a ChatType value, because InitPage names
		/// each toggle after its index and OnTogglesChange casts the parsed name back to ChatType.
		/// </summary>
		public List<UIToggle> m_tabBtnList;
	
		public UILabel m_wordSend;
		public UILabel m_editForbidenTip;
		
		/// <summary>
		/// Shows "typed/max" characters, refreshed by OnInputValueChange.
		/// </summary>
		public UILabel m_inputNum;
		public UILabel m_sendTo;
		public UILabel m_sendToName;
		public UILabel m_leftChatWord;
		public UILabel m_leftChatCount;
		public UILabel m_costRubyCount;
		public UIInput m_input;
		public UILabel m_hongbao;
		
		/// <summary>
		/// Scroll view over m_container; AddChatMsgIntoScrollView resets and drags it after the
		/// last item of a batch is placed.
		/// </summary>
		public UIScrollView m_scrollView;
		public GameObject m_container;
		public GameObject m_chatItemPref;
		public GameObject m_myChatItemPref;
		public GameObject m_sysChatItemPref;
		
	
		public GameObject m_editRoot;
		public GameObject m_editFbdRoot;
		public GameObject m_costRubyRoot;
		public GameObject m_sendBtn;
		public GameObject m_hongbaoBtn;
		
		public UIRedTip m_privateChatTip;
		public UIRedTip m_teamChatTip;
		public UIRedTip m_unionChatTip;
		public UILabel m_privateInnerDesc;
		public UIRedTip m_privateInnerChatTip;
	
		public GameObject m_textEditObj;
		public GameObject m_voiceInputObj;
		public UILabel m_voiceInputTip;
		public UILabel m_autoVoiceTip;
		public UIToggle m_autoVoiceToggle;
		public GameObject m_voiceLogoBtn;
		
		public GameObject m_voiceTipObj;
	
		/// <summary>
		/// Selected UI tab; differs from m_curChannel in that ChatAll is a tab of its own but sends
		/// and reads on the World channel.
		/// </summary>
		private ChatType m_curTabType;
	
		/// <summary>
		/// Server channel derived from m_curTabType in OnTogglesChange; used for sends, cooldown
		/// keys, list requests and the voice auto-play setting.
		/// </summary>
		private DictChatEnum m_curChannel;
		
		/// <summary>
		/// Running vertical cursor for laying out items in m_container, starting at 0 and growing
		/// more negative by each item's height.
		/// </summary>
		private int m_curContainerY;
		/// <summary>
		/// Read only when an add repositions the scroll view: true scrolls to the bottom, false
		/// leaves the view where ResetPosition put it.
		/// </summary>
		private bool m_rollToEnd;
		
		/// <summary>
		/// Last send time per channel, keyed by the channel's int value and stamped from
		/// ServerTimerTool.ServerUtcNow after each send; the cooldown check compares against it.
		/// </summary>
		private Dictionary<int,long> m_lastSpeakTime;
		/// <summary>
		/// Passed to VoicePlugin.StopRecord; SendChatVoice itself reads the plugin instance's
		/// mCallbackData.
		/// </summary>
		private VoicePlugin.CallbackData m_lastCallBackData;
		public UIChatPage()
		{
			m_lastSpeakTime = new Dictionary<int, long>();
			m_lastCallBackData = new VoicePlugin.CallbackData();
		}
	
		/// <summary>
		/// Both open and reopen rebuild the whole page state through InitPage, so the callbacks and
		/// selected tab are reapplied every time.
		/// </summary>
		protected override void DoOpen()
		{
			base.DoOpen();
			InitPage();
		}
		protected override void DoReopen ()
		{
			base.DoReopen();
			InitPage();
		}
		public override void DoClose()
		{
			base.DoClose();
		}
	
		/// <summary>
		/// Clears the ChatManager callbacks so pushes or list replies arriving after the page is
		/// gone do not invoke handlers on this destroyed object.
		/// </summary>
		void OnDestroy()
		{
			ChatManager.Instance.AllPushCallback = null;
			ChatManager.Instance.ChatListCallback = null;
		}
	
		void Update()
		{
		}
	
		private void InitPage()
		{
			m_input.defaultText = LanguageManager.Instance.GetText("Chat", "editTip");
			m_wordSend.text = LanguageManager.Instance.GetText("Chat", "send");
			m_editForbidenTip.text = LanguageManager.Instance.GetText("Chat", "editForbidenTip");
			m_sendTo.text = LanguageManager.Instance.GetText("Chat", "sendTo");
			m_leftChatWord.text = LanguageManager.Instance.GetText("Chat", "leftchatcount");
			// Starts the counter at zero typed characters against the configured maximum, the same
			// value later set as m_input.characterLimit.
			m_inputNum.text = "0/" + ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.ChatContentMaxLength);
			m_privateInnerDesc.text = LanguageManager.Instance.GetText("Chat", "privateChatTip");
			m_hongbao.text = LanguageManager.Instance.GetText("Chat", "hongbao");
			
			m_voiceInputTip.text = LanguageManager.Instance.GetText("Chat", "pressToRecord");
			
			m_voiceInputObj.SetActive(false);
			m_textEditObj.SetActive(true);
			
			// With voice chat switched off, the voice toggle, voice input area and its switch
			// button are hidden, so only text entry remains.
			if (!ModuleManager.Instance.IsModuleOnOrOff(DictOnoffEnum.VoiceChat))
			{
				m_autoVoiceToggle.gameObject.SetActive(false);
				m_voiceInputObj.SetActive(false);
				m_voiceLogoBtn.SetActive(false);
			}
			
			// Tab to open defaults to the one remembered in ChatManager; a "tab" option on the
			// page overrides it and must parse as an int.
			int chatTabIndex = ChatManager.Instance.LastChatPageTab;
			if(GetOptionValue("tab")!=string.Empty)
			{
				chatTabIndex = int.Parse(GetOptionValue("tab"));
			}
			for (int i = 0; i < m_tabBtnList.Count; ++i)
			{
				// Removing before adding keeps exactly one OnTogglesChange handler per tab, even
				// though InitPage runs again on every reopen.
				UIEventListener.Get(m_tabBtnList[i].gameObject).onClick -= OnTogglesChange;
				UIEventListener.Get(m_tabBtnList[i].gameObject).onClick += OnTogglesChange;
				// Sharing this page's instance ID as the toggle group makes the tabs mutually
				// exclusive.
				m_tabBtnList[i].group = this.gameObject.GetInstanceID();
				m_tabBtnList[i].name = i.ToString();
				// Only the chosen index is switched on; the rest are switched off.
				m_tabBtnList[i].Set(i == chatTabIndex);
				// The drag component is added once; later reopens find it and skip.
				if (m_tabBtnList[i].gameObject.GetComponent<UIDragScrollView>() == null)
            	{
                	UIDragScrollView uiDragScrollView = m_tabBtnList[i].gameObject.AddComponent<UIDragScrollView>();
                	uiDragScrollView.scrollView = m_tabScrollView;
            	}
			}
			// Tab index 8 is hidden whenever the QieCuo feature is not open.
			if (!QieCuoDataManager.Instance.IsOpenQieCuo)
			{
				m_tabBtnList[8].gameObject.SetActive(false);
			}
			m_privateChatTip.Init(TipRedShowType.PrivateChat);
			m_teamChatTip.Init(TipRedShowType.TeamChat);
			m_unionChatTip.Init(TipRedShowType.UnionChat);
			m_privateInnerChatTip.Init(TipRedShowType.PrivateExtraChat);
			
			m_input.characterLimit = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.ChatContentMaxLength);
			// Callbacks are registered before OpenChatTab so that the list request issued by the
			// tab switch can reach UpdateChatList.
			ChatManager.Instance.AllPushCallback = OnChatPushCallback;
			ChatManager.Instance.ChatListCallback = UpdateChatList;
			
			// A press held for 0.5 seconds starts recording; release sends and dragging out
			// cancels, through the three callbacks below.
			UILongPress longPress = m_voiceInputObj.GetComponent<UILongPress>();
			longPress.m_seconds = 0.5f;
			longPress.m_longPressCallback = PressVoiceBg;
			longPress.m_longPressEndCallback = ReleaseVoiceBg;
			longPress.m_longPressDragOutCallback = DragOverVoiceBg;
			
			OpenChatTab(chatTabIndex);
		}
	
		/// <summary>
		/// Appends a pushed message when it belongs to the shown channel, or always on the ChatAll
		/// tab. The player's own messages force a scroll to the bottom so the sender sees them.
		/// Other messages are added without repositioning, so the reader's scroll position is kept.
		/// The open tab's unread marker is then cleared, since the player is looking at it.
		/// </summary>
		private void OnChatPushCallback(ChatMsgInfo info)
		{
			if (info.ChatChannel == (int)m_curChannel || m_curTabType == ChatType.ChatAll)
			{
				if (info.ChatUser != null && info.ChatUser.Uid == UserManager.Instance.CurPlayer.Uid)
				{
					m_rollToEnd = true;
					AddChatMsgIntoScrollView(info, true);
					m_rollToEnd = false;
				}
				else
				{
					AddChatMsgIntoScrollView(info);
				}
			}
			switch (m_curTabType)
			{
				case ChatType.ChatTeam:
					TipRedManager.Instance.SetTeamChatState(TipRedState.Hide);
					break;
				case ChatType.ChatPrivate:
					ChatManager.Instance.ReadPrivateMsgTipRed(ChatManager.Instance.LastChatPlayerId);
					// The private target may have changed through this push, so the shown
					// recipient name is refreshed.
					m_sendToName.text = ChatManager.Instance.LastChatPlayerName;
					break;
				case ChatType.ChatGang:
					TipRedManager.Instance.SetUnionChatState(TipRedState.Hide);
					break;
			}
		}
	
		public void OnInputValueChange()
		{
			int maxLength = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.ChatContentMaxLength);
			m_inputNum.text = m_input.value.Length.ToString() + "/" + maxLength;
		}
		/// <summary>
		/// Opens the red-packet page for the current channel after checking that the player may use
		/// it: country chat is refused for the ZhongLi country type, and union chat is refused
		/// while UnionId is 0.
		/// </summary>
		public void OnHongbaoClick()
		{
			if (m_curChannel == DictChatEnum.Country && UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.ZhongLi)
	        {
	            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Chat", "countryChatLimitTip"));
	            return;
	        }
			if (m_curChannel == DictChatEnum.Union && UserManager.Instance.CurPlayer.UnionId == 0)
	        {
	            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Chat", "gangChatLimitTip"));
	            return;
	        }
			// The country's red packets are the red packet pages' WORLD channel (the guild's number is the same in both).
			int channel = m_curChannel == DictChatEnum.Country ? (int)CysaVel.PB.HongbaoRecord.ChannelType.WORLD : (int)m_curChannel;
			string opstr = string.Format("channel={0}", channel);
			UIPageManager.Instance.OpenPage("Chat/UIHongbaoPage", opstr, true);
		}
		
		/// <summary>
		/// Sends the input text on the current channel. A few exact inputs change diagnostic
		/// settings and return without sending. Otherwise the order is: blank check, channel lock,
		/// cooldown (skipped for GM players), private target and team checks, then the
		/// world-channel paid rule. The input is cleared and the cooldown stamped only on an actual
		/// send, or for the world paid case only after confirmation.
		/// </summary>
		public void OnSendClick()
		{
			string content = m_input.value;
			
			if(content == "*#fps#")
			{
				DisplayFps.drawFPS = true;
				Application.targetFrameRate = -1;
				return;
			}
			
			if(content == "*#log#")
			{
				Debug.logger.logEnabled = true;
				AssetLoad.ResourceManager.EnableLog = true;
				AssetLoad.AssetBundleManager.EnableLog = true;
				LogFact.Inst().SetLogLevel(15);
				LogFact.Inst().SetLogMedia(4);
				return;
			}
			
			if(content == "*#debug#")
			{
				FindBottleneck.DebugBuild = true;
				return;
			}
			
			if (content == "*#channelId#")
			{
				BoxManager.intance.CreatPopMsgBox(PlatformSDK.Instance.PlatformId);
				return;
			}
			// Only the space character counts as blank; input such as "   " is refused, while text
			// containing any other character passes.
			bool isEmptyChat = true;
			for (int i = 0; i != content.Length; ++i)
			{
				if (content[i] != ' ')
				{
					isEmptyChat = false;
				}
			}
			if (content.Length == 0 || isEmptyChat)
			{
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Chat", "chatContentEmptyTip"));
				return;
			}
			if (!CheckChannelUnlock((int)m_curChannel))
			{
				return;
			}
			if (!UserManager.Instance.IsGm)
			{
				int chatCoolDownTime = ChatManager.Instance.GetChatColdDownTime((int)m_curChannel);
				// The cooldown seconds are multiplied by 1000 before comparing to ServerUtcNow
				// values. For example, with a 10-second cooldown and a last send at 50000, a send
				// at 58000 is blocked (60000 > 58000), while a send at 60000 is allowed.
				if (m_lastSpeakTime.ContainsKey((int)m_curChannel) && m_lastSpeakTime[(int)m_curChannel] + chatCoolDownTime * 1000 > ServerTimerTool.ServerUtcNow)
				{
					// A cooldown hit on the ChatAll tab is reported with the World word, since
					// that tab sends on World.
					ChatType tempType = m_curTabType;
					if (tempType == ChatType.ChatAll)
					{
						tempType = ChatType.ChatWorld;
					}
					// The cooldown notice is added as a local message in the chat list rather than
					// as a popup, and the input is discarded.
					ChatMsgInfo selfMsg = ChatManager.Instance.AddMyChatInfo(string.Format(LanguageManager.Instance.GetText("Chat", "chatTimeLimitTip"),
																						ChatManager.Instance.GetChatTypeWord(tempType),
																						chatCoolDownTime),
																			1, ServerTimerTool.ServerUtcNow);
					m_rollToEnd = true;
					AddChatMsgIntoScrollView(selfMsg, true);
					m_rollToEnd = true;
					m_input.value = string.Empty;
					return;
				}
			}
			long targetId = ChatManager.Instance.LastChatPlayerId;
	
			if (m_curTabType == ChatType.ChatPrivate && targetId == 0)
			{
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Chat", "chosePrivateChatTip"));
				return;
			}
			if (m_curTabType == ChatType.ChatTeam && !TeamManager.Instance.IsInTeam)
			{
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Chat", "teamChatLimitTip"));
				return;
			}
			int worldChatOverMaxCost = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.WorldChatOverMaxCost);
	
			// World sends with no free messages left need rubies: too few rubies ends with a
			// popup, otherwise a confirm box shows the cost.
			if (m_curChannel == DictChatEnum.World && ChatManager.Instance.LeftChatCount <= 0 && 
			                                                            UserManager.Instance.CurPlayer.GetEconomyValue(EconomyEnum.Ruby) < worldChatOverMaxCost)
			{
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("common", "noRuby"));
				return;
			}
			if (m_curChannel == DictChatEnum.World && ChatManager.Instance.LeftChatCount <= 0)
			{
	
				BoxManager.intance.CreatNeedEcomTwoBtnBox(LanguageManager.Instance.GetText("Chat", "thistimeCost"),
					                                      ShowEconomyEnum.Ruby, worldChatOverMaxCost.ToString(),
					                                      LanguageManager.Instance.GetText("Chat", "isgoon"),
					                                      delegate(bool done)
				{
					// The send runs inside the confirm callback and uses the content captured at
					// click time, so edits made while the box is open are not sent.
					if (done)
		            {
		                long teamId = 0;
						if (TeamManager.Instance.IsInTeam)
						{
							// TeamId is a string that long.Parse must accept when the player is in
							// a team; outside a team, 0 is sent.
							teamId = long.Parse(TeamManager.Instance.TeamId);
						}
							ChatManager.Instance.ChatSpeak((int)m_curChannel, content, targetId, teamId);
						m_input.value = string.Empty;
						m_lastSpeakTime[(int)m_curChannel] = ServerTimerTool.ServerUtcNow;
		            }
				});
				
				return;
			}
	
			long teamId2 = 0;
			if (TeamManager.Instance.IsInTeam)
			{
				teamId2 = long.Parse(TeamManager.Instance.TeamId);
			}
			ChatManager.Instance.ChatSpeak((int)m_curChannel, content, targetId, teamId2);
			m_input.value = string.Empty;
			m_lastSpeakTime[(int)m_curChannel] = ServerTimerTool.ServerUtcNow;
		}
		
		/// <summary>
		/// Voice counterpart of OnSendClick, called by StopRecordDelegate once recording has
		/// stopped. It uses the same lock, cooldown, target, team and world-cost checks. Unlike the
		/// text path, the cooldown also applies to GM players. The recognised text, duration and
		/// file ID are read from VoicePlugin's mCallbackData at send time.
		/// </summary>
		public void SendChatVoice()
		{
			if (!CheckChannelUnlock((int)m_curChannel))
			{
				return;
			}
			int chatCoolDownTime = ChatManager.Instance.GetChatColdDownTime((int)m_curChannel);
			if (m_lastSpeakTime.ContainsKey((int)m_curChannel) && m_lastSpeakTime[(int)m_curChannel] + chatCoolDownTime * 1000 > ServerTimerTool.ServerUtcNow)
			{
				ChatType tempType = m_curTabType;
				if (tempType == ChatType.ChatAll)
				{
					tempType = ChatType.ChatWorld;
				}
				ChatMsgInfo selfMsg = ChatManager.Instance.AddMyChatInfo(string.Format(LanguageManager.Instance.GetText("Chat", "chatTimeLimitTip"),
																					ChatManager.Instance.GetChatTypeWord(tempType),
																					chatCoolDownTime),
																		1, ServerTimerTool.ServerUtcNow);
				m_rollToEnd = true;
				AddChatMsgIntoScrollView(selfMsg, true);
				m_rollToEnd = true;
				return;
			}
			long targetId = ChatManager.Instance.LastChatPlayerId;
	
			if (m_curTabType == ChatType.ChatPrivate && targetId == 0)
			{
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Chat", "chosePrivateChatTip"));
				return;
			}
			if (m_curTabType == ChatType.ChatTeam && !TeamManager.Instance.IsInTeam)
			{
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Chat", "teamChatLimitTip"));
				return;
			}
			int worldChatOverMaxCost = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.WorldChatOverMaxCost);
	
			if (m_curChannel == DictChatEnum.World && ChatManager.Instance.LeftChatCount <= 0 && 
			                                                            UserManager.Instance.CurPlayer.GetEconomyValue(EconomyEnum.Ruby) < worldChatOverMaxCost)
			{
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("common", "noRuby"));
				return;
			}
			if (m_curChannel == DictChatEnum.World && ChatManager.Instance.LeftChatCount <= 0)
			{
				BoxManager.intance.CreatNeedEcomTwoBtnBox(
					LanguageManager.Instance.GetText("Chat", "thistimeCost"),
					ShowEconomyEnum.Ruby, worldChatOverMaxCost.ToString(),
					LanguageManager.Instance.GetText("Chat", "isgoon"),
					delegate(bool done)
					{
						if (done)
						{
							long teamId = 0;
							if (TeamManager.Instance.IsInTeam)
							{
								teamId = long.Parse(TeamManager.Instance.TeamId);
							}
							ChatVoiceInfo chatVcInfo = new ChatVoiceInfo();
				            // In the paid world case these values are read when the player
				            // confirms, not when recording stopped.
				            chatVcInfo.m_voiceLength = VoicePlugin.GetInstance().mCallbackData.timeNap;
				            chatVcInfo.m_chatVoiceFileId = VoicePlugin.GetInstance().mCallbackData.fileId;
							
							ChatManager.Instance.ChatSpeak((int)m_curChannel, VoicePlugin.GetInstance().mCallbackData.content, targetId, teamId, true, chatVcInfo);
							
							m_lastSpeakTime[(int)m_curChannel] = ServerTimerTool.ServerUtcNow;
						}
					});
				
				return;
			}
	
			long teamId2 = 0;
			if (TeamManager.Instance.IsInTeam)
			{
				teamId2 = long.Parse(TeamManager.Instance.TeamId);
			}
			
            ChatVoiceInfo chatVcInfo2 = new ChatVoiceInfo();
            chatVcInfo2.m_voiceLength = VoicePlugin.GetInstance().mCallbackData.timeNap;
            chatVcInfo2.m_chatVoiceFileId = VoicePlugin.GetInstance().mCallbackData.fileId;
			
			ChatManager.Instance.ChatSpeak((int)m_curChannel, VoicePlugin.GetInstance().mCallbackData.content, targetId, teamId2, true, chatVcInfo2);
			
			m_lastSpeakTime[(int)m_curChannel] = ServerTimerTool.ServerUtcNow;
		}
		
		/// <summary>
		/// Handles a tab click. It resets the per-channel widgets, maps the tab to a channel and
		/// shows the controls that channel needs. It redraws from cache if the channel's list is
		/// already fetched, then requests a fresh list, which arrives through UpdateChatList. The
		/// tab is saved both as the page's "tab" option and, except for ChatCurrent, as
		/// ChatManager.LastChatPageTab.
		/// </summary>
		private void OnTogglesChange(GameObject go)
		{
			m_curTabType = (ChatType)int.Parse(go.name);
	
			m_sendTo.gameObject.SetActive(false);
			m_sendToName.text = string.Empty;
			m_leftChatWord.gameObject.SetActive(false);
			m_leftChatCount.text = string.Empty;
			m_costRubyRoot.SetActive(false);
	
			// Storing the tab as a page option lets a later InitPage reopen on the same tab.
			SetOptionValue("tab", go.name);
	
			// Default layout: no red-packet button and the send button at x=200; Country and Gang
			// tabs move it to x=248 when red packets are on.
			m_hongbaoBtn.SetActive(false);
			m_sendBtn.transform.localPosition = new Vector3(200f,
			                                                m_sendBtn.transform.localPosition.y,
			                                                m_sendBtn.transform.localPosition.z);
			switch (m_curTabType)
			{
				case ChatType.ChatAll:
				case ChatType.ChatWorld:
					m_curChannel = DictChatEnum.World;
					break;
				case ChatType.ChatCountry:
					m_curChannel = DictChatEnum.Country;
					if(ChatManager.Instance.IsHongbaoOpen == 1)
					{
						m_hongbaoBtn.SetActive(true);
						m_sendBtn.transform.localPosition = new Vector3(248f,
			                                                		m_sendBtn.transform.localPosition.y,
			                                                		m_sendBtn.transform.localPosition.z);
					}
					break;
				case ChatType.ChatGang:
					m_curChannel = DictChatEnum.Union;
					TipRedManager.Instance.SetUnionChatState(TipRedState.Hide);
					if(ChatManager.Instance.IsHongbaoOpen == 1)
					{
						m_hongbaoBtn.SetActive(true);
						m_sendBtn.transform.localPosition = new Vector3(248f,
			                                                		m_sendBtn.transform.localPosition.y,
			                                                		m_sendBtn.transform.localPosition.z);
					}
					break;
				case ChatType.ChatPrivate:
					m_curChannel = DictChatEnum.Person;
					ChatManager.Instance.ReadPrivateMsgTipRed(ChatManager.Instance.LastChatPlayerId);
					break;
				case ChatType.ChatSystem:
					m_curChannel = DictChatEnum.System;
					break;
				case ChatType.ChatTeam:
					m_curChannel = DictChatEnum.Team;
					TipRedManager.Instance.SetTeamChatState(TipRedState.Hide);
					break;
				case ChatType.ChatCurrent:
					m_curChannel = DictChatEnum.TreasureScene;
					break;
				case ChatType.ChatQieCuo:
					m_curChannel = DictChatEnum.QieCuo;
					break;
			}
	
			m_autoVoiceTip.text = string.Format(LanguageManager.Instance.GetText("Chat", "autoCurChannelVoice"), ChatManager.Instance.GetChatTypeWord(m_curTabType));
			m_autoVoiceToggle.value = ChatManager.Instance.GetAudioPlay(m_curChannel);
			
			// The System tab cannot be typed into, so the edit area is swapped for the
			// forbidden-edit notice.
			if (m_curTabType != ChatType.ChatSystem)
			{
				m_editRoot.SetActive(true);
				m_editFbdRoot.SetActive(false);
				if (ChatManager.Instance.IsChannelListGetted((int)m_curChannel))
				{
					UpdateChatList();
				}
				if (m_curChannel == DictChatEnum.Person)
				{
					m_sendTo.gameObject.SetActive(true);
					m_sendToName.text = ChatManager.Instance.LastChatPlayerName;
				}
				if (m_curChannel == DictChatEnum.World)
				{
					// Remaining free world messages appear as "left/vip limit"; at zero the ruby
					// cost per message is shown instead.
					if (ChatManager.Instance.LeftChatCount > 0)
					{
						m_leftChatCount.text = ChatManager.Instance.LeftChatCount.ToString() + "/" + 
						VipManager.Instance.GetVipRight_StringValue(DictVipRightEnum.ChatWorldSayCount);
						m_leftChatWord.gameObject.SetActive(true);
					}
					else
					{
						m_costRubyRoot.SetActive(true);
						m_costRubyCount.text = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.WorldChatOverMaxCost).ToString();
					}
				}
			}
			else
			{
				m_editRoot.SetActive(false);
				m_editFbdRoot.SetActive(true);
				if (ChatManager.Instance.IsChannelListGetted((int)m_curChannel))
				{
					UpdateChatList();
				}
			}
			
			if (m_curTabType == ChatType.ChatAll)
			{
				ChatManager.Instance.GetAllChatList();
			}
			else
			{
				ChatManager.Instance.GetChatList((int)m_curChannel);
			}
			// A locked channel (see CheckChannelUnlock) gets its cached list cleared after the
			// request, and the lock popup is shown.
			if (!CheckChannelUnlock((int)m_curChannel))
			{
				ChatManager.Instance.ClearChatListByChannel((int)m_curChannel);
			}
			if (m_curTabType != ChatType.ChatCurrent)
			{
				ChatManager.Instance.LastChatPageTab = (int)m_curTabType;
			}
		}
	
		/// <summary>
		/// Rebuilds the whole list from ChatManager's cache for the current channel, using the
		/// shared all-channel list on the ChatAll tab. The list is walked from its last index to
		/// index 0, so index 0 ends up at the bottom. Only the final add repositions, with
		/// m_rollToEnd set so a long list opens scrolled to the end. An empty list just clears the
		/// container.
		/// </summary>
		public void UpdateChatList()
		{
			m_rollToEnd = true;
			UITools.CleanParentChlid(m_container);
			DictChatEnum tempChannel = m_curChannel;
			if (m_curTabType == ChatType.ChatAll)
			{
				tempChannel = (DictChatEnum)ChatManager.AllChannel;
			}
			List<ChatMsgInfo> chatList = ChatManager.Instance.GetChatListByChannel((int)tempChannel);
			// The layout cursor restarts at the top because every child was just removed.
			m_curContainerY = 0;
			for (int i = chatList.Count - 1; i >= 0; --i)
			{
				ChatMsgInfo info = chatList[i];
				AddChatMsgIntoScrollView(info, i == 0);
	
			}
			m_rollToEnd = false;
		}
	
		/// <summary>
		/// Appends one message below the previous ones and advances m_curContainerY by its height.
		/// A message without a user, or on channel value 1, uses the system prefab; otherwise a
		/// red-packet, voice or plain prefab is chosen, with the player's own variant when the
		/// sender's Uid matches. When reposition is true, a short list is pinned to the top and a
		/// longer one goes to the bottom only while m_rollToEnd is set.
		/// </summary>
		private void AddChatMsgIntoScrollView(ChatMsgInfo info, bool reposition = false)
		{
			int maxChatMsgCount = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.ChatMsgCountLimit);
			// Old children are destroyed from the top only once the container holds more than the
			// configured message limit.
			if (m_container.transform.childCount > maxChatMsgCount)
			{
				for (int i = 0; i < m_container.transform.childCount; ++i)
				{
					if (m_container.transform.childCount < maxChatMsgCount)
					{
						break;
					}
					Destroy(m_container.transform.GetChild(0).gameObject);
				}
				
			}
			// Maps the message's channel back to a ChatType value for the item to display; an
			// unmatched channel leaves 0.
			int channelRight = 0;
			switch (info.ChatChannel)
			{
				case (int)DictChatEnum.World:
				{
					channelRight = (int)ChatType.ChatWorld;
					// Each world message also refreshes the remaining free-message label.
					m_leftChatCount.text = ChatManager.Instance.LeftChatCount.ToString() + "/" + VipManager.Instance.GetVipRight_StringValue(DictVipRightEnum.ChatWorldSayCount);
					break;
				}
				case (int)DictChatEnum.Country:
				{
					channelRight = (int)ChatType.ChatCountry;
					break;
				}
				case (int)DictChatEnum.Union:
				{
					channelRight = (int)ChatType.ChatGang;
					break;
				}
				case (int)DictChatEnum.Team:
				{
					channelRight = (int)ChatType.ChatTeam;
					break;
				}
				case (int)DictChatEnum.Person:
				{
					channelRight = (int)ChatType.ChatPrivate;
					break;
				}
				case (int)DictChatEnum.System:
				{
					channelRight = (int)ChatType.ChatSystem;
					break;
				}
				case (int)DictChatEnum.TreasureScene:
				{
					channelRight = (int)ChatType.ChatCurrent;
					break;
				}
				case (int)DictChatEnum.QieCuo:
				{
					channelRight = (int)ChatType.ChatQieCuo;
					break;
				}
			}
	
			if (info.ChatChannel == 1 || info.ChatUser == null)
			{
				GameObject item = Instantiate(m_sysChatItemPref) as GameObject;
				item.SetActive(true);
				item.GetComponent<UIChatItemSystem>().SetChatItem(channelRight, info);
				
				UITools.AddChild(item, m_container);
				// System items are placed with their top at the cursor. Normal items below are
				// centred at cursor minus half their height: an item 60 high at cursor 0 sits at
				// -30, and the cursor moves to -60.
				item.transform.localPosition = new Vector3(item.transform.localPosition.x, m_curContainerY , 0);
				m_curContainerY -= item.GetComponent<UIChatItemSystem>().m_container.height;
			}
			else
			{
				if(info.IsHongbao)
				{
					String prefab = "UI/Pages/Chat/ChatHongbaoItem";
					if(info.ChatUser!=null && info.ChatUser.Uid == UserManager.Instance.CurPlayer.Uid)
					{
						prefab = "UI/Pages/Chat/MyChatHongbaoItem";
					}
					GameObject item = UITools.CreatObj(prefab);
					item.SetActive(true);
					
					item.GetComponent<UIChatItemNormal>().SetChatItem(channelRight, info);
					item.GetComponent<UIChatItemNormal>().SetScrollView(m_scrollView);
					UITools.AddChild(item, m_container);
					item.transform.localPosition = new Vector3(item.transform.localPosition.x, m_curContainerY - item.GetComponent<UIWidget>().height/2, 0);
					m_curContainerY -= item.GetComponent<UIWidget>().height;
				}
				else if(info.IsVoice)
				{
					String prefab = "UI/Pages/Chat/ChatVoiceItem";
					if(info.ChatUser!=null && info.ChatUser.Uid == UserManager.Instance.CurPlayer.Uid)
					{
						prefab = "UI/Pages/Chat/MyChatVoiceItem";
					}
					GameObject item = UITools.CreatObj(prefab);
					item.SetActive(true);
					
					item.GetComponent<UIChatItemNormal>().SetChatItem(channelRight, info);
					item.GetComponent<UIChatItemNormal>().SetScrollView(m_scrollView);
					UITools.AddChild(item, m_container);
					item.transform.localPosition = new Vector3(item.transform.localPosition.x, m_curContainerY - item.GetComponent<UIWidget>().height/2, 0);
					m_curContainerY -= item.GetComponent<UIWidget>().height;
				}
				else
				{
					GameObject tempChatItemPref = m_chatItemPref;
					if (info.ChatUser != null && info.ChatUser.Uid == UserManager.Instance.CurPlayer.Uid)
					{
						tempChatItemPref = m_myChatItemPref;
					}
					GameObject item = Instantiate(tempChatItemPref) as GameObject;
					item.SetActive(true);
					
					item.GetComponent<UIChatItemNormal>().SetChatItem(channelRight, info);
					// Only plain text items get the private-chat callback, so clicking a sender
					// there switches to a private conversation.
					item.GetComponent<UIChatItemNormal>().PrivateChatCallback = OpenPrivateTab;
					item.GetComponent<UIChatItemNormal>().SetScrollView(m_scrollView);
					UITools.AddChild(item, m_container);
					item.transform.localPosition = new Vector3(item.transform.localPosition.x, m_curContainerY - item.GetComponent<UIWidget>().height/2, 0);
					m_curContainerY -= item.GetComponent<UIWidget>().height;
				}
			}
			if (reposition)
			{
				m_scrollView.ResetPosition();
				// If the content is shorter than the panel (|cursor| < panel height), the view is
				// pinned to the top, because scrolling to the end would leave a gap.
				if (Mathf.Abs(m_curContainerY) < m_scrollView.GetComponent<UIPanel>().height)
	            {
	                m_scrollView.SetDragAmount(0, 0, false);
	            } 
	            else if (m_rollToEnd)
	            {
	                m_scrollView.SetDragAmount(0, 1, false);
	            }
			}
		}
	
		/// <summary>
		/// Makes the given user the private chat target, then selects tab index 5 through the same
		/// path as a click.
		/// </summary>
		private void OpenPrivateTab(long userId, string name)
		{
			ChatManager.Instance.ChangePrivateObj(userId, name);
			OpenChatTab(5);
		}
	
		/// <summary>
		/// Sets the toggle and calls OnTogglesChange directly, so channel setup happens even
		/// without a click event.
		/// </summary>
		private void OpenChatTab(int type)
		{
			m_tabBtnList[type].Set(true);
			OnTogglesChange(m_tabBtnList[type].gameObject);
		}
	
		/// <summary>
		/// Only Country (refused for the ZhongLi country type) and Team (refused outside a team)
		/// can be locked; every other channel returns true. withTip controls the explanatory popup.
		/// </summary>
		private bool CheckChannelUnlock(int channel, bool withTip = true)
		{
			switch (channel)
			{
				case (int)DictChatEnum.Country:
				{
					if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.ZhongLi)
					{
						if (withTip)
						{
							BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Chat", "countryChatLimitTip"));
						}
						return false;
					}
					break;
				}
				case (int)DictChatEnum.Team:
				{
					if (!TeamManager.Instance.IsInTeam)
					{
						if (withTip)
						{
							BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Chat", "teamChatLimitTip"));
						}
						return false;
					}
					break;
				}
			}
			return true;
		}
		/// <summary>
		/// Asks FriendsManager to prepare the friends data, but only when the TALK module passes
		/// IsUnlockAttention; the result comes back through OpenFriendsPage.
		/// </summary>
		public void OnClickPrivateExtraInfo()
		{
			if(ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.TALK))
			{
				FriendsManager.Instance().FirstOpenPage(OpenFriendsPage, null);
			}
		}
		
		/// <summary>
		/// Closes the chat page first in every case; the friends page opens only when errorCode is
		/// 0, taking the returned list data.
		/// </summary>
		public void OpenFriendsPage(int errorCode, object extraObj, object customObj)
		{
			Close();
			if (errorCode == 0)
			{
				FriendsManager.FriendsListInfo friendsListInfoData = extraObj as FriendsManager.FriendsListInfo;
    	        UIFriendsPage friendPage = UIPageManager.Instance.OpenPage("Friends/UIFriendsPage", "openType=1", true) as UIFriendsPage;
    	        friendPage.OutOpen(friendsListInfoData, UIFriendsPage.OutOpenSource.Chat);
			}
		}
		
		/// <summary>
		/// Flips both input areas. InitPage starts them opposite (voice hidden, text shown), so
		/// exactly one stays visible.
		/// </summary>
		public void OpenInputWayBtn()
		{
			m_voiceInputObj.SetActive(!m_voiceInputObj.activeSelf);
			m_textEditObj.SetActive(!m_textEditObj.activeSelf);
		}
		
		/// <summary>
		/// Long-press start: shows the recording tip, with a timeout that ends recording, and
		/// starts capture.
		/// </summary>
		public void PressVoiceBg()
		{
			ChatVoiceSendTip.CreateRecordVoice(m_voiceTipObj, OnRecordTimeOut);
			VoicePlugin.GetInstance().StartRecord();
		}
		
		/// <summary>
		/// A normal release stops recording with StopRecordDelegate, which sends the voice. A
		/// drag-out release only clears the tip, since DragOverVoiceBg has already stopped without
		/// a callback.
		/// </summary>
		public void ReleaseVoiceBg(bool isDragOut)
		{
			UITools.CleanParentChlid(m_voiceTipObj);
			if(!isDragOut)
            {
                VoicePlugin.GetInstance().StopRecord(StopRecordDelegate,m_lastCallBackData,true);
            }
			
		}
		
		public void DragOverVoiceBg()
		{
			ChatVoiceSendTip.CreateCancelSend(m_voiceTipObj);
			VoicePlugin.GetInstance().StopRecord(null,m_lastCallBackData,false);
		}
		
		/// <summary>
		/// When recording reaches its time limit, the player is told and recording is ended as a
		/// normal release, so the clip is still sent.
		/// </summary>
		private void OnRecordTimeOut()
		{
			BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("GVoice","recordTimeUp"));
			ReleaseVoiceBg(false);
		}
		
		/// <summary>
		/// The stored auto-play setting for the current channel is written only when the toggle
		/// disagrees with it.
		/// </summary>
		public void OnAutoVoiceToggleChange(UIToggle toggle)
		{
			if (toggle.value != ChatManager.Instance.GetAudioPlay(m_curChannel))
			{
				ChatManager.Instance.SetAudioPlay(m_curChannel, toggle.value);
			}
		}
		
		public void StopRecordDelegate(object obj, bool istrue)
	    {
	        LogFact.Inst().LogMsg("voice upload to server");
			SendChatVoice();
	    }
		/// <summary>
		/// Appends a locally built message of type 2 stamped with UtcNow, without repositioning the
		/// view.
		/// </summary>
		public void ShowTestString(string text)
	    {
	        ChatMsgInfo lastMsgInfo = new ChatMsgInfo();
	
	        lastMsgInfo.InitData(text, 2, ServerTimerTool.UtcNow);
	
	        AddChatMsgIntoScrollView(lastMsgInfo, false);
	    }
	}
}
