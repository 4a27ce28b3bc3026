/*
 * Checks a task's progress against a numeric "state" code. An optional "taskId2" makes the check
 * pass when either task matches.
 */
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel
{
	public class GuideExeTaskStateCondition : GuideExeCondition
	{
		public GuideExeTaskStateCondition ()
		{}
		
		public override bool CheckCondition ()
		{
			int taskId = int.Parse (vals ["taskId"]);
			int state = int.Parse (vals ["state"]);
			
			if(vals.ContainsKey("taskId2"))
			{
				int taskId2 = int.Parse (vals ["taskId2"]);
				return CheckTaskCondition (taskId, state) || CheckTaskCondition (taskId2, state);
			}else
			{
				return CheckTaskCondition (taskId, state);
			}
		}
		
		/// <summary>
		/// Codes 0, 1 and 2 map to ACCEPTABLE, DOING and OK for a task in the current list. Code 3
		/// passes only when the task is absent from the list and TaskManager reports it finished. A
		/// listed task with code 3, or any other code, fails.
		/// </summary>
		private bool CheckTaskCondition (int taskId, int state)
		{
			Dictionary<int, TaskInfo> _tasks = TaskManager.Instance ().Tasks ();
			if (!_tasks.ContainsKey (taskId)) 
			{
				return state == 3 && TaskManager.Instance ().isTaskFinished (taskId);
			}
			TaskInfo t = _tasks [taskId];
			
			switch (state) {
			case 0:
				return t.state == TaskInfo.TaskState.ACCEPTABLE;
			case 1:
				return t.state == TaskInfo.TaskState.DOING;
			case 2:
				return t.state == TaskInfo.TaskState.OK;
			default:
				return false;
			}
		}
	
	}
}
