/*
 * Passes once TaskManager reports the task "taskId" as finished.
 */
namespace CysaVel
{
	public class GuideExeFinishTaskCondition : GuideExeCondition
	{
		public GuideExeFinishTaskCondition ()
		{}
		public override bool CheckCondition ()
		{
			int taskId = int.Parse(vals["taskId"]);
			return TaskManager.Instance().isTaskFinished(taskId);
		}
	}
}
