/*
 * Builds the clickable task title list for one task type and forwards title clicks to the task
 * page. FreshData clears and rebuilds the children on each call and selects the first title on the
 * page; daily and achievement types are left untouched.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class TaskTitleList : MonoBehaviour
    {
        /// <summary>
        /// 任务页面句柄
        /// </summary>
        public UITaskPage m_taskPage;

        /// <summary>
        /// 刷新数据
        /// </summary>
        public void FreshData(int type)
        {
            // Returns before clearing, so for these types any existing children stay.
            if (type == (int)PB.TaskInfo.TaskType.DAILY || type == (int)PB.TaskInfo.TaskType.ACHIEVEMENT)
            {
                return;
            }
            UITools.CleanParentChlid(gameObject);
            List<PB.TaskInfo> tasklist = TaskManager.Instance().GetTasksForType(type);
            for(int i = 0; i < tasklist.Count; i++)
            {
                GameObject task = UITools.CreatObj("UI/Pages/Task/TaskTitle");
                UITools.AddChild(task, gameObject);
                UIEventListener.Get(task).onClick += TaskTitleOnClick;
                int baseId = tasklist[i].taskId;
                DictTaskBase.Model model = DictDataManager.Instance.dictTaskBase.GetModel(baseId);
                TaskTitle titleInstance = task.GetComponent<TaskTitle>();

                titleInstance.SetHightLight(false);
                titleInstance.model = model;
                task.transform.Find("Label").GetComponent<UILabel>().text = model.title;
                // The first title is selected on the page as soon as it is built; an empty list
                // selects nothing.
                if (i == 0)
                {
                    m_taskPage.TaskTitleOnClick(titleInstance);
                }
            }
        }

        /// <summary>
        /// 任务标题 点击事件
        /// </summary>
        public void TaskTitleOnClick(GameObject go)
        {
            TaskTitle ttit= go.GetComponent<TaskTitle>();
            m_taskPage.TaskTitleOnClick(ttit);
        }
    }
}
