namespace Battle
{
	/// <summary>
	/// NONE is -1, so Monster is 0.
	/// </summary>
	public enum SceneEnmeySubType
	{
NONE = -1,
Monster,
SceneBoss,
WolrdBoss,
Truck,
ZhangZiFan,
// Names some callers use for the same kinds.
None = NONE,
SceneNormal = Monster,
MonsterBoss = WolrdBoss
	}
}
