/*
 * Drives an actor's attack animation from the phase of its current engine skill. Enter looks up
 * the skill by the actor's skillId and starts the clip for the phase the skill is already in,
 * offset so a late entry lands mid-clip. Update then restarts the phase clip whenever it is no
 * longer playing, using the "combat" loop when a phase has no clip name. For the main hero's
 * terminate-kind skill, entering the before or skilling phase also sends a black-screen event with
 * the remaining skill time. A missing skill or an unhandled phase sends the actor back to idle.
 */
using UnityEngine;
using Battle;
using CysaVel;
using Battle.Engine;

namespace Battle
{
	public class AIAttackState : AIBaseState
	{
		/// <summary>
		/// Owner actor, cached again on each Enter.
		/// </summary>
		private ViewActor m_viewActor;
		/// <summary>
		/// Skill being shown; when the lookup gives null, Update switches the actor to idle.
		/// </summary>
		private EngienSkill skill;

		public AIAttackState(ActorState state,AIBase controller):base(state,controller)
		{
			
		}
		
		public override void Enter()
		{
			m_viewActor = ai_controller.owner;
			ResetData();
		}
		
		private void ResetData()
		{
			// A null skill is logged and no animation is started for it.
			skill =m_viewActor.instHeroData.heroSkillManager.skills[m_viewActor.skillId];
			if (skill == null && Debug.logger.logEnabled)
			{
				LogFact.Inst().LogError("skill error:" + m_viewActor.skillId + " with hero id:" + m_viewActor.instHeroData.heroId);
			}
			if (skill == null)
			{
				return;
			}
			// startSkillTime is treated as time already spent in the skill, and each later phase
			// subtracts the earlier phase lengths; e.g. start 1.5, before 0.5, end 0.8 gives a
			// skilling offset of 1.0 and an after offset of 0.2, and Mathf.Max clamps negatives to
			// 0.
			switch (skill.skillingState) 
			{
				case EngienSkill.SkillingSate.BEFORE:
				{
					if (skill.dict_model.beforeAnimationName.Length == 0)
					{
						m_viewActor.actorModel.Play("combat", WrapMode.Loop, true, 0f);
					}
					else 
					{
						m_viewActor.actorModel.Play(skill.dict_model.beforeAnimationName
						                            , WrapMode.Loop, true, (float)skill.startSkillTime);
					}
					// 处理大招播放音乐延迟
					if (skill.modelData.kind == (int)SkillKindEnum.TerminateSkill && m_viewActor.instHeroData.guid == SceneManager.Instance.m_battleView.MainHeroGUID) {
						SEvt_UltraSkillBlackScreen evt = new SEvt_UltraSkillBlackScreen ();
						evt.state = 0;
						evt.skillId = m_viewActor.skillId;
						// The black screen covers all three phases, before + end + after.
						evt.skillTime=(float)(skill.endTime+skill.beforeTime + skill.afterTime);
						SceneEventManager.SendEvent (evt);
					}
					break;
				}
				case EngienSkill.SkillingSate.SKILLING:
				{
					if (skill.modelData.kind == (int)SkillKindEnum.TerminateSkill && m_viewActor.instHeroData.guid == SceneManager.Instance.m_battleView.MainHeroGUID) {
						SEvt_UltraSkillBlackScreen evt = new SEvt_UltraSkillBlackScreen ();
						evt.state = 0;
						evt.skillId = m_viewActor.skillId;
						// The before phase is already over, so only the skilling length endTime is
						// sent.
						float newSkillTime = (float)skill.endTime;
						evt.skillTime=newSkillTime;
						SceneEventManager.SendEvent (evt);
					}
					m_viewActor.actorModel.Play(skill.dict_model.animationName
					                            ,WrapMode.Loop, true, Mathf.Max(0f, (float)(skill.startSkillTime - skill.beforeTime)));
					break;
				}
				case EngienSkill.SkillingSate.AFTER:
				{
					if (skill.dict_model.afterAnimationName.Length == 0)
					{
						m_viewActor.actorModel.Play("combat", WrapMode.Loop, true, 0f);
					}
					else
					{
						m_viewActor.actorModel.Play(skill.dict_model.afterAnimationName
						                            ,WrapMode.Loop, true,Mathf.Max(0f, (float)(skill.startSkillTime - skill.beforeTime- skill.endTime)));
					}
					break;
				}
			}
		}
		
		public override void Update()
		{
			if (skill == null)
			{
				m_viewActor.OnSwitchIdle();
				return;
			}
			// Each phase clip is checked every frame and replayed from 0 when it is not playing.
			switch (skill.skillingState) {
			case EngienSkill.SkillingSate.BEFORE:
				//循环播放
				if (!m_viewActor.actorModel.IsPlaying (skill.dict_model.beforeAnimationName)) {
					if (skill.dict_model.beforeAnimationName.Length == 0) {
						m_viewActor.actorModel.Play ("combat", WrapMode.Loop, true, 0f);
					} else {
						m_viewActor.actorModel.Play (skill.dict_model.beforeAnimationName,WrapMode.Loop,true,0f);
					}
				}
				break;
			case EngienSkill.SkillingSate.SKILLING:
				if(!m_viewActor.actorModel.IsPlaying(skill.dict_model.animationName))
				{
					m_viewActor.actorModel.Play(skill.dict_model.animationName
						                        ,WrapMode.Loop,true,0f);
				}
				break;
			case EngienSkill.SkillingSate.AFTER:
				if (!m_viewActor.actorModel.IsPlaying (skill.dict_model.afterAnimationName)) {
					if (skill.dict_model.afterAnimationName.Length == 0) {
						m_viewActor.actorModel.Play ("combat", WrapMode.Loop, true, 0f);
					}
					else {
						m_viewActor.actorModel.Play (skill.dict_model.afterAnimationName
							                        ,WrapMode.Loop,true,0f);
					}
				}
				break;
			// A phase outside the three handled ones ends the attack display.
			default:
				m_viewActor.OnSwitchIdle();
				break;
			}

		}

		public override void Leave()
		{

		}
	}
}
