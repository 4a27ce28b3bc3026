/*
 * Passes only while the task "taskId" is in the task list with state DOING. A task missing from
 * the list fails.
 */
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel
{
	public class GuideExeReceiveTaskCondition : GuideExeCondition
	{
		public GuideExeReceiveTaskCondition ()
		{}
		public override bool CheckCondition ()
		{
			int taskId = int.Parse(vals["taskId"]);
			Dictionary<int,TaskInfo> _tasks = TaskManager.Instance().Tasks();
			if(!_tasks.ContainsKey(taskId))
			{
				return false;
			}
			
			TaskInfo t = _tasks[taskId];
			if(t.state == TaskInfo.TaskState.DOING)
			{
				return true;
			}
			return false;
		}
	}
}
