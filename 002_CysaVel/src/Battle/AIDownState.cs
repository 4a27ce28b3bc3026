/*
 * Plays a down animation on the owning actor and, once that animation's length has passed, hands
 * over to one of two getting-up switches. Enter caches the owner and reads the special state from
 * attackStateEventData. AFTER_DOWN and BEFORE_DOWN each pick their own down and up animation pair.
 * Update compares scene time against the down length every frame, and Leave clears the durations
 * and ends float protection.
 */
namespace Battle
{
	public class AIDownState : AIBaseState
	{
		private ViewActor m_viewActor;
		private float m_downStartTime;
		private float m_downTime;
		private float m_downUpStartTime;
		private float m_downUpTime;
		private Battle.Engine.SpeState m_speState;

		public AIDownState(ActorState state, AIBase controller) : base(state, controller)
		{
		}

		public override void Enter()
		{
			m_viewActor = ai_controller.owner;
			RsetData();
		}

		private void RsetData()
		{
			m_speState = (Battle.Engine.SpeState)m_viewActor.attackStateEventData.speState;
			m_downStartTime = SceneManager.Instance.time;

			// Simple models loop the combat animation instead, but the wait still uses the full
			// model's down length from the animation table.
			if (m_speState == Battle.Engine.SpeState.AFTER_DOWN)
			{
				if (m_viewActor.IsSimpleModel)
				{
					m_viewActor.actorModel.Play("combat", UnityEngine.WrapMode.Loop);
				}
				else
				{
					m_viewActor.actorModel.Play("down", UnityEngine.WrapMode.Once);
				}

				DictHeroAnimation.Model downModel = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(m_viewActor.instHeroData.modelData.resoureName, "down");
				m_downTime = downModel.animLength;

				DictHeroAnimation.Model downUpModel = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(m_viewActor.instHeroData.modelData.resoureName, "up");
				m_downUpTime = downUpModel.animLength;
			}
			else if (m_speState == Battle.Engine.SpeState.BEFORE_DOWN)
			{
				if (m_viewActor.IsSimpleModel)
				{
					m_viewActor.actorModel.Play("combat", UnityEngine.WrapMode.Loop);
				}
				else
				{
					m_viewActor.actorModel.Play("down_2", UnityEngine.WrapMode.Once);
				}

				DictHeroAnimation.Model downModel = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(m_viewActor.instHeroData.modelData.resoureName, "down_2");
				m_downTime = downModel.animLength;

				DictHeroAnimation.Model downUpModel = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(m_viewActor.instHeroData.modelData.resoureName, "up_2");
				m_downUpTime = downUpModel.animLength;
			}
		}

		public override void Update()
		{
			// The strict comparison fires on the first frame after the length has passed. For a
			// special state other than the two handled, m_downTime keeps the 0 from construction
			// or Leave, so this fires almost at once through the BEFORE branch.
			if (SceneManager.Instance.time - m_downStartTime > m_downTime)
			{
				if (m_speState == Battle.Engine.SpeState.AFTER_DOWN)
				{
					m_viewActor.OnSwitchUpBobyAfter();
				}
				else
				{
					m_viewActor.OnSwitchUpBobyBefore();
				}
			}
		}

		public override void Leave()
		{
			m_downTime = 0;
			m_downUpTime =0;
			m_viewActor.FloatProtectManger.OnFloatStateEnd();
		}
	}
}
