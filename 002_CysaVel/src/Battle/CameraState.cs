namespace Battle
{
	/// <summary>
	/// None is 0, so it is the default value.
	/// </summary>
	public enum CameraState
	{
/// <summary>
///  默认 
/// </summary>
None,
/// <summary>
///  通用状态 
/// </summary>
Normal,
/// <summary>
///  Mmo 一进副本 
/// </summary>
MmoFirstEnter,
/// <summary>
///  通用Npc看戏 
/// </summary>
NpcFeature,
/// <summary>
///  Mmo 必杀技 
/// </summary>
MmoUltraSkill,
/// <summary>
///  pve战斗相机 
/// </summary>
BattlePVE,
		
/// <summary>
/// BattlePVEFixed sits between BattlePVE and BattleResult. Moving it changes BattleResult's number.
/// </summary>
BattlePVEFixed,
/// <summary>
///  战斗相机 
/// </summary>
BattleResult
	}
}
