/*
 * Task-position state: it uses the same entry hook, EnterMoveToTargetPos, and the same move-data
 * clearing on leave as the target-position state, but ticks run UpdateMoveToTaskPos.
 */
using UnityEngine;

using CysaVel;

namespace Battle.Engine
{
	using Fsm;

	public class AIMoveToTaskPosState : AIBaseState
	{
		public AIMoveToTaskPosState (HeroState state, HeroInterface controller) : base (state, controller)
		{
		}

		public override void Enter ()
		{
			ai_controller.owner.ExportMoveData (ai_controller.owner.Forward, SceneEvent_Battle_LogicToScene_Move.State.Move);
			ai_controller.EnterMoveToTargetPos ();
		}

		public override void Update ()
		{
			ai_controller.UpdateMoveToTaskPos ();
		}

		public override void Leave ()
		{
			ai_controller.owner.ClearMoveData ();
		}
	}
}
