/// <summary>
/// Task types of the task base table (taskType) that SomeEffectMgr rewards at once. Types 0 to 8
/// are the server's TaskInfo.TaskType; these follow them.
/// </summary>
public enum DictTaskTypeEnum
{
	TimeLimit				=	9,		// 述日任务
	WarningBattle			=	10,		// 物资紧缺任务
	CopyActivityDailyTask	=	11,		// 副本活动日常
	UnionHall				=	12,		// 军团任务
}
