/*
 * Plays the attack clip once and returns the actor to idle after scene time since entry exceeds
 * that clip's length.
 */
namespace Battle
{
    //简单模型攻击

    public class AISimpleModelAttackState : AIBaseState
    {
        private float m_startAttackTime = 0;
        private float m_attackTime = 0;
        private ViewActor m_viewActor = null;

        public AISimpleModelAttackState(ActorState state, AIBase controller) : base(state, controller) { }

        override public void Enter()
        {
            m_viewActor = ai_controller.owner;
            m_startAttackTime = SceneManager.Instance.time;
            // Duration comes from the model's own attack clip, e.g. a 1.2 s clip entered at scene
            // time 10 switches to idle on the first Update after 11.2.
            m_attackTime = m_viewActor.actorModel.GetAniLength("attack");
            m_viewActor.actorModel.Play("attack", UnityEngine.WrapMode.Once, true, 0);
        }

        override public void Update()
        {
            if (SceneManager.Instance.time - m_startAttackTime > m_attackTime)
            {
                m_viewActor.OnSwitchIdle();
            }
        }

        override public void Leave()
        {
            m_startAttackTime = 0;
            m_attackTime = 0;
        }
    }
}
