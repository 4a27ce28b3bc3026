/*
 * Keeps the client's cache of the player's tasks and drives an automatic "guide" that walks the
 * player toward each task's next step. Server data arrives in two ways. UpdateTask replaces the
 * whole cache, either at the end of the player-info HTTP chain or on a socket refresh.
 * OnTaskInfoUpdate applies per-task changes. Both skip tasks that CheckLocalTask cannot find in
 * the tables, then send scene events, update the red tip and call the registered refresh
 * callbacks. GuideTask sets IsInGuide and, by task state and target type, routes to an NPC, a
 * position or a page; GoToTargetDone, AutoCompelteTarget and DoTarget continue that chain, while
 * joystick or skill-button events end it. Further sections cache country task data over HTTP and
 * start daily refresh timers at hours read from the target table.
 */
using System;
using System.Collections.Generic;
using CysaVel.PB;
using UnityEngine;
using CysaVel.UI;

namespace CysaVel
{
	public class TaskManager
    {
        #region 成员变量

        public static int[] typeOrder = new int[] { 0, 5, 3, 4, 6, 7, 8, 2, 1 };
        /// <summary>
        /// Indexed directly by task type id in GetColoredTypeStr, so the nine entries cover type
        /// ids 0 to 8 and any larger id passed there is outside the array.
        /// </summary>
        private static string[] typeColors = new string[] { "[ffbf63]", "[6ed1ee]", "[ffbf63]", "[e0685b]", "[77ee6e]", "[6ed1ee]", "[77ee6e]", "[77ee6e]", "[6ed1ee]" };
        /// <summary>
        /// Created on the first Instance() call and set back to null by Release(), after which the
        /// next Instance() builds a fresh object.
        /// </summary>
        private static TaskManager s_instance;

        /// <summary>
        /// The three target tools are created in Init; DoTarget uses the item tool for collecting,
        /// QuitGuid stops its collection, and DoConvoy drives the convoy tool.
        /// </summary>
        public TargetGetItemTool m_getItemTool;
        public TargetGoDoTool m_goDoTool;
        public TargetConvyTool m_convyTool;
        /// <summary>
        /// Backing field for IsInGuide; it is only written inside that property's setter, so every
        /// change goes through the begin/end event logic.
        /// </summary>
        private bool m_isInGuide;
        /// <summary>
        /// Table row of the task currently being guided; GuideTask sets it, and GoToTargetDone and
        /// the "taskIsRunning" message read it.
        /// </summary>
        public DictTaskBase.Model m_curGuideTask;
        /// <summary>
        /// First target of the guided task, set only in the DOING branch of GuideTask; DoTarget and
        /// AutoCompelteTarget read it and expect that branch to have run first.
        /// </summary>
        private DictTaskTarget.Model m_curGuideTarget;
        /// <summary>
        /// Cleared by the IsInGuide setter when a guide ends.
        /// </summary>
        public TaskCell m_curTaskUI;
        /// <summary>
        /// One reusable parameter object for target chat episodes; DoTarget overwrites its targetId
        /// before each play.
        /// </summary>
        private DialogManager.ParamTaskTargetChat m_pChat = new DialogManager.ParamTaskTargetChat();
        /// <summary>
        /// Multicast list filled by RegisterTaskFreshCB and invoked by FreshTaskList after every
        /// full or partial task update.
        /// </summary>
        private Void_Void m_freshCB;
        public bool m_inited;
        /// <summary>
        /// Ids of finished tasks: replaced wholesale by UpdateTask and added to by OnTaskInfoUpdate
        /// when a task reaches FINISHED; isTaskFinished reads it.
        /// </summary>
        public HashSet<int> m_finishedTasks = new HashSet<int>();

		//变量
		//任务信息 key 任务Id，value 任务对象
		private Dictionary<int, TaskInfo> m_dictTask = new Dictionary<int, TaskInfo>();				

		//结束护送的回调
        private Void_String m_convoyFun;
        /// <summary>
        /// End and interrupt callbacks that DoConvoy builds and hands to the convoy tool; the end
        /// callback can reschedule the convoy.
        /// </summary>
        private Void_Void m_endCB;
        private Void_Void m_interruptCB;
        /// <summary>
        /// False while a convoy started by DoConvoy should keep retrying, set true by StopConvoyFun
        /// so that a late end callback does not schedule another attempt.
        /// </summary>
        private bool m_isConvoyEnd = false;
        /// <summary>
        /// Id of the pending one-second convoy retry timer, or -1 when none is scheduled.
        /// </summary>
        private int m_timerId = -1;
        /// <summary>
        /// Timer ids from StartDailyTaskRefreshTimer, kept so StopDailyTaskRefreshTimer can remove
        /// them.
        /// </summary>
        private List<int> m_freshTimer = new List<int>();
        public TaskManager() { }
        #endregion 成员变量

        #region 初始化与销毁
        /// <summary>
        /// Lazy singleton: the first call constructs the manager and runs Init, which creates the
        /// tools and subscribes the input events that end a guide.
        /// </summary>
        public static TaskManager Instance()
        {
			if (s_instance == null)
			{
				s_instance = new TaskManager();
				s_instance.Init();	
			}
			return s_instance;
		}
		
		/// <summary>
		/// Destory empties both task caches, unsubscribes the input events and removes the daily
		/// refresh timers; the field is nulled whether or not an instance existed.
		/// </summary>
		public static void Release()
		{
			if ( null != s_instance )
			{
				s_instance.Destory();
			}
			s_instance = null;
		}

		private void Destory()
		{	
			m_dictTask.Clear();
            m_finishedTasks.Clear();

			UnregisterEvnet();

            StopDailyTaskRefreshTimer();
		}

        /// <summary>
        /// Creates the three target tools and subscribes the joystick and skill-button scene
        /// events, whose handlers call QuitGuid.
        /// </summary>
        public void Init()
        {
            m_getItemTool = new TargetGetItemTool();
            m_goDoTool = new TargetGoDoTool();
            m_convyTool = new TargetConvyTool();
			RegisterEvent();
		}

        /// <summary>
        /// Daily refresh timers are not started by Instance or Init, so callers start them here
        /// separately; Release also stops them.
        /// </summary>
        public void InitTaskRefreshTimer()
        {
            StartDailyTaskRefreshTimer();
        }

        public void DestoryTaskRefreshTimer()
        {
            StopDailyTaskRefreshTimer();
        }

        /// <summary>
        /// The setter returns early when the value is unchanged, so SEvt_TaskGuide_Begin and
        /// SEvt_TaskGuide_End are each sent only on a real transition: setting false twice in a row
        /// sends one End event.
        /// </summary>
        public bool IsInGuide
        {
            set
            {
                if (m_isInGuide == value)
                {
                    return;
                }

                m_isInGuide = value;

                if (m_isInGuide)
                {
                    SEvt_TaskGuide_Begin evt = new SEvt_TaskGuide_Begin();
                    SceneEventManager.SendEvent(evt);
                }
                else
                {
                    SEvt_TaskGuide_End evt = new SEvt_TaskGuide_End();
                    SceneEventManager.SendEvent(evt);
                }

                // The current task cell is dropped only when the guide turns off; turning it on
                // leaves m_curTaskUI as it was.
                if(m_curTaskUI != null)
                {
                    if(!m_isInGuide)
                    {
                        m_curTaskUI = null;
                    }
                }
            }

            get { return m_isInGuide; }
        }
        #endregion 初始化与销毁

        #region 任务信息接口
        /// <summary>
        /// Returns the live dictionary itself, so a caller that adds or removes entries changes the
        /// cache the rest of this class reads.
        /// </summary>
        public Dictionary<int, TaskInfo> Tasks()
        {
			return m_dictTask;
		}

		/// <summary>
		/// Returns null for ids not in the cache, which includes tasks already removed as FINISHED,
		/// GIVEUP or FAIL in OnTaskInfoUpdate.
		/// </summary>
		public TaskInfo GetTaskInfo(int taskId){
            
			if (m_dictTask.ContainsKey (taskId)) {
				return m_dictTask[taskId];
			}
			return null;
		}
		
		/// <summary>
		/// Linear scan that compares the type column of the task table, not TaskInfo.type; cached
		/// tasks without a table row are logged and skipped.
		/// </summary>
		public List<TaskInfo> GetTasksForType(int type)
		{
			List<TaskInfo> lst = new List<TaskInfo>();
			foreach(TaskInfo info in m_dictTask.Values){
				DictTaskBase.Model modelTaskBase = DictDataManager.Instance.dictTaskBase.GetModel(info.taskId);
				if (modelTaskBase == null) {
					LogFact.Inst().LogWarning("error! invalid taskId="+info.taskId +" when read table[Task]");
					continue;
				}
				if(modelTaskBase.taskType == type)
				{			
					lst.Add(info);
				}
			}
			return lst;
		}
        #endregion 任务信息接口

        #region 任务网络请求
		/// <summary>
		/// Starts the login chain: player info reply, then player, skill point and power
		/// initialisation, then the task info request, then UpdateTask; a failed reply at either
		/// step silently stops the chain.
		/// </summary>
		public void SendHttpGetPlayerInfo(){
			CSGetPlayerInfo req = new CSGetPlayerInfo();
			NetManager.Instance.SendHttp(OpDefine.CSGetPlayerInfo, req, OnSendHttpGetPlayerInfo);
		}
		
		private void OnSendHttpGetPlayerInfo(ReceivedPacket pack, bool bSuccess)
		{			
			
			if(bSuccess){
				SCGetPlayerInfo kRes = (SCGetPlayerInfo)pack.GetPacket(OpDefine.SCGetPlayerInfo).kBody;
                UserManager.Instance.InitPlayer(kRes);
                UserManager.Instance.CurPlayer.InitSkillPoint(kRes.skillPont);             
                UserManager.Instance.CurPlayer.InitPlayerPower(kRes.powerPoint);
                PlayerPowerManager.Instance.Init();

                // The task request is sent only after the player data has been installed, so task
                // handling can rely on UserManager being filled.
                SendGetPlayerTaskInfo();
			}
		}
		
		private void SendGetPlayerTaskInfo()
		{
			CSGetPlayerTaskInfo req = new CSGetPlayerTaskInfo();
			NetManager.Instance.SendHttp(OpDefine.CSGetPlayerTaskInfo, req, OnSendGetPlayerTaskInfo);
		}
		
		/// <summary>
		/// On success, replaces the task cache, then calls StopConvoyFun to cancel any pending
		/// convoy retry and end a running guide against the new data.
		/// </summary>
		private void OnSendGetPlayerTaskInfo(ReceivedPacket pack, bool bSuccess)
		{
			if(bSuccess){		
				SCGetPlayerTaskInfo kRes = (SCGetPlayerTaskInfo)pack.GetPacket(OpDefine.SCGetPlayerTaskInfo).kBody;

                //屏幕最下面是挂机那三个按钮，需要等之前的http请求回来之后再显示，这样才不会出现那三个按钮一起跳出来的现象
                ShowBtnMgr.Inst.Init();
				Instance().UpdateTask(kRes.taskInfo,kRes.finishedTaskId);
                StopConvoyFun();
			}
		}
		
		/// <summary>
		/// The string parameter gives this method the shape of the timer callback that
		/// StartDailyTaskRefreshTimer registers; the request itself carries no fields.
		/// </summary>
		public void RequestFreshRemoteTask(string a)
		{
			CSRefreshTaskInfo reqRemote = new CSRefreshTaskInfo();
            MainSocketController.Instance.Send(OpDefine.CSRefreshTaskInfo, reqRemote);
		}
		
		/// <summary>
		/// A socket refresh is treated as a full replacement, exactly like the login reply.
		/// </summary>
		public void OnReceiveFreshRemoteTask(SCRefreshTaskInfo info)
		{
			UpdateTask(info.taskInfo, info.finishedTaskId);
			LogFact.Inst().LogMsg("Receive Fresh Task  !!! cnt = " + info.taskInfo.Count);
		}
		
		//协议
		//刷新所有的任务信息
		public void UpdateTask(List<TaskInfo> tasks,List<int> finishedTasks)
		{			
			// The cache is cleared first so tasks missing from the server list disappear. Tasks
			// failing CheckLocalTask are skipped, and a duplicate id keeps its first entry and
			// logs an error: a list of ids 101, 102, 101 stores 101 and 102 and logs one error.
			m_dictTask.Clear();
            foreach (TaskInfo task in tasks)
            {
                if (!CheckLocalTask(task.taskId))
                {
                    continue;
                }

                if (!m_dictTask.ContainsKey(task.taskId))
                {
                    m_dictTask.Add(task.taskId, task);
                }
                else
                {
                    LogFact.Inst().LogError("error! duplicate taskId=" + task.taskId);
                }
            }

            // The finished set is replaced rather than merged, mirroring the task cache.
            m_finishedTasks.Clear();
            foreach (var item in finishedTasks)
            {
                m_finishedTasks.Add(item);
            }

            // The event, red tip and refresh callbacks come after both caches are rebuilt, so
            // listeners read the new state.
            SceneEventManager.SendEvent(new SceneEvent(SceneEvent.Type.SEvt_TaskFresh));
            RedTipStateUpdate();
            FreshTaskList();
		}

        /// <summary>
        /// Applies per-task changes. Each valid task overwrites its cache entry, releases its
        /// pending send guard, runs the target and animation hooks, then branches on the new state.
        /// A null or empty list skips the loop but still sends SEvt_TaskUpdate, updates the red tip
        /// and calls the refresh callbacks.
        /// </summary>
        public void OnTaskInfoUpdate(SCTaskInfoUpdate msg)
        {
            System.Collections.Generic.List<TaskInfo> infos = msg.taskInfo;
            if (infos != null && infos.Count > 0)
            {
                foreach (TaskInfo info in infos)
                {
                    if (!CheckLocalTask(info.taskId))
                    {
                        continue;
                    }
                    //刷新客户端缓存的任务信息
                    m_dictTask[info.taskId] = info;
                    // Pairs with the AddSendCtrl calls in AcceptTask, DeliverTask and
                    // CompleteTarget, which show a wait message and send nothing while AddSendCtrl
                    // returns false.
                    LongConnSendCtrl.Inst.RemoveSendCtrlByTask(info.taskId, (int)info.state);

                    // Both hooks run before the state branch below, while the task is still in
                    // m_dictTask; the FINISHED, GIVEUP and FAIL branches then remove it.
                    TaskTargetUpdate(info);
                    TaskIdUpdate(info);

                    //任务完成，发个事件
                    if (m_dictTask[info.taskId].state == TaskInfo.TaskState.FINISHED)
                    {
                        // FINISHED: undo any fake player model, then move the id from the cache to
                        // the finished set before the events below fire.
                        CheckStopTaskFakeModel(info.taskId);

                        m_dictTask.Remove(info.taskId);
                        m_finishedTasks.Add(info.taskId);
                        // For task id 10101 only, the task guide on the home page's left part is
                        // hidden; each lookup along the way is null-checked, so a closed page
                        // simply skips it.
                        if (info.taskId == 10101)
                        {
                            UIHomePage page = UIPageManager.Instance.GetPage("Home/UIHomePage") as UIHomePage;
                            if (page != null)
                            {
                                LeftPartCtrl leftPart = page.GetUICtrlByKay("UI/Pages/Home/LeftPart") as LeftPartCtrl;
                                if ( leftPart != null)
                                {
                                    UII_LeftPart leftpartObj = leftPart.GetObj();
                                    if (leftpartObj != null)
                                    {
                                        leftpartObj.HideTaskGuide();
                                    }
                                }

                            }

                        }
                        // A finished convoy target cancels the convoy retry loop and ends the
                        // guide.
                        DictTaskTarget.Model model = DictDataManager.Instance.dictTaskTarget.GetFirstTarget(info.taskId);
                        if (model.targetType == (int)DictTaskTargetTypeEnum.CONVOY)
                        {
                            StopConvoyFun();
                        }

                        // The reward effect and SEvt_TaskFinish wait for the after-dialog only
                        // when autoFinish is 1 and afterDialogId is above 0. With autoFinish 0 and
                        // afterDialogId 5, the effect and event fire at once and no dialog plays.
                        int autoFinish = DictDataManager.Instance.dictTaskBase.GetModel(info.taskId).autoFinish;
                        int afterDialogId = DictDataManager.Instance.dictTaskTarget.GetFirstTarget(info.taskId).afterDialogId;

                        if (autoFinish == 1 && afterDialogId > 0)
                        {
                            // The callback captures info and msg, so it uses this update's reward
                            // list even if it runs after later updates have arrived.
                            DialogManager.Instance.PlayEpisode(afterDialogId, EpisodeType.NORMAL, null, () =>
                            {
                                //播放材料动画
                                SomeEffectMgr.Inst.OnTaskComplete(msg.rewardList, info);

                                SEvt_TaskFinish evt = new SEvt_TaskFinish();
                                evt.taskId = info.taskId;
                                SceneEventManager.SendEvent(evt);
                            });
                        }
                        else
                        {
                            //播放材料动画
                            SomeEffectMgr.Inst.OnTaskComplete(msg.rewardList, info);

                            SEvt_TaskFinish evt = new SEvt_TaskFinish();
                            evt.taskId = info.taskId;
                            SceneEventManager.SendEvent(evt);
                        }

                    }
                    //任务可交某个状态，当作完成，但状态会停在OK
                    else if (m_dictTask[info.taskId].state == TaskInfo.TaskState.OK)
                    {
                        // OK keeps the task cached, since it still has to be delivered. Only the
                        // convoy stop and the optional after-dialog run here; no finish event is
                        // sent.
                        DictTaskTarget.Model model = DictDataManager.Instance.dictTaskTarget.GetFirstTarget(info.taskId);
                        if (model.targetType == (int)DictTaskTargetTypeEnum.CONVOY)
                        {
                            StopConvoyFun();
                        }

                        int dialogId = DictDataManager.Instance.dictTaskTarget.GetFirstTarget(info.taskId).afterDialogId;
                        if(dialogId > 0)
                        {
                            DialogManager.Instance.PlayEpisode(dialogId, EpisodeType.NORMAL, null, null);
                        } 
                    }
                    //任务放弃，从客户端删除
                    else if (m_dictTask[info.taskId].state == TaskInfo.TaskState.GIVEUP)
                    {
                        // GIVEUP only drops the task from the cache; unlike FINISHED and FAIL, it
                        // does not stop the convoy here.
                        m_dictTask.Remove(info.taskId);
                    }
                    //任务失败，从客户端删除
                    else if (m_dictTask[info.taskId].state == TaskInfo.TaskState.FAIL)
                    {
                        // FAIL stops a convoy and drops the task. The failure effect itself comes
                        // from TaskTargetUpdate, which has already run.
                        DictTaskTarget.Model model = DictDataManager.Instance.dictTaskTarget.GetFirstTarget(info.taskId);
                        if (model.targetType == (int)DictTaskTargetTypeEnum.CONVOY)
                        {
                            StopConvoyFun();
                        }
                        m_dictTask.Remove(info.taskId);

                    }
                    else if (m_dictTask[info.taskId].state == TaskInfo.TaskState.DOING)
                    {
                        // DOING: start a fake model if the table has one, then start a convoy
                        // automatically for main-line or qualifying challenge tasks.
                        CheckStartTaskFakeModel(info.taskId);

                        //任务变成进行中的时候，检查是不是护镖任务，如果是护镖任务则自动进镖车
                        DictTaskTarget.Model targetModel = DictDataManager.Instance.dictTaskTarget.GetFirstTarget(info.taskId);
                        AutoFollowHorse(info, targetModel);
                    }

                    // Reported after the state branch for every task that passed CheckLocalTask,
                    // including removed ones, because it uses the info argument rather than the
                    // cache.
                    SubmitTaksSuc(info);
                }
            }

            // The single heroAndSkills entry is wrapped in a one-element list because
            // UpdateHerosAndSkills takes a list.
            if (msg.heroAndSkills != null)
            {
                List<HeroAndSkills> ls = new List<HeroAndSkills>();
                ls.Add(msg.heroAndSkills);
                HeroManager.Instance.UpdateHerosAndSkills(ls);
            }

            // The event carries the message's whole list, including tasks that CheckLocalTask
            // skipped.
            SEvt_TaskUpdate evt3 = new SEvt_TaskUpdate();
            evt3.tasks = infos;
            SceneEventManager.SendEvent(evt3);
            RedTipStateUpdate();
            FreshTaskList();
        }

        /// <summary>
        /// Reports task id, title and status "1" for FINISHED or OK, otherwise "2". The table row
        /// is read unchecked because the only caller reaches here after CheckLocalTask succeeded.
        /// </summary>
        private void SubmitTaksSuc(TaskInfo info)
        {
            DictTaskBase.Model model = DictDataManager.Instance.dictTaskBase.GetModel(info.taskId);
            string taskId = model.taskId.ToString();
            string taskName = model.title;
            string taskStat = "2";
            
            if(info.state == TaskInfo.TaskState.FINISHED || info.state == TaskInfo.TaskState.OK)
            {
                taskStat = "1";
            }

            PlatformSDK.Instance.SubmitData_Suc_Task(taskId, taskName, taskStat);
        }

        /// <summary>
        /// Shows the task red tip as soon as one cached task is in OK and is an ACHIEVEMENT or
        /// DAILY task, stopping at that first match; otherwise, including with an empty cache, it
        /// hides the tip.
        /// </summary>
        private void RedTipStateUpdate()
        {
            foreach (KeyValuePair<int, TaskInfo> item in m_dictTask)
            {
                if (item.Value.state == TaskInfo.TaskState.OK)
                {
                    if (item.Value.type == TaskInfo.TaskType.ACHIEVEMENT || item.Value.type == TaskInfo.TaskType.DAILY)
                    {
                        TipRedManager.Instance.SetTaskState(TipRedState.Show);
                        return;
                    }
                }
            }
            TipRedManager.Instance.SetTaskState(TipRedState.Hide);
        }

        /// <summary>
        /// Per-target reaction to a task state change, chosen by the type of the task's first
        /// target; a task without a target row is logged and ignored.
        /// </summary>
        private void TaskTargetUpdate(TaskInfo info)
        {
            DictTaskTarget.Model targetModel = DictDataManager.Instance.dictTaskTarget.GetFirstTarget(info.taskId);
            if(targetModel == null)
            {
                LogFact.Inst().LogError("找不到任务目标, 任务Id=" + info.taskId);
                return;
            }

            switch ((DictTaskTargetTypeEnum)targetModel.targetType)
            {
                // Item targets matter only while guiding; a null m_curGuideTarget passes the id
                // check, and a different guided target skips this update.
                case DictTaskTargetTypeEnum.GET_ITEM:
                    //如果不在引导中，则不作任何处理
                    if(!IsInGuide)
                    {
                        return;
                    }
                    //如果当前任务的指导目标不是该物品目标，则跳过处理
                    if (m_curGuideTarget != null && targetModel.taskTargetId != m_curGuideTarget.taskTargetId)
                    {
                        return;
                    }

                    //如果收集任务从无到可以接受，也就是收集任务成功，要取消引导状态
                    if (info.state == TaskInfo.TaskState.OK || info.state == TaskInfo.TaskState.FINISHED)
                    {
                        IsInGuide = false;
                    }

                    //如果该目标进度变化，但还没有完成，重新引导
                    else if (info.state == TaskInfo.TaskState.DOING)
                    {
                        // Still DOING: collect again while the first goal's progress is below
                        // targetNum2. With targetNum2 5, a progress of 3 calls DoTarget and a
                        // progress of 5 does nothing.
                        if (info.goals.Count > 0)
                        {
                            TaskTarget goal = info.goals[0];
                            if (m_curGuideTarget != null && goal.progress < m_curGuideTarget.targetNum2)
                            {
                                DoTarget();
                            }
                        }
                        else
                        {
                            LogFact.Inst().LogError("taskInfo goals count is 0, 任务Id=" + info.taskId);
                        }
                    }
                    break;

                case DictTaskTargetTypeEnum.CONVOY:
                    // A failed convoy hides the cooldown display and shows a failure effect under
                    // the battle view's attention anchor, destroyed after 2 seconds.
                    if (info.state == TaskInfo.TaskState.FAIL)
                    {
                        TruckManager.Instance.IsShowCdTime = false;
                        var go = UITools.CreatObj("Effect/UI/mf_husongshibai_01");
                        go.SetActive(true);
                        go.transform.parent = SceneManager.Instance.m_battleView.AttentionAnchor.transform;
                        go.transform.localPosition = Vector3.zero;
                        go.transform.localEulerAngles = Vector3.one;
                        go.transform.localScale = Vector3.one;
                        UnityEngine.GameObject.Destroy(go, 2f);
                    }
                    // Any end state resets the team to Wait and clears member answers, except in
                    // scene 100; GuideTask and DoConvoy set Truck status under the same scene 100
                    // exception.
                    if (info.state == TaskInfo.TaskState.FINISHED || info.state == TaskInfo.TaskState.FAIL || info.state == TaskInfo.TaskState.GIVEUP)
                    {
                        if (targetModel.sceneId != 100)
                        {
                            TeamManager.Instance.CurTeamStatus = TeamStatus.Wait;
                            TeamManager.Instance.ResetMemberAnswerStatus(TeamConfirmAnswerType.None);
                        }
                    }
                    break;

                case DictTaskTargetTypeEnum.KILL_MONSTER:
                    // A kill target that becomes OK on a main-line or side-line task re-enters
                    // GuideTask, whose OK branch routes to the deliver NPC. If a guide is still
                    // active, GuideTask only shows the "taskIsRunning" message.
                    if (info.state == TaskInfo.TaskState.OK)
                    {
                        DictTaskBase.Model taskBase = DictDataManager.Instance.dictTaskBase.GetModel(info.taskId);
                        if(taskBase == null)
                        {
                            break;
                        }
                        if (taskBase.taskType == (int)TaskInfo.TaskType.MAIN_LINE || taskBase.taskType == (int)TaskInfo.TaskType.SIDE_LINE)
                        {
                            //新杀怪任务，任务可接时，继续找NPC
                            GuideTask(info.taskId);
                        }
                    }
                    else if (info.state == TaskInfo.TaskState.FINISHED)
                    {
                        // TempNormalRestore undoes the TempBothAuto that DoTarget switches on for
                        // kill targets.
                        AutoBattleMgr.Inst.TempNormalRestore();
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Plays the table animation for this task only when the new state equals the row's
        /// taskState, behind a 2-second mask; nothing plays while PlatformSDK.IsTempAuditHide is
        /// true.
        /// </summary>
        private void TaskIdUpdate(TaskInfo info)
        {
            DictTaskAnim.Model anim = DictDataManager.Instance.dictTaskAnim.GetModel(info.taskId);

            if (anim != null && (int)info.state == anim.taskState)
            {
                if (!PlatformSDK.Instance.IsTempAuditHide())
                {
                    BoxManager.intance.CreatMaskPanel(UIMaskPanel.MaskType.BlackToWhite, 2f);
                    FeiyingTool.Inst.PlayAnimation(anim.aniName);
                }
                
            }
        }


        /// <summary>
        /// True only when a guide is running and the task's first goal matches the guided target,
        /// and that target is an item target; a task with no goals returns false before the guide
        /// is checked.
        /// </summary>
        public bool isCurentGetItemTask(TaskInfo info)
        {
            if (info.goals.Count <= 0)
            {
                return false;
            }

            if(!IsInGuide)
            {
                return false;
            }

            // m_curGuideTarget is set only in GuideTask's DOING branch, so here it refers to the
            // target last guided through that branch.
            TaskTarget goal = info.goals[0];
            if (goal.targetId == m_curGuideTarget.taskTargetId && m_curGuideTarget.targetType == (int)DictTaskTargetTypeEnum.GET_ITEM)
            {
                return true;
            }
            return false;
        }

		//接受任务
		public void AcceptTask(int taskId)
		{
            // The send guard is registered before any other check, keyed by task id; if
            // AddSendCtrl refuses, a wait message is shown and no request goes out.
            SendCtrlItem ctrlItem = new SendCtrlItem();
            ctrlItem.type = LongConnSendCtrlEnum.AcceptTask;
            ctrlItem.param.Add(taskId);
            if (!LongConnSendCtrl.Inst.AddSendCtrl(ctrlItem))
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("task", "netIsConnectPleaseWait"));
                return;
            }

            TaskInfo info = m_dictTask[taskId];
            if (info == null)
            {
                return;
            }

            // CIRCULATION tasks are not moved to DOING here: the first target's targetNum1 is
            // stored as the team's last copy id, and the ring task flow starts instead.
            if (info.type == TaskInfo.TaskType.CIRCULATION)
            {
                TeamManager.Instance.LastTeamCopyId = DictDataManager.Instance.dictTaskTarget.GetFirstTarget(taskId).targetNum1;
                RingTaskManager.Instance.StartRingTask();
                return;
            }
            // Other task types ask the server to move the task to DOING; the new state comes back
            // through OnTaskInfoUpdate.
            CSChangeTaskState msg = new CSChangeTaskState();
			msg.taskId = info.taskId;
			msg.toState = (int)TaskInfo.TaskState.DOING;
            MainSocketController.Instance.Send(OpDefine.CSChangeTaskState, msg);
        }

		//提交任务
		public void DeliverTask(int taskId)
		{
            // Same guard pattern as AcceptTask, keyed by task id with the DeliverTask type.
            SendCtrlItem ctrlItem = new SendCtrlItem();
            ctrlItem.type = LongConnSendCtrlEnum.DeliverTask;
            ctrlItem.param.Add(taskId);
            if (!LongConnSendCtrl.Inst.AddSendCtrl(ctrlItem))
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("task", "netIsConnectPleaseWait"));
                return;
            }

            TaskInfo info = m_dictTask[taskId];
            if (info == null)
            {
                return;
            }

			// Requests FINISHED. The achievement unlock call below runs right after sending,
			// without waiting for the server's reply.
			CSChangeTaskState msg = new CSChangeTaskState();
			msg.taskId = info.taskId;
			msg.toState = (int)TaskInfo.TaskState.FINISHED;
            MainSocketController.Instance.Send(OpDefine.CSChangeTaskState, msg);
            PlatformSDK.Instance.HgUnlock_archievement(info.taskId);
		}

        //目标完成
        public void CompleteTarget(int targetId)
        {            
            // Maps a target id to its task through the target table; an uncached task is ignored,
            // and only ACCEPTABLE or DOING tasks send the request.
            DictTaskTarget.Model model = DictDataManager.Instance.dictTaskTarget.GetModel(targetId);
            TaskInfo info = GetTaskInfo(model.taskId);
            if (info == null)
            {                
                return;
            }
            
            if (info.state == TaskInfo.TaskState.ACCEPTABLE || info.state == TaskInfo.TaskState.DOING)
            {
                // The guard is keyed by the owning task id, so a second target of the same task
                // waits until an update for that task releases it.
                SendCtrlItem ctrlItem = new SendCtrlItem();
                ctrlItem.type = LongConnSendCtrlEnum.CompTarget;
                ctrlItem.param.Add(model.taskId);
                if (!LongConnSendCtrl.Inst.AddSendCtrl(ctrlItem))
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("task", "netIsConnectPleaseWait"));
                    return;
                }

                CSFinishTaskTarget msg = new CSFinishTaskTarget();
                msg.taskId = model.taskId;
                msg.taskTargetId = model.taskTargetId;
                // Unlike the state-change sends, this one also names the expected reply opcode
                // SCFinishTaskTarget.
                MainSocketController.Instance.Send(OpDefine.CSFinishTaskTarget, msg, OpDefine.SCFinishTaskTarget, null, true);
            }
        }

        //注册任务更新后的回调函数，所有任务界面需要使用
        public void RegisterTaskFreshCB(Void_Void func)
        {
            // Standard multicast delegate: registering the same method twice makes it run twice
            // per refresh, and each unregister removes one occurrence.
            m_freshCB += func;
        }

        //注销注册的回调
        public void UnregisterTaskFreshCB(Void_Void func)
        {
            m_freshCB -= func;
        }

        //检查本地缓存中是否存在对应配置
        private bool CheckLocalTask(int taskId)
        {
            // A task is accepted only if it has both a task table row and a first target row.
            // Later code dereferences both lookups without checks and relies on this filter.
            DictTaskBase.Model taskModel = DictDataManager.Instance.dictTaskBase.GetModel(taskId);
            if (taskModel == null)
            {
                LogFact.Inst().LogError("客户端表里找不到任务" + taskId + "的数据!");
                return false;
            }

            DictTaskTarget.Model targetModel = DictDataManager.Instance.dictTaskTarget.GetFirstTarget(taskId);
            if (targetModel == null)
            {
                LogFact.Inst().LogError("客户端表里找不到任务" + taskId + "的目标");
                return false;
            }
            return true;
        }
        #endregion 任务网络请求

        #region 引导相关
        //引导任务
        public void GuideTask(int taskId)
        {
            // Only one guide runs at a time; a second request shows the current guide's title and
            // returns.
            if (IsInGuide)
            {
                BoxManager.intance.CreatPopMsgBox(string.Format(LanguageManager.Instance.GetText("task", "taskIsRunning"), m_curGuideTask.title));
                return;
            }

            // IsInGuide turns on before the cache check, so a missing task sends a Begin event
            // followed straight away by an End event.
            IsInGuide = true;

            m_curGuideTask = DictDataManager.Instance.dictTaskBase.GetModel(taskId);

            if (!m_dictTask.ContainsKey(taskId))
            {
                BoxManager.intance.CreatPopMsgBox(string.Format(LanguageManager.Instance.GetText("task", "notFindTask"), taskId));
                IsInGuide = false;
                return;
            }

            DictTaskTarget.Model targetModel = DictDataManager.Instance.dictTaskTarget.GetFirstTarget(taskId);
            int targetType = targetModel.targetType;
            // && binds tighter than ||, so this reads as (CONVOY outside scene 100) or
            // POHUAIDIYING. A team member who is not the leader just follows the leader and
            // returns with the guide still on.
            if ((targetType == (int)DictTaskTargetTypeEnum.CONVOY && targetModel.sceneId != 100 || targetType == (int)DictTaskTargetTypeEnum.POHUAIDIYING))
            {
                if(targetType == (int)DictTaskTargetTypeEnum.CONVOY)
                {
                    TeamManager.Instance.CurTeamStatus = TeamStatus.Truck;
                }
                else
                {
                    TeamManager.Instance.CurTeamStatus = TeamStatus.Damage;
                }
                
                if (TeamManager.Instance.IsInTeam && !TeamManager.Instance.IsMyselfLeader())
                {
                    TeamManager.Instance.FollowTeamLeader();
                    return;
                }
            }

            // TONGTIANTA targets skip the state switch: the target is reported finished unless the
            // task is in the finished set, RequestRexueBattle(0) is sent, and the guide ends.
            if(targetType == (int)DictTaskTargetTypeEnum.TONGTIANTA)
            {
                int targetId = targetModel.taskTargetId;

                if (!TaskManager.Instance().isTaskFinished(taskId))
                {
                    CSFinishTaskTarget msg = new CSFinishTaskTarget();

                    msg.taskId = taskId;
                    msg.taskTargetId = targetId;

                    MainSocketController.Instance.Send(OpDefine.CSFinishTaskTarget, msg, OpDefine.SCFinishTaskTarget, null, true);
                }

                SceneManager.Instance.RequestRexueBattle(0);

                IsInGuide = false;

                return;
            }
            
            // The indexer cannot throw here because ContainsKey was checked above.
            TaskInfo info = m_dictTask[taskId];
            switch (info.state)
            {
                case TaskInfo.TaskState.ACCEPTABLE:
                    // 寻路接受任务，接受任务的NPC为客户端表里记录的NPCid。
                    int npcId = DictDataManager.Instance.dictTaskBase.GetModel(taskId).acceptNpcId;
                    // Walk to the table's accept NPC; arrival goes to GoToTargetDone, which plays
                    // the accept dialog.
                    RouteManager.Inst.GoToNPC(npcId, GoToTargetDone, OnRouteInterrupt);
                    GameAudioMgr.Inst.Play("acceptTask");
                    break;

                case TaskInfo.TaskState.OK:
                    // Country task types have no deliver NPC walk and open the country battle UI
                    // instead.
                    if (m_curGuideTask.taskType == (int)TaskInfo.TaskType.OUR_COUNTRY ||
                        m_curGuideTask.taskType == (int)TaskInfo.TaskType.ENEMYS_COUNTRY)
                    {
                        UI.UICountryBattleMain.OnClickTask();
                        IsInGuide = false;
                        break;
                    }

                    GameAudioMgr.Inst.Play("completeTask");
                    int deliverNpcId = DictDataManager.Instance.dictTaskBase.GetModel(taskId).deliverNpcId;
                    // With no deliver NPC (id 0 or below), a message is shown and the guide ends.
                    if (deliverNpcId > 0)
                    {
                        LogFact.Inst().LogMsg("Route to NPC " + deliverNpcId);
                        RouteManager.Inst.GoToNPC(deliverNpcId, GoToTargetDone, OnRouteInterrupt);
                    }
                    else
                    {
                        BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("task", "noTaskNPC"));

                        IsInGuide = false;
                    }
                    break;

                case TaskInfo.TaskState.DOING:
                    GameAudioMgr.Inst.Play("acceptTask");
                    // Only this branch sets m_curGuideTarget. A before-dialog, if any, plays
                    // first, and AutoCompelteTarget runs from its end callback.
                    m_curGuideTarget = DictDataManager.Instance.dictTaskTarget.GetFirstTarget(taskId);
                    if (m_curGuideTarget.beforeDialogId > 0)
                    {
                        DialogManager.Instance.PlayEpisode(m_curGuideTarget.beforeDialogId, EpisodeType.NORMAL, null, () =>
                        {
                            AutoCompelteTarget();
                        });
                    }
                    else
                    {
                        AutoCompelteTarget();
                    }
                    break;

                // Any other state, such as FINISHED or FAIL, ends the guide at once.
                default:
                    IsInGuide = false;
                    break;
            }
        }

        //走到任务目标后的处理
        public void GoToTargetDone()
        {
            // Arrival callback for every route this class starts; if the guide was cancelled on
            // the way, arrival does nothing.
            LogFact.Inst().LogMsg("Route Done");
            //如果任务中途取消
            if (!IsInGuide)
            {
                return;
            }
            // Pages except the bottom ones are closed before any dialog opens.
            UIPageManager.Instance.ClosePagesRetainBottom();
            //如果状态改变，发生了过场动画
            if (!m_dictTask.ContainsKey(m_curGuideTask.taskId))
            {
                LogFact.Inst().LogError("严重bug，没有找到任务ID:" + m_curGuideTask.taskId);
                return;
            }
            TaskInfo info = m_dictTask[m_curGuideTask.taskId];
            switch (info.state)
            {
                // Accept and deliver use the same ParamTask type, told apart by isAccept; in both
                // cases the guide ends only when the episode finishes.
                case TaskInfo.TaskState.ACCEPTABLE:
                    //进行接受任务对话
                    int acceptDialogId = DictDataManager.Instance.dictTaskBase.GetModel(m_curGuideTask.taskId).acceptEpId;
                    DialogManager.ParamTask pAccept = new DialogManager.ParamTask();
                    pAccept.taskId = m_curGuideTask.taskId;
                    pAccept.isAccept = true;
                    DialogManager.Instance.PlayEpisode(acceptDialogId, EpisodeType.TASK, pAccept, () =>
                    {
                        IsInGuide = false;
                    });
                    break;
                case TaskInfo.TaskState.OK:
                    //进行提交任务对话
                    int deliverDialogId = DictDataManager.Instance.dictTaskBase.GetModel(m_curGuideTask.taskId).deliverEpId;
                    DialogManager.ParamTask pDeliver = new DialogManager.ParamTask();
                    pDeliver.taskId = m_curGuideTask.taskId;
                    pDeliver.isAccept = false;
                    DialogManager.Instance.PlayEpisode(deliverDialogId, EpisodeType.TASK, pDeliver, () =>
                    {
                        IsInGuide = false;
                    });
                    break;
                // A DOING task at its target position runs the target action.
                case TaskInfo.TaskState.DOING:
                    DoTarget();
                    break;

                default:
                    break;
            }
        }

        //进行目标
        public void DoTarget()
        {
            // Reads m_curGuideTarget and first restores normal auto-battle, so a previous kill
            // target's TempBothAuto never carries over into another target.
            DictTaskTarget.Model target = m_curGuideTarget;
            AutoBattleMgr.Inst.TempNormalRestore();

            switch ((DictTaskTargetTypeEnum)target.targetType)
            {
                case DictTaskTargetTypeEnum.CHAT_WITH_NPC:
                    //进行目标对话
                    m_pChat.targetId = target.taskTargetId;
                    // The chat episode id comes from targetNum2. When the chat ends, the guide is
                    // closed and CompleteTarget reports the target to the server.
                    DialogManager.Instance.PlayEpisode(target.targetNum2, EpisodeType.TASK_TARGET_CHAT, m_pChat, () =>
                    {
                        IsInGuide = false;
                        this.CompleteTarget(target.taskTargetId);
                    });
                    break;

                case DictTaskTargetTypeEnum.KILL_MONSTER:
                    //开启自动战斗
                    AutoBattleMgr.Inst.TempBothAuto();
                    IsInGuide = false;
                    break;

                case DictTaskTargetTypeEnum.GET_ITEM:
                    // 采集
                    int itemId = target.targetNum1;
                    m_getItemTool.GetItemOnce(itemId);
                    break;

                case DictTaskTargetTypeEnum.CLEAR_COPY:
                    //进入关卡打
                    if (m_dictTask[target.taskId].type == TaskInfo.TaskType.CIRCULATION)
                    {
                        RingTaskManager.Instance.StartRingTask();
                    }
                    else
                    {
                        int copyId = target.targetNum1;
                        UIPageNeedOpenManager.OpenTaskBattlePage(copyId);
                    }
                    IsInGuide = false;
                    break;

                case DictTaskTargetTypeEnum.GO_DO:
                    //处理原有旁白对话            
                    if (ShowBtnMgr.Inst.m_goDoTool.m_curShowBtn == null)
                    {
                        ShowBtnMgr.Inst.m_goDoTool.ShowGoDoBtn(target.taskTargetId);
                    }
                    IsInGuide = false;
                    break;

                case DictTaskTargetTypeEnum.POHUAIDIYING:
                    if (ShowBtnMgr.Inst.m_goDoTool.m_curShowBtn == null)
                    {
                        ShowBtnMgr.Inst.m_goDoTool.ShowGoDoBtn(target.taskTargetId);
                    }
                    IsInGuide = false;
                    break;

                default:
                    IsInGuide = false;
                    break;
            }
        }

        //自动完成目标
        public void AutoCompelteTarget()
        {
            // First step for a DOING target: walk to where the target happens, or act in place,
            // depending on its type.
            DictTaskTarget.Model target = m_curGuideTarget;

            switch ((DictTaskTargetTypeEnum)target.targetType)
            {
                case DictTaskTargetTypeEnum.CHAT_WITH_NPC:
                    //寻路到指定NPC
                    int npcId = target.targetNum1;
                    // A negative NPC id skips the walk and plays the target chat in place.
                    if (npcId < 0)
                    {
                        DoTarget();
                        break;
                    }
                    RouteManager.Inst.GoToNPC(npcId, GoToTargetDone, OnRouteInterrupt);
                    break;
                    
                case DictTaskTargetTypeEnum.KILL_MONSTER:
                    int enemyId = target.targetNum1;
                    List<DictSceneEnemy.Model> enemyLst = DictDataManager.Instance.dictSceneEnemy.GetTaskEnemy(enemyId);
                    // With no table enemies for targetNum1, the guide ends rather than routing.
                    if (enemyLst.Count <= 0)
                    {
                        IsInGuide = false;
                        break;
                    }
                    // Picks an enemy from the whole milliseconds of Time.time: at 12.3456 s that
                    // is 12345, and with 3 enemies 12345 % 3 = 0, so the first one is chosen.
                    int randTmp = (int)(Time.time * 1000) % enemyLst.Count;
                    RouteManager.Inst.GoToScenePosition(enemyLst[randTmp].scene_id, enemyLst[randTmp].position_id, GoToTargetDone, OnRouteInterrupt, 1.3f);
                    break;

                // Walk to the item; on arrival GoToTargetDone calls DoTarget, which starts
                // collecting.
                case DictTaskTargetTypeEnum.GET_ITEM: 
                    int itemId = target.targetNum1;
                    RouteManager.Inst.GoToItem(itemId, GoToTargetDone, OnRouteInterrupt);
                    break;

                // Copy targets need no walk and go straight to DoTarget.
                case DictTaskTargetTypeEnum.CLEAR_COPY:
                    DoTarget();
                    break;
                    
                case DictTaskTargetTypeEnum.GO_DO:
                    RouteManager.Inst.GoToScenePosition(target.sceneId, target.positionId, GoToTargetDone, OnRouteInterrupt);
                    break;

                // The guide stays on during a convoy until StopConvoyFun or the convoy interrupt
                // callback turns it off.
                case DictTaskTargetTypeEnum.CONVOY:
                   DoConvoy(m_curGuideTarget);               
                    break;

                case DictTaskTargetTypeEnum.POHUAIDIYING:
                    RouteManager.Inst.GoToScenePosition(target.sceneId, target.positionId, GoToTargetDone, OnRouteInterrupt);
                    // Walks to the target position and sets the team status to Damage; arrival
                    // shows the go-do button through DoTarget.
                    TeamManager.Instance.CurTeamStatus = TeamStatus.Damage;
                    break;

                // The targets from here on only open a page or the country UI and end the guide
                // straight away.
                case DictTaskTargetTypeEnum.CHOOSE_COUNTRY:
                    UI.UIPageManager.Instance.OpenPage("CountryBattle/UIChoiceCountry");
                    IsInGuide = false;
                    break;
                    

                case DictTaskTargetTypeEnum.JINENG_SHENGJI:
                    //打开技能界面
                    UI.UIPageManager.Instance.OpenPage("Skill/SkillPage", "");
                    IsInGuide = false;
                    break;

                case DictTaskTargetTypeEnum.LEVEL_UP:
                    UI.UIPageManager.Instance.OpenPage("UIBox/UILevelUpWayPage");
                    IsInGuide = false;
                    break;

                case DictTaskTargetTypeEnum.KILL_PLAYER:
                    UI.UICountryBattleMain.OnClickTask();
                    IsInGuide = false;
                    break;
                case DictTaskTargetTypeEnum.XIAKE_SHENGXING:
                    // The hero page opens only once the HERO_UP module is unlocked, with the
                    // captain hero id and showType=3 in its query; the guide ends either way.
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.HERO_UP))
                    {
                        UI.UIPageManager.Instance.OpenPage("ZhenRong/ZhenRongMainPage", "heroid=" + UserManager.Instance.CurPlayer.MMOCaptainHeroId + "&&showType=3");
                    }
                    IsInGuide = false;
                    break;

                default:
                    // Unhandled target types show the type table's guideText, or the generic
                    // "taskNoGuide" text when it is null or empty, and end the guide.
                    DictTaskTargetType.Model model = DictDataManager.Instance.dictTaskTargetType.GetModel(target.targetType);
                    if (model.guideText != null && model.guideText.Length > 0)
                    {
                        BoxManager.intance.CreatPopMsgBox(model.guideText);
                    }
                    else
                    {
                        BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("task", "taskNoGuide"));
                    }

                    IsInGuide = false;
                    break;
            }
        }

        //刷新任务列表
        public void FreshTaskList()
        {
            // Calls every registered refresh callback in registration order; with none registered,
            // nothing happens.
            if (m_freshCB != null)
            {
                m_freshCB();
            }
        }


        //自动进镖车
        private void AutoFollowHorse(TaskInfo info, DictTaskTarget.Model targetModel)
        {
            // Main-line convoy targets start a convoy at once; challenge convoy targets start one
            // only for a team leader or a player without a team; anything else does nothing.
            if (info.type == TaskInfo.TaskType.MAIN_LINE && targetModel.targetType == (int)DictTaskTargetTypeEnum.CONVOY)
            {
                DoConvoy(targetModel);
            }
            //如果是挑战任务，只有组队的队长会自动进镖车，其他队员的镖车由队长带过去
            else if (info.type == TaskInfo.TaskType.CHALLENGE && targetModel.targetType == (int)DictTaskTargetTypeEnum.CONVOY)
            {
                if (TeamManager.Instance.IsInTeam && !TeamManager.Instance.IsMyselfLeader())
                {
                    return;
                }
                DoConvoy(targetModel);
            }
        }

        //送镖，或项目组的转镖
        private void DoConvoy(DictTaskTarget.Model curTarget)
        {
            // Resets the end flag so the new convoy can retry, and builds three closures over this
            // target that form a loop with the convoy tool.
            m_isConvoyEnd = false;

            DictTaskTarget.Model target = curTarget;

            // Convoy end callback: drop any pending timer, then, unless StopConvoyFun has marked
            // the end, schedule m_convoyFun in 1000 ms, which calls AutoConvy again with the same
            // callbacks.
            m_endCB = () =>
            {
                if (m_timerId >= 0)
                {
                    TimerFactory.GetInstance().Remove(m_timerId);
                    m_timerId = -1;
                }

                if (!m_isConvoyEnd)
                {
                    m_timerId = TimerFactory.GetInstance().CreateAndStart(1000, m_convoyFun, false, false, true);         
                }               
            };

            // Interrupt callback: end the guide and cancel the pending retry; no new attempt is
            // scheduled.
            m_interruptCB = () =>
            {
                IsInGuide = false;
                if (m_timerId >= 0)
                {
                    TimerFactory.GetInstance().Remove(m_timerId);
                    m_timerId = -1;
                }
            };

            // The ignored string parameter gives the closure the timer callback shape expected by
            // CreateAndStart.
            m_convoyFun = delegate (string time) 
            {
                // 上镖车
                m_convyTool.AutoConvy(target.targetNum1, m_endCB, m_interruptCB, target.taskId);
            };
            // 上镖车
            m_convyTool.AutoConvy(target.targetNum1,m_endCB,m_interruptCB, target.taskId);

            // Outside scene 100, the team status switches to Truck, which TaskTargetUpdate resets
            // to Wait when the convoy ends.
            if (target.sceneId != 100)
            {
                TeamManager.Instance.CurTeamStatus = TeamStatus.Truck;
            }
        }

        /// <summary>
        /// Called when a convoy target reaches FINISHED, OK or FAIL and after each login task
        /// reload. It cancels the timer and sets m_isConvoyEnd so a later end callback does not
        /// reschedule, and it ends the guide.
        /// </summary>
        private void StopConvoyFun()
        {
            if (m_timerId >= 0)
            {
                TimerFactory.GetInstance().Remove(m_timerId);
                m_timerId = -1;
            }

            m_isConvoyEnd = true;
            IsInGuide = false;
        }
        #endregion 引导相关

        #region 人物模型
        /// <summary>
        /// Only tasks with a fake-model table row are affected; the player switches to that model
        /// on DOING and a UIHandler flag is set until CheckStopTaskFakeModel clears it.
        /// </summary>
        private void CheckStartTaskFakeModel(int taskId)
        {
            DictTaskFakeModel.Model model = DictDataManager.Instance.dictTaskFakeModel.GetModel(taskId);
            if (model == null)
            {
                return;
            }

            Battle.ViewActor player = SceneManager.Instance.m_battleView.PlayerObjCtrl;
            player.StartFakeModel(model.model);
            UIHandler.m_fakeModelDisable = true;
        }

        private void CheckStopTaskFakeModel(int taskId)
        {
            DictTaskFakeModel.Model model = DictDataManager.Instance.dictTaskFakeModel.GetModel(taskId);
            if (model == null)
            {
                return;
            }

            Battle.ViewActor player = SceneManager.Instance.m_battleView.PlayerObjCtrl;
            player.StopFakeModel();
            UIHandler.m_fakeModelDisable = false;
        }
        #endregion 人物模型

        #region 任务表相关
        /// <summary>
        /// Maps a task type id to a key in the "task" language table; ids without a case look up
        /// "unknown".
        /// </summary>
        public string GetTaskTypeStr(int type)
        {
            string str = "unknown";
            switch ((TaskInfo.TaskType)type)
            {
                case TaskInfo.TaskType.MAIN_LINE:
                    str = "typeMainLine";
                    break;
                case TaskInfo.TaskType.SIDE_LINE:
                    str = "typeSideLine";
                    break;
                case TaskInfo.TaskType.OUR_COUNTRY:
                    str = "typeBenguo";
                    break;
                case TaskInfo.TaskType.ENEMYS_COUNTRY:
                    str = "typeDiguo";
                    break;
                case TaskInfo.TaskType.ACHIEVEMENT:
                    str = "typeAchievement";
                    break;
                case TaskInfo.TaskType.DAILY:
                    str = "typeDaily";
                    break;
                case TaskInfo.TaskType.CHALLENGE:
                    str = "challenge";
                    break;
                case TaskInfo.TaskType.CIRCULATION:
                    str = "circulation";
                    break;
                default:
                    break;
            }

            return LanguageManager.Instance.GetText("task", str);
        }

        /// <summary>
        /// Wraps the localized name in brackets, prefixes typeColors[type] and appends "[-]"; for
        /// type 1 the result is typeColors[1] + "[" + name + "][-]".
        /// </summary>
        public string GetColoredTypeStr(int type)
        {
            string typeStr = GetTaskTypeStr(type);
            string color = typeColors[type];
            
            return color + "[" + typeStr + "][-]";
        }

        //获得客户端配置的一个任务目标progress完成度的需求数
        //如果是打boss等，需求数就为1，如果是打怪等，需求数根据具体数量，如打怪20只的目标就是20
        public int GetTaskTargetProgressNeedNum(int targetId)
        {
            // Amount needed to complete a target: 1 when showProgress is 0, targetNum2 for the
            // count-based types listed, targetNum3 for GO_DO, and targetNum1 otherwise; for
            // example, a kill target with targetNum2 of 20 returns 20.
            DictTaskTarget.Model model = DictDataManager.Instance.dictTaskTarget.GetModel(targetId);
            DictTaskTargetType.Model typeModel = DictDataManager.Instance.dictTaskTargetType.GetModel(model.targetType);

            if (typeModel.showProgress == 0)     //0:提交任务时提交，1：进度条显示，2：由个数显示，3：不显示
            {
                return 1;
            }

            switch((DictTaskTargetTypeEnum)typeModel.id)
            {
                case DictTaskTargetTypeEnum.KILL_MONSTER:
                case DictTaskTargetTypeEnum.GET_ITEM:
                case DictTaskTargetTypeEnum.COPY_COUNT:
                case DictTaskTargetTypeEnum.ELITE_COPY_COUNT:
                case DictTaskTargetTypeEnum.HERO_QUALITY_AND_COUNT:
                case DictTaskTargetTypeEnum.HERO_STAR_AND_COUNT:
                case DictTaskTargetTypeEnum.EQUIP_STAR_AND_COUNT:
                    return model.targetNum2;
                case DictTaskTargetTypeEnum.GO_DO:
                    return model.targetNum3;
            }

            return model.targetNum1;
        }

        /// <summary>
        /// 获取护送的任务信息
        /// </summary>
        /// <returns></returns>
        public TaskInfo GetTruckTaskInfo()
        {
            // Returns the first cached CHALLENGE task whose first target is a convoy; Dictionary
            // enumeration order is unspecified, so with several matches which one is returned is
            // not defined.
            if (m_dictTask != null)
            {
                foreach (KeyValuePair<int, TaskInfo> item in m_dictTask)
                {
                    DictTaskTarget.Model targetModel = DictDataManager.Instance.dictTaskTarget.GetFirstTarget(item.Value.taskId);
                    if (item.Value.type == TaskInfo.TaskType.CHALLENGE && targetModel.targetType == (int)DictTaskTargetTypeEnum.CONVOY)
                    {
                        return item.Value;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 获取攻打派系的任务信息
        /// </summary>
        /// <returns></returns>
        public TaskInfo GetDamageTaskInfo()
        {
            // Same search as GetTruckTaskInfo, but for POHUAIDIYING targets.
            if (m_dictTask != null)
            {
                foreach (KeyValuePair<int, TaskInfo> item in m_dictTask)
                {
                    DictTaskTarget.Model targetModel = DictDataManager.Instance.dictTaskTarget.GetFirstTarget(item.Value.taskId);
                    if (item.Value.type == TaskInfo.TaskType.CHALLENGE && targetModel.targetType == (int)DictTaskTargetTypeEnum.POHUAIDIYING)
                    {
                        return item.Value;
                    }
                }
            }
            return null;
        }
        #endregion 任务表相关

        #region 输入与引导打断
        /// <summary>
        /// Passed as the interrupt callback to every RouteManager call here; an interrupted walk
        /// simply ends the guide.
        /// </summary>
        public void OnRouteInterrupt()
        {
            IsInGuide = false;
        }

        //注册事件
        public void RegisterEvent()
        {
            // Moving the joystick or pressing a hero skill button counts as taking manual control
            // and ends the guide.
            SceneEventManager.Register(SceneEvent.Type.Battle_SceneToLogic_JoyStick, OnJoyStick);
            SceneEventManager.Register(SceneEvent.Type.Battle_SceneToLogic_HerosSkillRequest, OnHandleBtn);
        }

        //注销事件
        public void UnregisterEvnet()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_SceneToLogic_JoyStick, OnJoyStick);
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_SceneToLogic_HerosSkillRequest, OnHandleBtn);
        }

        //收到摇杆事件
        private void OnJoyStick(SceneEvent evt)
        {
            QuitGuid();
        }

        //收到英雄技能按键事件
        private void OnHandleBtn(SceneEvent evt)
        {
            QuitGuid();
        }

        //手动离开引导
        private void QuitGuid()
        {
            // Stops an item collection in progress even when no guide is active, then ends the
            // guide if one is running.
            if (m_getItemTool.m_isCollecting)
            {
                m_getItemTool.QuitCollect();
            }

            if (IsInGuide)
            {
                IsInGuide = false;
            }
        }
        #endregion 输入与引导打断

        /// <summary>
        /// Reflects the finished ids from the last full refresh plus those added by later updates.
        /// </summary>
        public bool isTaskFinished(int taskId)
        {
            return m_finishedTasks.Contains(taskId);
        }

        private bool m_huangenOpen;
        public bool HuangenOpen
        {
            set
            {
                m_huangenOpen = value;
            }
            get
            {
                return m_huangenOpen;
            }
        }

        #region 玄学

        #region 国家任务API
        /// <summary>
        /// The NetCustom travels with the request as userCustomData; the reply handler fills the
        /// country caches and then calls its delegate with 0, the response and customObj.
        /// </summary>
        public void GetCountryTaskInfo(NetCustom netCustom)
        {
            CSGetCountryTaskInfo msg = new CSGetCountryTaskInfo();

            NetManager.Instance.SendHttp(OpDefine.CSGetCountryTaskInfo, msg, OnGetCountryTaskInfo, netCustom);
        }

        private void OnGetCountryTaskInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            if (!bSuccess)
            {
                return;
            }

            // The response fills two parallel sets of fields, benguo and diguo, each holding a
            // task, a deliver count and a recover time.
            SCGetCountryTaskInfo respond = (SCGetCountryTaskInfo)receiveData.GetPacketBody(OpDefine.SCGetCountryTaskInfo);
            m_benguoTask = respond.ourCountryTaskInfo;
            m_benguoDeliverTimes = respond.myCountryTaskPower;
            m_benguoRecoverTime = respond.myCountryTaskPowerRecoverTime;

            m_diguoTask = respond.enemyCountryTaskInfo;
            m_diguoDeliverTimes = respond.enemyCountryTaskPower;
            m_diguoRecoverTime = respond.enemyCountryTaskPowerRecoverTime;

            m_kingBuffTime = respond.kingsExpBuffEndTime;
            m_kingBuffStarTime = respond.kingsExpBuffStarTime;

            m_countryTaskCoinBonus = respond.countryTaskCoinBonus;
            m_countryTaskExpBonus = respond.countryTaskExpBonus;
            m_countryBattleAttriBonus = respond.countryBattleAttriBonus;
            // The tip flag is true only when showWeakCountryProtect equals 1.
            m_showWeakCountryPotectTip = respond.showWeakCountryProtect == 1;

            // userCustomData is cast straight to NetCustom, so this handler expects the request to
            // have been sent with one.
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (custom.customDelegate != null)
            {
                ((LogicDelegate)custom.customDelegate)(0, respond, custom.customObj);
            }
        }

        /// <summary>
        /// customObj must be a ParamBuyTaskStar, and the task id comes from the cached benguo or
        /// diguo task, so GetCountryTaskInfo has to have filled the cache first.
        /// </summary>
        public void BuyTaskStar(NetCustom netCustom)
        {
            ParamBuyTaskStar p = netCustom.customObj as ParamBuyTaskStar;

            CSBuyTaskStar msg = new CSBuyTaskStar();
            msg.taskId = p.isBenguo ? m_benguoTask.taskId : m_diguoTask.taskId;

            NetManager.Instance.SendHttp(OpDefine.CSBuyTaskStar, msg, OnBuyTaskStar, netCustom);
        }

        private void OnBuyTaskStar(ReceivedPacket receiveData, bool bSuccess)
        {
            if (!bSuccess)
            {
                return;
            }

            NetCustom netCustom = (NetCustom)receiveData.userCustomData;

            ParamBuyTaskStar p = netCustom.customObj as ParamBuyTaskStar;


            SCBuyTaskStar respond = (SCBuyTaskStar)receiveData.GetPacketBody(OpDefine.SCBuyTaskStar);
            // Only the chosen side's task is replaced; deliver counts and recover times are left
            // unchanged.
            if (p.isBenguo)
            {
                m_benguoTask = respond.taskInfo;
            }
            else
            {
                m_diguoTask = respond.taskInfo;
            }

            if (netCustom.customDelegate != null)
            {
                ((LogicDelegate)netCustom.customDelegate)(0, respond, netCustom.customObj);
            }
        }

        /// <summary>
        /// Same pattern as BuyTaskStar, with a ParamFinishCountryTask choosing the side.
        /// </summary>
        public void FinishCountryTask(NetCustom netCustom)
        {
            ParamFinishCountryTask p = netCustom.customObj as ParamFinishCountryTask;

            CSFinishCountryTask msg = new CSFinishCountryTask();
            msg.taskId = p.isBenguo ? m_benguoTask.taskId : m_diguoTask.taskId;

            NetManager.Instance.SendHttp(OpDefine.CSFinishCountryTask, msg, OnFinishCountryTask, netCustom);
        }

        public void OnFinishCountryTask(ReceivedPacket receiveData, bool bSuccess)
        {
            if (!bSuccess)
            {
                return;
            }

            NetCustom netCustom = (NetCustom)receiveData.userCustomData;

            ParamFinishCountryTask p = netCustom.customObj as ParamFinishCountryTask;

            SCFinishCountryTask respond = (SCFinishCountryTask)receiveData.GetPacketBody(OpDefine.SCFinishCountryTask);
            // Finishing also refreshes that side's deliver count and recover time from the
            // response.
            if (p.isBenguo)
            {
                m_benguoTask = respond.taskInfo;
                m_benguoDeliverTimes = respond.myCountryTaskPower;
                m_benguoRecoverTime = respond.myCountryTaskPowerRecoverTime;
            }
            else
            {
                m_diguoTask = respond.taskInfo;
                m_diguoDeliverTimes = respond.enemyCountryTaskPower;
                m_diguoRecoverTime = respond.enemyCountryTaskPowerRecoverTime;
            }

            if (netCustom.customDelegate != null)
            {
                ((LogicDelegate)netCustom.customDelegate)(0, respond, netCustom.customObj);
            }
        }

        /// <summary>
        /// Same pattern as FinishCountryTask, with a ParamFinishCountryTaskByMoney choosing the
        /// side.
        /// </summary>
        public void FinishCountryTaskByMoney(NetCustom netCustom)
        {
            ParamFinishCountryTaskByMoney p = netCustom.customObj as ParamFinishCountryTaskByMoney;

            CSFinishCountryTaskByMoney msg = new CSFinishCountryTaskByMoney();
            msg.taskId = p.isBenguo ? m_benguoTask.taskId : m_diguoTask.taskId;

            NetManager.Instance.SendHttp(OpDefine.CSFinishCountryTaskByMoney, msg, OnFinishCountryTaskByMoney, netCustom);
        }

        public void OnFinishCountryTaskByMoney(ReceivedPacket receiveData, bool bSuccess)
        {
            if (!bSuccess)
            {
                return;
            }

            NetCustom netCustom = (NetCustom)receiveData.userCustomData;

            ParamFinishCountryTaskByMoney p = netCustom.customObj as ParamFinishCountryTaskByMoney;

            SCFinishCountryTaskByMoney respond = (SCFinishCountryTaskByMoney)receiveData.GetPacketBody(OpDefine.SCFinishCountryTaskByMoney);
            if (p.isBenguo)
            {
                m_benguoTask = respond.taskInfo;
                m_benguoDeliverTimes = respond.myCountryTaskPower;
                m_benguoRecoverTime = respond.myCountryTaskPowerRecoverTime;
            }
            else
            {
                m_diguoTask = respond.taskInfo;
                m_diguoDeliverTimes = respond.enemyCountryTaskPower;
                m_diguoRecoverTime = respond.enemyCountryTaskPowerRecoverTime;
            }

            if (netCustom.customDelegate != null)
            {
                ((LogicDelegate)netCustom.customDelegate)(0, respond, netCustom.customObj);
            }
        }


        //国家登记接口
        public TaskInfo m_benguoTask = null;
        /// <summary>
        /// Filled by the country task reply handlers above and read by the UI through these public
        /// fields.
        /// </summary>
        public int m_benguoDeliverTimes = 0;
        public long m_benguoRecoverTime = 0; //下次恢复呈现时间
        public TaskInfo m_diguoTask = null;
        public int m_diguoDeliverTimes = 0;
        public long m_diguoRecoverTime = 0;

        /// <summary>
        /// Start and end times of the king buff, stored exactly as the server sends them.
        /// </summary>
        public long m_kingBuffTime = 0;
        public long m_kingBuffStarTime = 0;

        /// <summary>
        /// Bonus values copied from the country task info reply.
        /// </summary>
        public double m_countryTaskCoinBonus = 0;
        public double m_countryTaskExpBonus = 0;
        public double m_countryBattleAttriBonus = 0;
        public bool m_showWeakCountryPotectTip = false;

        /// <summary>
        /// Carried in NetCustom.customObj; isBenguo picks which cached country task the request and
        /// the reply apply to.
        /// </summary>
        public class ParamBuyTaskStar
        {
            public bool isBenguo;
        }

        public class ParamFinishCountryTask
        {
            public bool isBenguo;
        }

        public class ParamFinishCountryTaskByMoney
        {
            public bool isBenguo;
        }
        #endregion

        #region 每日任务定时器更新

        /// <summary>
        /// Collects the refresh hours, 0 plus targetNum1 and targetNum2 of every
        /// REQUEST_REMOTE_TASK target, with the HashSet removing duplicates, and starts one timer
        /// per hour. Each timer calls RequestFreshRemoteTask 5 seconds after that hour's next
        /// HH:00:00 on the server clock.
        /// </summary>
        void StartDailyTaskRefreshTimer()
        {
            m_freshTimer.Clear();

            HashSet<int> set = new HashSet<int>();

            set.Add(0);

            foreach (DictTaskTarget.Model model in DictDataManager.Instance.dictTaskTarget.Dict.Values)
            {
                if (model.targetType == (int)DictTaskTargetTypeEnum.REQUEST_REMOTE_TASK)
                {
                    set.Add(model.targetNum1);
                    set.Add(model.targetNum2);
                }                
            }

            foreach (var item in set)
            {
                // At 22:30:00 with hour 0, NowToTargetTime gives -81000 + 86400 = 5400, plus 5
                // makes 5405 seconds, so the timer is 5,405,000 ms.
                int t = NowToTargetTime(item, 0, 0) + 5;
                int tid = TimerFactory.GetInstance().CreateAndStart(t * 1000, RequestFreshRemoteTask, false, false, true);
                m_freshTimer.Add(tid);

                LogFact.Inst().LogWarning("start task timer --------------" + t);
            }
        }

        void StopDailyTaskRefreshTimer()
        {
            foreach (var item in m_freshTimer)
            {
                // Only positive ids are removed, then the list is emptied so a later start begins
                // clean.
                if (item > 0)
                {
                    TimerFactory.GetInstance().Remove(item);
                }
            }
            m_freshTimer.Clear();
        }
        
        /// <summary>
        /// Seconds from the server clock's current time to the next occurrence of the given time of
        /// day; a negative difference wraps by one day, and a target equal to now gives 0. For
        /// example, 08:15:30 to 9:00:00 gives 3600 - 900 - 30 = 2670.
        /// </summary>
        int NowToTargetTime(int targetHour, int targetMinute, int targetSecond)
        {
            int t = 0;
            DateTime nowTime = ServerTimerTool.CurrentTime;

            t += (targetHour - nowTime.Hour) * 3600;
            t += (targetMinute - nowTime.Minute) * 60;
            t += (targetSecond - nowTime.Second);
            if (t < 0)
            {
                t += 60 * 60 * 24;
            }
            return t;
        }
        #endregion 每日任务定时器更新

        #endregion 玄学
    }
}
