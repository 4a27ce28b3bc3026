/*
 * Builds the view state machine for a ViewManager. InitState registers the None, Loading, Running
 * and Exit states and starts in None, and Start and Stop both return to None. BaseViewState gives
 * each state its controller and that controller's manager.
 */
namespace Battle.ViewController
{
	using UnityEngine;
	using Fsm;

	public class ViewFSMController : FsmControllerBase<ViewState> 
	{
		public ViewManager manager;
		public ViewFSMController(ViewManager manager )
		{
			this.manager = manager;
		}

		public override void InitState()
		{
			base.InitState();
			allStates [ViewState.None] 		= new NoneState (ViewState.None, this);
			allStates [ViewState.Loading] 	= new LoadingState (ViewState.Loading, this);
			allStates [ViewState.Running] 	= new RunningState (ViewState.Running, this);
			allStates [ViewState.Exit] 		= new ExitState (ViewState.Exit, this);
	
			SwitchState (ViewState.None);
		}

		public void Start()
		{
			SwitchState (ViewState.None);
		}

		public void Stop()
		{
			SwitchState (ViewState.None);
		}

	}
	public class BaseViewState : FsmStateBase<ViewState>
	{
		public  ViewFSMController viewController;
		public ViewManager manager;
		public BaseViewState (ViewState state, ViewFSMController controller) : base(state, controller)
		{
			viewController = controller;
			// Read from the controller, so the controller's manager must be set before InitState
			// creates the states; the constructor does that.
			manager = viewController.manager;
		}

		public override void Enter ()
		{
		}

		public override void Leave ()
		{
		}
	}
}
