/*
 * Runs a hero's knock-up arc on the Y axis. InitData needs executer set beforehand. It records the
 * start time, the launch height, the rise time from the skill config and a base position, then
 * builds a curve for the rise. Each OrderUpdate measures elapsed time from the manager's clock and
 * sets Y: along the curve until the rise time, then falling from the peak under constant gravity
 * until the height reaches zero. After landing the state becomes FLY_GROUND and later updates
 * leave Y alone.
 */
using UnityEngine;
using LitJson;

namespace Battle.Engine
{
    public class HeroMoveYLogicEvent : BattleObject
    {
        public enum FlyState
        {
            UNKOWN = -1,
            FLY_AIR = 0,
            FLY_GROUND = 1
        }

        private FlyState m_flyState = FlyState.UNKOWN;		// 飞行状态

        private float m_hitFlyHeight = 0;                   // 击飞初始高度
        private float m_flyTime = 0;                        // 击飞起身飞行总时间
        private float m_hitFlyStartTime = 0;                // 击飞起身动作开始时间
        private float m_hitFlyProceedTime = 0;              // 击飞起身动作经过时间
        private float m_flyUpTime = 0;                      // 击飞起身最高点所用时间
        private float m_flyStartGroundTime = 0;             // 起飞到落地开始时间
        private float m_flyGroundTime = 0;                  // 起飞到落地所用时间
        private bool m_isFly = false;                       // 是否起飞		
        private Vector3 m_oldVector3 = Vector3.zero;        // 记录起飞前的坐标
        private AnimationCurve m_hitFlyAnim = new AnimationCurve();     // 击飞动画曲线

        public EngineHero executer;          // 目标

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitData(float duration, DictHeroSkillRelease.Model dictModel, float height)
        {
            m_isFly = true;
			m_flyTime = duration;
			m_hitFlyHeight = height;
			m_flyUpTime = 0;
			m_flyGroundTime = 0;
            
			// 记录起飞阶段动作配表时间
			m_flyUpTime = (float)dictModel.floatUpTime;
			
			// Reads the animation config entry named "fly_2" for the executer's model; its length
			// is stored as the time from takeoff to landing.
			DictHeroAnimation.Model dictAniModel = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(executer.modelData.resoureName, "fly_2");
			m_flyGroundTime = dictAniModel.animLength;
			
			// 记录开始起飞动作的当前时间
			m_hitFlyStartTime = executer.manager.currentTimer;
			m_hitFlyProceedTime = 0;
            // All Y offsets below are added to this position's Y, not to the hero's current Y.
            CommonUtil.PositionOnMoveCollideValidate(executer.LocalPosition, out m_oldVector3);
			m_flyState = FlyState.FLY_AIR;

			// 击飞动画的曲线
			CreateAniCurve();
        }
		
		public void OrderUpdate()
        {
			// Before InitData m_isFly is false, so MovePosY changes nothing.
			m_hitFlyProceedTime = executer.manager.currentTimer - m_hitFlyStartTime;
			MovePosY(m_hitFlyProceedTime);
        }

        /// <summary>
        /// Y轴移动坐标
        /// </summary>
        /// <param name='proceedTime'>
        /// Proceed time.
        /// </param>
		private void MovePosY(float proceedTime)
		{
			if(m_isFly)
			{
				float a;
				
				// 起飞阶段
				if(proceedTime < m_flyUpTime)
				{
                    a = m_hitFlyAnim.Evaluate(proceedTime);
                    executer.LocalPosition = new Vector3(executer.LocalPosition.x, m_oldVector3.y + a, executer.LocalPosition.z);
				}
				// 到达最高点后模拟重力下落的阶段
				else
				{					
					// 用s=0.5*at*t得到下降高度
					float dt = proceedTime - m_flyUpTime;

                    // 游戏Gsped加速度
                    float Gspeed = CysaVel.ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.Gspeed);

					// With Gspeed 20 and height 2: dt 0.4 gives s 1.6 and a height of 0.4; dt 0.5
					// gives s 2.5, so the hero counts as landed.
					float s = Gspeed * dt * dt * 0.5f;
					float LastHeight = m_hitFlyHeight - s;
					// 未落地
					if(LastHeight > 0)
					{
						executer.LocalPosition = new Vector3(executer.LocalPosition.x, m_oldVector3.y + LastHeight, executer.LocalPosition.z);
					}
					// 已落地
					else
					{
                        // On the landing frame Y is not written, so it keeps the value set on the
                        // previous frame.
                        m_isFly = false;

                        // 计算起飞到落地时间
                        m_flyStartGroundTime = executer.manager.currentTimer;
                        m_flyState = FlyState.FLY_GROUND;
					}
				}
			}
		}

		// 创建击飞动画的曲线
		private void CreateAniCurve()
		{
			Keyframe[] keys = new Keyframe[2];
			keys[0] = new Keyframe(0, 0);
			// The curve runs from 0 at time 0 to the launch height at floatUpTime, so the rise
			// ends where the fall begins.
			keys[1] = new Keyframe(m_flyUpTime, m_hitFlyHeight);
			m_hitFlyAnim = new AnimationCurve(keys);
        }
    }
}
