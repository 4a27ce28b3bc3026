/*
 * Plays the tag-out animation and, when it finishes, clears the exchange-team flag, returns the
 * actor to idle and hides it. A one-shot timer sized from the animation table drives the end, and
 * Leave removes it so an early exit does not leave it pending.
 */
using UnityEngine;

namespace Battle
{
	public class AIExchangeTeamOutState : AIBaseState
	{
		private ViewActor m_viewActor;
		private int m_timeId = -1;

		public AIExchangeTeamOutState(ActorState state, AIBase controller) : base(state, controller)
		{
		}

		public override void Enter()
		{
			m_viewActor = ai_controller.owner;

			if(m_viewActor.IsSimpleModel)
			{
				m_viewActor.actorModel.Play("combat", UnityEngine.WrapMode.Loop);
			}
			else
			{
				m_viewActor.actorModel.Play("tagout", UnityEngine.WrapMode.Once);
			}

			
			DictHeroAnimation.Model mainModel = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(m_viewActor.instHeroData.modelData.resoureName, "tagout");
			if (mainModel != null)
			{
				float animTime = mainModel.animLength;
				// Drops any earlier timer before starting a new one. The delay is the animation
				// length in milliseconds, so 0.8 s gives 800.
				CysaVel.TimerFactory.GetInstance().Remove(m_timeId);
				m_timeId = -1;
				m_timeId = CysaVel.TimerFactory.GetInstance().CreateAndStart((int)(animTime * 1000f), TimeOverCall, false, true, true);
			}
			else
			{
				TimeOverCall();
			}
		}

		public void TimeOverCall(string str = "")
		{
			CysaVel.TimerFactory.GetInstance().Remove(m_timeId);
			m_timeId = -1;
			if(m_viewActor != null)
			{
				m_viewActor.IsExchangeTeam = false;
				m_viewActor.OnSwitchIdle();
				m_viewActor.Hide();
			}
		}

		public override void Leave()
		{
			m_viewActor.IsExchangeTeam = false;
			CysaVel.TimerFactory.GetInstance().Remove(m_timeId);
			m_timeId = -1;
		}
	}
}
