/*
 * Keeps a hero trailing the manager's main player hero: when that leader gets too far away, a
 * follow point is fetched from the leader and the hero paths to it. The allowed gap is wider when
 * the leader stands still than when it is moving. Check and the periodic refresh in OrderUpdate
 * both go through CheckForLeader, which writes followTarget. OrderUpdate then moves toward
 * whatever followTarget holds.
 */
using UnityEngine;

namespace Battle.Engine
{
    public class HB_FollowTeamHead : HeroBehaviour
    {
        /// <summary>
        /// Seconds between re-evaluations of the follow point while the behaviour runs.
        /// </summary>
        protected const double spaceCheckTimer = 0.1f;
        /// <summary>
        /// Despite the name, this is the hero being followed: the manager's mainPlayerHero.
        /// </summary>
        public EngineHero followerHero { get { return owner.manager.mainPlayerHero; } }
        protected float NOMOVE_FOLLOW_RANGE_Sqrt = 6 * 6;
        protected float MOVE_FOLLOW_RANGE_Sqrt = 4 * 4;
        protected float FOLLOW_DISTANCE = 1.5f;
        protected float MAX_DISTANCE_TO_LEADER = 10;
        protected Vector3 followTarget;
        protected Vector3 preFollowerPosition;
        protected double timer;
        public override void Init(EngineHero hero, DictCommoneBehaviour.Model data)
        {
            base.Init(hero, data);
            // The config ranges are squared once here so they can be compared directly with the
            // distance value from SqrtDistanceNoY; a configured 6 becomes 36.
            NOMOVE_FOLLOW_RANGE_Sqrt = float.Parse(beParams["NOMOVE_FOLLOW_RANGE"]);
            NOMOVE_FOLLOW_RANGE_Sqrt *= NOMOVE_FOLLOW_RANGE_Sqrt;
            MOVE_FOLLOW_RANGE_Sqrt = float.Parse(beParams["MOVE_FOLLOW_RANGE"]);
            MOVE_FOLLOW_RANGE_Sqrt *= MOVE_FOLLOW_RANGE_Sqrt;
            FOLLOW_DISTANCE = float.Parse(beParams["FOLLOW_DISTANCE"]);
            MAX_DISTANCE_TO_LEADER = float.Parse(beParams["MAX_DISTANCE_TO_LEADER"]);
        }

        public override void Ready()
        {
            base.Ready();
        }

        public override bool Check()
        {
            // Refuses to start while the owner is in the middle of a skill, cannot move, or is
            // already running.
            if (owner.heroSkillManager.currentSkill != null && owner.heroSkillManager.currentSkill.skilling)
                return false;
            if (!owner.heroAttribtueManager.CanMove)
                return false;
            if (Active)
                return false;
            return CheckForLeader();
        }

        public override void OnStart()
        {
            base.OnStart();
            owner.ExportMoveData(owner.Forward, CysaVel.SceneEvent_Battle_LogicToScene_Move.State.Move);
        }

        public override void OrderUpdate()
        {
            if (followerHero != null)
            {
                if (followerHero.isDead)
                {
                    WillFinish = true;
                    return;
                }
            }
            if (!owner.heroAttribtueManager.CanMove)
            {
                WillFinish = true;
                return;
            }
            timer += owner.manager.deltaTime;
            if (timer > spaceCheckTimer)
            {
                timer = 0;
                // The return value is ignored: when the leader is within range, followTarget keeps
                // its previous point.
                CheckForLeader();
            }
            // Only this path passes the extra true argument to PathToPosition; arrival ends the
            // behaviour.
            if (owner.PathToPosition(followTarget, owner.heroAttribtueManager.moveSpeed.value, owner.manager.deltaTime, true))
            {
                WillFinish = true;
            }
        }

        public virtual bool CheckForLeader()
        {
            if (followerHero == null)
                return false;
            if (followerHero.isDead)
                return false;
            // Leader movement since its last recorded position, flattened so that a vertical
            // change alone does not count as moving.
            Vector3 deltaM = followerHero.LocalPosition - followerHero.lastLocaPosition;
            deltaM.y = 0;
            float dist = CommonUtil.SqrtDistanceNoY(owner.LocalPosition, followerHero.LocalPosition);
            // Example with ranges 6 and 4: a distance value of 25 does not trigger for a still
            // leader (25 > 36 is false) but does trigger for a moving one (25 > 16).
            if ((dist > NOMOVE_FOLLOW_RANGE_Sqrt && deltaM == Vector3.zero) ||
                (dist > MOVE_FOLLOW_RANGE_Sqrt && deltaM != Vector3.zero))
            {
                // The point depends on this hero's followIndex, the FAR position type and
                // FOLLOW_DISTANCE, and PositionValidate then corrects it.
                followTarget = followerHero.GetFollowPosition(owner.followIndex, PositionType.FAR, FOLLOW_DISTANCE);
                CommonUtil.PositionValidate(followTarget, out followTarget);
                preFollowerPosition = followerHero.LocalPosition;
                return true;
            }
            return false;
        }
    }
}
