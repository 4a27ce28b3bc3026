/// <summary>
/// Keys run from 1 to 19, and NewObstaclePosition (18) is a separate key from ObstaclePosition
/// (11).
/// </summary>
public enum DictWorldBossConfigEnum
{
	BossBronPoint = 1,
	PlayerBornPoint = 2,
	BossStartTime = 3,
	BossDuration = 4,
	BossPrepareTime = 5,
	BossDrawRewardTime = 6,
	BossInTime = 7,
	BossResultTime = 8,
	BossBattleWaitTime = 9,
	ObstacleId = 10,
	ObstaclePosition = 11,
	WorldBossSceneId = 12,
	InitLineCount = 13,
	OneLineMaxCount = 14,
	OpenNewLineCount = 15,
	MaxLineCount = 16,
	WorldBossRebornTime = 17,
	NewObstaclePosition = 18,
	PrepareNoticeTime = 19	// 开战前提示时间（秒，逗号分隔）
}
