/*
 * Keeps the actor in place for the length of its "up" animation, then returns it to idle; the wait
 * length is read from the hero animation table by model resource name, not from the model itself.
 */
using UnityEngine;


namespace Battle
{
    //上身后收状态

    public class AIUpBobyAfterState : AIBaseState
    {
        private ViewActor m_viewActor = null;
        private float m_startUpBobyTime = 0;
        private float m_upBobyTime = 0;

        public AIUpBobyAfterState(ActorState state, AIBase controller) : base(state, controller) { }

        override public void Enter()
        {
            m_viewActor = ai_controller.owner;

            if (m_viewActor.Trans != null)
            {
                // Sets the target position to where the actor already stands before the timed wait
                // begins.
                ViewTools.SetTargetPos(m_viewActor, m_viewActor.LocalPosition);
            }

            m_startUpBobyTime = SceneManager.Instance.time;
            DictHeroAnimation.Model dictHeroAniModel = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(m_viewActor.instHeroData.modelData.resoureName, "up");
            // The table row is used without a null check, so the model's resource name needs an
            // "up" entry.
            m_upBobyTime = dictHeroAniModel.animLength;

            // Simple models loop combat instead, yet still wait the full table length of "up"
            // before going idle.
            if (m_viewActor.IsSimpleModel)
            {
                //简单模型一定不播
                m_viewActor.actorModel.Play("combat", WrapMode.Loop, true, 0);
                return;
            }

            m_viewActor.actorModel.Play("up", WrapMode.Once, true, 0);
        }

        override public void Update()
        {
            if (SceneManager.Instance.time - m_startUpBobyTime > m_upBobyTime)
            {
                m_viewActor.OnSwitchIdle();
            }
        }

        override public void Leave()
        {
            m_startUpBobyTime = 0;
            m_upBobyTime = 0;
        }
    }
}
