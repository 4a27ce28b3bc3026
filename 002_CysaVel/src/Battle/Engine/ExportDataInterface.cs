/*
 * Outbound channel from the battle engine: each method reports one engine event, such as a skill
 * start, end or interrupt, a move, a detection range, a team swap, a buff load or unload, a birth,
 * a death or an error, to whatever implements it. Every method returns void, so the engine gets
 * nothing back and data flows one way.
 */
namespace Battle.Engine
{
	using CysaVel;
	using UnityEngine;

	public interface ExportDataInterface
	{
		void ExportBattleOnceData(global::Battle.Engine.EngineExportOnceData onceDatas);

		void ExportBeginSkill(global::Battle.Engine.EngienSkill skill, double startSkillTime);

		void ExportBreakCombo(global::Battle.Engine.EnginePlayer player);

		/// <summary>
		/// Passes the range's two sizes as floats, together with a detect flag and the
		/// ReleaseRangeType.
		/// </summary>
		void ExportDetectData(global::Battle.Engine.EngineHero hero, float radius_length, float angle_width, bool detect, global::Battle.Engine.ReleaseRangeType rangeType);

		void ExportEndBattlingMsg();

		void ExportEndSkill(global::Battle.Engine.EngienSkill skill);

		void ExportErrorMsg(string errorDesc);

		void ExportExchangeMainHero();

		/// <summary>
		/// Carries both the previous and the new player, the ExchangeTeamType reason and an
		/// isAttack flag.
		/// </summary>
		void ExportExchangeTeam(bool isAttack, global::Battle.Engine.ExchangeTeamType exchangeType, global::Battle.Engine.EnginePlayer lastPlayer, global::Battle.Engine.EnginePlayer player);

		void ExportHeroReborn(global::Battle.Engine.EngineHero hero);

		void ExportInterruptSkill(global::Battle.Engine.EngienSkill skill, bool accord);

		void ExportLoadRemoteBuff(global::Battle.Engine.RemoteBuff buff);

		void ExportMainHeroConditionTarget(global::Battle.Engine.EngineHero hero);

		void ExportMainHeroMoveToTargetPosDone(global::Battle.Engine.EngineHero owner);

		/// <summary>
		/// The direction is a Unity Vector3; the state is the nested State type of
		/// SceneEvent_Battle_LogicToScene_Move.
		/// </summary>
		void ExportMoveData(global::Battle.Engine.EngineHero hero, Vector3 dir, CysaVel.SceneEvent_Battle_LogicToScene_Move.State state);

		void ExportObstacleState(global::Battle.Engine.EngineObstacle obstacle);

		void ExportOrderDeadBorn(int order);

		void ExportOrderEnemyBorn(int order);

		void ExportSafeChanged(global::Battle.Engine.EngineHero hero, bool enter);

		void ExportUnloadRemoteBuff(global::Battle.Engine.RemoteBuff buff);
	}
}
