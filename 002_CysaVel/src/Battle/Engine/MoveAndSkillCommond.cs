/*
 * Remote hero command that first walks to skillPos and then casts skillID facing skillForward.
 * OrderUpdateCommond returns false through the MOVE stage, and MoveDone switches cs to SKILL on
 * arrival. The command then ends once the skill stops or reaches its Insert stage.
 */
using UnityEngine;

namespace Battle.Engine
{
	public class MoveAndSkillCommond : BaseCommond
	{
		public Vector3 skillPos;

		public Vector3 skillForward;

		public int skillID;

		public CommondStage cs;

		public double moveSpeed;

		internal long seedTime;
		internal EngineHero lockTarget;
		public enum CommondStage
		{
			MOVE,
			SKILL,

		}


		private void MoveDone()
		{
			this.executer.ExportMoveData( Vector3.zero, CysaVel.SceneEvent_Battle_LogicToScene_Move.State.End );
			this.executer.Forward = this.skillForward;
			// Start time 0 casts the skill from its beginning, unlike SkillCommond, which passes
			// startSkillTime.
			this.executer.CastRemoteSkill( this.executer.heroSkillManager.skills[this.skillID], lockTarget, 0, seedTime );
			this.cs = CommondStage.SKILL;
		}


		public override void StartCommond()
		{
			this.cs = CommondStage.MOVE;
			this.executer.Interrupt( true );
			this.executer.ExportMoveData( this.executer.Forward, CysaVel.SceneEvent_Battle_LogicToScene_Move.State.Move );
		}

		public override bool OrderUpdateCommond()
		{
			if (this.cs == CommondStage.MOVE) { 
				// Team and union dungeon battles use PathToPosition. Elsewhere, a loaded view
				// model gets MMOMoveRotationToPosition and otherwise MMOSimpleMoveToPosition. Each
				// returns true on arrival.
				if( SceneManager.Instance.battleType == DictBattleTypeEnum.TeamFuben || SceneManager.Instance.battleType == DictBattleTypeEnum.UnionFuben)
				{
					if (executer.PathToPosition( this.skillPos, this.moveSpeed, this.executer.manager.deltaTime, false ))
					{
						this.MoveDone();
					}
				}
				else if( this.executer.pathTool.viewPathObj != null && this.executer.pathTool.viewPathObj.actorModel.IsLoadModelObj() == true )
				{
					if (executer.MMOMoveRotationToPosition( this.skillPos, this.moveSpeed ))
					{
						this.MoveDone();
					}
				}
				else if (executer.MMOSimpleMoveToPosition( this.skillPos, this.moveSpeed ))
				{
					this.MoveDone();
				}
				return false;
			}
			UpdateManualMove();
			return ( !executer.heroSkillManager.currentSkill.skilling ||  ( executer.heroSkillManager.currentSkill.insertStage == EngienSkill.InsertStage.Insert ) );
		}


		/// <summary>
		/// While a skill that allows moving runs, steps toward saveSyncPathTargetPos until within
		/// 0.1 by SqrtDistanceNoY.
		/// </summary>
		public void UpdateManualMove()
		{
			if (executer.heroSkillManager.currentSkill.modelData.directionType == (int)DirectionType.COULD_MOVEROTATION && executer.saveSyncPathTargetPos != Vector3.zero) {
				var distance = CommonUtil.SqrtDistanceNoY (executer.LocalPosition , executer.saveSyncPathTargetPos);
				if (distance > 0.1f) {
					executer.ManualMove ((executer.saveSyncPathTargetPos - executer.LocalPosition).normalized,executer.manager.deltaTime);
				}
			}
		}
	}
}
