/*
 * On entering the running phase, notifies the logic side that the battle is running and resumes
 * any pending route. It then has the battle type check whether the main hero is already dead.
 */
namespace Battle.ViewController
{
	using UnityEngine;
	using CysaVel;
	using Battle.Engine;

    /// <summary>
    /// 战斗进行中状态
    /// </summary>
	public class RunningState : BaseViewState
	{
		public RunningState(ViewState state, ViewFSMController controller) : base(state, controller)
		{
		}

		public override void Enter ()
		{
			base.Enter ();
	        SceneEventManager.SendEvent(new Battle_SceneToLogic_StartBattleRunning());
            RouteManager.Inst.CheckContinueRoute();
            manager.viewBattleTypeInterface.CheckMainHeroDead();
        }
	}
}
