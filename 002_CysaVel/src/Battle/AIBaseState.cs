/*
 * Base for actor states that keeps the controller typed as AIBase to reach its owner.
 */
using UnityEngine;
using CysaVel;

namespace Battle
{
	public class AIBaseState : Fsm.FsmStateBase<ActorState>
	{
		public AIBase ai_controller;
		
		

		public AIBaseState(ActorState state, AIBase controller):base(state, controller)
		{
			ai_controller = controller;
		}
	}
}
