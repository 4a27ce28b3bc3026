/*
 * Tracks the circulation ("ring") task and guides the player to it, through one instance that is
 * created lazily. Init subscribes OnTaskFresh to the task fresh and task update events, and
 * Release unsubscribes them. SendGetRingTaskInfo asks the server for task info, and
 * RecvRingTaskInfo stores the reply and fires the registered callbacks. OnGuideRingTask shows a
 * message when no uses remain, guides an existing task, or sends an accept request and sets a
 * waiting flag so that OnTaskFresh guides once the task appears. The reward helpers filter
 * dictionary tables by the player's level.
 */
using System;
using System.Collections.Generic;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;

namespace CysaVel
{
    public class RingTaskManager
    {
        static RingTaskManager m_instance;
        public static RingTaskManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new RingTaskManager();
                    m_instance.Init();
                }
                return m_instance;
            }
        }

        public static void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destory();
            }
            m_instance = null;
        }

        /// <summary>
        /// Stays null until RecvRingTaskInfo or the setter fills it. OnGuideRingTask reads
        /// leftUseCount from it without a null check.
        /// </summary>
        private PlayMethodCirculationTaskSimpleInfo m_ringTaskInfo;
        /// <summary>
        /// Set from outside; OnComebackFromBattleView reads it and clears it after guiding.
        /// </summary>
        private bool m_justLeaveFubenView;

        private Void_Void m_getInfoCallback;
        private bool m_isGotoNpcing;

        /// <summary>
        /// True between sending an accept request and the first refresh that finds a circulation
        /// task.
        /// </summary>
        private bool m_isWaitingForTaskInfo;

        private DictTaskBase.Model m_curTaskData;

        private void Init()
        {
            SceneEventManager.Register(SceneEvent.Type.SEvt_TaskFresh, OnTaskFresh);
            SceneEventManager.Register(SceneEvent.Type.SEvt_TaskUpdate, OnTaskFresh);
        }

        private void Destory()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_TaskFresh, OnTaskFresh);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_TaskUpdate, OnTaskFresh);
        }

        public PlayMethodCirculationTaskSimpleInfo RingTaskInfo
        {
            set
            {
                m_ringTaskInfo = value;
            }
            get
            {
                return m_ringTaskInfo;
            }
        }

        public bool JustLeaveFubenView
        {
            get
            {
                return m_justLeaveFubenView;
            }
            set
            {
                m_justLeaveFubenView = value;
            }
        }

        public void RegisterGetInfoCallback(Void_Void callBack)
        {
            // Callbacks are chained onto a multicast delegate: adding one twice makes it run
            // twice, and each removal takes away one copy.
            m_getInfoCallback += callBack;
        }

        public void UnRegisterGetInfoCallback(Void_Void callBack)
        {
            m_getInfoCallback -= callBack;
        }

        public List<Reward> GetOnceTaskRewardList()
        {
            var level = UserManager.Instance.CurPlayerLevel;
            var taskBaseId = 0;
            var rewards = new List<Reward>();
            // Only rows whose taskId matches the first row enumerated are used. The level range
            // excludes minLevel and includes maxLevel: with min 10 and max 20, level 10 gets
            // nothing and level 20 qualifies.
            foreach (var item in DictDataManager.Instance.dictTaskCirculationBaseReward.Dict)
            {
                if (taskBaseId == 0) taskBaseId = item.Value.taskId;
                if (taskBaseId == item.Value.taskId && level <= item.Value.maxLevel && level > item.Value.minLevel)
                {
                    var reward = new Reward(item.Value.classId, item.Value.objId, item.Value.valNum);
                    rewards.Add(reward);
                }
            }
            return rewards;
        }

        public List<Reward> GetSectionRewardList(int index)
        {
            var level = UserManager.Instance.CurPlayerLevel;
            var rewards = new List<Reward>();
            foreach (var item in DictDataManager.Instance.dictTaskCirculationSectionReward.Dict)
            {
                // Rows are matched on id equal to index, and here both level bounds are inclusive.
                if (index == item.Value.id && level <= item.Value.maxLevel && level >= item.Value.minLevel)
                {
                    var reward = new Reward(item.Value.classId, item.Value.objId, item.Value.valNum);
                    rewards.Add(reward);
                }
            }
            return rewards;
        }

        public int GetSectionRewardNeedTimes(int index)
        {
            var times = 0;
            // Returns 0 when the table has no row for index.
            var model = DictDataManager.Instance.dictTaskCirculationSectionReward.GetModel(index);
            if (model != null)
            {
                times = model.sectionTimes;
            }
            return times;
        }

        public TaskInfo GetCurTaskInfo()
        {
            // Returns the first task of type CIRCULATION in the task map, or null if there is
            // none.
            foreach (var item in TaskManager.Instance().Tasks())
            {
                if (item.Value.type == TaskInfo.TaskType.CIRCULATION)
                {
                    return item.Value;
                }
            }
            return null;
        }

        public void OnGuideRingTask()
        {
            if (RingTaskInfo.leftUseCount <= 0)
            {
                BoxManager.intance.CreatPopMsgBox(
                    LanguageManager.Instance.GetText("ringTask", "ringtaskUseOff"));
            }
            else
            {
                var info = GetCurTaskInfo();
                if (info == null)
                {
                    // The flag is set before the accept request is sent, so the refresh event that
                    // the reply triggers finds it set.
                    m_isWaitingForTaskInfo = true;
                    AcceptRingTask();
                }
                else
                {
                    UIPageManager.Instance.ClosePagesRetainBottom();
                    m_isWaitingForTaskInfo = false;
                    TaskManager.Instance().GuideTask(info.taskId);
                }
            }
        }

        private void OnTaskFresh(SceneEvent evt)
        {
            // Events are ignored unless an accept request is pending. The flag is cleared once the
            // task is found, so later refreshes do not guide again.
            if (m_isWaitingForTaskInfo)
            {
                var info = GetCurTaskInfo();
                if (info != null)
                {
                    UIPageManager.Instance.ClosePagesRetainBottom();
                    m_isWaitingForTaskInfo = false;
                    TaskManager.Instance().GuideTask(info.taskId);
                }
            }
        }

        public void OnComebackFromBattleView()
        {
            // Only the leader of a team acts here; solo players and other team members return at
            // once.
            if (!TeamManager.Instance.IsInTeam || !TeamManager.Instance.IsMyselfLeader()) return;
            TaskInfo info = GetCurTaskInfo();
            // Guides only once after leaving the instance view, because the flag is cleared here.
            if (info != null && m_justLeaveFubenView)
            {
                m_justLeaveFubenView = false;
                m_isWaitingForTaskInfo = false;
                TaskManager.Instance().GuideTask(info.taskId);
            }
        }

        //请求环任务数据
        public void SendGetRingTaskInfo()
        {
            var pack = new CSCirculationTaskInfo();
            MainSocketController.Instance.Send(OpDefine.CSCirculationTaskInfo, pack);
        }

        //收到环任务数据
        public void RecvRingTaskInfo(SCCirculationTaskInfo msg)
        {
            // The stored info is replaced as a whole, and then every registered callback runs with
            // no arguments.
            m_ringTaskInfo = new PlayMethodCirculationTaskSimpleInfo(msg.circulationTaskInfo);
            if (m_getInfoCallback != null) m_getInfoCallback();
        }

        //玩家组队开始环任务
        public void StartRingTask()
        {
            foreach (var teamer in TeamManager.Instance.TeamMemberList)
            {
                // The check stops at the first online member with MaxHp of 0 or less and shows
                // their name; offline members are not checked.
                if (teamer.MaxHp <= 0 && teamer.IsOnline)
                {
                    var str = string.Format(LanguageManager.Instance.GetText("team", "memberNotSameLineTip"), teamer.PlayerName);
                    BoxManager.intance.CreatPopMsgBox(str);
                    return;
                }
            }
            var pack = new CSStartCirculationTeamCopy();
            MainSocketController.Instance.Send(OpDefine.CSStartCirculationTeamCopy, pack);
        }

        //接受环任务
        public void AcceptRingTask()
        {
            var pack = new CSAcceptCirculationTask();
            MainSocketController.Instance.Send(OpDefine.CSAcceptCirculationTask, pack);
        }

    }
}
