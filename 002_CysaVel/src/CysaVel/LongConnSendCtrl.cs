/*
 * Suppresses repeated requests: a request described by a SendCtrlItem is let through only if no
 * equal item (same type and same parameter list) is already held. Each accepted item stays in the
 * list until its 15-second timer fires or a matching task state update arrives through
 * RemoveSendCtrlByTask. After that, an equal request may be sent again. Release cancels the
 * pending timers and drops the instance, so the next Inst access starts with an empty list.
 */
using System;
using System.Collections.Generic;

namespace CysaVel
{
    public class LongConnSendCtrl
    {
        public static LongConnSendCtrl Inst
        {
            get
            {
                if(s_instance == null)
                {
                    s_instance = new LongConnSendCtrl();
                }
                return s_instance;
            }
        }

        public static void Release()
        {
            if(s_instance != null)
            {
                s_instance.Uninit();
            }
            s_instance = null;
        }

        private void Uninit()
        {
            foreach(SendCtrlItem item in m_items)
            {
                if(item.timreId > 0)
                {
                    TimerFactory.GetInstance().Remove(item.timreId);
                    item.timreId = -1;
                }
            }
            m_items.Clear();
        }

        // return if this send should send;
        public bool AddSendCtrl(SendCtrlItem item)
        {
            // Returns false when an equal item is already held, without starting a timer or adding
            // the new item.
            foreach(SendCtrlItem isItem in m_items)
            {
                if(IsSame(isItem, item))
                {
                    return false;
                }
            }

            // A 15000 ms window: if nothing clears the item first, the callback marks the timer
            // gone and removes the item, so the same request is allowed again.
            item.timreId = TimerFactory.GetInstance().CreateAndStart(15000, a => {
                item.timreId = -1;
                m_items.Remove(item);
                if(UnityEngine.Debug.logger.logEnabled)
                {
                    LogFact.Inst().LogMsg("Remote Ctrl --- Time Over ");
                }
               
            }, false);
            m_items.Add(item);
            if (UnityEngine.Debug.logger.logEnabled)
            {
                LogFact.Inst().LogMsg("Add Ctrl ");
            }
            return true;
        }

        public void RemoveSendCtrlByTask(int taskId, int stateId)
        {
            foreach(SendCtrlItem item in m_items)
            {
                switch(item.type)
                {
                    case LongConnSendCtrlEnum.AcceptTask:
                        {
                            // Each case matches only the first parameter against the task id, and
                            // the state that clears it differs by type: 1 for AcceptTask, 3 for
                            // DeliverTask, and 2 or 3 for CompTarget.
                            if(item.param[0] == taskId && stateId == 1) // task accepted
                            {
                                // Returning straight after the removal stops the foreach before it
                                // would step over a list it has just changed, so at most one item
                                // is cleared per call.
                                RemoteSendCtrl(item);
                                return;
                            }
                        }
                        break;
                    case LongConnSendCtrlEnum.DeliverTask:
                        {
                            if (item.param[0] == taskId && stateId == 3)
                            {
                                RemoteSendCtrl(item);
                                return;
                            }
                        }
                        break;
                    case LongConnSendCtrlEnum.CompTarget:
                        {
                            if (item.param[0] == taskId)
                            {
                                if(stateId == 2 || stateId == 3)
                                {
                                    RemoteSendCtrl(item);
                                    return;
                                }
                            }
                        }
                        break;
                }
            }
        }

        private void RemoteSendCtrl(SendCtrlItem item)
        {
            // The pending timer is cancelled first so its callback cannot run later for an item
            // that is no longer held.
            if(item.timreId > 0)
            {
                TimerFactory.GetInstance().Remove(item.timreId);
                item.timreId = -1;
            }
            m_items.Remove(item);
            if (UnityEngine.Debug.logger.logEnabled)
            {
                LogFact.Inst().LogMsg("Remote Ctrl");
            }
        }

        /// <summary>
        /// Order matters: [1,2] and [2,1] are different items, and so are lists of different
        /// lengths.
        /// </summary>
        private bool IsSame(SendCtrlItem item1, SendCtrlItem item2)
        {
            if(item1.type != item2.type)
            {
                return false;
            }

            if(item1.param.Count != item2.param.Count)
            {
                return false;
            }

            for (int i=0;i< item1.param.Count; i++)
            {
                if(item1.param[i] != item2.param[i])
                {
                    return false;
                }
            }

            return true;
        }

        static private LongConnSendCtrl s_instance;
        private List<SendCtrlItem> m_items = new List<SendCtrlItem>();
    }

    public class SendCtrlItem
    {
        public LongConnSendCtrlEnum type;
        public List<int> param = new List<int>();
        /// <summary>
        /// Stays -1 until AddSendCtrl stores the timer id, and is reset to -1 when the timer fires
        /// or is removed.
        /// </summary>
        public int timreId = -1;
    }
}
