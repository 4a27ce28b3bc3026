/*
 * Displays one task row and starts that task when it is tapped. FreshData fills the type, title,
 * state, first-target and progress labels from a TaskInfo and that task's rows in the task and
 * target tables, and keeps both for later clicks. OnCellClick applies the team rules first.
 * StartTask then checks that the first target's scene is downloaded. If it is, StartTask sends
 * SEvt_Task_Btn_Click, stores this cell as TaskManager's current task UI and asks TaskManager to
 * guide the task. Otherwise it shows a message and opens the download page.
 */
using UnityEngine;
using CysaVel.UI;
using CysaVel.PB;
using System.Collections.Generic;


namespace CysaVel
{
    public class TaskCell : MonoBehaviour
    {
        public UILabel m_type;
        public UILabel m_title;
        public UILabel m_state;
        public UILabel m_target;
        public UILabel m_targetState;
        public GameObject m_MainLineEffect;
        public GameObject m_bgGo;
        private int m_effectTimerId = -1;

        //extra info
        public TaskInfo m_info;
        /// <summary>
        /// FreshData sets this even when the table lookup fails, so it is null for unknown task
        /// ids. TaskList checks it before renaming the cell's GameObject.
        /// </summary>
        public DictTaskBase.Model m_baseModel;
        public void OnCellClick()
        {
            // A team member first gets a suggestion box, unless the quit-team tip has already been
            // shown once. StartTask is passed to the box as its callback instead of running here.
            // Challenge and circulation tasks skip this box.
            if (TeamManager.Instance.IsInTeam && !UI.BoxManager.intance.QuitTeamTipOpenedOnce && m_info.type != TaskInfo.TaskType.CHALLENGE && m_info.type != TaskInfo.TaskType.CIRCULATION)
            {
                UI.BoxManager.intance.CreateTeamQuitSuggestBox(StartTask);
                return;
            }

            // Inside a team, only the leader can start a circulation task. Other members get a
            // message and nothing starts.
            if (TeamManager.Instance.IsInTeam && !TeamManager.Instance.IsMyselfLeader() && m_info.type == TaskInfo.TaskType.CIRCULATION)
            {
                UI.BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "notLeaderTip"));
                return;
            }
            StartTask();
        }

        private void StartTask()
        {
            bool startTask = true;
            
            // Only the task's first target decides which scene must be downloaded.
            DictTaskTarget.Model taskTargetModel = DictDataManager.Instance.dictTaskTarget.GetFirstTarget(m_info.taskId);
            int sceneId = taskTargetModel.sceneId;
            if (sceneId == 0)
            {
                sceneId = 100; //传送到伊斯特，客户端写，策划说100比较好
            }
            DictScene.Model dictSceneModel = DictDataManager.Instance.dictScene.GetModel(sceneId);
            // If the scene's resource id is not reported as downloaded, the task does not start
            // and the player is sent to the download page.
            if(!AssetExpandUpdateManager.Instance.IsSceneDownloadOK(dictSceneModel.sence_res_id, true))
            {
                startTask = false;
            }

            if (startTask)
            {
                SEvt_Task_Btn_Click evt = new SEvt_Task_Btn_Click();
                evt.taskId = m_info.taskId;
                
                SceneEventManager.SendEvent(evt);
                TaskManager.Instance().m_curTaskUI = this;
                TaskManager.Instance().GuideTask(m_info.taskId);
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("CommonLangue", "taskcell1"));
                UIPageManager.Instance.OpenPage("ResDownLoad/ResDownLoad", "", true);
            }
        }

        public void ShowEffect()
        {
            m_MainLineEffect.SetActive(true);
        }

        private void OnDestroy()
        {
            if (m_effectTimerId > 0)
            {
                TimerFactory.GetInstance().Remove(m_effectTimerId);
                m_effectTimerId = -1;
            }
        }

        public void FreshData(TaskInfo info)
        {
            m_info = info;
            DictTaskBase.Model model = DictDataManager.Instance.dictTaskBase.GetModel(info.taskId);
            m_baseModel = model;
            // With no table row the method returns here, so every label keeps whatever text it
            // already had.
            if (null == model)
            {
                LogFact.Inst().LogWarning("error! invalid taskId=" + info.taskId + " when read table[Task]");
                return;
            }

            // Main-line tasks turn on the effect object. TaskList then shows or hides it as the
            // list scrolls.
            if (info.type == TaskInfo.TaskType.MAIN_LINE)
            {
                ShowEffect();
            }

            m_title.text = model.title;
            

            m_type.text = TaskManager.Instance().GetColoredTypeStr(model.taskType);

            //状态描述
            if (info.state == TaskInfo.TaskState.NOTOPEN)
            {
                // The bracketed hex prefix is an NGUI color code. Any state other than these three
                // leaves m_state unchanged.
                m_state.text = "[bde5ff]" + LanguageManager.Instance.GetText("CommonLangue", "taskcell2");
            }
            else if (info.state == TaskInfo.TaskState.OK)
            {
                m_state.text = "[64e181]" + LanguageManager.Instance.GetText("CommonLangue", "taskcell3");
            }else if (info.state == TaskInfo.TaskState.DOING)
            {
                m_state.text = "[bde5ff]" + LanguageManager.Instance.GetText("CommonLangue", "taskcell4");
            }

            List<DictTaskTarget.Model> allTarget = DictDataManager.Instance.dictTaskTarget.GetTargets(info.taskId);
            // A task with no target rows stops here, so m_target and m_targetState keep their
            // previous text.
            if (allTarget.Count <= 0)
                return;

            DictTaskTarget.Model targetModel = allTarget[0];
            m_target.text = targetModel.desc;
            
            //进度描述
            m_targetState.text = string.Empty;
            // Progress is shown only for OK and DOING tasks and is read from the first goal.
            // Target types 2 and 3 divide by targetNum2 and type 10 by targetNum1; any other type
            // leaves the label empty. For example, progress 3 with targetNum2 5 shows （3/5）.
            if (info.state == TaskInfo.TaskState.OK || info.state == TaskInfo.TaskState.DOING)
            {
                if (targetModel.targetType == 3 || targetModel.targetType == 2)
                {
                    if (info.goals.Count > 0)
                    {
                        m_targetState.text = "（" + info.goals[0].progress + "/" + targetModel.targetNum2 + "）";
                    }
                    else
                    {
                        LogFact.Inst().LogError("TaskInfo Goals 数目 为 零,taskId=" + info.taskId);
                    }
                }
                else if (targetModel.targetType == 10)
                {
                    if (info.goals.Count > 0)
                    {
                        m_targetState.text = "（" + info.goals[0].progress + "/" + targetModel.targetNum1 + "）";
                    }
                    else
                    {
                        LogFact.Inst().LogError("TaskInfo Goals 数目 为 零,taskId=" + info.taskId);
                    }
                }
            }
        }
    }

}
