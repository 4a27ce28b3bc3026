/*
 * Chase-hero state: entry reports a move and calls EnterMoveToTargetHero, ticks run
 * UpdateMoveToTargetHero, and leaving resets requestCancleLocalPathTaskPos to false.
 */
using UnityEngine;

using CysaVel;

namespace Battle.Engine
{
	using Fsm;

	public class AIMoveToTargetHeroState : AIBaseState
	{
		public AIMoveToTargetHeroState (HeroState state, HeroInterface controller) : base (state, controller)
		{
		}

		public override void Enter ()
		{
			ai_controller.owner.ExportMoveData (ai_controller.owner.Forward, SceneEvent_Battle_LogicToScene_Move.State.Move);
			ai_controller.EnterMoveToTargetHero ();
		}

		public override void Update ()
		{
			ai_controller.UpdateMoveToTargetHero ();
		}

		public override void Leave ()
		{
			ai_controller.owner.requestCancleLocalPathTaskPos = false;
		}
	}
}
