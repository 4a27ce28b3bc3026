/*
 * Launches the owning actor into a hit-fly arc: a scripted rise to the configured height, a
 * gravity fall back to the ground baseline, then a ground animation before getting up. RsetData
 * records the start time and the baseline from the collision check, and it builds the rise curve.
 * Each Update feeds the elapsed time to MovePosY, which moves the actor and detects landing, and
 * to CheckState, which waits out the ground animation. Only full models reach OnSwitchUpBobyAfter
 * through CheckState, so simple models never trigger it from here.
 */
namespace Battle
{
	public class AIFly2State : AIBaseState
	{
		public enum FlyState
		{
			UNKOWN = -1,
			FLY_AIR,
			FLY_GROUND,
		}

		private ViewActor m_targetActor;
		
		private float m_hitFlyHeight;
		private float m_flyTime;
		
		private float m_hitFlyStartTime;
		private float m_hitFlyProceedTime;
		private float m_flyUpTime;

		private float m_flyStartGroundTime;
		private float m_flyGroundTime;
		
		private FlyState m_flyState = FlyState.UNKOWN;

		private bool m_isFly;
		/// <summary>
		/// Ground baseline filled by PositionOnMoveCollideValidate; every height in this state is
		/// an offset added to its y.
		/// </summary>
		private UnityEngine.Vector3 m_oldVector3 = UnityEngine.Vector3.zero;

		private UnityEngine.AnimationCurve m_hitFlyAnim = new UnityEngine.AnimationCurve();

		public AIFly2State(ActorState state, AIBase controller) : base(state, controller)
		{
		}

		public override void Enter()
		{
			m_targetActor = ai_controller.owner;
			RsetData();
		}

		public override void Update()
		{
			m_hitFlyProceedTime = SceneManager.Instance.time - m_hitFlyStartTime;

			MovePosY(m_hitFlyProceedTime);
			
			if (m_targetActor.IsSimpleModel == false)
			{
				CheckState();
			}
		}

		private void MovePosY(float proceedTime)
		{
			if (!m_isFly)
			{
			}
			else
			{
				// The rise phase follows the curve. Both keys have zero tangents, so the height
				// eases from 0 to m_hitFlyHeight rather than rising linearly.
				if (proceedTime < m_flyUpTime)
				{
					float yoffset = m_hitFlyAnim.Evaluate(proceedTime);
					m_targetActor.LocalPosition = new UnityEngine.Vector3(m_targetActor.LocalPosition.x, m_oldVector3.y + yoffset, m_targetActor.LocalPosition.z);
				}
				else
				{
					// The fall phase starts at the top of the curve, so the height is continuous:
					// height = h - g*t*t/2. With h = 2 and g = 10 the actor lands about 0.63 s
					// after the rise ends.
					float time = proceedTime - m_flyUpTime;
					float gravity = CysaVel.ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.Gspeed);
					float offsetY = gravity * time * time * 0.5f;
					float finalHeight = m_hitFlyHeight - offsetY;
					if (finalHeight > 0)
					{
						m_targetActor.LocalPosition = new UnityEngine.Vector3(m_targetActor.LocalPosition.x, m_oldVector3.y + finalHeight, m_targetActor.LocalPosition.z);
					}
					else
					{
						// Landing snaps the actor to the baseline, stops vertical motion and
						// starts the ground stage. The ground animation plays even for simple
						// models.
						m_isFly = false;
						m_targetActor.LocalPosition = new UnityEngine.Vector3(m_targetActor.LocalPosition.x, m_oldVector3.y, m_targetActor.LocalPosition.z);
						m_flyStartGroundTime = SceneManager.Instance.time;
						m_flyState = FlyState.FLY_GROUND;
						m_targetActor.actorModel.Play("fly_2", UnityEngine.WrapMode.Once);

						if (m_targetActor.Trans != null)
						{
							ViewTools.SetTargetPos(m_targetActor, m_targetActor.LocalPosition);
						}
					}
				}
			}
		}

		private void CheckState()
		{
			switch (m_flyState)
			{
				case FlyState.FLY_AIR:
					break;
				case FlyState.FLY_GROUND:
					if (SceneManager.Instance.time - m_flyStartGroundTime > m_flyGroundTime)
					{
						m_targetActor.OnSwitchUpBobyAfter();
					}
					break;
			}

		}

		private void RsetData()
		{
			// Without event data, the durations and height keep the zeros from Leave or
			// construction, yet the flight below still starts.
			if (m_targetActor.attackStateEventData != null)
			{
				m_flyTime = (float)m_targetActor.attackStateEventData.duration;
				
				DictHeroSkillRelease.Model hitFlyModel = DictDataManager.Instance.dictHeroSkillRelease.GetModel(m_targetActor.battleOnCastData.releaseId);
				// A missing release entry aborts to idle before the flight flags are set.
				if (hitFlyModel == null)
				{
					CysaVel.LogFact.Inst().LogError("AILittleFloatStat:DictHeroSkillRelease.Model not find releaseId:" + m_targetActor.battleOnCastData.releaseId);
					m_targetActor.OnSwitchIdle();
					return;
				}
				m_flyUpTime = (float)hitFlyModel.floatUpTime; //2阶段：上升时间

				DictHeroAnimation.Model downModel = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(m_targetActor.instHeroData.modelData.resoureName, "fly_2");
				m_flyGroundTime = downModel.animLength;
				m_hitFlyHeight = (float)m_targetActor.attackStateEventData.height;
			}
			m_isFly = true;
			m_hitFlyStartTime = SceneManager.Instance.time;
			Battle.Engine.CommonUtil.PositionOnMoveCollideValidate(m_targetActor.LocalPosition, out m_oldVector3);
			m_hitFlyProceedTime = 0;
			m_flyState = FlyState.FLY_AIR;
			if (m_targetActor.IsSimpleModel)
			{
				m_targetActor.actorModel.Play("combat", UnityEngine.WrapMode.Loop);
			}
			else
			{
				m_targetActor.actorModel.Play("fly_1", UnityEngine.WrapMode.Once);
			}
			CreateAniCurve();
		}

		private void CreateAniCurve()
		{
			UnityEngine.Keyframe[] blendkeyAir = new UnityEngine.Keyframe[2];
			blendkeyAir[0] = new UnityEngine.Keyframe(0f, 0f);
			blendkeyAir[1] = new UnityEngine.Keyframe(m_flyUpTime, m_hitFlyHeight);
			m_hitFlyAnim = new UnityEngine.AnimationCurve(blendkeyAir);
		}

		public override void Leave()
		{
			m_isFly = false;
			m_flyTime = 0;
			m_hitFlyHeight = 0;
			m_flyUpTime = 0;
			m_flyGroundTime = 0;
			m_targetActor.FloatProtectManger.OnFloatStateEnd();
		}
	}
}
