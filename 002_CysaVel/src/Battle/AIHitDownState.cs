/*
 * Drives a slam-down from the actor's current height to the ground, then plays a ground animation
 * before getting up. RsetData resets the fields, captures the start time and the down duration
 * from the event data, and builds a two-key curve from the current y to the collision-checked
 * floor y. Update passes the elapsed time to MovePosY for the motion and, for full models only, to
 * CheckState for the animation stages. Missing event data sends the actor straight to idle.
 */
using UnityEngine;

namespace Battle
{
	public class AIHitDownState : AIBaseState
	{
		public enum HitDownState
		{
			UNKOWN = -1,
			HITDOWN_DOWN,
			HITDOWN_GROUND,
		}

		private ViewActor m_viewActor;

		private float m_downTime;

		private float m_startHitDownTime;
		private float m_hitDownProceedTime;
		private float m_hitDownStartTime;
		private float m_hitDownTime;

		private HitDownState m_hitDownState = HitDownState.UNKOWN;
		private bool m_isHitDown;
		private AnimationCurve m_downAnim = new AnimationCurve();

		public AIHitDownState(ActorState state, AIBase controller) : base(state, controller)
		{
		}

		public override void Enter()
		{
			m_viewActor = ai_controller.owner;
			RsetData();
		}

		public override void Update()
		{
			m_hitDownProceedTime = SceneManager.Instance.time - m_startHitDownTime;
			MovePosY();
			if (m_viewActor.IsSimpleModel == false)
			{
				CheckState();
			}
		}

		private void MovePosY()
		{
			if (m_isHitDown == false)
			{
			}
			else
			{
				if (m_hitDownProceedTime < m_downTime)
				{
					float yoffset = m_downAnim.Evaluate(m_hitDownProceedTime);
					// Unlike the float states, the curve yields an absolute local y, not an offset
					// from a baseline.
					m_viewActor.LocalPosition = new UnityEngine.Vector3(m_viewActor.LocalPosition.x, yoffset, m_viewActor.LocalPosition.z);
				}
				else
				{
					m_isHitDown = false;
					// Once the duration has passed, y is pinned to the curve's end value and
					// vertical updates stop.
					m_viewActor.LocalPosition = new UnityEngine.Vector3(m_viewActor.LocalPosition.x, m_downAnim.Evaluate(m_downTime), m_viewActor.LocalPosition.z);

					if (m_viewActor.Trans != null)
					{
						ViewTools.SetTargetPos(m_viewActor, m_viewActor.LocalPosition);
					}
				}
			}
		}

		private void CheckState()
		{
			switch (m_hitDownState)
			{
				case HitDownState.HITDOWN_DOWN:
					// Shares the elapsed time with MovePosY, so the ground animation starts as the
					// fall completes.
					if (m_hitDownProceedTime > m_downTime)
					{
						m_hitDownStartTime = SceneManager.Instance.time;
						m_hitDownState = HitDownState.HITDOWN_GROUND;
						m_viewActor.actorModel.Play("ftd_1_3", UnityEngine.WrapMode.Once);
					}
					break;

				case HitDownState.HITDOWN_GROUND:
					if (SceneManager.Instance.time - m_hitDownStartTime > m_hitDownTime)
					{
						m_viewActor.OnSwitchUpBobyAfter();
					}
					break;
			}

		}

		private void RsetData()
		{
			// Reset also ends float protection, so that runs on entry as well as on Leave.
			Reset();
			if (m_viewActor.attackStateEventData != null)
			{
				m_isHitDown = true;
				m_startHitDownTime = SceneManager.Instance.time;
				m_downTime = (float)m_viewActor.attackStateEventData.duration;

				DictHeroAnimation.Model downModel = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(m_viewActor.instHeroData.modelData.resoureName, "ftd_1_3");
				m_hitDownTime = downModel.animLength;
				CreateAniCurve(m_viewActor.LocalPosition.y);

				m_hitDownState = HitDownState.HITDOWN_DOWN;
				if (m_viewActor.IsSimpleModel)
				{
					m_viewActor.actorModel.Play("combat", UnityEngine.WrapMode.Loop);
				}
				else
				{
					m_viewActor.actorModel.Play("ftd_1_2", UnityEngine.WrapMode.Once);
				}
			}
			else
			{
				CysaVel.LogFact.Inst().LogError("AIHitDownState attackStateEventData is Null!");
				m_viewActor.OnSwitchIdle();
			}
		}

		private void CreateAniCurve(float beginY)
		{
			float endY = 0;
			UnityEngine.Vector3 endVec3 = UnityEngine.Vector3.zero;

			// If the collision check fails, the curve ends at y = 0. For example, starting at y 3
			// with a 0.4 s duration and a floor at 0.5, the actor moves from 3 to 0.5 over 0.4 s,
			// easing at both ends because the keys have zero tangents.
			if (Battle.Engine.CommonUtil.PositionOnMoveCollideValidate(m_viewActor.LocalPosition, out endVec3))
			{
				endY = endVec3.y;
			}

			UnityEngine.Keyframe[] blendkeyAir = new UnityEngine.Keyframe[2];
			blendkeyAir[0] = new UnityEngine.Keyframe(0f, beginY);
			blendkeyAir[1] = new UnityEngine.Keyframe(m_downTime, endY);
			m_downAnim = new UnityEngine.AnimationCurve(blendkeyAir);
		}

		public override void Leave()
		{
			Reset();
		}

		private void Reset()
		{
			m_isHitDown = false;
			m_downTime = 0;
			m_hitDownProceedTime = 0;
			m_hitDownTime = 0;
			m_viewActor.FloatProtectManger.OnFloatStateEnd();
		}
	}
}
