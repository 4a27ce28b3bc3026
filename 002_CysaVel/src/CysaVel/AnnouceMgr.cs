/*
 * Plays server announcements one at a time through the battle announcement UI. OnReceiveMessage
 * replaces all pending text with the new batch, grouped into one queue per message type.
 * CheckShowAnnouce picks one of those queues at random, limited to the types that the current
 * channel lists, shows the front message, and registers OneMsgShowEnd as the UI callback.
 * OneMsgShowEnd dequeues the message that just ended and calls CheckShowAnnouce again, so playback
 * continues until no allowed type has messages left. m_showing, m_isResetMsg and m_tipIndex carry
 * state between these calls.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CysaVel;
using CysaVel.UI;
using Battle;
using CysaVel.PB;

namespace CysaVel
{
    public class AnnouceMgr
    {
        private const int m_SystemIndex = 0;
        /// <summary>
        /// Created lazily by Inst. Release clears it, so the next call to Inst builds a new
        /// instance with empty queues and an empty channel list.
        /// </summary>
        private static AnnouceMgr s_instance;
        public static AnnouceMgr Inst
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new AnnouceMgr();
                }

                return s_instance;
            }
        }
        public static void Release()
        {
            if (s_instance != null)
                s_instance.Destory();
            s_instance = null;
        }
        void Destory()
        {

        }

        /// <summary>
        /// Key in m_tipDict of the queue whose front message is on screen. OneMsgShowEnd dequeues
        /// from this queue.
        /// </summary>
        private int m_tipIndex;
        /// <summary>
        /// Message type mapped to that type's pending texts, in arrival order. Any queue that
        /// becomes empty is removed, so every key present has at least one message.
        /// </summary>
        private Dictionary<int, Queue<string>> m_tipDict = new Dictionary<int, Queue<string>>();

        public bool m_showing = false;
        /// <summary>
        /// Set when a new batch arrives while a message is on screen. The message on screen came
        /// from the cleared data, so OneMsgShowEnd must not dequeue the front of the new queues for
        /// it.
        /// </summary>
        public bool m_isResetMsg = false;

        private DictTipChannelTypeEnum m_showType = DictTipChannelTypeEnum.Main;
        /// <summary>
        /// Message types the current channel may show, without duplicates. It is filled by
        /// SetShowType from the first config entry whose channel matches.
        /// </summary>
        private List<int> m_showList = new List<int>();

        /// <summary>
        /// Drops every pending message before loading the batch. Messages arrive in list order, so
        /// each type's queue keeps the server order.
        /// </summary>
        public void OnReceiveMessage(SCWorldAnnunciate msg)
        {
            m_tipDict.Clear();
            if (m_showing)
            {
                m_isResetMsg = true;
            }

            Annunciate oneMsgInfo = null;
            for (int i = 0; i != msg.annunciateList.Count; ++i)
            {
                oneMsgInfo = msg.annunciateList[i];
                if (m_tipDict.ContainsKey(oneMsgInfo.type))
                {
                    m_tipDict[oneMsgInfo.type].Enqueue(oneMsgInfo.content);
                }
                else
                {
                    m_tipDict.Add(oneMsgInfo.type, new Queue<string>());
                    m_tipDict[oneMsgInfo.type].Enqueue(oneMsgInfo.content);
                }
            }

            CheckShowAnnouce();
        }

        public void CheckShowAnnouce()
        {
            string showMsg = GetShowContent();
            // No message is available, either because no allowed type has a queue or because a
            // message is already showing, since GetShowContent returns empty in both cases.
            if (string.Empty == showMsg)
            {
                return;
            }

            if (m_showing)
            {
                return;
            }

            BattleUIAnnouce uiAnnouce = BattleUIMgr.Instance.GetBattleUI(BattleUIType.Annouce) as BattleUIAnnouce;
            uiAnnouce.SetMsg(showMsg);
            uiAnnouce.SetSpeed(GetShowSpeed());
            uiAnnouce.Show();
            // The callback is attached after Show. It only fires when the UI finishes, and its
            // handler drives the next message.
            uiAnnouce.m_callBack = OneMsgShowEnd;
            m_showing = true;
        }

        /// <summary>
        /// If the batch was replaced during playback, only the flag is cleared and no message is
        /// dequeued. Otherwise the shown message is removed, and its type is dropped once the queue
        /// is empty. For example, with queue 3 holding ["a","b"], showing "a" and then ending
        /// leaves ["b"]. Ending on "b" removes key 3.
        /// </summary>
        public void OneMsgShowEnd(BattleUIBase uibase)
        {
            m_showing = false;
            if (m_isResetMsg)
            {
                m_isResetMsg = false;
            }
            else if (m_tipDict.ContainsKey(m_tipIndex) && m_tipDict[m_tipIndex].Count > 0)
            {
                m_tipDict[m_tipIndex].Dequeue();
                if (m_tipDict[m_tipIndex].Count == 0)
                {
                    m_tipDict.Remove(m_tipIndex);
                }
            }

            CheckShowAnnouce();
        }

        public void SetShowType(DictTipChannelTypeEnum type)
        {
            m_showType = type;

            m_showList.Clear();
            // Only the first config entry for the channel is used, because of the break. Listed
            // types are added once each, so a list such as [1,2,1] gives [1,2].
            foreach (KeyValuePair<int, DictTipShowType.Model> kv in DictDataManager.Instance.dictTipShowType.Dict)
            {
                if ((int)m_showType == kv.Value.channel && null != kv.Value.showList)
                {
                    for (int i = 0; i != kv.Value.showList.Count; ++i)
                    {
                        if (!m_showList.Contains(kv.Value.showList[i]))
                        {
                            m_showList.Add(kv.Value.showList[i]);
                        }
                    }
                    break;
                }
            }
            CheckShowAnnouce();
        }

        private string GetShowContent()
        {
            string content = string.Empty;
            // With no channel chosen yet, the Main channel is loaded first. SetShowType also calls
            // CheckShowAnnouce before this method continues.
            if (m_showList.Count == 0)
            {
                SetShowType(DictTipChannelTypeEnum.Main);
            }

            List<int> showIndex = new List<int>();
            // Keeps the order of m_showList and adds only types that have pending messages. For
            // example, with showList [2,5,1] and queues for 1 and 2, showIndex is [2,1].
            for (int i = 0; i != m_showList.Count; ++i)
            {
                foreach (int showType in m_tipDict.Keys)
                {
                    if (m_showList[i] == showType)
                    {
                        showIndex.Add(showType);
                        break;
                    }
                }
            }

            // While one is showing, m_tipIndex stays on its queue for OneMsgShowEnd to dequeue.
            if (0 != showIndex.Count && !m_showing)
            {
                m_tipIndex = 0;
                while (!m_tipDict.ContainsKey(m_tipIndex))
                {
                    // Every entry in showIndex is a key of m_tipDict, so a single random draw ends
                    // the loop. Types with queues are equally likely, whatever their message
                    // counts.
                    m_tipIndex = showIndex[Random.Range(0, showIndex.Count)];
                }
                // Peek leaves the message in the queue. It is removed only when its display ends.
                content = m_tipDict[m_tipIndex].Peek();
            }
            return content;
        }

        private float GetShowSpeed()
        {
            // Used when no config entry matches the current channel. Otherwise the speed comes
            // from the first matching entry.
            float speed = 80;
            foreach (KeyValuePair<int, DictTipShowType.Model> kv in DictDataManager.Instance.dictTipShowType.Dict)
            {
                if (kv.Value.channel == (int)m_showType)
                {
                    speed = (float)kv.Value.speed;
                    break;
                }
            }
            return speed;
        }
    }
}
