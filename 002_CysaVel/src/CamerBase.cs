/*
 * Holds the camera state machine: Init stores the SceneCamera that every state reads in Enter,
 * then InitState registers one state object per CameraState value, and SwitchState moves between
 * them. Init has to run before any SwitchState call, because the states read m_sceneCamera when
 * they are entered.
 */
using UnityEngine;
using Battle;
using Fsm;
public class CamerBase : FsmControllerBase<Battle.CameraState>
{
    public SceneCamera m_sceneCamera;

    public CamerBase()
    {

    }
    public override void InitState()
    {
        base.InitState();


        // Normal, the default open-world state, is served by Camer2MMOState.
        allStates[Battle.CameraState.Normal] = new Camer2MMOState(Battle.CameraState.Normal,this);
        allStates[Battle.CameraState.MmoFirstEnter] = new CamerMMOFirstEnterState(Battle.CameraState.MmoFirstEnter, this);
        allStates[Battle.CameraState.NpcFeature] = new CamerMMONpcState(Battle.CameraState.NpcFeature, this);
        allStates[Battle.CameraState.MmoUltraSkill] = new CamerMMOUltraSkillState(Battle.CameraState.MmoUltraSkill, this);

        allStates[Battle.CameraState.BattlePVE] = new Camer2BattleState(Battle.CameraState.BattlePVE, this);
        allStates[Battle.CameraState.BattlePVEFixed] = new CamerBattleFixedState(Battle.CameraState.BattlePVEFixed, this);
        allStates[Battle.CameraState.BattleResult] = new CamerBattleResultState(Battle.CameraState.BattleResult, this);
    }

    public void Init(SceneCamera sceneCamera)
    {
        m_sceneCamera = sceneCamera;
        InitState();
    }
    /// <summary>
    /// Unlike CameraTouchBase, this always calls Leave and then Enter, even when the requested
    /// state is the current one, so switching Normal to Normal resets that state.
    /// </summary>
    public override void SwitchState(Battle.CameraState stateType)
    {
        if (currentState != null)
        {
            currentState.Leave();
        }
        currentState = allStates[stateType];
        currentState.Enter();
    }
}
