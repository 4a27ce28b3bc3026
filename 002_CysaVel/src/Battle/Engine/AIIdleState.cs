/*
 * Idle state: entry reports that movement ended and zeroes the idle timer, each tick adds the
 * frame delta before calling UpdateIdel, and leaving resets the timer.
 */
using UnityEngine;

using CysaVel;

namespace Battle.Engine
{
	using Fsm;

	public class AIIdleState : AIBaseState
	{
		public AIIdleState (HeroState state, HeroInterface controller) : base (state, controller)
		{
		}

		public override void Enter ()
		{
			ai_controller.owner.ExportMoveData (Vector3.zero, SceneEvent_Battle_LogicToScene_Move.State.End);
			ai_controller.owner.idleTimer = 0d;
			ai_controller.EnterIdle ();
		}

		public override void Update ()
		{
			ai_controller.owner.idleTimer += ai_controller.owner.manager.deltaTime;
			ai_controller.UpdateIdel ();
		}

		public override void Leave ()
		{
			ai_controller.owner.idleTimer = 0d;
		}
	}
}
