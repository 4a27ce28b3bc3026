/*
 * Follow state: on entry it reports a move along the hero's current facing, then each tick defers
 * to the controller's UpdateFollow.
 */
using UnityEngine;

using CysaVel;

namespace Battle.Engine
{
	using Fsm;

	public class AIFollowState : AIBaseState
	{
		public AIFollowState (HeroState state, HeroInterface controller) : base (state, controller)
		{
		}

		public override void Enter ()
		{
			ai_controller.owner.ExportMoveData (ai_controller.owner.Forward, SceneEvent_Battle_LogicToScene_Move.State.Move);
		}

		public override void Update ()
		{
			ai_controller.UpdateFollow ();
		}

		public override void Leave ()
		{
			
		}
	}
}
