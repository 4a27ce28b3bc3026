/*
 * Decides whether each scene NPC should be shown, based on the appear and disappear task
 * conditions in the visibility table, and applies the result to NPC actors in MMO scenes. On first
 * access to Inst, LoadData groups the table rows by NPC id and builds a reverse index from task id
 * to NPC ids. Init then subscribes to the task-refresh, task-update and character-appear events. A
 * refresh recomputes every NPC that has rows, and a task update recomputes only the NPCs indexed
 * under the changed tasks; both store the result in visibleMap. When an NPC actor appears later,
 * the cached result is applied to it, so actors that spawn after a recompute still get the right
 * state.
 */
using System;
using System.Collections.Generic;
using CysaVel.PB;
namespace CysaVel
{
    public class NpcVisibleMgr
    {
        /// <summary>
        /// Lazily created singleton. After Release, the next Inst access builds a new instance,
        /// which reloads the table and registers the handlers again.
        /// </summary>
        private static NpcVisibleMgr s_instance = null;
        public static NpcVisibleMgr Inst
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new NpcVisibleMgr();
                    // Init runs before the instance is returned, so the data is loaded and the
                    // handlers are registered from the very first access.
                    s_instance.Init();
                }
                return s_instance;
            }
        }
        public static void Release()
        {
            if (s_instance != null)
            {
                // Removes the three handlers registered in Init before the reference is dropped.
                s_instance.UnInit();
            }
            s_instance = null;
        }
        /// <summary>
        /// Last computed visibility per NPC id. Only NPCs that appear in datas ever get an entry,
        /// because UpdateNPC is the only writer.
        /// </summary>
        private Dictionary<int, bool> visibleMap = new Dictionary<int, bool>();
        /// <summary>
        /// Visibility rows grouped by NPC id. An NPC is visible if any one of its rows passes
        /// isModelVisible.
        /// </summary>
        private Dictionary<int, List<DictNpcVisible.Model>> datas = new Dictionary<int, List<DictNpcVisible.Model>>();
        /// <summary>
        /// Maps a task id to the NPCs whose rows name it as an appear or disappear task, so a task
        /// update only recomputes those NPCs.
        /// </summary>
        private Dictionary<int, HashSet<int>> task2Npcs = new Dictionary<int, HashSet<int>>();
        private void Init()
        {
            LoadData();
            SceneEventManager.Register(SceneEvent.Type.SEvt_TaskFresh, OnTaskFresh);
            SceneEventManager.Register(SceneEvent.Type.SEvt_TaskUpdate, OnTaskUpdate);
            SceneEventManager.Register(SceneEvent.Type.SEvt_CharactorApper, OnCharactorAppear);
        }
        private void UnInit()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_TaskFresh, OnTaskFresh);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_TaskUpdate, OnTaskUpdate);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_CharactorApper, OnCharactorAppear);
        }

        private void LoadData()
        {
            // Clearing first makes a repeated load rebuild both maps instead of appending
            // duplicate rows.
            datas.Clear();
            task2Npcs.Clear();
            foreach (DictNpcVisible.Model model in DictDataManager.Instance.dictNpcVisible.Dict.Values)
            {
                if ( !datas.ContainsKey(model.npcId))
                {
                    datas.Add(model.npcId,new List<DictNpcVisible.Model>());
                }
                datas[model.npcId].Add(model);

                if( !task2Npcs.ContainsKey(model.aprTaskId))
                {
                    task2Npcs.Add(model.aprTaskId, new HashSet<int>());
                }

                if (!task2Npcs.ContainsKey(model.dspTaskId))
                {
                    task2Npcs.Add(model.dspTaskId, new HashSet<int>());
                }
                // Example: the row {npcId 7, aprTaskId 100, dspTaskId 200} adds 7 to the sets for
                // 100 and 200. If both ids are equal, the HashSet still holds 7 only once.
                task2Npcs[model.aprTaskId].Add(model.npcId);
                task2Npcs[model.dspTaskId].Add(model.npcId);
            }
        }
        public void FreshNpcAfterAnimation()
        {
            // OnTaskFresh ignores its argument, so passing null triggers the same full recompute
            // as the refresh event.
            OnTaskFresh(null);
        }
        private void OnTaskFresh(SceneEvent evt)
        {
            // Rebuilds the cache from scratch by recomputing every NPC key in datas.
            visibleMap.Clear();
            foreach( int npcId in datas.Keys)
            {
                UpdateNPC(npcId);
            }
        }
        private void OnTaskUpdate(SceneEvent evt)
        {
            SEvt_TaskUpdate taskEvt = evt as SEvt_TaskUpdate;

            // Collecting ids into a set first means an NPC tied to several changed tasks is
            // recomputed only once. Example: tasks 100 and 200 both map to NPC 7, so UpdateNPC(7)
            // runs a single time.
            HashSet<int> npcIds = new HashSet<int>();

            foreach(TaskInfo taskInfo in taskEvt.tasks)
            {
                if( task2Npcs.ContainsKey(taskInfo.taskId))
                {
                    HashSet<int> ids = task2Npcs[taskInfo.taskId];
                    foreach(int npcId in ids)
                    {
                        npcIds.Add(npcId);
                    }
                }
            }

            foreach( int npcId in npcIds)
            {
                UpdateNPC(npcId);
            }
        }
        /// <summary>
        /// npcId must be a key of datas. Both callers meet this, since their ids come from datas or
        /// from task2Npcs, which is built from the same rows. The loop stops at the first passing
        /// row.
        /// </summary>
        private void UpdateNPC(int npcId)
        {
            bool visible = false;
            List<DictNpcVisible.Model> modelList = datas[npcId];
            foreach( DictNpcVisible.Model model in modelList)
            {
                if( isModelVisible(model))
                {
                    visible = true;
                    break;
                }
            }
            if( !visibleMap.ContainsKey(npcId))
            {
                visibleMap.Add(npcId, visible);
            }
            else
            {
                visibleMap[npcId] = visible;
            }
            // Outside MMO scenes the result is only cached; no actor is shown or hidden.
            if (SceneManager.Instance.battleType != DictBattleTypeEnum.MMO)
            {
                return;
            }
            // Only the first actor whose sceneNpcID matches is updated. An NPC that is not spawned
            // yet gets its state later in OnCharactorAppear.
            foreach (Battle.ViewActor actor in SceneManager.Instance.m_battleView.Npcs.Values)
            {
                if (actor.instHeroData.player.sceneNpcID == npcId)
                {
                    if (visible)
                    {
                        actor.Show();
                    }
                    else
                    {
                        actor.Hide();
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Applies cached visibility to newly appeared NPC actors, which UpdateNPC could not reach
        /// if they did not exist when it ran.
        /// </summary>
        private void OnCharactorAppear(SceneEvent evt)
        {
            if (SceneManager.Instance.battleType != DictBattleTypeEnum.MMO)
            {
                return;
            }
            SEvt_CharactorApper charApper = evt as SEvt_CharactorApper;

            foreach (long guid in charApper.guid)
            {
                Battle.ViewActor actor = SceneManager.Instance.m_battleView.GetSceneObjCtrl(guid);
                if( !actor.isNpc)
                {
                    continue;
                }
                bool visible = true;
                int npcId = actor.instHeroData.player.sceneNpcID;
                // NPCs with no cache entry, such as those without table rows, keep the state they
                // spawned with.
                if( !visibleMap.ContainsKey(npcId))
                {
                    continue;
                }
                else
                {
                    visible = visibleMap[npcId];
                    if( visible )
                    {
                        actor.Show();
                    }
                    else
                    {
                        actor.Hide();
                    }
                }
            }
        }
        /// <summary>
        /// A row passes when its appear condition is met and its disappear condition is not. A
        /// condition is met if the task is in the current task list with a state at or past the
        /// configured state, or if the task is absent but isTaskFinished reports it done.
        /// </summary>
        private bool isModelVisible(DictNpcVisible.Model model)
        {
            // 条件出现的npc有问题， 出现任务索引大于 消失
            Dictionary<int, TaskInfo> tasks = TaskManager.Instance().Tasks();
            // This check only logs; the row is still evaluated as written. The check only applies
            // when both ids are positive.
            if (model.aprTaskId > model.dspTaskId && model.aprTaskId > 0 && model.dspTaskId > 0)
            {
                LogFact.Inst().LogError("NPC 出现消失条件填写错误 出现任务id 大于 消失任务Id aprId = "+ model.aprTaskId.ToString() + " dspId = "+ model.dspTaskId.ToString());
            }
            bool appear = false;
            bool disAppear = false;
            if( tasks.ContainsKey(model.aprTaskId))
            {
                TaskInfo  task = tasks[model.aprTaskId];
                if( task.state >= (TaskInfo.TaskState) model.aprTaskState )
                {
                    appear = true;
                }
                else
                {
                    appear = false;
                }
            }
            else if (TaskManager.Instance().isTaskFinished(model.aprTaskId))
            {
                appear = true;
            }
            else
            {
                appear = false;
            }

            if( tasks.ContainsKey(model.dspTaskId))
            {
                TaskInfo task = tasks[model.dspTaskId];
                if( task.state >= (TaskInfo.TaskState)model.dspTaskState )
                {
                    disAppear = true;
                }
                else
                {
                    disAppear = false;
                }
            }
            else if (TaskManager.Instance().isTaskFinished(model.dspTaskId))
            {
                disAppear = true;
            }
            else
            {
                disAppear = false;
            }
            // Example: appear task 100 is held at a state at or past aprTaskState, and disappear
            // task 200 is neither held nor finished. That gives appear true and disAppear false,
            // so the NPC is visible. Once 200 is finished, disAppear becomes true and the NPC
            // hides.
            return appear && !disAppear;
        }
        public bool isNpcVisible(int npcId)
        {
            return true;
        }
    }
}
