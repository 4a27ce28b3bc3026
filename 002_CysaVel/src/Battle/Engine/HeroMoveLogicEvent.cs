/*
 * Moves a hero along a fixed direction at a given speed for a set duration, one step per call to
 * OrderUpdate. Each step asks the hero's collision check for the target position and picks the
 * position to move to from the collided layer it reports. When the duration runs out, the event
 * tells the hero, marks itself DEATH and moves only for the time that was left.
 */
using UnityEngine;
namespace Battle.Engine
{
    public class HeroMoveLogicEvent:BattleObject
    {
        public double duration; //Event 生命周期
        public double speed; //移动事件速度
        public double timer; //时间戳
        public Vector3 dir; //移动方向
        public bool currentAccord; //当前是否符合
        public bool isPuncture; //是否可穿透
        public EngineHero executer; //执行实力（引用可变）
        internal EventLifeCircle state; //事件生命周期
        double deltaTime;
        Vector3 moveDeltaDir;//每帧移动距离
        public HeroMoveLogicEvent()
        {
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitData(EngineHero hero, Vector3 dir, double duration, double speed, bool isPuncture, bool accord)
        {
            executer = hero;
            this.duration = duration;
            this.dir = dir;
            this.speed = speed;
            this.timer = 0;
            this.isPuncture = isPuncture;
            currentAccord = accord;
            state = EventLifeCircle.CREATE;
        }
        public void OrderUpdate()
        {
            // deltaTime briefly holds the elapsed time before this frame, so the final step can be
            // cut to the time remaining.
            deltaTime = timer;
            timer += executer.manager.deltaTime;
            if (timer > duration)
            {
                executer.heroInterface.OnMoveLogicEnd(this); 
                state = EventLifeCircle.DEATH;
                // With a duration of 0.5, a previous timer of 0.45 and a frame of 0.1, the timer
                // becomes 0.55 and the step lasts 0.05. A timer exactly equal to the duration is
                // not past it, so the event ends one frame later with a step of 0.
                deltaTime = Mathf.Max((float)(duration - deltaTime),0);
            }
            else
            {
                deltaTime = executer.manager.deltaTime;
            }
            bool isMMo = SceneManager.Instance.sceneType == CysaVel.SceneType.MMO;
            // True only in an MMO scene when the executer is not the main player hero; it is
            // passed to each collision check.
            bool deplayAlert = isMMo && !object.ReferenceEquals(executer, executer.manager.mainPlayerHero);

            Vector3 validPos = executer.LocalPosition;
            Vector3 moveBlockedPos;
            if (isPuncture)
            {
                //无需用到移动验证碰撞点
                executer.CollideDetection(5, executer.LocalPosition + (dir * (float)(deltaTime * speed)), deplayAlert);
                // Any nonzero collided layer leaves the hero where it is for this frame.
                if (executer.collideData.collidedLayer == 0)
                {
                    moveDeltaDir = dir * (float)(deltaTime * speed);
                    // X and Z advance by dir times step time times speed, so the length of dir
                    // scales the distance. Y comes from the collision result.
                    validPos = new Vector3(executer.LocalPosition.x + moveDeltaDir.x, executer.collideData.validPos.y, executer.LocalPosition.z + moveDeltaDir.z);
                }
            }
            else
            {
                executer.CollideDetection(4, executer.LocalPosition + (dir * (float)(deltaTime * speed)), deplayAlert, out moveBlockedPos);
                if (executer.collideData.collidedLayer == 0)
                {
                    moveDeltaDir = dir * (float)(deltaTime * speed);
                    validPos = new Vector3(executer.LocalPosition.x + moveDeltaDir.x, executer.collideData.validPos.y, executer.LocalPosition.z + moveDeltaDir.z);
                }
                else if (executer.collideData.collidedLayer == 1 ||     //轨道
                    executer.collideData.collidedLayer == 4 ||           //拿箱子
                    executer.collideData.collidedLayer == 5)              //角色撞房屋      
                {
                    // For these layers the hero is placed at the blocked position the check
                    // reports. Any other nonzero layer leaves it in place.
                    validPos = moveBlockedPos;
                }
            }
            executer.LocalPosition = validPos;
        }
    }
}
