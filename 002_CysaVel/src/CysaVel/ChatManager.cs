using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CysaVel.PB;
using CysaVel.UI;

namespace CysaVel
{
    /// <summary>
    /// The chat feature: the message lists of each channel (newest first, one combined list under
    /// channel AllChannel), the private chat partners and their red dots, the free world-message
    /// count, and the red envelopes (hongbao). Requests go out on the main socket; the replies come
    /// back through the SCChat*/SCSendHongbao handlers or, for requests made with a LogicDelegate,
    /// to that delegate: (0, data, customObj) on success, (-1, null, customObj) on failure.
    /// </summary>
    public class ChatManager
    {
        /// <summary>
        /// Key of the list that holds the messages of every channel (the "all" tab).
        /// </summary>
        public const int AllChannel = 0;

        private static ChatManager m_instance;

        public static ChatManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new ChatManager();
                }
                return m_instance;
            }
        }

        public static void Release()
        {
            m_instance = null;
        }

        private Dictionary<int, List<ChatMsgInfo>> m_chatLists = new Dictionary<int, List<ChatMsgInfo>>();
        private HashSet<int> m_gotChannels = new HashSet<int>();
        // The chat list reply names no channel: replies come back in the order of the requests.
        private Queue<int> m_requestedChannels = new Queue<int>();
        private Dictionary<long, ChatPrivateObj> m_privateObjs = new Dictionary<long, ChatPrivateObj>();
        private List<int> m_hongbaoLimits = new List<int>();
        private Void_Void m_hongbaoCreateCallback;

        /// <summary>
        /// Told of every new message, pushed or sent by the player (the chat page).
        /// </summary>
        public Action<ChatMsgInfo> AllPushCallback;
        /// <summary>
        /// Told of every new message as well (the chat ticker of the main screen).
        /// </summary>
        public Action<ChatMsgInfo> WorldPushCallback;
        /// <summary>
        /// Told when a requested channel list has arrived.
        /// </summary>
        public Void_Void ChatListCallback;

        /// <summary>
        /// Free world messages left today; set at login, one less for each world message sent.
        /// </summary>
        public int LeftChatCount { get; set; }
        /// <summary>
        /// 1 when red envelopes are open on this server.
        /// </summary>
        public int IsHongbaoOpen { get; set; }
        public int LastChatPageTab { get; set; }
        public long LastChatPlayerId { get; private set; }
        public string LastChatPlayerName { get; private set; }

        public int MySendHongbaoNum { get; private set; }
        public int MySendHongbaoCoinNum { get; private set; }
        public int MySendHongbaoRubyNum { get; private set; }
        public int MyGrabHongbaoNum { get; private set; }
        public int MyGrabHongbaoCoinNum { get; private set; }
        public int MyGrabHongbaoRubyNum { get; private set; }
        public int MyLeftCoinSendTimes { get; private set; }
        public int MyLeftRubySendTimes { get; private set; }
        public int CoinHongbaoScale { get; private set; }
        public int RubyHongbaoScale { get; private set; }

        #region Channel texts
        public string GetChatTypeWord(ChatType type)
        {
            return LanguageManager.Instance.GetText("Chat", type.ToString());
        }

        public string GetChatTypeWord(DictChatEnum channel)
        {
            return GetChatTypeWord(ToChatType(channel));
        }

        /// <summary>
        /// The colour tag that opens the channel name, e.g. "[f1a73d]"; the caller closes it.
        /// </summary>
        public string GetChatTypeColor(ChatType type)
        {
            string color;
            switch (type)
            {
                case ChatType.ChatSystem:
                    color = UICommon.Color_Red;
                    break;
                case ChatType.ChatCountry:
                    color = UICommon.Color_Blue;
                    break;
                case ChatType.ChatGang:
                    color = UICommon.Color_Green;
                    break;
                case ChatType.ChatTeam:
                case ChatType.ChatPrivate:
                    color = UICommon.Color_Purple;
                    break;
                case ChatType.ChatCurrent:
                case ChatType.ChatQieCuo:
                    color = UICommon.Color_White;
                    break;
                default:
                    color = UICommon.Color_Gold;
                    break;
            }
            return "[" + color + "]";
        }

        public string GetChatTypeColor(DictChatEnum channel)
        {
            return GetChatTypeColor(ToChatType(channel));
        }

        private static ChatType ToChatType(DictChatEnum channel)
        {
            switch (channel)
            {
                case DictChatEnum.System:
                    return ChatType.ChatSystem;
                case DictChatEnum.Union:
                    return ChatType.ChatGang;
                case DictChatEnum.Country:
                    return ChatType.ChatCountry;
                case DictChatEnum.Person:
                    return ChatType.ChatPrivate;
                case DictChatEnum.Team:
                    return ChatType.ChatTeam;
                case DictChatEnum.TreasureScene:
                    return ChatType.ChatCurrent;
                case DictChatEnum.QieCuo:
                    return ChatType.ChatQieCuo;
                default:
                    return ChatType.ChatWorld;
            }
        }

        /// <summary>
        /// Seconds to wait between two messages on the channel (chat table); 0 when it has no row.
        /// </summary>
        public int GetChatColdDownTime(int channel)
        {
            DictChat.Model model = DictDataManager.Instance.dictChat.GetModel(channel);
            return model != null ? model.chatCd : 0;
        }
        #endregion

        #region Voice auto play
        /// <summary>
        /// Whether voice messages of the channel play by themselves; kept per player, off at first.
        /// </summary>
        public bool GetAudioPlay(DictChatEnum channel)
        {
            return PlayerPrefs.GetInt(AudioPlayKey(channel), 0) == 1;
        }

        public void SetAudioPlay(DictChatEnum channel, bool play)
        {
            PlayerPrefs.SetInt(AudioPlayKey(channel), play ? 1 : 0);
            PlayerPrefs.Save();
        }

        private string AudioPlayKey(DictChatEnum channel)
        {
            return "ChatAudioPlay_" + UserManager.Instance.CurPlayer.Uid + "_" + (int)channel;
        }
        #endregion

        #region Messages
        public bool IsChannelListGetted(int channel)
        {
            return m_gotChannels.Contains(channel);
        }

        /// <summary>
        /// The messages of a channel, newest first; AllChannel gives those of every channel.
        /// </summary>
        public List<ChatMsgInfo> GetChatListByChannel(int channel)
        {
            List<ChatMsgInfo> list;
            if (!m_chatLists.TryGetValue(channel, out list))
            {
                list = new List<ChatMsgInfo>();
                m_chatLists.Add(channel, list);
            }
            return list;
        }

        public void ClearChatListByChannel(int channel)
        {
            GetChatListByChannel(channel).Clear();
            if (channel != AllChannel)
            {
                GetChatListByChannel(AllChannel).RemoveAll(info => info.ChatChannel == channel);
            }
        }

        /// <summary>
        /// Asks for the recent messages of a channel: the private one with the current partner, the
        /// team one of the player's team.
        /// </summary>
        public void GetChatList(int channel)
        {
            CSChatList msg = new CSChatList();
            msg.channel = channel;
            if (channel == (int)DictChatEnum.Person)
            {
                msg.playerId = LastChatPlayerId;
            }
            if (channel == (int)DictChatEnum.Team && TeamManager.Instance.IsInTeam)
            {
                msg.teamId = long.Parse(TeamManager.Instance.TeamId);
            }
            m_requestedChannels.Enqueue(channel);
            MainSocketController.Instance.Send((int)OpDefineEnum.CSChatList, msg, -1, null, false, false);
        }

        public void GetAllChatList()
        {
            GetChatList(AllChannel);
        }

        public void OnSendGetChatList(SCChatList data)
        {
            if (data == null || m_requestedChannels.Count == 0)
            {
                return;
            }
            int channel = m_requestedChannels.Dequeue();
            List<ChatMsgInfo> list = GetChatListByChannel(channel);
            list.Clear();
            foreach (CysaVel.PB.ChatInfo chatInfo in data.chatInfoList.OrderByDescending(c => c.sendTime))
            {
                ChatMsgInfo info = new ChatMsgInfo();
                info.InitData(chatInfo);
                list.Add(info);
            }
            CutList(list);
            m_gotChannels.Add(channel);
            if (ChatListCallback != null)
            {
                ChatListCallback();
            }
        }

        public void ChatSpeak(int channel, string content, long targetId, long teamId, bool isVoice = false, ChatVoiceInfo voiceInfo = null)
        {
            CSChatSend msg = new CSChatSend();
            msg.sendChannel = channel;
            msg.sendContent = content;
            msg.sendTargetId = targetId;
            msg.teamId = teamId;
            msg.isVoice = isVoice;
            if (voiceInfo != null)
            {
                msg.chatVoiceInfo = new CysaVel.PB.ChatVoiceInfo();
                msg.chatVoiceInfo.chatVoiceId = voiceInfo.m_chatVoiceFileId;
                msg.chatVoiceInfo.chatVoiceLength = voiceInfo.m_voiceLength;
            }
            MainSocketController.Instance.Send((int)OpDefineEnum.CSChatSend, msg, -1, null, false, false);
        }

        /// <summary>
        /// The server took the player's message: it is shown as the player's own, and a world
        /// message uses up one free message.
        /// </summary>
        public void OnSendChatSpeak(SCChatSend e)
        {
            if (e == null)
            {
                return;
            }
            if (e.sendChannel == (int)DictChatEnum.World && LeftChatCount > 0)
            {
                LeftChatCount--;
            }
            ChatMsgInfo info = new ChatMsgInfo();
            if (e.isVoice)
            {
                ChatVoiceInfo voiceInfo = null;
                if (e.chatVoiceInfo != null)
                {
                    voiceInfo = new ChatVoiceInfo();
                    voiceInfo.InitData(e.chatVoiceInfo);
                }
                info.InitData(e.sendContent, e.sendChannel, ServerTimerTool.ServerUtcNow, voiceInfo);
            }
            else
            {
                info.InitData(e.sendContent, e.sendChannel, ServerTimerTool.ServerUtcNow);
            }
            AddChat(info);
            NotifyPush(info);
        }

        /// <summary>
        /// A message of the player made here (e.g. the cool-down notice), kept in the lists; the
        /// caller shows it.
        /// </summary>
        public ChatMsgInfo AddMyChatInfo(string content, int channel, long time)
        {
            ChatMsgInfo info = new ChatMsgInfo();
            info.InitData(content, channel, time);
            AddChat(info);
            return info;
        }

        /// <summary>
        /// A message of another player or of the system. Private, team and guild messages of
        /// others light their red dots. The player's own message, which the server pushes to the
        /// channel too, is shown already from its SCChatSend.
        /// </summary>
        public void OnChatPush(SCChatPush push)
        {
            if (push == null || push.chatInfo == null)
            {
                return;
            }
            ChatMsgInfo info = new ChatMsgInfo();
            info.InitData(push.chatInfo);
            bool fromOther = info.ChatUser == null || info.ChatUser.Uid != UserManager.Instance.CurPlayer.Uid;
            if (!fromOther)
            {
                return;
            }
            AddChat(info);

            if (info.ChatUser != null)
            {
                switch (info.ChatChannel)
                {
                    case (int)DictChatEnum.Person:
                        ChatPrivateObj obj = GetOrAddPrivateObj(info.ChatUser.Uid, info.ChatUser.Name);
                        obj.isHasNewMsg = true;
                        UpdatePrivateTipRed();
                        break;
                    case (int)DictChatEnum.Team:
                        TipRedManager.Instance.SetTeamChatState(TipRedState.Show);
                        break;
                    case (int)DictChatEnum.Union:
                        TipRedManager.Instance.SetUnionChatState(TipRedState.Show);
                        break;
                }
            }
            NotifyPush(info);
        }

        private void AddChat(ChatMsgInfo info)
        {
            List<ChatMsgInfo> list = GetChatListByChannel(info.ChatChannel);
            list.Insert(0, info);
            CutList(list);
            List<ChatMsgInfo> all = GetChatListByChannel(AllChannel);
            all.Insert(0, info);
            CutList(all);
        }

        /// <summary>
        /// Drops the oldest messages beyond the configured count.
        /// </summary>
        private void CutList(List<ChatMsgInfo> list)
        {
            int max = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.ChatMsgCountLimit);
            if (max > 0 && list.Count > max)
            {
                list.RemoveRange(max, list.Count - max);
            }
        }

        private void NotifyPush(ChatMsgInfo info)
        {
            if (AllPushCallback != null)
            {
                AllPushCallback(info);
            }
            if (WorldPushCallback != null)
            {
                WorldPushCallback(info);
            }
        }

        /// <summary>
        /// Tells the server that a message is abusive.
        /// </summary>
        public void SendChatTousu(string chatId, LogicDelegate callBack, object customData)
        {
            CSChatTousu msg = new CSChatTousu();
            msg.chatId = chatId;
            SendWithCallback(OpDefineEnum.CSChatTousu, msg, OpDefineEnum.SCChatTousu, callBack, customData, delegate(object reply)
            {
                SCChatTousu tousu = reply as SCChatTousu;
                return tousu != null && tousu.succeed ? tousu : null;
            });
        }
        #endregion

        #region Private chat
        /// <summary>
        /// Makes the player the partner of the private channel; a new partner empties that channel
        /// until its messages are asked for again.
        /// </summary>
        public void ChangePrivateObj(long playerId, string name)
        {
            GetOrAddPrivateObj(playerId, name);
            if (playerId != LastChatPlayerId)
            {
                ClearChatListByChannel((int)DictChatEnum.Person);
                m_gotChannels.Remove((int)DictChatEnum.Person);
            }
            LastChatPlayerId = playerId;
            LastChatPlayerName = name;
        }

        public ChatPrivateObj GetChatPrivateObj(long playerId)
        {
            ChatPrivateObj obj;
            m_privateObjs.TryGetValue(playerId, out obj);
            return obj;
        }

        /// <summary>
        /// The player's private messages have been seen.
        /// </summary>
        public void ReadPrivateMsgTipRed(long playerId)
        {
            ChatPrivateObj obj = GetChatPrivateObj(playerId);
            if (obj != null)
            {
                obj.isHasNewMsg = false;
            }
            UpdatePrivateTipRed();
        }

        private ChatPrivateObj GetOrAddPrivateObj(long playerId, string name)
        {
            ChatPrivateObj obj = GetChatPrivateObj(playerId);
            if (obj == null)
            {
                obj = new ChatPrivateObj();
                obj.uid = playerId;
                m_privateObjs.Add(playerId, obj);
            }
            obj.name = name;
            return obj;
        }

        /// <summary>
        /// The private dot shows while any partner has unseen messages; the extra dot while one
        /// other than the current partner has.
        /// </summary>
        private void UpdatePrivateTipRed()
        {
            bool anyNew = false;
            bool otherNew = false;
            foreach (ChatPrivateObj obj in m_privateObjs.Values)
            {
                if (obj.isHasNewMsg)
                {
                    anyNew = true;
                    otherNew |= obj.uid != LastChatPlayerId;
                }
            }
            TipRedManager.Instance.SetPrivateChatState(anyNew ? TipRedState.Show : TipRedState.Hide);
            TipRedManager.Instance.SetPrivateExtraChatState(otherNew ? TipRedState.Show : TipRedState.Hide);
        }
        #endregion

        #region Hongbao
        /// <summary>
        /// One bound of the envelope limits sent with the last envelope list, indexed by
        /// LimitConfig.Type; 0 before the list came.
        /// </summary>
        public int GetHongbaoLimitValue(int type)
        {
            return type >= 0 && type < m_hongbaoLimits.Count ? m_hongbaoLimits[type] : 0;
        }

        public void AddHongbaoCreateCallback(Void_Void callBack)
        {
            m_hongbaoCreateCallback -= callBack;
            m_hongbaoCreateCallback += callBack;
        }

        public void RemoveHongbaoCreateCallback(Void_Void callBack)
        {
            m_hongbaoCreateCallback -= callBack;
        }

        public void SendCreateHongbao(int channel, int num, int cost, string content, int type)
        {
            CSSendHongbao msg = new CSSendHongbao();
            msg.channel = channel;
            msg.hongbaoNum = num;
            msg.hongbaoCost = cost;
            msg.content = content;
            msg.type = type;
            MainSocketController.Instance.Send((int)OpDefineEnum.CSSendHongbao, msg, -1, null, false, false);
        }

        public void OnCreateHongbaoRecv(SCSendHongbao recInfo)
        {
            if (m_hongbaoCreateCallback != null)
            {
                m_hongbaoCreateCallback();
            }
        }

        /// <summary>
        /// The envelopes of a channel (a List of ClientHongbaoInfo); the player's totals, send
        /// times, limits and scales come with them.
        /// </summary>
        public void SendGetHongbaoList(int channel, LogicDelegate callBack, object customData)
        {
            CSGetHongbaoList msg = new CSGetHongbaoList();
            msg.channel = channel;
            SendWithCallback(OpDefineEnum.CSGetHongbaoList, msg, OpDefineEnum.SCGetHongbaoList, callBack, customData, delegate(object reply)
            {
                SCGetHongbaoList data = reply as SCGetHongbaoList;
                if (data == null)
                {
                    return null;
                }
                MySendHongbaoNum = data.mySendNum;
                MySendHongbaoCoinNum = data.mySendCoinNum;
                MySendHongbaoRubyNum = data.mySendRubyNum;
                MyGrabHongbaoNum = data.myGrabNum;
                MyGrabHongbaoCoinNum = data.myGrabCoinNum;
                MyGrabHongbaoRubyNum = data.myGrabRubyNum;
                MyLeftCoinSendTimes = data.myLeftSendTimes;
                MyLeftRubySendTimes = data.myLeftSendRubyTimes;
                CoinHongbaoScale = data.coinHongbaoScale;
                RubyHongbaoScale = data.rubyHongbaoScale;
                m_hongbaoLimits = new List<int>(data.hongbaoLimits);
                List<ClientHongbaoInfo> list = new List<ClientHongbaoInfo>();
                foreach (HongbaoInfo hongbao in data.hongbaoList)
                {
                    ClientHongbaoInfo info = new ClientHongbaoInfo();
                    info.Init(hongbao);
                    list.Add(info);
                }
                return list;
            });
        }

        /// <summary>
        /// Opens an envelope; the callback gets the List of Reward taken.
        /// </summary>
        public void SendGrabHongbao(long hongbaoId, LogicDelegate callBack, object customData)
        {
            CSGrabHongbao msg = new CSGrabHongbao();
            msg.hongbaoId = hongbaoId;
            SendWithCallback(OpDefineEnum.CSGrabHongbao, msg, OpDefineEnum.SCGrabHongbao, callBack, customData, delegate(object reply)
            {
                SCGrabHongbao data = reply as SCGrabHongbao;
                if (data == null)
                {
                    return null;
                }
                List<Reward> rewards = new List<Reward>();
                if (data.reward != null)
                {
                    rewards.Add(new Reward(data.reward.classId, data.reward.objId, data.reward.number));
                }
                return rewards;
            });
        }

        /// <summary>
        /// One envelope with its grab records (a ClientHongbaoInfo).
        /// </summary>
        public void SendGetHongbaoInfo(long hongbaoId, LogicDelegate callBack, object customData)
        {
            CSGetHongbaoInfo msg = new CSGetHongbaoInfo();
            msg.hongbaoId = hongbaoId;
            SendWithCallback(OpDefineEnum.CSGetHongbaoInfo, msg, OpDefineEnum.SCGetHongbaoInfo, callBack, customData, delegate(object reply)
            {
                SCGetHongbaoInfo data = reply as SCGetHongbaoInfo;
                if (data == null || data.hongbaoInfo == null)
                {
                    return null;
                }
                ClientHongbaoInfo info = new ClientHongbaoInfo();
                info.Init(data.hongbaoInfo);
                return info;
            });
        }
        #endregion

        /// <summary>
        /// Sends a request whose reply is turned by parse into the callback's data; no reply in
        /// time, or a reply that parse refuses (null), reports a failure.
        /// </summary>
        private void SendWithCallback(OpDefineEnum sendId, object msg, OpDefineEnum replyId, LogicDelegate callBack, object customData, Func<object, object> parse)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            Ipacket.PacketHandler handler = delegate(object ipacket, bool success)
            {
                object data = success ? parse(ipacket) : null;
                if (data == null)
                {
                    LogicCommon.HandleNetError(netCustom);
                }
                else if (callBack != null)
                {
                    callBack(0, data, customData);
                }
                return 1;
            };
            MainSocketController.Instance.Send((int)sendId, msg, (int)replyId, handler, true, false);
        }
    }
}
