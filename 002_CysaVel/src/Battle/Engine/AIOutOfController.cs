/*
 * Loss-of-control state: entry increments beAttackOutofController and reports that movement ended,
 * and leaving decrements it, so every entry is matched; ticks run UpdateOutOfController.
 */
using UnityEngine;

using CysaVel;

namespace Battle.Engine
{
	using Fsm;

	public class AIOutOfController : AIBaseState
	{
		public AIOutOfController (HeroState state, HeroInterface controller) : base (state, controller)
		{
		}

		public override void Enter ()
		{
			ai_controller.owner.heroAttribtueManager.beAttackOutofController++;
			ai_controller.owner.ExportMoveData (Vector3.zero, SceneEvent_Battle_LogicToScene_Move.State.End);
		}

		public override void Update ()
		{
			ai_controller.UpdateOutOfController ();
		}

		public override void Leave ()
		{
			ai_controller.owner.heroAttribtueManager.beAttackOutofController--;
		}
	}
}
