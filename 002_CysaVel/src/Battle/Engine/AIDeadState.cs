/*
 * Dead state that hands every update tick to the controller's UpdateDead.
 */
namespace Battle.Engine
{
	using Fsm;

	public class AIDeadState : AIBaseState
	{
		public AIDeadState (HeroState state, HeroInterface controller) : base (state, controller)
		{
		}

		public override void Update ()
		{
			ai_controller.UpdateDead ();
		}
	}
}
