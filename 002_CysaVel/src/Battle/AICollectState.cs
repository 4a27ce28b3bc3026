/*
 * Collecting pose: Enter dismounts a riding actor, plays the collect loop (combat for simple
 * models) and hides the right-hand weapon, which Leave shows again.
 */
using CysaVel;
using UnityEngine;

namespace Battle
{
	public class AICollectState : AIBaseState
	{
		public AICollectState(ActorState state, AIBase controller):base (state, controller)
		{
			
		}
		
		public override void Enter()
		{
			base.Enter();

			if (this.ai_controller.owner.actorRide.IsRiding()) {
				// The main hero dismounts through the manager; other actors refresh their own ride
				// state.
				if (this.ai_controller.owner.instHeroData.guid == this.ai_controller.owner.manager.MainHeroGUID) {
					this.ai_controller.owner.manager.ExportMainHeroRideState (0);//强制下坐骑
				}else {
					this.ai_controller.owner.actorRide.RefreshState (0);	//强制下坐骑
				}
			}

			//播放动画
			if(ai_controller.owner.IsSimpleModel){
				ai_controller.owner.actorModel.Play("combat",WrapMode.Loop,true,0f);
			}else{
				ai_controller.owner.actorModel.Play("collect",WrapMode.Loop,true,0f);
			}

			EquipChangeMgr.Clone().Hide(ai_controller.owner.gameObject,EEquipType.eRHWeapon);
		}

		public override void Leave()
		{
			EquipChangeMgr.Clone().Show(ai_controller.owner.gameObject,EEquipType.eRHWeapon);
			base.Leave();
		}
	}
}
