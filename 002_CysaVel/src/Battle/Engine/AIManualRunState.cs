/*
 * Manual-run state: entry reports a move along the current facing and calls EnterManualRun, and
 * each tick runs UpdateManualRun, which decides when to leave.
 */
using UnityEngine;
using UnityEngine.EventSystems;


using CysaVel;

namespace Battle.Engine
{
	using Fsm;

	public class AIManualRunState : AIBaseState
	{
		public AIManualRunState (HeroState state, HeroInterface controller) : base (state, controller)
		{
		}

		public override void Enter ()
		{
			ai_controller.owner.ExportMoveData (ai_controller.owner.Forward, SceneEvent_Battle_LogicToScene_Move.State.Move);
			ai_controller.EnterManualRun ();
		}

		public override void Update ()
		{
			ai_controller.UpdateManualRun ();
		}
	}
}
