/*
 * Base for touch states that keeps the controller typed as CameraTouchBase, so states can reach
 * the SceneCamera.
 */
using UnityEngine;
using Fsm;
using Battle;

public class CameraTouchBaseState : FsmStateBase<CameraTouchType>
{
    public CameraTouchBase ai_controller;
    public CameraTouchBaseState(Battle.CameraTouchType state, CameraTouchBase controller)
        : base(state, controller)
    {
        ai_controller = controller;
    }

}
