/*
 * Puts the actor into its resting animation, on its mount when it is riding. Each frame it polls
 * for the two events that move it on: the battle view reaching its Exit state, which switches to
 * the result state, and a pending team exchange, which switches to tag-out.
 */
using UnityEngine;

namespace Battle
{
	public class AIIdleState : AIBaseState
	{
		private ViewActor m_viewActor;
		private RideBase m_rideBase;
		private string animName = string.Empty;

		public AIIdleState(ActorState state, AIBase controller) : base(state, controller)
		{
		}

		public override void Enter()
		{
			m_viewActor = ai_controller.owner;
			m_rideBase = ai_controller.owner.actorRide;

			if (m_viewActor.Trans != null)
			{
				ViewTools.SetTargetPos(m_viewActor, m_viewActor.LocalPosition);
			}
			// NPCs use idle; every other actor rests in combat stance.
			animName = m_viewActor.isNpc ? "idle" : "combat";

			if (m_rideBase.IsRiding() && !m_viewActor.actorModel.IsFakeModel)
			{
				m_rideBase.Play("idle", 1);
				m_rideBase.PlaySmoke(false);
			}
			else
			{
				m_viewActor.actorModel.Play(animName, UnityEngine.WrapMode.Loop);
			}
		}

		public override void Update()
		{
			CheckSwitchResult();
			CheckSwitchExchangeTeamOut();
		}

		private void CheckSwitchResult()
		{
			if (SceneManager.Instance.m_battleView.fsmController.GetCurrentStateType() == Battle.ViewState.Exit)
			{
				m_viewActor.OnSwitchResult();
			}
		}

		private void CheckSwitchExchangeTeamOut()
		{
			if (m_viewActor.IsExchangeTeam)
			{
				m_viewActor.OnSwitchExchangeTeamOut();
			}
		}
	}
}
