/*
 * Plays a big launch for a hit actor: it waits, rises along a curve to the hit height, falls under
 * configured gravity, then plays a landing clip before switching to the after-get-up state. Enter
 * reads timings from the skill release table and the hit data and builds a three-key curve. Update
 * moves the actor by time since Enter and, for non-simple models, advances a phase enum that swaps
 * the clips. Motion and phase meet at landing: MovePosY sets the GROUND phase that CheckState then
 * times. When the cast data's hero guid matches the player's, the camera is handed this state, and
 * Leave clears it.
 */
using CysaVel;
using Battle.Engine;
using UnityEngine;

namespace Battle
{
	public class AIBigFloat2State:AIBaseState
	{
		
		public enum BigFloat2State
		{
			UNKOWN = -1,
			BIGFLOAT_WAIT = 0,	//0
			BIGFLOAT_UP = 1,	//往上飘
			BIGFLOAT_DOWN,		//往下掉
			BIGFLOAT_GROUND		//落地
		}
		
		/// <summary>
		/// Phase for clip changes; MovePosY sets GROUND, CheckState sets the others.
		/// </summary>
		private BigFloat2State m_bigFloatState;
		private ViewActor m_targetActor;
		
		private float m_bigFloatHeight;
		private float m_bigFloatTime;
		//总时间拆成三段
		private float m_startbigFloatTime = 0f;
		/// <summary>
		/// Seconds since Enter, recomputed each Update; it drives both the curve and the fall.
		/// </summary>
		private float m_bigFloatProceedTime;
		private float m_startbigFlaotWaitTime = 0f;
		private float m_bigFlaotWaitTime = 0f;
		private float m_startbigFlaotUpTime = 0f;
		private float m_bigFlaotUpTime = 0f;
		private float m_startbigFlaotGroundTime = 0f;
		private float m_bigFlaotGroundTime = 0f;
		/// <summary>
		/// True while MovePosY moves the actor; cleared on landing and in Leave.
		/// </summary>
		private bool m_isbigFloat = false;
		
		/// <summary>
		/// Ground point found under the actor at Enter; each y written is this y plus an offset.
		/// </summary>
		private Vector3 m_oldTargetActorLocalVector3 = Vector3.zero;

		private AnimationCurve m_floatAnim = new AnimationCurve();
		
		public AIBigFloat2State(ActorState state, AIBase controller):base (state, controller)
		{
		
		}
		
		public override void Enter()
		{
			m_targetActor = ai_controller.owner;
			RsetData();
			//通知摄像机收到击飞
			if (m_targetActor.battleOnCastData.heroGuid == ai_controller.owner.manager.PlayerObjCtrl.instHeroData.guid) {
				SceneCameraMgr.Instance.sceneCamera.SetBigFloatState(this);
			}
		}
		
		public override void Update()
		{
			m_bigFloatProceedTime = SceneManager.Instance.time - m_startbigFloatTime;
			MovePosY(m_bigFloatProceedTime);
			// Simple models skip the phase handling, so this class never calls OnSwitchUpBobyAfter
			// for them.
			if(!m_targetActor.IsSimpleModel)
				CheckState(m_bigFloatProceedTime);
		}
		
		private void RsetData()
		{
			float bigUpNormalHeight = ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.BigUpNormalHeight);
			float bigUpAttenuationHeight = ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.BigUpAttenuationHeight);
			//get the data
			DictHeroSkillRelease.Model releaseModel =
				DictDataManager.Instance.dictHeroSkillRelease.GetModel(m_targetActor.battleOnCastData.releaseId);
			if(releaseModel == null)
			{
				LogFact.Inst().LogError("AILittleFloatStat:DictHeroSkillRelease.Model not find releaseId:" + m_targetActor.battleOnCastData.releaseId);
				this.m_targetActor.OnSwitchIdle();
				return;
			}
			//计算高度
			m_startbigFloatTime = SceneManager.Instance.time;
			m_bigFloatTime = (float)(m_targetActor.attackStateEventData.duration);
			m_bigFlaotWaitTime = (float)(releaseModel.delatyUpTime);
			DictHeroAnimation.Model aniModel = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(m_targetActor.instHeroData.modelData.resoureName,"ftd_1_3");
			// The landing phase lasts one ftd_1_3 clip.
			m_bigFlaotGroundTime = aniModel.animLength;
			float beginTargetHeroHeight = 0f;
			// Start offset above ground, e.g. actor y 1.2 over ground y 1.0 starts the curve at
			// 0.2; it stays 0 if the ground check fails.
			if(CommonUtil.PositionOnMoveCollideValidate(m_targetActor.LocalPosition,out m_oldTargetActorLocalVector3))
			{
				beginTargetHeroHeight = m_targetActor.LocalPosition.y - m_oldTargetActorLocalVector3.y;
			}
			
			m_bigFloatState = BigFloat2State.BIGFLOAT_WAIT;
			m_startbigFlaotWaitTime = SceneManager.Instance.time;
			
			// Common hits rise over floatingUpTime, others over floatUpTime.
			if(!m_targetActor.IsCommonHit)
				m_bigFlaotUpTime = (float)(releaseModel.floatUpTime);
			else
				m_bigFlaotUpTime = (float)(releaseModel.floatingUpTime);
			m_bigFloatHeight = (float)(m_targetActor.attackStateEventData.height);
			
			CreateAniCurve(beginTargetHeroHeight);
			
			m_isbigFloat = true;
			if(m_targetActor.IsSimpleModel){
				m_targetActor.actorModel.Play("combat",WrapMode.Loop,true,0f);
			}else{
				// The launch pose is held at speed 0 during the wait; CheckState plays ftd_1_1
				// again when the wait ends.
				m_targetActor.actorModel.Play("ftd_1_1",WrapMode.Once,true,0f);
				m_targetActor.actorModel.SetAnimSpeed("ftd_1_1",0f);
			}
		}
		
		private void CreateAniCurve(float beginY)
		{
			// Holds beginY through the wait, then rises to the hit height at wait + up; e.g. wait
			// 0.2, up 0.5, height 3 puts y at 3 at 0.7 s.
			Keyframe[] keyframe = new Keyframe[3];
			keyframe[0] = new Keyframe(0f,beginY);//起飞时候y坐标
			keyframe[1] = new Keyframe(m_bigFlaotWaitTime,beginY);
			keyframe[2] = new Keyframe(m_bigFlaotUpTime + m_bigFlaotWaitTime,m_bigFloatHeight);//飞到最高时候y坐标
			m_floatAnim = new AnimationCurve(keyframe);
		}
		
		private void MovePosY(float proceedTime)
		{
			if(m_isbigFloat)
			{
				// Up to the peak time the curve gives y; after it the fall starts from
				// m_bigFloatHeight.
				if(proceedTime < m_bigFlaotUpTime + m_bigFlaotWaitTime)
				{
					float y = m_floatAnim.Evaluate(proceedTime);
					m_targetActor.LocalPosition = new Vector3(
						m_targetActor.LocalPosition.x,
						m_oldTargetActorLocalVector3.y + y,
						m_targetActor.LocalPosition.z);
				}
				else
				{	
					//重力加速下落
					float time = proceedTime - m_bigFlaotUpTime - m_bigFlaotWaitTime;
					float Gspeed = ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.Gspeed);
					// Free fall from the peak: Gspeed 10 and height 3 give 3 = 5·t², so y reaches
					// 0 after about 0.77 s.
					float distance = Gspeed  * time * time * 0.5f;
					float y = m_bigFloatHeight - distance;
					// On landing y snaps to the ground, the GROUND timer and landing clip start,
					// and m_isbigFloat is cleared so this branch runs once.
					if(y > 0f)
					{
						m_targetActor.LocalPosition = new Vector3(
						m_targetActor.LocalPosition.x,
						m_oldTargetActorLocalVector3.y + y,
						m_targetActor.LocalPosition.z);
					}
					else
					{
						//目标点
						m_isbigFloat = false;
						m_targetActor.LocalPosition = new Vector3(m_targetActor.LocalPosition.x, m_oldTargetActorLocalVector3.y, m_targetActor.LocalPosition.z);
						m_startbigFlaotGroundTime = SceneManager.Instance.time;
						m_bigFloatState = BigFloat2State.BIGFLOAT_GROUND;
						m_targetActor.actorModel.Play("ftd_1_3",WrapMode.Once,true,0f);
						if(m_targetActor.Trans != null)
						{
							ViewTools.SetTargetPos(m_targetActor,m_targetActor.LocalPosition);
						}
					}
				}
			}
		}
		
		private void CheckState(float proceedTime)
		{
			switch(m_bigFloatState)
			{
				case BigFloat2State.UNKOWN:
				break;
				case BigFloat2State.BIGFLOAT_WAIT:
					// The wait is timed from Enter, the same moment the curve starts.
					if(SceneManager.Instance.time - m_startbigFlaotWaitTime > m_bigFlaotWaitTime)
					{
						m_bigFloatState = BigFloat2State.BIGFLOAT_UP;
						m_targetActor.actorModel.Play("ftd_1_1",WrapMode.Once,true,0f);
						m_startbigFlaotUpTime = SceneManager.Instance.time;
					}
				break;
				case BigFloat2State.BIGFLOAT_UP:
					if (SceneManager.Instance.time - m_startbigFlaotUpTime > m_bigFlaotUpTime) {
						m_bigFloatState = BigFloat2State.BIGFLOAT_DOWN;
						m_targetActor.actorModel.Play("ftd_1_2",WrapMode.Once,true,0f);
					}
				break;
				// DOWN waits for MovePosY to reach the ground and set GROUND.
				case BigFloat2State.BIGFLOAT_DOWN:
				break;
				case BigFloat2State.BIGFLOAT_GROUND:
					// After one landing clip the actor moves to the after-get-up state.
					if(SceneManager.Instance.time - m_startbigFlaotGroundTime > m_bigFlaotGroundTime)
					{
						//切换到倒地起身后
						m_targetActor.OnSwitchUpBobyAfter();
					}

				break;
			}
		}
	
		/// <summary>
		/// True from landing until the state is entered again.
		/// </summary>
		public bool IsOnGround() {
			return m_bigFloatState == BigFloat2State.BIGFLOAT_GROUND;
		}

		/// <summary>
		/// Height above the ground under the actor, clamped to 0..m_bigFloatHeight; 0 with no
		/// target or when the ground check fails.
		/// </summary>
		public float GroudSpacHeight() {
			float height = 0.0f;
			Vector3 outPosition=new Vector3 ();
			if (m_targetActor == null) {
				LogFact.Inst().LogError ("获取当前高度与地面间距 参数异常 m_targetActor == null。 m_oldTargetActorLocalVector3=" + m_oldTargetActorLocalVector3);
				return height;
			}
			if(CommonUtil.PositionOnMoveCollideValidate(m_targetActor.LocalPosition,out outPosition))
			{
				height = m_targetActor.LocalPosition.y - outPosition.y;
			}
			if (height > m_bigFloatHeight) {
				height = m_bigFloatHeight;
			}
			if (height < 0) {
				height = 0.0f;
			}
			return height;
		}
		
		/// <summary>
		/// Timings and height are zeroed here; phase and start times are set again by RsetData on
		/// the next Enter.
		/// </summary>
		public override void Leave()
		{
			m_isbigFloat = false;
			m_bigFlaotWaitTime = 0f;
			m_bigFlaotUpTime = 0f;
			m_bigFlaotGroundTime = 0f;
			m_bigFloatHeight = 0f;

			SceneCameraMgr.Instance.sceneCamera.SetBigFloatState(null);
		}
	}
}
