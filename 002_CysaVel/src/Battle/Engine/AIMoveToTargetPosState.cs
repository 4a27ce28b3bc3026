/*
 * Move-to-position state: entry reports a move along the facing and calls EnterMoveToTargetPos,
 * each tick runs UpdateMoveToTargetPos, and leaving clears the owner's move data.
 */
using UnityEngine;

using CysaVel;

namespace Battle.Engine
{
	using Fsm;

	public class AIMoveToTargetPosState : AIBaseState
	{
		public AIMoveToTargetPosState (HeroState state, HeroInterface controller) : base (state, controller)
		{
		}

		public override void Enter ()
		{
			ai_controller.owner.ExportMoveData (ai_controller.owner.Forward, SceneEvent_Battle_LogicToScene_Move.State.Move);
			ai_controller.EnterMoveToTargetPos ();
		}

		public override void Update ()
		{
			ai_controller.UpdateMoveToTargetPos ();
		}

		public override void Leave ()
		{
			ai_controller.owner.ClearMoveData ();
		}
	}
}
