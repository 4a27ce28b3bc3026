/*
 * Walk state: loops the walk clip (combat for simple models), zeroes moveTimer on entry and
 * switches to idle as soon as moveDir is zero. Unlike the run state it neither advances moveTimer
 * nor notifies the battle-type interface.
 */
using UnityEngine;

namespace Battle
{
    public class AIWalkState : AIBaseState
    {
        private ViewActor m_viewActor = null;

        public AIWalkState(ActorState state, AIBase controller) : base(state, controller) { }

        override public void Enter()
        {
            m_viewActor = ai_controller.owner;
            m_viewActor.moveTimer = 0;

            if (m_viewActor.IsSimpleModel)
            {
                //简单模型一定不播
                m_viewActor.actorModel.Play("combat", WrapMode.Loop, true, 0);
            }
            else
            {
                m_viewActor.actorModel.Play("walk", WrapMode.Loop, true, 0);
            }

        }

        override public void Update()
        {
            if (m_viewActor.moveDir == Vector2.zero)
            {
                m_viewActor.OnSwitchIdle();
                return;
            }
        }
    }
}
