/*
 * Holds chat lines for display and the smaller data types that travel with them. ChatMsgInfo is
 * filled by one of four InitData overloads: from a server ChatInfo packet, from text or voice the
 * current user composed, or as a prompt line. Integer flags from the packet become bools by
 * comparing with 1. ClientHongbaoInfo copies a packet and turns its records into
 * ClientHongbaoRecord objects sorted by time. ChatVoiceInfo copies a voice id and length.
 */
using System.Collections.Generic;
using CysaVel.UI;

namespace CysaVel
{
    /// <summary>
    /// Fields are written only by the InitData overloads, and GsName is the only settable property.
    /// Each overload writes just the fields it names, so on a reused object the other fields keep
    /// their earlier values, and on a fresh object they keep their defaults.
    /// </summary>
    public class ChatMsgInfo
    {
        private PreviewPlayerSimple m_userInfo;
        private string m_chatContent;
        private long m_chatTime;
        private int m_chatChannel;
        private int m_isPrompt;
        private string m_chatId;
        private bool m_isHongbao;
        private bool m_isGainShow;
        /// <summary>
        /// Created once and never replaced, so GainList always hands out this same list. InitData
        /// clears and refills it only when the packet's isGainShow is 1.
        /// </summary>
        private List<Reward> m_gainList = new List<Reward>();
        private bool m_isQiecuo;
        private bool m_isVoice;
        private ChatVoiceInfo m_chatVoiceInfo;

        public string GsName 
        {
            get;
            set;
        }

        public PreviewPlayerSimple ChatUser
        {
            get { return m_userInfo; }
        }

        public string ChatContent
        {
            get { return m_chatContent; }
        }

        public long ChatTime
        {
            get { return m_chatTime; }
        }

        public int ChatChannel
        {
            get { return m_chatChannel; }
        }

        public int IsPrompt
        {
            get { return m_isPrompt; }
        }

        private ClientSceneTeamInfo m_teamInfo;

        public ClientSceneTeamInfo TeamInfo
        {
            get { return m_teamInfo; }
        }

        public string ChatId
        {
            get { return m_chatId; }
        }

        public bool IsHongbao
        {
            get { return m_isHongbao; }
        }

        public bool IsGainShow
        {
            get { return m_isGainShow; }
        }

        public List<Reward> GainList
        {
            get { return m_gainList; }
        }

        public bool IsVoice
        {
            get { return m_isVoice; }
        }

        public ChatVoiceInfo VoiceInfo
        {
            get { return m_chatVoiceInfo; }
        }

        private UnionManager.ClientSceneFactionRecruitInfo m_info;
        public UnionManager.ClientSceneFactionRecruitInfo RecruitInfo
        {
            get { return m_info; }
        }

        public bool IsQiecuo
        {
            get { return m_isQiecuo; }
        }




        /// <summary>
        /// Fills the message from a server packet. Nested objects are built only for sub-messages
        /// that are present.
        /// </summary>
        public void InitData(CysaVel.PB.ChatInfo chatInfo)
        {
            m_chatContent = chatInfo.sendContent;
            m_chatTime = chatInfo.sendTime;
            m_chatChannel = chatInfo.sendChannel;
            m_isPrompt = chatInfo.isPrompt;
            m_chatId = chatInfo.chatId;
            // Only the value 1 counts as true, so 0, 2 or any other number gives false.
            m_isHongbao = chatInfo.isHongbao == 1;
            m_isGainShow = chatInfo.isGainShow == 1;
            // isVoice is already a bool in the packet and is copied as is.
            m_isVoice = chatInfo.isVoice;
            m_isQiecuo = chatInfo.isQiecuo == 1;
            this.GsName = chatInfo.GSName;

            // With no team, sender, recruit or voice sub-message, the matching field is not
            // touched: it stays null on a fresh object or keeps an earlier value.
            if (chatInfo.teamInfo != null)
            {
                m_teamInfo = new ClientSceneTeamInfo();
                m_teamInfo.Init(chatInfo.teamInfo);
            }

            if (chatInfo.senderInfo != null)
            {
                m_userInfo = new PreviewPlayerSimple();
                m_userInfo.InitData(chatInfo.senderInfo);
            }

            if (chatInfo.factionRecruitInfo != null)
            {
                m_info = new UnionManager.ClientSceneFactionRecruitInfo();
                m_info.InitData(chatInfo.factionRecruitInfo);
            }

            if (chatInfo.chatVoiceInfo != null)
            {
                m_chatVoiceInfo = new ChatVoiceInfo();
                m_chatVoiceInfo.InitData(chatInfo.chatVoiceInfo);
            }

            // The gain list is rebuilt only when this flag is 1. Otherwise it keeps whatever it
            // held before.
            if (chatInfo.isGainShow == 1)
            {
                m_gainList.Clear();
                foreach (CysaVel.PB.SelectedItem item in chatInfo.itemList)
                {
                    // Each SelectedItem maps to one Reward built from its classId, objId and
                    // number, in packet order.
                    Reward gain = new Reward(item.classId, item.objId, item.number);
                    m_gainList.Add(gain);
                }
            }
        }

        /// <summary>
        /// Builds a text message sent by the current user. The sender and GsName come from
        /// UserManager, and m_isVoice is not set here.
        /// </summary>
        public void InitData(string content, int channel, long time)
        {
            m_chatContent = content;
            m_chatTime = time;
            m_chatChannel = channel;
            this.GsName = UserManager.Instance.GsName;
            m_userInfo = new PreviewPlayerSimple();
            m_userInfo.InitDataOfCurUser();
        }

        /// <summary>
        /// Same as the text overload, but it also marks the message as voice and keeps the given
        /// ChatVoiceInfo object itself.
        /// </summary>
        public void InitData(string content, int channel, long time, ChatVoiceInfo info)
        {
            m_chatContent = content;
            m_chatTime = time;
            m_chatChannel = channel;
            m_isVoice = true;
            m_chatVoiceInfo = info;
            this.GsName = UserManager.Instance.GsName;
            m_userInfo = new PreviewPlayerSimple();
            m_userInfo.InitDataOfCurUser();
        }

        /// <summary>
        /// Builds a prompt line: the channel is fixed to 1 and m_isPrompt to 1. No sender is
        /// created, so on a fresh object ChatUser stays null and GsName stays unset.
        /// </summary>
        public void InitData(string content, long time)
        {
            m_chatContent = content;
            m_chatTime = time;
            m_chatChannel = 1;
            m_isPrompt = 1;
        }

        /// <summary>
        /// Joins every reward as "name*count ; " and passes the joined text as the format argument
        /// to the localized "Chat"/"expAndCoinGain" template. For example, rewards A×3 and B×1 give
        /// "A*3 ; B*1 ; ", and an empty list passes an empty string.
        /// </summary>
        public string GetGainContent()
        {
            string content = string.Empty;
            foreach (Reward gain in m_gainList)
            {
                content += UICommon.GetItemName(gain) + "*" + gain.Num.ToString() + " ; ";
            }
            return string.Format(LanguageManager.Instance.GetText("Chat", "expAndCoinGain"), content);
        }

    }
    /// <summary>
    /// Plain record for one private-chat partner. isHasNewMsg starts false.
    /// </summary>
    public class ChatPrivateObj
    {
        public long uid;
        public string name;
        public bool isHasNewMsg = false;
    }
    /// <summary>
    /// Public fields mirror a HongbaoInfo packet. Init overwrites all of them.
    /// </summary>
    public class ClientHongbaoInfo
    {
        public long m_id;
        public int m_channel;
        public int m_leftGrab;
        public int m_totalGrab;
        public int m_totalCoin;
        public int m_type;
        public long m_time;
        public long m_playerId;
        public string m_playerName;
        public string m_content;
        public List<ClientHongbaoRecord> m_recordList;

        public void Init(CysaVel.PB.HongbaoInfo data)
        {
            m_id = data.hongbaoId;
            m_channel = data.sendChannel;
            m_leftGrab = data.leftCount;
            m_totalGrab = data.totalCount;
            m_totalCoin = data.totalCoin;
            m_time = data.sendTime;
            m_playerId = data.senderId;
            m_playerName = data.senderName;
            m_content = data.sendContent;
            m_type = data.type;
            // A new list is made on each Init, so records from an earlier call are dropped.
            m_recordList = new List<ClientHongbaoRecord>();
            for (int i = 0; i < data.recordList.Count; i++)
            {
                ClientHongbaoRecord hongbaoRecord = new ClientHongbaoRecord();
                // Every record is tagged with the parent's m_type, which Init set just above.
                hongbaoRecord.Init(data.recordList[i], m_type);
                m_recordList.Add(hongbaoRecord);
            }
            // Sorts by m_time, earliest first. List.Sort is not stable, so records with equal
            // times may change order.
            m_recordList.Sort((ClientHongbaoRecord a, ClientHongbaoRecord b) =>
            {
                if (a.m_time < b.m_time)
                    return -1;
                else if (a.m_time == b.m_time)
                    return 0;
                else
                    return 1;
            });
        }
    }

    /// <summary>
    /// One entry of a ClientHongbaoInfo. m_hongbaoType comes from the parent, not from the record
    /// packet.
    /// </summary>
    public class ClientHongbaoRecord
    {
        public string m_playerName;
        public int m_rewardNum;
        public long m_time;
        public CysaVel.PB.HongbaoRecord.LukyType m_luckType;
        public int m_hongbaoType;

        public void Init(CysaVel.PB.HongbaoRecord data, int type)
        {
            m_playerName = data.playerName;
            m_rewardNum = data.goodsNum;
            m_time = data.time;
            m_luckType = data.luckType;
            m_hongbaoType = type;
        }
    }

    /// <summary>
    /// Copies the voice file id and length from the packet counterpart.
    /// </summary>
    public class ChatVoiceInfo
    {
        public string m_chatVoiceFileId;
        public int m_voiceLength;

        public void InitData(CysaVel.PB.ChatVoiceInfo info)
        {
            m_chatVoiceFileId = info.chatVoiceId;
            m_voiceLength = info.chatVoiceLength;
        }
    }
}
