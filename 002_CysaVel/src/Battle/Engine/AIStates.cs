/*
 * Hero AI states for the FSM: the base state keeps the HeroInterface controller it was built with,
 * and the attack state forwards each Update to that controller's UpdateAttack.
 */
namespace Battle.Engine
{    
    public class AIBaseState : Fsm.FsmStateBase<HeroState>
    {
        public HeroInterface ai_controller;

        public AIBaseState(HeroState state, HeroInterface controller) : base(state, controller)
        {
            ai_controller = controller;
        }
    }

    public class AIAttackState : AIBaseState
    {
        public AIAttackState(HeroState state, HeroInterface controller) : base(state, controller)
        {
        }

        public override void Update()
        {
            ai_controller.UpdateAttack();
        }
    }
}
