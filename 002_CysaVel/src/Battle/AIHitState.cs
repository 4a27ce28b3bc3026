/*
 * Plays a hit reaction and returns the actor to idle once the animation's table length has passed.
 */
namespace Battle
{
	public class AIHitState : AIBaseState
	{
		private string m_hitAniName;
		private ViewActor m_viewActor;
		private float m_hitStartTime;
		private float m_hitTime;

		public AIHitState(ActorState state, AIBase controller) : base(state, controller)
		{
		}

		public override void Enter()
		{
			m_viewActor = ai_controller.owner;
			if(m_viewActor != null && m_viewActor.attackStateEventData != null)
			{
				// Defaults to hit_1 unless the event data names a hit animation. The same name is
				// used to look up the duration, even for simple models that loop combat instead.
				m_hitAniName = "hit_1";
				if(!string.IsNullOrEmpty(m_viewActor.attackStateEventData.hitAniRes))
				{
					m_hitAniName = m_viewActor.attackStateEventData.hitAniRes;
				}
				m_hitStartTime = SceneManager.Instance.time;
				if (ai_controller.owner.IsSimpleModel)
				{
					ai_controller.owner.actorModel.Play("combat", UnityEngine.WrapMode.Loop);
				}
				else
				{
					ai_controller.owner.actorModel.Play(m_hitAniName, UnityEngine.WrapMode.Once);
				}
				DictHeroAnimation.Model hitModel = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(m_viewActor.instHeroData.modelData.resoureName, m_hitAniName);
				m_hitTime = hitModel.animLength;
			}
		}

		public override void Update()
		{
			// If Enter skipped setup for lack of event data, m_hitTime stays 0 and this switches
			// to idle as soon as any time has passed.
			if (SceneManager.Instance.time - m_hitStartTime > m_hitTime)
			{
				m_viewActor.OnSwitchIdle();
			}
		}

		public override void Leave()
		{
			m_hitTime = 0;
		}
	}
}
