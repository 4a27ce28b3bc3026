/*
 * Holds the touch-mode state machine: Init stores the SceneCamera shared with the camera states,
 * and InitState registers five touch states. SwitchState is called by the camera states on each
 * throttled tick, and a request for the current mode does nothing.
 */
using UnityEngine;
using Fsm;
using Battle;

public class CameraTouchBase : FsmControllerBase<CameraTouchType>
{
    public SceneCamera m_sceneCamera;
    public CameraTouchBase()
    {

    }
    public override void InitState()
    {
        base.InitState();
        allStates[CameraTouchType.NONE] = new CameraTouchNone(Battle.CameraTouchType.NONE, this);
        allStates[CameraTouchType.EDITOR] = new CameraTouchEditor(Battle.CameraTouchType.EDITOR, this);
        allStates[CameraTouchType.ROTATION] = new CameraTouchRotation(Battle.CameraTouchType.ROTATION, this);
        allStates[CameraTouchType.MOVE_ROTATION] = new CameraTouchMoveRotation(Battle.CameraTouchType.MOVE_ROTATION, this);
        allStates[CameraTouchType.STRETCH] = new CameraTouchStretch(Battle.CameraTouchType.STRETCH, this);
    }

    public void Init(SceneCamera sceneCamera)
    {
        m_sceneCamera = sceneCamera;
        InitState();
    }
    public override void SwitchState(Battle.CameraTouchType stateType)
    {
        if (currentState != null)
        {
            // Because a repeat request is ignored, callers can request the same mode every tick
            // without re-running its Enter.
            if (stateType != currentState.GetStateType())
            {
                currentState.Leave();
                currentState = allStates[stateType];
                currentState.Enter();
            }
        }
        else
        {
            // The first request after InitState enters its state directly, since there is nothing
            // to leave.
            currentState = allStates[stateType];
            currentState.Enter();
        }
    }
}
