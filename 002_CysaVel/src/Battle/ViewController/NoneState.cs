/*
 * Idle pre-battle state; it keeps BaseViewState's empty Enter and Leave unchanged.
 */
namespace Battle.ViewController
{
	using UnityEngine;
	using Fsm;

    /// <summary>
    /// 战斗开始前的准备状态
    /// </summary>
    public class NoneState : BaseViewState
    {
        public NoneState(ViewState state, ViewFSMController controller) : base(state, controller)
	    {
	    }

    }

}
