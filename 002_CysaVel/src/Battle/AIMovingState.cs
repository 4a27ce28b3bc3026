/*
 * Movement state that adds nothing beyond its AIBaseState base.
 */
using UnityEngine;

namespace Battle
{
	public class AIMovingState : AIBaseState {
		public AIMovingState(ActorState state, AIBase controller) : base(state, controller){
		}
	}
}
