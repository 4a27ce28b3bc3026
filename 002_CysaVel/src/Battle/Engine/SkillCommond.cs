/*
 * Casts a remote hero's skill. StartCommond first brings the hero to skillPos, faces skillForward
 * and casts from startSkillTime. Each update follows the synced path when the skill allows, and
 * the command ends when the skill stops or reaches Insert.
 */
using System;
using UnityEngine;

namespace Battle.Engine
{
	public class SkillCommond : BaseCommond
	{
		public int skillID;

		public double startSkillTime;

		public Vector3 skillForward;

		public Vector3 skillPos;

		public float skillPosSqrDis2LocalPos;
		internal long seedTime;
		internal EngineHero lockTarget;
		public override void StartCommond()
		{
			this.executer.ExportMoveData( Vector3.zero, CysaVel.SceneEvent_Battle_LogicToScene_Move.State.End );
			// Far gaps teleport. Gaps above 0.01 squared become a move event with 0.2 and distance
			// / 0.2; for example, 0.25 squared gives 0.5 / 0.2 = 2.5.
			if (skillPosSqrDis2LocalPos > SceneManager.Instance.sceneConfigData.serverDirectlyChangePosSqrtSpace) {
				executer.LocalPosition = skillPos;
			} else if( skillPosSqrDis2LocalPos > 0.01f ) {
				Vector3 moveDir = skillPos - executer.LocalPosition;
				moveDir.y = 0;
				moveDir.Normalize ();
				// The previous remote sync move is deleted first so only one exists.
				executer.manager.heroMoveEventManager.Delete( ref executer.remoteSyncMoveLogic );
				executer.remoteSyncMoveLogic = executer.manager.heroMoveEventManager.CreateEvent( executer, moveDir, 0.2f, Mathf.Sqrt(skillPosSqrDis2LocalPos) / 0.2f, true, true );
			}

			this.executer.Forward = this.skillForward;
			this.executer.CastRemoteSkill( this.executer.heroSkillManager.skills[this.skillID], lockTarget, startSkillTime, seedTime );
		}

		public override bool OrderUpdateCommond()
		{
			UpdateManualMove();
			return (!executer.heroSkillManager.currentSkill.skilling || (executer.heroSkillManager.currentSkill.insertStage == EngienSkill.InsertStage.Insert));
		}
		public void UpdateManualMove()
		{
			if ( executer.heroSkillManager.currentSkill.modelData.directionType == (int)DirectionType.COULD_MOVEROTATION && executer.saveSyncPathTargetPos != Vector3.zero) {

				var distance = CommonUtil.SqrtDistanceNoY (executer.LocalPosition , executer.saveSyncPathTargetPos);
				if (distance > 0.1f) {
					executer.ManualMove ((executer.saveSyncPathTargetPos - executer.LocalPosition).normalized,executer.manager.deltaTime);
				}
			}
		}
	}
}
