/*
 * Death handling for an actor: Enter pins its target position, passes the death to the battle-type
 * interface, then branches on logic type. Stuff actors call StartPosui and hide their UI and sign;
 * flags do nothing more; others, when the interface says they hide on death, start a timer of one
 * die-clip length whose callback reports the death to the battle view.
 */
using UnityEngine;
using CysaVel;

namespace Battle
{
	public class AIDeadState : AIBaseState {

		private ViewActor m_viewActor;
		/// <summary>
		/// -1 until a die timer is started; Leave removes it whether or not it fired.
		/// </summary>
		private int timeId = -1;

		public AIDeadState(ActorState state, AIBase controller):base(state, controller)
		{
		}

		public override void Enter()
		{
			m_viewActor = ai_controller.owner;
			if (m_viewActor.Trans != null)
			{
				ViewTools.SetTargetPos(m_viewActor,m_viewActor.LocalPosition);
			}
			// 用某种类型模式实现的死亡逻辑，为了以插件方式插入每种场景的处理逻辑
			m_viewActor.manager.viewBattleTypeInterface.DeadState(m_viewActor);
		    switch ((HeroLogicType)m_viewActor.instHeroData.modelData.heroLogicType) {
		    case HeroLogicType.Stuff:
                StuffModel m_actorModel = m_viewActor.actorModel as StuffModel;
                m_actorModel.StartPosui();
                StuffUI m_actorUI = m_viewActor.actorUI as StuffUI;
                m_actorUI.Hide();
		      
		        SginLightCircleBase sginBase = m_viewActor.actorSgin;
                sginBase.Hide();
		            break;
		    case HeroLogicType.Flag:
		            break;
		    default:
                bool isDeadHide = m_viewActor.manager.viewBattleTypeInterface.IsDeadHide(m_viewActor);
                if (isDeadHide)
                {
                    DictHeroAnimation.Model aniModel = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(m_viewActor.instHeroData.modelData.resoureName,"die");
                    float time = aniModel.animLength;
                    // Clip seconds become milliseconds, e.g. 1.25 s gives 1250.
                    timeId = TimerFactory.GetInstance().CreateAndStart((int)(time * 1000) , new Void_String(OnTimeEndCall), false, true, true);
                        
                }
		        
		            break;
            }
		}

        private void OnTimeEndCall(string str)
        {
            TimerFactory.GetInstance().Remove(timeId);
            SceneManager.Instance.m_battleView.HandleCharactorDie(m_viewActor);
        }
		public override void Update()
		{
		}

		public override void Leave()
		{
			base.Leave ();
            TimerFactory.GetInstance().Remove(timeId);
			if(m_viewActor.IsInvicibleDead){
				m_viewActor.IsInvicibleDead = false;
			}
		}
	    
	}
}
