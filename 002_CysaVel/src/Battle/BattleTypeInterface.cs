/*
 * Contract a battle mode implements so the engine can drive it: room setup, readiness and
 * clearing, state checks, hero death, rebirth and safety, kill checks, export hooks and target
 * selection. An interface fixes no call order, so any order rests on the caller.
 */
namespace Battle
{
	using System.Collections.Generic;

	public interface BattleTypeInterface
	{
		void ClearRoom();

		void DetectBattleState();

		bool DetectHeroBeKill(global::Battle.Engine.EngineHero hero, global::Battle.Engine.EngineExportOnceData onceData);

		void DetectHeroSafe(global::Battle.Engine.EngineHero hero);

		void ExportEngineCheckData(global::Battle.Engine.EngineExportOnceData onceData);

		void ExportEngineCheckSkillData(global::Battle.Engine.EngienSkill es);

		void FightTimeOver();

		object GetCheckBattleData();

		/// <summary>
		/// Builds the list of heroes that a source hero can target for the given TargetType,
		/// leaving out those in exclusiveHeros.
		/// </summary>
		List<global::Battle.Engine.EngineHero> GetValidHerosByTargetType(global::Battle.Engine.EngineHero source, global::Battle.Engine.TargetType targetType, List<global::Battle.Engine.EngineHero> exclusiveHeros);

		void HeroDead(global::Battle.Engine.EngineHero dead);

		void ReBron(global::Battle.Engine.EngineHero engineHero);

		void RoomInit();

		void RoomReady();
	}
}
