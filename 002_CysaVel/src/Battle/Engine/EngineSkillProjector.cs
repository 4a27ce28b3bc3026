/*
 * Base projectile for skill casts. Init reads the projectile data from the cast, places the start
 * point relative to the owner or the target hero, and picks a collide type that decides both how
 * the projectile moves and how it hits. On each OrderedUpdate, while not paused and active,
 * CollideDetect first tests the step already taken. On a hit the projectile disappears; otherwise
 * the current position becomes prePosition, acceleration is applied and the subclass Move runs.
 * Hits go out through onColliderOne and onColliderAll, and hitCharactors stops the area checks
 * from reporting any hero twice.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CysaVel;

namespace Battle.Engine
{
    /// <summary>
    /// 抛射物
    /// </summary>
    [Serializable]
    public class EngineSkillProjector : BattleObject
    {       
        public DictHeroSkillReleaseProject.Model modelData;
        public EngineHero owner { set; get; }
        public EngineHero targetCh { set; get; }
        public SkillCast castOwner { set; get; }
        public EngineManager manager { set; get; }
        /// <summary>
        /// Backing field for Forward; it holds Vector3.one until Init assigns a heading.
        /// </summary>
        protected Vector3 forward = Vector3.one;
        /// <summary>
        /// For SOURCE_TO_TARGET this is the target hero's body point; otherwise it is a world point
        /// built from the table offsets.
        /// </summary>
        public Vector3 targetPosition;
        public Vector3 initPosition;
        /// <summary>
        /// Grows by AccelerationSpeed times deltaTime on every update.
        /// </summary>
        public double currrentSpeed;
        public int currentColliderNumber;
        public bool isPause;
        /// <summary>
        /// Position at the start of the current step. Together with LocalPosition it bounds the
        /// swept step that every hit test uses.
        /// </summary>
        public Vector3 prePosition;
        public virtual ProjectCurveType CurveType
        {
            get { return ProjectCurveType.LINE; }
        }
        protected bool hasCollideTarget;
        /// <summary>
        /// Set only for SOURCE_TO_TARGET, where DetectForTargetCh uses it as the target's size.
        /// </summary>
        protected double targetRadius;
        /// <summary>
        /// Heroes already returned by GetCollideChsByCamp, so each hero is reported at most once
        /// per projectile.
        /// </summary>
        protected List<EngineHero> hitCharactors;
        protected EngineHero origin;
        public float currentcurve = 0;
        public Vector3 LocalPosition = Vector3.zero;
        /// <summary>
        /// 碰撞类型
        /// </summary>
        public ProjectCollideType collideType;

        /// <summary>
        /// Init clears these callbacks, so they must be assigned after Init.
        /// </summary>
        public OnColliderAll onColliderAll;
        public OnColliderOne onColliderOne;
        /// <summary>
        /// 消失委托
        /// </summary>
        public OnDisappear onDisappear;
        /// <summary>
        /// 旋转
        /// </summary>
        public Vector3 Forward
        {            
            get
            {
                return forward;
            }
            set
            {
                // Scales value so that its horizontal (x, z) part has length 1 and y keeps the
                // same proportion; for example, (3, 2, 4) has horizontal length 5 and becomes
                // (0.6, 0.4, 0.8). A vector with no horizontal part is ignored, and the old
                // heading stays.
                float mag = (float)Math.Sqrt(value.x * value.x + value.z * value.z);
                if(mag == 0)
                {
                    return;
                }
                forward = value / mag;
                Vector3 vec = value.normalized;
                // The y value recomputed from the normalized vector works out to value.y divided
                // by the horizontal length, the same as the division above. The z branch is used
                // when x is zero.
                if (forward.x != 0)
                {
                    forward.y = forward.x / vec.x* vec.y;
                }
                else if(forward.z != 0)
                {
                    forward.y = forward.z / vec.z * vec.y;
                }
            }
        }
        public virtual void Init(EngineHero owner,EngineHero targetCh,SkillCast castOwner)
        {
            this.owner = owner;                                            
            this.targetCh = targetCh;            
            this.castOwner = castOwner;
            // manager is taken from owner, so owner must not be null.
            manager = owner.manager;
            modelData = castOwner.projectData;
            currrentSpeed = modelData.Speed;
            // InitCenter 0 measures the start offset from the owner; any other value measures it
            // from targetCh, and TransPosition falls back to the owner when that hero is null.
            initPosition = TransPosition(new Vector3((float)modelData.ProjectileDefaultX, (float)modelData.ProjectileDefaultY, (float)modelData.ProjectileDefaultZ), this.modelData.InitCenter == 0 ? owner : targetCh);
            LocalPosition = initPosition;
            // This is only the raw table offset here; the switch below turns it into a world
            // point.
            targetPosition = new Vector3((float)modelData.TargetX, (float)modelData.TargetY, (float)modelData.TargetZ);
            isPause = false;
            prePosition = initPosition;
            currentColliderNumber = 0;
            hasCollideTarget = false;
            hitCharactors = new List<EngineHero>();
            //初始化碰撞函数
            onColliderAll = null;
            onColliderOne = null;
            onDisappear = null;
            // Without a target hero the projectile always flies as PIERCE, whatever the table
            // says.
            if (targetCh == null)
            {
                collideType = ProjectCollideType.PIERCE;
            }
            else
            {
                collideType = (ProjectCollideType)modelData.ProjectCollideType;
            }            
            switch(collideType)
            {
                case ProjectCollideType.SOURCE_TO_TARGET:    
                    // Aims at the target hero's body point, so the table's target offset is not
                    // used in this case.
                    targetPosition = targetCh.GetPoint(HeroPositionType.BODY);
                    Forward = targetPosition - initPosition;                    
                    targetRadius = targetCh.radius;
                    break;
                case ProjectCollideType.POSITION_TARGET:
                case ProjectCollideType.DIRECTION_ONCE:
                case ProjectCollideType.PIERCE:
                    targetPosition = TransPosition(targetPosition, this.modelData.TargetCenter == 0 ? owner : targetCh);
                    Forward = targetPosition - initPosition;
                    break;
                default:
                    // Other values transform the target point but leave Forward unchanged.
                    targetPosition = TransPosition(targetPosition, this.modelData.TargetCenter == 0 ? owner : targetCh);
                    break;
             }                       
            // Runs last so that subclasses can re-aim using the final targetPosition. The line
            // projector aims from LocalPosition, which still equals initPosition at this point.
            CorrectDirection();
        }
        public void Pause()
        {
            isPause = true;
        }
        public void Resume()
        {
            isPause = false;
        }
        public void OrderedUpdate(double deltaTime)
        {
            //没有暂停 && 子弹没有回收
            if (!isPause &&  isActiveAndEnabled)
            {               
                // Collision is tested on the step from the previous update before moving again, so
                // a hit found here removes the projectile without taking another step.
                if (!CollideDetect())
                {
                    // prePosition must be saved before Move, because Move builds the new
                    // LocalPosition from it and the hit tests sweep from it.
                    prePosition = LocalPosition;
                    // Speed grows linearly: speed 10 with AccelerationSpeed 2 and deltaTime 0.5
                    // becomes 11 for this step.
                    currrentSpeed += modelData.AccelerationSpeed * deltaTime;
                    Move((float)deltaTime);
                }
                else
                {  
                    Disappear();
                }
            }
        }
        /// <summary>
        /// 移动
        /// </summary>
        public virtual void Move(float fixedDeltaTime)
        {
        }       
        public virtual void CorrectDirection()
        {
        }
        /// <summary>
        /// 碰撞检测
        /// </summary>       
        public virtual bool CollideDetect()
        {
            // The return value decides whether the projectile disappears on this update.
            switch(collideType)
            {
                case ProjectCollideType.SOURCE_TO_TARGET:
                    // Contact always ends the projectile, but onColliderOne fires only if the
                    // target still exists, is not marked isMissing and is not dead.
                    bool result = DetectForTargetCh();
                    if(result && onColliderOne != null && targetCh != null && !targetCh.heroAttribtueManager.isMissing && !targetCh.isDead)
                    {
                        onColliderOne(targetCh, this);
                    }
                    return result;
                case ProjectCollideType.POSITION_TARGET:
                    // Once the target point is passed, every newly touched enemy goes to
                    // onColliderAll in one list and the projectile ends.
                    if (DetectForPosition())
                    {
                        List<EngineHero> hits = GetCollideChsByCamp();
                        if (this.onColliderAll != null)
                        {
                            this.onColliderAll(hits, this);
                        }
                        return true;
                    }
                    return false;
                case ProjectCollideType.DIRECTION_ONCE:
                    // Ends on the first step that touches any new enemy and reports only the first
                    // hero in the list. With no contact, it ends once the target point is passed.
                    List<EngineHero> engines = GetCollideChsByCamp();
                    if (engines.Count > 0)
                    {
                        if (this.onColliderOne != null && engines[0] != null && !engines[0].IsInValid)
                        {
                            this.onColliderOne(engines[0], this);
                        }
                        return true;
                    }
                    else
                    {
                        return DetectForPosition();
                    }
                case ProjectCollideType.PIERCE:
                    // Reports each newly touched enemy and keeps flying until it passes the target
                    // point. The list is built only when a listener is set, so with no listener no
                    // heroes are added to hitCharactors.
                    if (this.onColliderOne != null)
                    {
                        List<EngineHero> collideCh = GetCollideChsByCamp();
                        foreach(EngineHero ch in collideCh)
                        {
                            if(ch !=null)
                            {
                                this.onColliderOne(ch, this);
                            }
                        }                        
                    }
                    return DetectForPosition();
                default:
                    return DetectForPosition();
            }
        }
        /// <summary>
        /// 是否命中指定对象
        /// </summary>
        public virtual bool DetectForTargetCh()
        {
            // Sweeps the last step as a circle centred on its midpoint, with radius equal to half
            // the step plus CollideRadius, keeping the height. It counts a hit when
            // CommonUtil.GetDistance against the target point and targetRadius returns
            // Vector3.zero.
            Vector3 zero = Vector3.zero;
            Vector3 pos = zero;
            double magnitude = 0d;
            pos = this.LocalPosition;
            Vector3 midPoint = (pos + this.prePosition) / 2f;
            magnitude = (pos - this.prePosition).magnitude / 2f;
            magnitude = magnitude + this.modelData.CollideRadius;
            return (CommonUtil.GetDistance(midPoint, magnitude, this.targetPosition, this.targetRadius) == Vector3.zero);
        }
        /// <summary>
        /// True once this step moved the projectile farther from targetPosition on the ground
        /// plane. With the target at x=10, a step from 9 to 11 gives squared distances 1 and 1 (not
        /// yet true), and the next step from 11 to 12 gives 1 &lt; 4 (true).
        /// </summary>
        protected bool DetectForPosition()
        {
            Vector3 disPrePos = targetPosition - prePosition;
            Vector3 disPos = targetPosition - LocalPosition;
            disPrePos.y = 0;
            disPos.y = 0;
            if(disPrePos.sqrMagnitude < disPos.sqrMagnitude)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        protected List<EngineHero> GetCollideChsByCamp()
        {
            // Searches the owner's enemies in a full circle around the midpoint of the last step,
            // with radius half the step plus CollideRadius; a 4-unit step with CollideRadius 1
            // searches radius 3. It skips the owner and heroes already in hitCharactors, records
            // the rest there and returns only those.
            Vector3 pos = LocalPosition;
            List<EngineHero> chars;            
            Vector3 range = (pos + this.prePosition) / 2f;
            range.y = 0;
            Vector3 rightSka = (this.prePosition - pos) / 2f;
            rightSka.y = 0;
            double radium = rightSka.magnitude + this.modelData.CollideRadius;
            chars = this.manager.GetHerosByRange(range, radium, 360.0, this.Forward, this.manager.GetValidHerosByTargetType(this.owner, TargetType.ENERMY, null), ReleaseRangeType.Circle);
            List<EngineHero> newHits = new List<EngineHero>();
            foreach (EngineHero item in chars)
            {
                if ((item == this.owner) || this.hitCharactors.Contains(item))
                {
                    continue;
                }
                else
                {
                    this.hitCharactors.Add(item);
                    newHits.Add(item);
                }
            }
            return newHits;
        }  
        /// <summary>
        /// 转换位置    
        /// </summary>       
        protected Vector3 TransPosition(Vector3 relativePosition ,EngineHero ch = null)
        {
            if(ch == null)
            {
                ch = owner;
            }
            // Rotates the offset into the hero's facing: z runs along the hero's Forward, x runs
            // sideways and y is added as height. A hero at (1,0,1) facing (0,0,1) with offset
            // (2,0,3) gives nx = -2 and ny = 3, so the result is (-1,0,4). A null hero falls back
            // to the owner.
            Vector3 initPos = ch.LocalPosition;
            float nx = relativePosition.z * ch.Forward.x - relativePosition.x * ch.Forward.z;
            float ny = relativePosition.z * ch.Forward.z + relativePosition.x * ch.Forward.x;
            return new Vector3(initPos.x + nx, initPos.y + relativePosition.y, initPos.z + ny);
        }
        public bool CorrectTargetPosition()
        {
            // Returns true and reloads the body point whenever the target is valid and its
            // LocalPosition differs from the stored point.
            if (targetCh != null && !targetCh.IsInValid && targetCh.LocalPosition != targetPosition)
            {
                targetPosition = targetCh.GetPoint(HeroPositionType.BODY);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 消亡
        /// </summary>
        public void  Disappear()
        {
            // onDisappear can veto removal by returning false. The projectile then stays, and the
            // next OrderedUpdate tests collision again.
            bool result = true;            
            if (onDisappear != null)
            {
                result = onDisappear(this);
            }
            if (result)
            {
                RealDisappear();
            }
        }
        public void RealDisappear()
        {
            // Records the guid as unloaded in a once-data entry for the cast before deleting the
            // projectile. castOwner is needed for that, so references are cleared only afterwards.
            EngineExportOnceData onceData = manager.engineOnceDataUtil.CreateOnceData(castOwner);
            onceData.unloadProject.Add(guid);
            manager.engineOnceDataUtil.PushAndSaveBattleOnceData(onceData);
            manager.heroProjectManager.DeleteProject(guid);
            targetCh = null;
            owner = null;
            castOwner = null;
            onDisappear = null;
        }
        /// <summary>
        /// 重新设置起投点
        /// </summary>
        public virtual void ResetOriginCh(EngineHero ch)
        {
            origin = ch;
        }
        public override void ClearBattleObj()
        {
            owner = null;
            castOwner = null;
            targetCh = null;
            base.ClearBattleObj();
        }
        public InstProjectData DataToClientModel()
        {
            // Snapshot for the client. targetUid is -1 when there is no target hero, and sourceUid
            // is read through castOwner, which RealDisappear clears.
            InstProjectData data = new InstProjectData();
            data.uid = guid;
            data.initPos = LocalPosition;
            data.targetPos = targetPosition;
            data.sourceUid = castOwner.owner.owner.guid;
            data.initForward = Forward;
            if (targetCh != null)
            {
                data.targetUid = targetCh.guid;
            }
            else
            {
                data.targetUid = -1;
            }
            data.collideType = (int)collideType;
            data.projectId = modelData.id;
            return data;
        }
        public void OnDrawGizmos()
        {
            // Draws the collision radius as a green wire sphere at the current position.
            Gizmos.color = new Color(0f, 1f, 0, 1F);
            Gizmos.DrawWireSphere(new Vector3(LocalPosition.x,LocalPosition.y, LocalPosition.z), (float)modelData.CollideRadius);
        }
    }
}
