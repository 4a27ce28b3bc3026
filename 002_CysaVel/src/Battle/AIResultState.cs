/*
 * Shows the end-of-battle result pose. Full models play the animation chosen by the battle type,
 * and after it finishes plus half a second the actor is marked as done and loops combat. Simple
 * models loop combat at once and are only marked done on Leave.
 */
using UnityEngine;

namespace Battle
{
	public class AIResultState : AIBaseState
	{
		private ViewActor m_viewActor;
		int m_timeId = -1;

		public AIResultState(ActorState state, AIBase controller) : base(state, controller)
		{
		}

		public override void Enter()
		{
			m_viewActor = ai_controller.owner;
			if (m_viewActor.Trans != null)
			{
				ViewTools.SetTargetPos(m_viewActor, m_viewActor.LocalPosition);
			}

			if (m_viewActor.IsSimpleModel)
			{
				m_viewActor.actorModel.Play("combat", UnityEngine.WrapMode.Loop);
			}
			else
			{
				PlayAni();
			}
	
			if (m_viewActor.isLocalPlayer && m_viewActor.manager.isWin == true)
			{
			}
		}

		private void PlayAni()
		{
			string letAniName = string.Empty;
			letAniName = m_viewActor.manager.viewBattleTypeInterface.GetResultAni(m_viewActor);

			int _animLength1 = 0;

			DictHeroAnimation.Model tempAnimModle1 = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(m_viewActor.instHeroData.modelData.resoureName, letAniName);
			if (tempAnimModle1 != null)
			{
				_animLength1 = (int)tempAnimModle1.animLength;
			}

			m_viewActor.actorModel.Play(letAniName, UnityEngine.WrapMode.Once);
			// The length is truncated to whole seconds before scaling, so 2.7 s becomes 2000 + 500
			// = 2500 ms, and a missing table entry gives 500 ms.
			m_timeId = CysaVel.TimerFactory.GetInstance().CreateAndStart(_animLength1 * 1000 + 500, OnTimeEndCall, false, true, true);
		}

		public override void Update()
		{
		}

		private void OnTimeEndCall(string a)
		{
			m_viewActor.IsResult = true;

			CysaVel.TimerFactory.GetInstance().Remove(m_timeId);
			m_timeId = -1;

			m_viewActor.actorModel.Play("combat", UnityEngine.WrapMode.Loop);
		}

		public override void Leave()
		{
			// Leave marks the result done even if the timer never fired.
			m_viewActor.IsResult = true;
			CysaVel.TimerFactory.GetInstance().Remove(m_timeId);
			m_timeId = -1;
		}
	}
}
