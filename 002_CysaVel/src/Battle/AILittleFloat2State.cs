/*
 * Runs a short knock-up in four stages: hang at the start height for a delay, rise to the
 * configured height, fall under gravity, then play a ground animation before getting up. RsetData
 * reads the skill release entry, captures a collision-checked baseline and builds a three-key
 * curve covering the wait and the rise. On each Update, MovePosY places the actor and calls
 * SwitchGroundState on landing, and CheckState, for full models only, changes animations per
 * stage. Vertical motion and stage timing are measured separately, each from its own start time.
 */
namespace Battle
{
	public class AILittleFloat2State : AIBaseState
	{
		public enum LittleFloat2State
		{
			UNKOWN = -1,
			LITTLEFLOAT_WAIT,
			LITTLEFLOAT_UP,
			LITTLEFLOAT_DOWN,
			LITTLEFLOAT_GROUND,
		}

		private LittleFloat2State m_littleFloatState;

		private ViewActor m_targetActor;
		private float m_littleFloatHeight;
		private float m_littleFloatTime;

		private float m_startlittleFloatTime;
		private float m_littleFloatProceedTime;

		private float m_startlittleFlaotWaitTime;
		private float m_littleFlaotWaitTime;

		private float m_startlittleFlaotUpTime;
		private float m_littleFlaotUpTime;

		private float m_startlittleFlaotGroundTime;
		private float m_littleFlaotGroundTime;
		private bool m_islittleFloat;
		/// <summary>
		/// Floor position from the collision check; the curve and fall heights are offsets added to
		/// its y.
		/// </summary>
		private UnityEngine.Vector3 m_oldTargetActorLocalVector3 = UnityEngine.Vector3.zero;
		private UnityEngine.AnimationCurve m_floatAnim = new UnityEngine.AnimationCurve();

		/// <summary>
		/// True from setup until landing or Leave; MovePosY does nothing while it is false.
		/// </summary>
		public bool IsLittleFloat
		{
			get { return m_islittleFloat; }
		}

		public AILittleFloat2State(ActorState state, AIBase controller) : base(state, controller)
		{
		}

		public override void Enter()
		{
			m_targetActor = ai_controller.owner;
			RsetData();
		}

		public override void Update()
		{
			m_littleFloatProceedTime = SceneManager.Instance.time - m_startlittleFloatTime;
			MovePosY(m_littleFloatProceedTime);
			if (m_targetActor.IsSimpleModel == false)
			{
				CheckState(m_littleFloatProceedTime);
			}
		}

		private void RsetData()
		{
			float liitleFloatG = CysaVel.ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.Gspeed);
			float liitleFloatUpNormalHeight = CysaVel.ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.LittleUpNormalHeight);
			float liitleFloatUpAttenuationHeight = CysaVel.ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.LittleUpAttenuationHeight);
			DictHeroSkillRelease.Model hitFlyModel = DictDataManager.Instance.dictHeroSkillRelease.GetModel(m_targetActor.battleOnCastData.releaseId);
			// A missing release entry logs an error, drops to idle and leaves the float flag
			// unset, so MovePosY stays inert.
			if (hitFlyModel == null)
			{
				CysaVel.LogFact.Inst().LogError("AILittleFloatStat:DictHeroSkillRelease.Model not find releaseId:" + m_targetActor.battleOnCastData.releaseId);
				m_targetActor.OnSwitchIdle();
				return;
			}
			m_startlittleFloatTime = SceneManager.Instance.time;
			m_littleFloatTime = (float)m_targetActor.attackStateEventData.duration;
			m_littleFlaotWaitTime = (float)hitFlyModel.delatyUpTime;
			DictHeroAnimation.Model downModel = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(m_targetActor.instHeroData.modelData.resoureName, "ftd_1_3");
			m_littleFlaotGroundTime = downModel.animLength;

			// beginY is the current height above the floor, so an actor already in the air starts
			// the wait from where it is. It stays 0 when there is no transform or the collision
			// check fails.
			float beginY = 0;
			if (m_targetActor.Trans != null && Battle.Engine.CommonUtil.PositionOnMoveCollideValidate(m_targetActor.LocalPosition, out m_oldTargetActorLocalVector3))
			{
				beginY = m_targetActor.LocalPosition.y - m_oldTargetActorLocalVector3.y;
			}

			m_littleFloatState = LittleFloat2State.LITTLEFLOAT_WAIT;
			m_startlittleFlaotWaitTime = SceneManager.Instance.time;

			// Common hits rise over floatingUpTime; other hits rise over floatUpTime.
			if (!m_targetActor.IsCommonHit)
			{
				m_littleFlaotUpTime = (float)hitFlyModel.floatUpTime;
			}
			else
			{
				m_littleFlaotUpTime = (float)hitFlyModel.floatingUpTime;    //2阶段：上升时间
			}

			m_littleFloatHeight = (float)m_targetActor.attackStateEventData.height;
			CreateAniCurve(beginY);
			m_islittleFloat = true;
			if (m_targetActor.IsSimpleModel)
			{
				m_targetActor.actorModel.Play("combat", UnityEngine.WrapMode.Loop);
			}
			else
			{
				m_targetActor.actorModel.Play("ftd_1_1", UnityEngine.WrapMode.Once);
				// Speed 0 holds the first pose during the wait, and CheckState replays the clip
				// when the wait ends.
				m_targetActor.actorModel.SetAnimSpeed("ftd_1_1", 0f);
			}
		}

		private void CreateAniCurve(float beginY)
		{
			UnityEngine.Keyframe[] blendkeyAir = new UnityEngine.Keyframe[3];
			blendkeyAir[0] = new UnityEngine.Keyframe(0f, beginY);
			blendkeyAir[1] = new UnityEngine.Keyframe(m_littleFlaotWaitTime, beginY);
			// The keys are (0, beginY), (wait, beginY) and (wait + up, height). The flat first
			// segment keeps the actor hovering, and zero tangents ease the rise.
			blendkeyAir[2] = new UnityEngine.Keyframe(m_littleFlaotUpTime + m_littleFlaotWaitTime, m_littleFloatHeight);

			m_floatAnim = new UnityEngine.AnimationCurve(blendkeyAir);
		}

		private void MovePosY(float proceedTime)
		{
			if (m_islittleFloat == false)
			{
				return;
			}

			if (proceedTime < m_littleFlaotUpTime + m_littleFlaotWaitTime)
			{
				float yoffset = m_floatAnim.Evaluate(proceedTime);

				if (m_targetActor.Trans != null)
				{
					m_targetActor.LocalPosition = new UnityEngine.Vector3(m_targetActor.LocalPosition.x, m_oldTargetActorLocalVector3.y + yoffset, m_targetActor.LocalPosition.z);
				}
			}
			else
			{
				// Fall time counts from the end of the rise. For example, with a 0.2 s wait, a 0.3
				// s rise, height 1.5 and gravity 10, the fall starts at 0.5 s and 1.5 - 5t²
				// reaches 0 at t ≈ 0.55 s, so the actor lands about 1.05 s after entry.
				float time = proceedTime - m_littleFlaotUpTime - m_littleFlaotWaitTime;
				float gravity = CysaVel.ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.Gspeed);
				float offsetY = gravity * time * time * 0.5f;
				float finalHeight = m_littleFloatHeight - offsetY;
				if (finalHeight > 0)
				{
					if (m_targetActor.Trans != null)
					{
						m_targetActor.LocalPosition = new UnityEngine.Vector3(m_targetActor.LocalPosition.x, m_oldTargetActorLocalVector3.y + finalHeight, m_targetActor.LocalPosition.z);
					}
				}
				else
				{
					if (m_targetActor.Trans != null)
					{
						m_targetActor.LocalPosition = new UnityEngine.Vector3(m_targetActor.LocalPosition.x, m_oldTargetActorLocalVector3.y, m_targetActor.LocalPosition.z);
					}
					SwitchGroundState();
				}
			}
		}

		/// <summary>
		/// Ends vertical motion, records when the ground stage began and re-targets the actor at
		/// its landed position. The ground clip plays for simple models too.
		/// </summary>
		public void SwitchGroundState()
		{
			m_islittleFloat = false;
			m_startlittleFlaotGroundTime = SceneManager.Instance.time;
			m_littleFloatState = LittleFloat2State.LITTLEFLOAT_GROUND;
			m_targetActor.actorModel.Play("ftd_1_3", UnityEngine.WrapMode.Once);

			if (m_targetActor.Trans != null)
			{
				ViewTools.SetTargetPos(m_targetActor, m_targetActor.LocalPosition);
			}
		}

		private void CheckState(float proceedTime)
		{
			switch (m_littleFloatState)
			{
				case LittleFloat2State.LITTLEFLOAT_WAIT:

					// The wait started at the same instant as the float, so this matches the flat
					// part of the curve.
					if (SceneManager.Instance.time - m_startlittleFlaotWaitTime > m_littleFlaotWaitTime)
					{
						m_littleFloatState = LittleFloat2State.LITTLEFLOAT_UP;
						m_targetActor.actorModel.Play("ftd_1_1", UnityEngine.WrapMode.Once);
						m_startlittleFlaotUpTime = SceneManager.Instance.time;
					}

					break;

				case LittleFloat2State.LITTLEFLOAT_UP:

					if (SceneManager.Instance.time - m_startlittleFlaotUpTime > m_littleFlaotUpTime)
					{
						// Timed from the frame the wait ended, so this can trail the curve's peak
						// by a frame.
						m_littleFloatState = LittleFloat2State.LITTLEFLOAT_DOWN;
						m_targetActor.actorModel.Play("ftd_1_2", UnityEngine.WrapMode.Once);
					}

					break;

				// Nothing to do while falling; MovePosY detects the landing and moves to the
				// ground stage.
				case LittleFloat2State.LITTLEFLOAT_DOWN:
					break;

				case LittleFloat2State.LITTLEFLOAT_GROUND:
					if (SceneManager.Instance.time - m_startlittleFlaotGroundTime > m_littleFlaotGroundTime)
					{
						m_targetActor.OnSwitchUpBobyAfter();
					}
					break;
			}
		}


		public override void Leave()
		{
			m_islittleFloat = false;
			m_littleFlaotWaitTime = 0;
			m_littleFlaotUpTime = 0;
			m_littleFlaotGroundTime = 0;
			m_littleFloatHeight = 0;
			m_targetActor.FloatProtectManger.OnFloatStateEnd();
		}
	}
}
