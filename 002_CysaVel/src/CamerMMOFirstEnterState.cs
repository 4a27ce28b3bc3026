/*
 * Holds the camera used on a new account's first entry. Enter frames the player actor at a
 * configured three-angle rotation and the normal distance. Each frame, the state handles throttled
 * touch input and waits until the followed actor runs or attacks. It then restores the battle
 * start position and rotation and hands over to the Normal state.
 */
using UnityEngine;
using Battle;
using Fsm;
using CysaVel;

public class CamerMMOFirstEnterState : CamerBaseState
{

    private ViewActor actor;
    private SceneCamera m_sceneCamera;
    private float m_touchStartTime;
    private float m_touchTime = 0.03f;

    public CamerMMOFirstEnterState(Battle.CameraState state, CamerBase controller)
        : base(state, controller)
    {

    }
    public override void Enter()
    {
        actor = SceneManager.Instance.m_battleView.PlayerObjCtrl;
        // The config value is split into three strings used as the x, y and z angles; float.Parse
        // throws on text that is not a number, and fewer than three entries throws
        // IndexOutOfRangeException.
        string[] targetRotation = ConfigManager.Instance.DictConfigValueToArrayString(DictCommonConfigEnum.CreateAccountFristEnterCameraAngle);
        Vector3 pos = actor.transform.position;
        Vector3 rotation = new Vector3(float.Parse(targetRotation[0]), float.Parse(targetRotation[1]), float.Parse(targetRotation[2]));
        float mz = SceneCameraMgr.Instance.sceneCamera.normalCameraPositionZ;
        SceneCameraMgr.Instance.sceneCamera.BattleTargetPos(pos, rotation, mz, false);
        m_sceneCamera = ai_controller.m_sceneCamera;
        m_touchStartTime = Time.time;
    }
    public override void Update()
    {
        ViewTools.CheckIsClickUI(ref m_sceneCamera.m_isClickUI);
        if (Time.time - m_touchStartTime >= m_touchTime)
        {
            m_touchStartTime = Time.time;
            UpdateTouchInfo();
        }

        if (SceneManager.Instance.m_battleView.cameraTargetActor != null) 
        {
            // Any movement or attack by the followed actor ends the intro view.
            if (SceneManager.Instance.m_battleView.cameraTargetActor.actorAI.GetCurrentStateType() == ActorState.RUN || SceneManager.Instance.m_battleView.cameraTargetActor.actorAI.GetCurrentStateType() == ActorState.ATTACKING)
            {
                SceneCameraMgr.Instance.sceneCamera.BattleStartPosition(true);
                SceneCameraMgr.Instance.sceneCamera.BattleStartRotaion(true);
                SceneCameraMgr.Instance.sceneCamera.camerBase.SwitchState(CameraState.Normal);
            }
        }
    }
    private void UpdateTouchInfo()
    {
        // Here the active touch state runs before the mode is chosen, so a change in mode takes
        // effect on the next throttled tick.
        m_sceneCamera.camerTouchBase.UpdateState();
        if (!m_sceneCamera.m_isClickUI)
        {
            if (Input.touchCount == 0)
            {
                m_sceneCamera.camerTouchBase.SwitchState(CameraTouchType.NONE);
            }
            // A single touch starts rotation only if no pinch or move-rotation is active, so
            // lifting one finger of a pinch does not flip the mode.
            if (Input.touchCount == 1 && m_sceneCamera.camerTouchBase.GetCurrentStateType() != CameraTouchType.STRETCH && m_sceneCamera.camerTouchBase.GetCurrentStateType() != CameraTouchType.MOVE_ROTATION)
            {
                m_sceneCamera.camerTouchBase.SwitchState(CameraTouchType.ROTATION);
            }
            if (Input.touchCount > 1)
            {
                m_sceneCamera.camerTouchBase.SwitchState(CameraTouchType.STRETCH);
            }
        }
        else
        {
            // Any touch that starts on UI disables camera touch control in this state.
            m_sceneCamera.camerTouchBase.SwitchState(CameraTouchType.NONE);
        }
    }
    public override void Leave()
    {

    }
}
