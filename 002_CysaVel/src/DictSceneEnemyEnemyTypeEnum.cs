/// <summary>
/// The enemyType column of scene_enemy.txt, numbered as SceneEnmeySubType: 1 is a scene boss.
/// </summary>
public enum DictSceneEnemyEnemyTypeEnum
{
	BOSS = Battle.SceneEnmeySubType.SceneBoss
}
