/*
 * Builds the home page task list, and in dragon-treasure battles replaces it with a countdown for
 * the current layer. Outside those battles, OnOpen registers FreshTask with TaskManager so that
 * every task change rebuilds all cells. It then records the top marker, bottom marker and scroll
 * view positions that Update uses. FreshTask keeps every task except achievement and daily ones,
 * sorts them by TaskManager.typeOrder and creates one TaskCell per task, remembering the main-line
 * cell. Update shows that cell's effect only while the cell lies between the two markers.
 */
using System;
using UnityEngine;
using CysaVel.UI;
using CysaVel.PB;
using System.Collections.Generic;

namespace CysaVel
{
    public class TaskList : MonoBehaviour
    {

        /// <summary>
        /// 任务列表 UI
        /// </summary>
        public UIGrid m_grid;
        public UIScrollView m_scrollView;
        public GameObject m_topPoint;
        public GameObject m_btmPoint;

        /// <summary>
        /// These three positions are captured in OnOpen. They stay zero in dragon-treasure mode,
        /// where no cells are built.
        /// </summary>
        private Vector3 m_topPos = Vector3.zero;
        private Vector3 m_btmPos = Vector3.zero;
        private Vector3 m_scrollPos = Vector3.zero;

        //倒计时
        public UILabel m_dragonTreasureCD;
        public UILabel m_dragonTreasureCDValue;

        private int m_timerId;

        /// <summary>
        /// Holds the last main-line cell that FreshTask created; Update does nothing while it is
        /// null.
        /// </summary>
        private TaskCell m_aniCell; //需要显示动画的任务 cell UI
        private GameObject m_aniEffect;

        void Update()
        {
            if (m_aniCell != null)
            {
                float scrollY = 0;
                float cellY = 0;

                if (m_scrollView != null)
                {
                    Vector3 scrollLocalPos = m_scrollView.transform.localPosition;
                    scrollY = scrollLocalPos.y;
                }

                // The cell's y value is moved by how far the scroll view has been dragged from its
                // resting position. The main-line effect then shows only while the cell sits
                // between the captured top and bottom markers.
                cellY = m_aniCell.transform.localPosition.y + (scrollY - m_scrollPos.y);

                // For example, a cell at local y -40 after the view moves from y 0 to 60 gives
                // cellY 20. With the markers at 50 and -100, the effect is turned on.
                if (m_aniEffect != null)
                {
                    if (cellY <= m_topPos.y && cellY >= m_btmPos.y)
                    {
                        m_aniEffect.SetActive(true);
                    }
                    else
                    {
                        m_aniEffect.SetActive(false);
                    }
                }
            }
        }
  

        public void OnOpen()
        {
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.DragonTreasure)
            {
                // In this mode the grid is hidden and no task callback is registered, so FreshTask
                // never runs.
                m_grid.gameObject.SetActive(false);
                m_dragonTreasureCD.text = LanguageManager.Instance.GetText("dragonTreasure", "curLayerLefttime");
                // This direct call fills the value label before the first one-second tick.
                RefreshDragonTreasureTimer(string.Empty);
                m_timerId = TimerFactory.GetInstance().CreateAndStart(1 * 1000, RefreshDragonTreasureTimer, true, false, true);
            }
            else
            {
                TaskManager.Instance().RegisterTaskFreshCB(FreshTask);
                FreshTask();
                // These are captured after FreshTask has built the cells. Update treats the scroll
                // view's position at this moment as its resting position.
                m_topPos = m_topPoint.transform.localPosition;
                m_btmPos = m_btmPoint.transform.localPosition;
                m_scrollPos = m_scrollView.transform.localPosition;
            }
        }

        private void RefreshDragonTreasureTimer(string str)
        {
            long lTime = ServerTimerTool.ServerUtcNow;
            // The difference is divided by 1000 and truncated to whole seconds. For example, an
            // end time 90,500 ahead of now gives 90.
            int iCD = (int)((DragonTreasureManager.Instance.CurLayerEndtime - lTime) / 1000);
            if (iCD > 0)
            {
                m_dragonTreasureCDValue.text = UICommon.DivisionTimeDescFormat(iCD, ":");
            }
            else
            {
                // Once the layer time runs out, the label stays at zero and the timer removes
                // itself.
                m_dragonTreasureCDValue.text = "00:00:00";
                TimerFactory.GetInstance().Remove(m_timerId);
            }
        }

        public void OnClose()
        {
            // OnClose and OnDestroy both stop the countdown and unregister FreshTask, so a closed
            // list no longer rebuilds on task changes.
            TimerFactory.GetInstance().Remove(m_timerId);
            TaskManager.Instance().UnregisterTaskFreshCB(FreshTask);
        }

        void OnDestroy()
        {
            TimerFactory.GetInstance().Remove(m_timerId);
            TaskManager.Instance().UnregisterTaskFreshCB(FreshTask);
        }

        public void FreshTask()
        {
            // Each refresh clears the grid's children and rebuilds from the full task set.
            UITools.CleanParentChlid(m_grid.gameObject);

            List<TaskInfo> showData = new List<TaskInfo>();
            foreach(TaskInfo info in TaskManager.Instance().Tasks().Values)
            {
                if (info.type == TaskInfo.TaskType.ACHIEVEMENT || info.type == TaskInfo.TaskType.DAILY)
                {
                    continue;
                }
                showData.Add(info);
            }

            if (showData.Count > 0)
            {
                //支线期间 要把支线排到上面去
                showData.Sort(delegate(TaskInfo a, TaskInfo b)
                {
                    DictTaskBase.Model am = DictDataManager.Instance.dictTaskBase.GetModel(a.taskId);
                    DictTaskBase.Model bm = DictDataManager.Instance.dictTaskBase.GetModel(b.taskId);
                    if (am == null || bm == null)
                    {
                        LogFact.Inst().LogWarning("error! invalid taskId=" + a.taskId + " or " + b.taskId + " when read table[Task]");
                        return 0;
                    }
                    // Lower typeOrder values come first: 1 against 3 returns -2, which puts a
                    // before b. Tasks with equal order, or with a missing table row (compared as
                    // 0), have no fixed relative order, because List.Sort is not stable.
                    return TaskManager.typeOrder[am.taskType] - TaskManager.typeOrder[bm.taskType];
                });

                foreach (TaskInfo info in showData)
                {
                    GameObject taskUi = UITools.CreatObj("UI/Pages/Home/Task/TaskCell");
                    UITools.AddChild(taskUi, m_grid.gameObject);
                    TaskCell task = taskUi.GetComponent<TaskCell>();
                    task.FreshData(info);

                    if (info.type == TaskInfo.TaskType.MAIN_LINE)
                    {
                        // If several main-line tasks exist, the last one created is the one
                        // tracked.
                        m_aniCell = task;
                        m_aniEffect = task.m_MainLineEffect;
                    }

                    //引导
                    if (info.taskId == 10101)
                    {
                        // For task id 10101, the home page's left part is asked to show its task
                        // guide. Each lookup step stops quietly on null.
                        UIHomePage page = UIPageManager.Instance.GetPage("Home/UIHomePage") as UIHomePage;
                        if (page != null)
                        {
                            LeftPartCtrl leftCtrl = page.GetUICtrlByKay("UI/Pages/Home/LeftPart") as LeftPartCtrl;
                            if (leftCtrl != null)
                            {
                                UII_LeftPart leftPart = leftCtrl.GetObj();
                                if (leftPart != null)
                                {
                                    leftPart.ShowTaskGuide();
                                }
                            }
                        }
                    }

                    //为了UI上传按钮 增加对 taskType 属性设置
                    if(task.m_baseModel != null)
                    {
                        // Cells whose task has no table row keep the prefab's name.
                        taskUi.name = "TaskCell_" + task.m_baseModel.taskType;
                    }

                }

                // Depths are updated once, after all cells have been added.
                UITools.UpdateDepeth(m_grid.gameObject);
            }
            m_grid.enabled = true;
            m_grid.Reposition();
            // With two or fewer tasks, the parent scroll view is disabled so the list cannot be
            // dragged. The grid is still repositioned when the list is empty.
            if (showData.Count <= 2)
            {
                if (m_grid.GetComponentInParent<UIScrollView>() != null)
                    m_grid.GetComponentInParent<UIScrollView>().enabled = false;
            }
            else
            {
                if (m_grid.GetComponentInParent<UIScrollView>() != null)
                    m_grid.GetComponentInParent<UIScrollView>().enabled = true;
            }
        }
    }
}
