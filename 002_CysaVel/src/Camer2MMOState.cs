/*
 * Drives the camera in the normal open-world state: each frame it places the target axis at the
 * followed actor's position raised by modelHeight, and handles touch input at most once every
 * m_touchTime seconds. While route-based auto movement runs outside HalfAuto and Auto battle, a
 * camera that falls FollowAngle degrees or more behind the actor's facing starts a delayed timer.
 * When that timer fires, m_isAutoRoute is set and the camera yaw swings toward the actor until it
 * is within one degree. A single-finger touch, manual control or Leave ends that swing through
 * BreakAutoRoute and cancels any timer still pending.
 */
using UnityEngine;
using Battle;
using Fsm;
using CysaVel;
public class Camer2MMOState : CamerBaseState
{
    private SceneCamera m_sceneCamera;
    /// <summary>
    /// True only after the follow-delay timer has fired, and until BreakAutoRoute clears it; while
    /// true, UpdateMmo rotates the axis toward the actor's facing.
    /// </summary>
    private bool m_isAutoRoute;
    private float m_touchStartTime;
    /// <summary>
    /// Id of the pending follow-delay timer, or -1 when none is armed; the -1 check in UpdateMmo
    /// keeps a second timer from being started while one is waiting.
    /// </summary>
    private int m_followDelayedTimeId = -1;
    /// <summary>
    /// Touch throttle in seconds: at 60 fps a frame lasts about 0.0167 s, so touch handling runs
    /// about every second frame.
    /// </summary>
    private float m_touchTime = 0.03f;

    public Camer2MMOState(Battle.CameraState state, CamerBase controller)
        : base(state, controller)
    {

    }
    public override void Enter()
    {
        m_sceneCamera = ai_controller.m_sceneCamera;
        // Starting the throttle clock here delays the first touch update by m_touchTime after
        // entering.
        m_touchStartTime = Time.time;
    }
    public override void Update()
    {
        // Refreshes the shared click-on-UI flag before UpdateTouchInfo reads it.
        ViewTools.CheckIsClickUI(ref m_sceneCamera.m_isClickUI);

        if (Time.time - m_touchStartTime >= m_touchTime)
        {
            m_touchStartTime = Time.time;
            UpdateTouchInfo();
        }
        UpdateMmo();
    }
    private void UpdateMmo()
    {
        if (SceneManager.Instance.m_battleView.cameraTargetActor != null)
        {
            // The auto-follow logic applies only while the route manager reports auto routing and
            // the auto-battle state is neither HalfAuto nor Auto; every other case takes the
            // manual branch at the bottom.
            if (RouteManager.Inst.IsAutoRoute && AutoBattleMgr.Inst.CurState!=AutoBattleState.HalfAuto && AutoBattleMgr.Inst.CurState != AutoBattleState.Auto)
            {
                if (!m_isAutoRoute)
                {
                    m_sceneCamera.targetCamera.localPosition = new Vector3(0, 0, m_sceneCamera.normalCameraPositionZ);

                    Vector3 pos = SceneManager.Instance.m_battleView.cameraTargetActor.gameObject.transform.position;
                    pos.y += m_sceneCamera.modelHeight;
                    m_sceneCamera.targetAxis.position = pos;

                    // The angle from GetCameraAndTargetAngle is compared with the configured
                    // threshold each frame, but a timer is armed only when none is pending.
                    float followAngle = ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.FollowAngle);
                    if (GetCameraAndTargetAngle() >= followAngle && m_followDelayedTimeId == -1)
                    {
                        float followDelayedTime = ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.FollowDelayedTime);
                        // The delay is configured in seconds and converted to milliseconds, so 0.5
                        // becomes 500.
                        m_followDelayedTimeId = TimerFactory.GetInstance().CreateAndStart((int)(followDelayedTime * 1000), OnFollowDelayedCall, false, true, true);
                    }
                }
                else
                {
                    m_sceneCamera.targetCamera.localPosition = new Vector3(0, 0, m_sceneCamera.normalCameraPositionZ);
                    Vector3 pos = SceneManager.Instance.m_battleView.cameraTargetActor.gameObject.transform.position;
                    pos.y += m_sceneCamera.modelHeight;
                    m_sceneCamera.targetAxis.position = pos;

                    // Turns the axis yaw to the actor's facing angle, normalised through
                    // GetNearAngle, while pitch and roll stay unchanged; the configured rotation
                    // speed then sets how fast the camera follows it.
                    Vector3 rotaion = SceneManager.Instance.m_battleView.cameraTargetActor.gameObject.transform.localEulerAngles;
                    float angleY = ViewTools.GetNearAngle(rotaion.y);
                    m_sceneCamera.targetAxis.localEulerAngles = new Vector3(m_sceneCamera.targetAxis.localEulerAngles.x, angleY, m_sceneCamera.targetAxis.localEulerAngles.z);

                    float rotationSpeed = ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.CamerRotationSpeed);
                    m_sceneCamera.syncAxisRotationSpeed = rotationSpeed;

                    // Once the camera is within one degree of the actor's facing, the swing is
                    // complete and auto-follow is switched off.
                    if (GetCameraAndTargetAngle() <= 1)
                    {
                        BreakAutoRoute();
                    }
                }
            }
            else
            {
                m_sceneCamera.targetCamera.localPosition = new Vector3(0, 0, m_sceneCamera.normalCameraPositionZ);
                Vector3 pos = SceneManager.Instance.m_battleView.cameraTargetActor.gameObject.transform.position;
                pos.y += m_sceneCamera.modelHeight;
                m_sceneCamera.targetAxis.position = pos;
                // Manual control restores the normal rotation speed, because the auto branch
                // replaced it with the configured one.
                m_sceneCamera.syncAxisRotationSpeed = m_sceneCamera.normalRotaionSpeed;
                BreakAutoRoute();

            }
        }
    }
    /// <summary>
    /// Timer callback: it turns on auto-follow and releases the timer id so a later misalignment
    /// can arm a new timer.
    /// </summary>
    private void OnFollowDelayedCall(string str = "")
    {
        m_isAutoRoute = true;
        ClearFollowDelayedTimer();
    }

    private void BreakAutoRoute()
    {
        if (m_isAutoRoute)
        {
            m_isAutoRoute = false;
            ClearFollowDelayedTimer();
            // Copying the current axis angles into the target axis stops the camera where it is,
            // instead of letting it keep rotating toward the old target yaw.
            m_sceneCamera.targetAxis.localEulerAngles = m_sceneCamera.curAxis.localEulerAngles;
        }
    }
    /// <summary>
    /// Returns the absolute yaw gap between the actor's local facing and the camera. The raw
    /// difference goes through GetNearAngle before Mathf.Abs, so the result does not depend on
    /// which of the two angles is larger.
    /// </summary>
    private float GetCameraAndTargetAngle()
    {
        float angleY = 0.0f;
        Vector3 rotation = SceneManager.Instance.m_battleView.cameraTargetActor.gameObject.transform.localEulerAngles;
        angleY = rotation.y - m_sceneCamera.curCamera.localEulerAngles.y;
        angleY = ViewTools.GetNearAngle(angleY);
        return Mathf.Abs(angleY);
    }
    private void UpdateTouchInfo()
    {
        // Without a UI click, the touch count picks the mode: zero touches gives NONE, more than
        // one gives STRETCH, and one touch gives ROTATION. The one-touch case is skipped while
        // STRETCH or MOVE_ROTATION is active, so lifting one finger of a pinch does not start
        // rotating until every touch is released.
        if (!m_sceneCamera.m_isClickUI)
        {
            if (Input.touchCount == 0)
            {
                m_sceneCamera.camerTouchBase.SwitchState(CameraTouchType.NONE);
            }
            if (Input.touchCount == 1 && m_sceneCamera.camerTouchBase.GetCurrentStateType() != CameraTouchType.STRETCH && m_sceneCamera.camerTouchBase.GetCurrentStateType() != CameraTouchType.MOVE_ROTATION)
            {
                // Touch rotation by the player overrides auto-follow.
                BreakAutoRoute();
                m_sceneCamera.camerTouchBase.SwitchState(CameraTouchType.ROTATION);
            }
            if (Input.touchCount > 1)
            {
                m_sceneCamera.camerTouchBase.SwitchState(CameraTouchType.STRETCH);
            }
        }
        else
        {
            // When a touch lands on UI, two touches whose second one is not over UI enter
            // MOVE_ROTATION, unless ROTATION is already active. Any other case that is not already
            // MOVE_ROTATION falls back to NONE.
            if (Input.touchCount == 2)
            {
                if (!UICamera.Raycast(Input.GetTouch(1).position))
                {
                    if (m_sceneCamera.camerTouchBase.GetCurrentStateType() != Battle.CameraTouchType.ROTATION)
                    {
                        m_sceneCamera.camerTouchBase.SwitchState(CameraTouchType.MOVE_ROTATION);
                    }
                }

                if (m_sceneCamera.camerTouchBase.GetCurrentStateType() != Battle.CameraTouchType.MOVE_ROTATION)
                {
                    m_sceneCamera.camerTouchBase.SwitchState(CameraTouchType.NONE);
                }
            }
            else
            {
                m_sceneCamera.camerTouchBase.SwitchState(CameraTouchType.NONE);
            }
        }
        // Runs the active touch state only on throttled ticks, after the mode for this tick has
        // been chosen.
        m_sceneCamera.camerTouchBase.UpdateState();
    }

    private void ClearFollowDelayedTimer()
    {
        if (m_followDelayedTimeId != -1)
        {
            TimerFactory.GetInstance().Remove(m_followDelayedTimeId);
            m_followDelayedTimeId = -1;
        }
    }

    /// <summary>
    /// Resets the shared UI flag and cancels the pending timer, so OnFollowDelayedCall cannot turn
    /// on auto-follow after another state has taken over.
    /// </summary>
    public override void Leave()
    {
        m_sceneCamera.m_isClickUI = false;
        m_isAutoRoute = false;
        ClearFollowDelayedTimer();
    }
}
