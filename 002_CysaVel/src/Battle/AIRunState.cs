/*
 * Run state for a view actor: on entry it picks between a mounted run (ride animation, hoof smoke
 * and, for the local player, a ride sound) and a foot run whose run_2 speed is scaled to the
 * actor's move speed. Update counts moveTimer and reports to the battle-type interface each frame
 * until moveDir becomes zero, which hands control back to idle. Enter and Leave both stop any
 * sound this state started, so the stored sound id never outlives one visit to the state.
 */
using Battle.Engine;
using UnityEngine;


namespace Battle
{
    public class AIRunState : AIBaseState
    {
        private ViewActor m_viewActor = null;
        /// <summary>
        /// -1 means no ride sound is playing; StopRunSound checks for it and restores it after
        /// stopping.
        /// </summary>
        private int m_runSoundId = -1;

        public AIRunState(ActorState state, AIBase controller) : base(state, controller) { }

        override public void Enter()
        {
            m_viewActor = ai_controller.owner;
            m_viewActor.moveTimer = 0;

            if (m_viewActor == null)
            {
                return;
            }

            if (m_viewActor.Trans != null)
            {
                ViewTools.SetTargetPos(m_viewActor, m_viewActor.LocalPosition);
            }

            if (m_viewActor.actorRide != null)
            {
                if (false == m_viewActor.actorRide.IsRiding())
                {
                    float aniMoveSpeed = 0;

                    if (m_viewActor.instHeroData != null && 
                        m_viewActor.instHeroData.modelData != null)
                    {
                        // Foot-run playback rate is move speed over the model's authored animation
                        // speed, e.g. move speed 6 with aniMoveSpeed 3 plays run_2 at 2x; the > 0
                        // check skips scaling when the authored speed is unset, avoiding a
                        // division by zero.
                        aniMoveSpeed = m_viewActor.instHeroData.modelData.aniMoveSpeed;

                        //血如徒步的速度
                        if (aniMoveSpeed > 0 &&
                            m_viewActor.instHeroData.heroAttribtueManager != null &&
                            m_viewActor.instHeroData.heroAttribtueManager.moveSpeed != null)
                        {
                            m_viewActor.actorModel.SetAnimSpeed("run_2",
                                (m_viewActor.instHeroData.heroAttribtueManager.moveSpeed.value / aniMoveSpeed));
                        }
                    }
                }
            }


            // Stopped before a new sound can start, so re-entering the state does not lose track
            // of an earlier ride sound id.
            StopRunSound();

            // A fake model never takes the mounted branch even while riding; it runs on foot with
            // run_2.
            if (m_viewActor.actorRide != null && 
                m_viewActor.actorRide.IsRiding() &&
                false == m_viewActor.actorModel.IsFakeModel)
            {
                m_viewActor.actorRide.Play("run", 1);
                m_viewActor.actorRide.PlaySmoke(true);

                if (m_viewActor.isLocalPlayer)
                {
                    m_runSoundId = CysaVel.GameAudioMgr.Inst.PlayBlock("rideRun");
                }
            }
            else
            {
                m_viewActor.actorModel.Play("run_2", WrapMode.Loop, true, 0);
            }
        }

        override public void Update()
        {
            
            if (m_viewActor.moveDir == Vector2.zero)
            {
                m_viewActor.OnSwitchIdle();
                return;
            }

            // moveTimer measures run time since Enter zeroed it; Leave zeroes it again.
            m_viewActor.moveTimer += m_viewActor.manager.deltaTime;

            m_viewActor.manager.viewBattleTypeInterface.OnActorRun(m_viewActor);

        }

        override public void Leave()
        {
            base.Leave();
            m_viewActor.moveTimer = 0;
            // With moveDir cleared, the next Update of a run or walk state falls straight back to
            // idle until new input sets a direction.
            m_viewActor.moveDir = Vector2.zero;

            StopRunSound();
        }

        private void StopRunSound()
        {
            if (-1 != m_runSoundId)
            {
                CysaVel.AudioManager.Inst.StopSound(m_runSoundId);
                m_runSoundId = -1;
            }
        }
    }
}
