/*
 * Shows a task's go-do button while the main hero, in an MMO scene, is within 3 units of the
 * target point of a task in DOING state whose first target has type 4 or 34. TaskUpdate,
 * registered as a task-refresh callback, keeps m_poses in step with those tasks. AddPos subscribes
 * the hero position listener when the first entry is added, and RemovePos unsubscribes it when the
 * last is removed, in both cases only while the main hero is present. Hero appear, disappear and
 * swap events keep m_isMmoMainHeroOn and the listener in line with hero presence. Inst does not
 * call Init, so the handlers are registered only once Init is called separately.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CysaVel
{
    public class ShowBtnMgr
    {
        /// <summary>
        /// Target scene and point for one task, stored in m_poses under its taskId.
        /// </summary>
        public class TaskBtnPos
        {
            public int sceneId;
            public Vector3 pos;
            public int taskId;
        }
        private static ShowBtnMgr s_instance;
        public static ShowBtnMgr Inst
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new ShowBtnMgr();
                }
                return s_instance;
            }
        }
        public static void Release()
        {
            if (s_instance != null)
            {
                s_instance.Destroy();
            }
            s_instance = null;
        }

        /// <summary>
        /// Task id to button point, holding only tasks that were DOING at the last TaskUpdate.
        /// </summary>
        Dictionary<int, TaskBtnPos> m_poses = new Dictionary<int, TaskBtnPos>();

        /// <summary>
        /// Entry whose button is showing, or null. While it is set, only its distance is checked on
        /// each move.
        /// </summary>
        TaskBtnPos m_curShowItem = null;
        /// <summary>
        /// True while the MMO main hero is present. AddPos and RemovePos only change the listener
        /// while it is set.
        /// </summary>
        bool m_isMmoMainHeroOn = false;

        public TargetGoDoTool m_goDoTool = new TargetGoDoTool();

        public void Init()
        {
            SceneEventManager.Register(SceneEvent.Type.SEvt_CharactorApper, OnActorAppear);
            SceneEventManager.Register(SceneEvent.Type.SEvt_CharactorDisappear, OnActorDisappear);
            SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_ExchangeMainHero, OnExchangeMainHero);
            TaskManager.Instance().RegisterTaskFreshCB(TaskUpdate);
        }
        public void Destroy()
        {
            TaskManager.Instance().UnregisterTaskFreshCB(TaskUpdate);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_CharactorApper, OnActorAppear);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_CharactorDisappear, OnActorDisappear);
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_ExchangeMainHero, OnExchangeMainHero);
            m_poses.Clear();
        }
        public void OnActorAppear(SceneEvent evt)
        {
            if (SceneManager.Instance.battleType != DictBattleTypeEnum.MMO)
            {
                return;
            }
            SEvt_CharactorApper charAppear = evt as SEvt_CharactorApper;

            foreach (Int64 guid in charAppear.guid)
            {
                if (guid == SceneManager.Instance.m_battleView.MainHeroGUID)
                {
                    m_isMmoMainHeroOn = true;
                    // The listener is attached only when there are points to watch; otherwise
                    // AddPos attaches it later when the first point arrives.
                    if (m_poses.Count > 0)
                    {
                        PosListenerOn();
                    }
                }
            }
        }
        public void OnActorDisappear(SceneEvent evt)
        {
            if (SceneManager.Instance.battleType != DictBattleTypeEnum.MMO)
            {
                return;
            }
            SEvt_CharactorDisAppear charDisappear = evt as SEvt_CharactorDisAppear;

            foreach (Int64 guid in charDisappear.guid)
            {
                if (guid == SceneManager.Instance.m_battleView.MainHeroGUID)
                {
                    m_isMmoMainHeroOn = false;
                    // The listener is removed even if m_poses still has entries; the next appear
                    // or hero swap attaches it again.
                    PosListenerOff();
                }
            }
        }
        public void OnExchangeMainHero(SceneEvent evt)
        {
            if (SceneManager.Instance.battleType != DictBattleTypeEnum.MMO)
            {
                return;
            }
            SceneEvent_Battle_LogicToScene_ExchangeMainHero exchangeEvt = evt as SceneEvent_Battle_LogicToScene_ExchangeMainHero;
            // Listens again after a hero swap. The earlier main hero's disappear, sent before the
            // swap while it was still the main hero, has already taken the handler off it.
            m_isMmoMainHeroOn = true;
            if (m_poses.Count > 0)
            {
                PosListenerOn();
            }

        }
        /// <summary>
        /// First adds points for DOING tasks of target type 4 or 34 that are not yet tracked. Then
        /// it removes tracked tasks that are gone or no longer DOING. The ids to remove are
        /// collected before removal because changing a Dictionary while enumerating its Keys
        /// throws.
        /// </summary>
        public void TaskUpdate()
        {
            Dictionary<int, CysaVel.PB.TaskInfo> tasks = TaskManager.Instance().Tasks();

            foreach( CysaVel.PB.TaskInfo taskInfo in tasks.Values)
            {
                DictTaskTarget.Model targetModel = DictDataManager.Instance.dictTaskTarget.GetFirstTarget(taskInfo.taskId);
                if (targetModel!= null)
                {
                    if ( targetModel.targetType == 4 || targetModel.targetType == 34)
                    {
                        if( taskInfo.state == CysaVel.PB.TaskInfo.TaskState.DOING && !m_poses.ContainsKey(taskInfo.taskId) )
                        {
                            DictScene.Model sceneModel = DictDataManager.Instance.dictScene.GetModel(targetModel.sceneId);
                            if (sceneModel == null)
                            {
                                LogFact.Inst().LogWarning("DictScene.Model Is Null SceneId:" + targetModel.sceneId);
                                // The task is skipped without being added, so it is tried again on
                                // the next update.
                                continue;
                            }
                            string resId = sceneModel.sence_res_id;
                            DictScenePointManager.Model point = DictScenePointManager.Instance.GetModel(resId, targetModel.positionId);
                            AddPos(taskInfo.taskId, targetModel.sceneId, new Vector3(point.positionx, point.PositionY, point.positionz));
                        }
                    }
                }
            }
            List<int> removeTaskIds = new List<int>();
            foreach( int taskId in m_poses.Keys)
            {
                if( !tasks.ContainsKey( taskId ))
                {
                    removeTaskIds.Add(taskId);
                }
                else if( tasks[taskId].state != CysaVel.PB.TaskInfo.TaskState.DOING )
                {
                    removeTaskIds.Add(taskId);
                }
            }

            foreach(int taskId in removeTaskIds)
            {
                RemovePos(taskId);
            }
        }
        
        /// <summary>
        /// taskId must not already be present, because Dictionary.Add throws on a duplicate;
        /// TaskUpdate checks ContainsKey first. The listener is subscribed only on the step from
        /// zero entries to one, so it is not attached twice.
        /// </summary>
        public void AddPos(int taskId, int sceneId, Vector3 pos)
        {
            if (m_isMmoMainHeroOn && m_poses.Count == 0)
            {
                PosListenerOn();
            }

            TaskBtnPos p = new TaskBtnPos();
            p.taskId = taskId;
            p.sceneId = sceneId;
            p.pos = pos;
            m_poses.Add( taskId, p);

            Battle.ViewActor player = SceneManager.Instance.m_battleView.PlayerObjCtrl;
            if (player != null)
            {
                // Evaluates the player's current position straight away, so the button can appear
                // without waiting for the hero to move. OnMyPosChange does not read the hero or
                // source arguments.
                OnMyPosChange(null, Vector3.one, player.LocalPosition);
            }
        }
        public void RemovePos( int taskId)
        {
            if (m_poses.ContainsKey(taskId))
            {
                m_poses.Remove(taskId);
            }
            // Unsubscribes once the last entry is gone, mirroring the subscription made in AddPos.
            if (m_isMmoMainHeroOn && m_poses.Count <= 0)
            {
                PosListenerOff();
            }
        }
        public void PosListenerOn()
        {
            // Subscribes to the main player hero's post-move event. With no main hero, nothing is
            // attached.
            if( SceneManager.Instance.m_battleEngine.roomData.mainPlayerHero != null )
            {
                SceneManager.Instance.m_battleEngine.roomData.mainPlayerHero.onPostHeroPosChanged += OnMyPosChange;
            }
        }
        public void PosListenerOff()
        {
            if (SceneManager.Instance.m_battleEngine.roomData.mainPlayerHero != null)
            {
                SceneManager.Instance.m_battleEngine.roomData.mainPlayerHero.onPostHeroPosChanged -= OnMyPosChange;
            }
        }

        /// <summary>
        /// Outside MMO scenes nothing changes. With no button showing, the first entry in m_poses
        /// iteration order that is in the current scene and within 3 units (inclusive) is shown.
        /// With a button showing, it is hidden only once the distance reaches 3 or more, and other
        /// entries are checked on a later call. Example: a distance of 2.5 shows the button, and
        /// moving to 3.0 hides it.
        /// </summary>
        public void OnMyPosChange(Battle.Engine.EngineHero hero, Vector3 source, Vector3 target)
        {
            if (SceneManager.Instance.battleType != DictBattleTypeEnum.MMO)
            {
                return;
            }
            if ( m_curShowItem == null )
            {
                foreach (TaskBtnPos p in m_poses.Values)
                {
                    if (SceneManager.Instance.m_curMmoSceneId != p.sceneId)
                    {
                        continue;
                    }
                    Vector3 v = p.pos - target;
                    float distance = v.magnitude;

                    if (distance <= 3)
                    {
                        m_curShowItem = p;
                        ShowTaskBtn(p);
                        break;
                    }
                }
            }
            else
            {
                float distance = (m_curShowItem.pos - target).magnitude;
                if ( distance >= 3 )
                {
                    HideTaskBtn(m_curShowItem);
                    m_curShowItem = null;
                }
            }
        }
        public void ShowTaskBtn( TaskBtnPos item )
        {
            // Looks up the task's first target again to get the target id. Hiding takes no id, so
            // HideTaskBtn ignores its item.
            int targetId = DictDataManager.Instance.dictTaskTarget.GetFirstTarget(item.taskId).taskTargetId;
            m_goDoTool.ShowGoDoBtn( targetId );
        }
        public void HideTaskBtn( TaskBtnPos item)
        {
            m_goDoTool.HideGoDoBtn();
        }
    }
}
