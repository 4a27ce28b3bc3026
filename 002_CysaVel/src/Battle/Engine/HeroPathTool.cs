/*
 * Moves a hero one step per call toward a target and reports arrival. MoveToTarget first tries a
 * straight step through MoveDirect. If that fails, it computes a NavMesh path in SearchPath and
 * walks its corners one at a time in MoveAlongPath, where the length of hintDirection is the step
 * size. The path state (finding, pathVector, currentPathIndex, the previous start, target and
 * search time) persists between calls, so a repeated request keeps following the stored path
 * instead of searching again. InitNav must run before any movement, and Arrive resets the state
 * once the last corner is reached. The main player's steps are checked with CollideDetection;
 * other heroes are snapped through CommonUtil or physics helpers.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel;
namespace Battle.Engine
{
    public class HeroPathTool
    {
        /// <summary>
        /// Masks of the scene's own physics layers (user layers 8 to 10) that path moves add to the
        /// ignore bits of a collision test. They lie above the hero and obstacle bits (1, 2, 4), so
        /// they switch none of those tests off, and no test reports them as hit.
        /// </summary>
        public enum LayerMask
        {
            MASK_GROUND = 1 << 8,
            MASK_SCENE_BLOCKER = 1 << 9,
            MASK_HERO_MOVEBLOCK = 1 << 10,
        }

        private EngineHero owner;
        private EngineManager manager;
        private bool finding;
        /// <summary>
        /// Tolerance below which a moved target can still reuse the stored path; also the radius of
        /// the target gizmo sphere.
        /// </summary>
        private const float IGNORE_DISTANCE = 0.1f;
        /// <summary>
        /// Window, in manager.currentTimer units, after a search during which the second reuse case
        /// in MoveToTarget applies.
        /// </summary>
        private const float SEARCH_SPACE = 0.5f; 
        private Vector3 preTargetPosition;
        private Vector3 preBeginPosition;
        private Vector3 targetFindPos;
        /// <summary>
        /// -1 means no search has been made since construction or the last Arrive.
        /// </summary>
        private double preFindTime = -1; 
        /// <summary>
        /// Index of the corner last reached; the next step heads for currentPathIndex + 1.
        /// </summary>
        private int currentPathIndex;
        /// <summary>
        /// Sentinel far from any real position, so a zero-distance check against it does not match
        /// after a reset.
        /// </summary>
        private readonly Vector3 INVALIDE_POSITION = new Vector3(-10000f, -10000f, -10000f);
        private List<Vector3> pathVector;
        public bool isReady;

        public ViewActor viewPathObj;
        /// <summary>
        /// A single NavMeshPath allocated in InitNav and refilled by every search.
        /// </summary>
        private UnityEngine.NavMeshPath path;
        public HeroPathTool(EngineHero owner)
        {
            this.owner = owner;
            manager = owner.manager;
            preFindTime = -1;
            preTargetPosition = INVALIDE_POSITION;
            preBeginPosition = INVALIDE_POSITION;
            currentPathIndex = -1;
            finding = false;
        }

        /// <summary>
        /// Sets isReady; until then MoveToTarget returns false without moving.
        /// </summary>
        public void InitNav(ViewActor actor)
        {
            viewPathObj = actor;
            path = new UnityEngine.NavMeshPath();
            isReady = true;
        }

        public void DestroyNav()
        {
            isReady = false;
        }

        public void Ready()
        {
        }

        public void OrderUpdate()
        {
        }

        public void Clear()
        {
        }

        /// <summary>
        /// Set by each MoveToTarget call: false when not ready or when the fallback search finds no
        /// usable path, true otherwise.
        /// </summary>
        private bool targetValid;
        public bool MoveToTarget(Vector3 targetPosition, Vector3 hintDirection, bool preCheckTarget = false)
        {
            // Stored even when not ready, so the gizmos still show the last requested target.
            this.targetFindPos = targetPosition;
            if (!isReady)
            {
                targetValid = false;
                return false;
            }

            // A path is active, so the code checks whether the previous search still applies
            // before doing any new work.
            if (finding)
            {
                targetValid = true;
                // The hero has not moved since the last step and the target is unchanged, so the
                // stored path is followed. preBeginPosition is updated after every path step,
                // which makes this the normal case on successive calls.
                if (CommonUtil.SqrtDistanceNoY(preBeginPosition, owner.LocalPosition) == 0f &&
                    CommonUtil.SqrtDistanceNoY(preTargetPosition, targetPosition) == 0f)
                {
                    return MoveAlongPath(targetPosition, hintDirection);
                }
                else if (preFindTime + SEARCH_SPACE > manager.currentTimer &&
                         CommonUtil.SqrtDistanceNoY(preTargetPosition, owner.LocalPosition) == 0f &&
                         CommonUtil.SqrtDistanceNoY(preTargetPosition, targetPosition) < IGNORE_DISTANCE)
                {
                    return MoveAlongPath(targetPosition, hintDirection);
                }
            }

            bool arrive;
            // When preCheckTarget is set, the straight step is skipped and a path search always
            // runs. A successful straight step returns arrive, which says whether the target was
            // reached.
            if (!preCheckTarget && MoveDirect(targetPosition, hintDirection, out arrive))
            {
                targetValid = true;
                return arrive;
            }

            // Reached when the straight step failed or was skipped. A failed search returns false
            // without moving; a successful one takes its first step in this same call.
            targetValid = SearchPath(targetPosition);
            return finding && MoveAlongPath(targetPosition, hintDirection);
        }

        /// <summary>
        /// Restores the constructor's path state, so the next MoveToTarget cannot reuse the
        /// finished path. It is reached only from MoveAlongPath, where pathVector is non-null.
        /// </summary>
        private void Arrive()
        {
            currentPathIndex = -1;
            preBeginPosition = INVALIDE_POSITION;
            preTargetPosition = INVALIDE_POSITION;
            pathVector.Clear();
            pathVector = null;
            preFindTime = -1;
            finding = false;
        }

        /// <summary>
        /// Runs a search without moving the hero. If it succeeds, a later MoveToTarget from the
        /// same start to the same target follows this path through the first reuse case.
        /// </summary>
        public bool PreSearchePath(Vector3 targetPosition)
        {
            return SearchPath(targetPosition);
        }
        private bool SearchPath(Vector3 targetPosition)
        {
            // Start, target and time are recorded before the path is calculated, so the reuse
            // checks in MoveToTarget compare against this search.
            preFindTime = manager.currentTimer;
            currentPathIndex = 0;
            preBeginPosition = owner.LocalPosition;
            preTargetPosition = targetPosition;
            UnityEngine.NavMesh.CalculatePath(owner.LocalPosition, targetPosition, UnityEngine.NavMesh.AllAreas,
                                                 path);
            // A complete path with at most one corner has nothing to walk, so the target is
            // snapped with PositionOnMoveCollideValidate and the path is calculated once more.
            if (path.status == UnityEngine.NavMeshPathStatus.PathComplete && path.corners.Length <= 1)
            {
                //开个log 应该可以检测出策划埋点高度有误
                E_Debug.Error("策划填的寻路点可能在天上!!!!");
                CommonUtil.PositionOnMoveCollideValidate(targetPosition, out targetPosition);
                UnityEngine.NavMesh.CalculatePath(owner.LocalPosition, targetPosition, UnityEngine.NavMesh.AllAreas,
                                                 path);
            }
            // Partial paths are kept as well, so the hero walks as far along the NavMesh toward
            // the target as Unity can route.
            if (path.status != UnityEngine.NavMeshPathStatus.PathInvalid)
            {
                pathVector = new List<Vector3>(path.corners);
            }
            else
            {
                pathVector = null;
            }
            
            // At least two corners are needed, because MoveAlongPath always heads for the corner
            // after currentPathIndex.
            if (pathVector != null && pathVector.Count > 1)
            {
                finding = true;
                return true;
            }
            else
            {
                finding = false;
                return false;
            }
        }

        /// <summary>
        /// Returns true only when the final corner is reached. Example: with a step length of 0.5
        /// and the next corner 3 units away, the hero moves 0.5 toward it and false is returned;
        /// with the corner 0.3 away, the hero lands on it and the index advances.
        /// </summary>
        private bool MoveAlongPath(Vector3 targetPosition, Vector3 hintDirection)
        {
            // Valid while finding is true, because Arrive clears the state as soon as the index
            // reaches the last corner.
            Vector3 nextPosition = pathVector[currentPathIndex + 1];

            Vector3 realDirection = nextPosition - owner.LocalPosition;
            Vector3 realDirectionNoY = new Vector3(realDirection.x, 0f, realDirection.z);
            // The distance includes height, while the facing uses only the horizontal part.
            float realDistance = realDirection.magnitude;
            realDirection.Normalize();
            float hintDistance = hintDirection.magnitude;           

            // Partial step: the hero moves by the step length without reaching the corner, so
            // currentPathIndex stays.
            if (realDistance > hintDistance)
            {                             
                owner.Forward = realDirectionNoY;
                nextPosition = owner.LocalPosition + realDirection * hintDistance;
                if (owner == manager.mainPlayerHero)
                {
                    // The main player's step counts only if nothing is hit or the hit layer is
                    // MASK_HERO_MOVEBLOCK; any other hit leaves the position unchanged.
                    owner.CollideDetection(owner.ignoreCollideDetectLayer | (int)LayerMask.MASK_GROUND |(int)LayerMask.MASK_SCENE_BLOCKER, nextPosition,false);
                    if (owner.collideData.collidedLayer == 0|| owner.collideData.collidedLayer == (int)LayerMask.MASK_HERO_MOVEBLOCK)
                    {
                        owner.LocalPosition = owner.collideData.validPos;
                    }
                }
                else
                {
                    CommonUtil.PositionValidate(nextPosition, out nextPosition);
                    owner.LocalPosition = nextPosition;
                }

                // Recorded even when the collision test blocked the move, so the next call still
                // matches the first reuse case in MoveToTarget.
                preBeginPosition = owner.LocalPosition;
                return false;
            }
            else
            {
                if (owner == manager.mainPlayerHero)
                {
                    owner.CollideDetection(owner.ignoreCollideDetectLayer | (int)LayerMask.MASK_GROUND | (int)LayerMask.MASK_SCENE_BLOCKER, nextPosition,false);
                    if (owner.collideData.collidedLayer == 0 || owner.collideData.collidedLayer == (int)LayerMask.MASK_HERO_MOVEBLOCK)
                    {
                        owner.LocalPosition = owner.collideData.validPos;
                    }
                    else
                    {
                        // Blocked on the way to a corner: the index is not advanced, so the next
                        // call retries the same corner.
                        return false;
                    }
                }
                else
                {
                    CommonUtil.PositionOnMoveCollideValidate(nextPosition, out nextPosition);
                    owner.LocalPosition = nextPosition;
                }
                currentPathIndex ++;
                preBeginPosition = owner.LocalPosition;
                // The last corner is reached: the hero faces along hintDirection as given, and the
                // path state is reset.
                if (currentPathIndex >= pathVector.Count - 1)
                {
                    owner.Forward = hintDirection;
                    Arrive();
                    return true;
                }
                // A corner directly above or below gives a zero horizontal direction, which would
                // otherwise be assigned as the facing.
                if(realDirectionNoY != Vector3.zero)
                {
                    owner.Forward = realDirectionNoY;
                }                
                return false;
            }
        }

        private bool MoveDirect(Vector3 targetPosition, Vector3 hintDirection, out bool arrive)
        {
            // Any stored path is dropped first, so after a successful straight step the next call
            // cannot reuse the old path.
            finding = false;
            Vector3 realDirection = targetPosition - owner.LocalPosition;
            realDirection.y = 0;

            // A zero horizontal offset counts as a successful step that has already arrived.
            if (realDirection != Vector3.zero)
            {
                owner.Forward = realDirection;
            }
            else
            {
                //已经在原地的时候 
                arrive = true;
                return true;
            }

            // At zero move speed the straight step reports failure, and MoveToTarget falls back to
            // a path search.
            if (owner.heroAttribtueManager.moveSpeed.value == 0)
            {
                arrive = false;
                return false;
            }

            float hintDistance = hintDirection.magnitude;
            float realDistance = realDirection.magnitude;

            // The step is clamped to the remaining distance so the hero does not overshoot.
            // Example: with 0.2 left and a step of 0.5, the hero moves 0.2 and arrive is true.
            if (hintDistance >= realDistance)
            {
                arrive = true;
                hintDistance = realDistance;
            }
            else
            {
                arrive = false;
            }

            Vector3 nextPosition = owner.LocalPosition + realDirection.normalized * hintDistance;

            if (owner == manager.mainPlayerHero)
            {
                // Unlike path steps, this passes true as the last argument and accepts only
                // collidedLayer 0, so a MASK_HERO_MOVEBLOCK hit makes the straight step fail.
                owner.CollideDetection(owner.ignoreCollideDetectLayer | (int)LayerMask.MASK_GROUND | (int)LayerMask.MASK_SCENE_BLOCKER, nextPosition, true);
                //目前只有主角走直线的路径进行碰撞检测
                if (owner.collideData.collidedLayer == 0)
                {
                    owner.LocalPosition = owner.collideData.validPos;
                    return true;
                }
            }

            else
            {
                // Other heroes take the adjusted position whenever ConditionScenePosByPhysics
                // returns true.
                if (owner.ConditionScenePosByPhysics(nextPosition, out nextPosition))
                {
                    owner.LocalPosition = nextPosition;
                    return true;
                }
            }
            // Failure leaves the position unchanged, though the facing may already have turned
            // toward the target.
            return false;
        }

        /// <summary>
        /// Draws the stored path in green, or a straight line to the last target when there is no
        /// path, and a red sphere at the target. A target of Vector3.zero is treated as no target.
        /// </summary>
        public void OnDrawGizmos()
        {
            UnityEngine.Gizmos.color = new Color(0f, 1f, 0f, 1f);
            if (pathVector != null && pathVector.Count >= 1)
            {
                for (int i = 0; i < pathVector.Count - 1; i++)
                {
                    Gizmos.DrawLine(pathVector[i], pathVector[i+1]);
                }
            }
            else if(this.targetFindPos != Vector3.zero)
            {
                Gizmos.DrawLine(owner.LocalPosition, this.targetFindPos);
            }

            Gizmos.color = Color.red;
            if(this.targetFindPos != Vector3.zero)
            {
                Gizmos.DrawSphere(this.targetFindPos , IGNORE_DISTANCE);
            }
        }

    }
}
