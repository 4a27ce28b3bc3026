/*
 * Base for camera states that keeps the controller typed as CamerBase, so states can reach its
 * m_sceneCamera.
 */
using UnityEngine;
using Fsm;
using Battle;
public class CamerBaseState : FsmStateBase<Battle.CameraState>
{
    public CamerBase ai_controller;
    public CamerBaseState(Battle.CameraState state, CamerBase controller)
        : base(state, controller)
    {
        ai_controller = controller;
    }
}
