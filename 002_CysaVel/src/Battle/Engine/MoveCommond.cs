/*
 * Replays a synced move for a remote hero. In PosDirMove it travels to syncPathTargetPos, then
 * either finishes or, if a direction follows, turns and switches to DirMove. DirMove runs along
 * syncMoveTargetDir and finishes after more than two msgSpace. StartCommond interrupts the hero
 * and shows movement, and EndCommond shows it stopped. ClearBattleObj resets the mode and timer
 * before pooling.
 */
using UnityEngine;

namespace Battle.Engine
{
	public class MoveCommond : BaseCommond
	{
		public SyncMoveType syncMoveType;
		public bool finished;
		public double moveSpeed;
		double moveTime;
		public enum SyncMoveType
		{
			NONE,

			DirMove,

			PosDirMove,
		}
		public override void ClearBattleObj()
		{
			this.finished = false;
			syncMoveType = SyncMoveType.NONE;
			this.moveTime = 0;
			base.ClearBattleObj();
		}
		public override void StartCommond()
		{
			base.StartCommond();
			this.moveTime = 0;
			this.executer.Interrupt( true );
			this.executer.ExportMoveData( this.executer.Forward, CysaVel.SceneEvent_Battle_LogicToScene_Move.State.Move );
		}


		public override void EndCommond()
		{
			executer.ExportMoveData( Vector3.zero, CysaVel.SceneEvent_Battle_LogicToScene_Move.State.End );
			base.EndCommond();
		}
		public override bool OrderUpdateCommond()
		{
			base.OrderUpdateCommond();
			MoveType( this.executer );
			return finished;
		}

		private void MoveDone(EngineHero data)
		{
			SetTargetForward ( data );
			finished = true;
		}

		private void SetTargetForward(EngineHero data)
		{
			// Only turns when a synced direction exists and differs from the current facing.
			if (executer.saveSynclogicTargetDir != Vector3.zero && (executer.Forward != executer.saveSynclogicTargetDir)) {
				executer.Forward = executer.saveSynclogicTargetDir;
			}
		}


		/// <summary>
		/// Used by the manager's timeout. Snaps position and facing to the synced target when it is
		/// more than 0.25 away by SqrtDistanceNoY.
		/// </summary>
		public void ResetPosition()
		{
			if( CommonUtil.SqrtDistanceNoY( this.executer.LocalPosition, this.executer.syncPathTargetPos ) > 0.25f )
			{
				this.executer.LocalPosition = this.executer.syncPathTargetPos;
				this.executer.Forward = this.executer.saveSynclogicTargetDir;
			}
		}
		private void MoveType( EngineHero data )
		{
			switch (syncMoveType) {
			case SyncMoveType.DirMove:
				// A zero direction falls back to position moving for later updates, while the
				// timer below still counts this update.
				if (executer.syncMoveTargetDir == Vector3.zero) {
					syncMoveType = SyncMoveType.PosDirMove;
				} else {
					executer.MMOSimpleMoveToTargetDir (executer.syncMoveTargetDir, moveSpeed);
				}
				this.moveTime += executer.manager.deltaTime;
				// For example, with msgSpace 0.2 the move finishes once accumulated deltaTime
				// exceeds 0.4.
				if (this.moveTime > SceneManager.Instance.sceneConfigData.msgSpace*2) {
					MoveDone ( data );
				}
				break;
			case SyncMoveType.PosDirMove:
				// Movement method is chosen as in MoveAndSkillCommond: a navigation path in team
				// and union dungeons, a rotation move with a loaded model, and a simple move
				// otherwise.
				if ( SceneManager.Instance.battleType == DictBattleTypeEnum.TeamFuben || SceneManager.Instance.battleType == DictBattleTypeEnum.UnionFuben) {
					if (executer.PathToPosition (executer.syncPathTargetPos, moveSpeed, this.executer.manager.deltaTime, false)) {
						if (executer.syncMoveTargetDir == Vector3.zero) {
							MoveDone ( data );
						} else {
							SetTargetForward (data);
							syncMoveType = SyncMoveType.DirMove;
						}
					}
				} else if ( executer.pathTool.viewPathObj != null && this.executer.pathTool.viewPathObj.actorModel.IsLoadModelObj() == true ) {
					if (executer.MMOMoveRotationToPosition (executer.syncPathTargetPos, moveSpeed)) {
						if (executer.syncMoveTargetDir == Vector3.zero) {
							MoveDone ( data );
						} else {
							SetTargetForward (data);
							syncMoveType = SyncMoveType.DirMove;
						}
					}
				} else if (executer.MMOSimpleMoveToPosition (executer.syncPathTargetPos, moveSpeed)) {
					if (executer.syncMoveTargetDir == Vector3.zero) {
						MoveDone ( data );
					} else {
						SetTargetForward (data);
						syncMoveType = SyncMoveType.DirMove;
					}
				}
				break;
			// NONE or any other mode only logs, and finished stays as it was.
			default:
				E_Debug.Error ("错误移动指令" + ct);
				break;
			}
		}
	}
}
