/*
 * Plays an NPC camera feature in phases. Enter reads the saved route point's position and yaw,
 * corrected through PositionValidate, and may take the view angles from the current guide task.
 * UpdateMmoCamera then moves the camera to the point (MoveFront) and pulls it in to at most
 * m_bowseInPositionZ (BowseIn). After that it fires the play-episode event and holds the distance
 * (PlayEpisode). The event is sent once per entry, by the BowseIn end or by Leave. If the followed
 * actor runs or attacks, the state returns to Normal at any phase.
 */
using UnityEngine;
using Battle;
using Fsm;
using CysaVel;
using Battle.Engine;

public class CamerMMONpcState : CamerBaseState
{
    private CamerNpcFeatureType m_camerNpcFeatureType;
    private float m_moveFrontEndStartTime;
    /// <summary>
    /// Closest allowed camera distance during BowseIn; local Z is negative, so a value below this
    /// is farther out.
    /// </summary>
    private float m_bowseInPositionZ = -6f;

    private float m_angleY;
    private SceneCamera m_sceneCamera;
    Vector3 m_targetVect = Vector3.zero;
    Vector3 m_eulerAngles = Vector3.zero;
    /// <summary>
    /// Set on Enter and cleared once the play-episode event is sent, so the event goes out once per
    /// entry.
    /// </summary>
    bool m_isPlayEpisode;
    private float m_touchStartTime;
    private float m_touchTime = 0.03f;
    /// <summary>
    /// Phase order is MoveFront, then MoveFrontEndTime, then BowseIn, then PlayEpisode, each set
    /// only through SwitchType.
    /// </summary>
    public enum CamerNpcFeatureType
    {
        MoveFront,
        MoveFrontEndTime,
        BowseIn,
        PlayEpisode,
    }
    public CamerMMONpcState(Battle.CameraState state, CamerBase controller)
        : base(state, controller)
    {

    }
    public override void Enter()
    {
        m_sceneCamera = ai_controller.m_sceneCamera;
        m_isPlayEpisode = true;

        if (RouteManager.Inst.saveTargetPoint != null)
        {
            m_angleY = RouteManager.Inst.saveTargetPoint.eluery;
            m_targetVect = new Vector3(RouteManager.Inst.saveTargetPoint.positionx, RouteManager.Inst.saveTargetPoint.PositionY, RouteManager.Inst.saveTargetPoint.positionz);
        }
        else
        {
            m_sceneCamera.BattleStartRotaion(false);
            m_sceneCamera.BattleStartPosition(false);
            m_sceneCamera.camerBase.SwitchState(CameraState.Normal);
        }

        // PositionValidate may replace the saved position with a corrected one; when it returns
        // false, the raw saved position is used.
        Vector3 targetPolyPos = Vector3.zero;
         if (CommonUtil.PositionValidate(m_targetVect, out targetPolyPos))
        {
            m_targetVect = targetPolyPos;
        }

        // The camera faces the point from the opposite side: a saved yaw of 30 gives 210 before
        // GetCorrectClampAngle, and pitch and roll come from the current axis.
        float y = ViewTools.GetCorrectClampAngle(m_angleY + 180);
        m_eulerAngles = new Vector3(m_sceneCamera.curAxis.localEulerAngles.x, y, m_sceneCamera.curAxis.localEulerAngles.z);
        // The first target of the current guide task may override all three view angles;
        // featureAngles entries 0, 1 and 2 give x, y and z, and -1 in any entry keeps the current
        // axis angle for that axis.
        if (TaskManager.Instance().m_curGuideTask != null)
        {
            var guideTarget = DictDataManager.Instance.dictTaskTarget.GetFirstTarget(TaskManager.Instance().m_curGuideTask.taskId);
            if (guideTarget != null && guideTarget.featureAngles != null && guideTarget.featureAngles.Count > 0)
            {
                float angleX = (float)guideTarget.featureAngles[0];
                if (guideTarget.featureAngles[0] == -1)
                {
                    angleX = m_sceneCamera.curAxis.localEulerAngles.x;
                }

                float angleY = (float)guideTarget.featureAngles[1];
                if (guideTarget.featureAngles[1] == -1)
                {
                    angleY = m_sceneCamera.curAxis.localEulerAngles.y;
                }

                float angleZ = (float)guideTarget.featureAngles[2];
                if (guideTarget.featureAngles[2] == -1)
                {
                    angleZ = m_sceneCamera.curAxis.localEulerAngles.z;
                }

                m_eulerAngles = new Vector3(angleX, angleY, angleZ);
            }
        }
        SwitchType(CamerNpcFeatureType.MoveFront);

        m_touchStartTime = Time.time;
    }
    private void UpdateTouchInfo()
    {
        m_sceneCamera.camerTouchBase.UpdateState();
        if (!m_sceneCamera.m_isClickUI)
        {
            if (Input.touchCount == 0)
            {
                m_sceneCamera.camerTouchBase.SwitchState(CameraTouchType.NONE);
            }
            if (Input.touchCount == 1)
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
            m_sceneCamera.camerTouchBase.SwitchState(CameraTouchType.NONE);
        }
    }

    /// <summary>
    /// Touch handling is throttled as in the other states. The camera phase is advanced every
    /// frame, then the check for the actor running or attacking can end the feature early.
    /// </summary>
    public override void Update()
    {
        ViewTools.CheckIsClickUI(ref m_sceneCamera.m_isClickUI);

        if (Time.time - m_touchStartTime >= m_touchTime)
        {
            m_touchStartTime = Time.time;
            UpdateTouchInfo();
        }

        UpdateMmoCamera();

        if (SceneManager.Instance.m_battleView.cameraTargetActor != null) 
        {
            if (SceneManager.Instance.m_battleView.cameraTargetActor.actorAI.GetCurrentStateType() == ActorState.RUN || SceneManager.Instance.m_battleView.cameraTargetActor.actorAI.GetCurrentStateType() == ActorState.ATTACKING)
            {
                SceneCameraMgr.Instance.sceneCamera.BattleStartPosition(true);
                // Only the start position is restored here, not the start rotation, before
                // returning to Normal.
                m_sceneCamera.camerBase.SwitchState(CameraState.Normal);
            }
        }
    }
    private void SwitchType(CamerNpcFeatureType type)
    {
        m_camerNpcFeatureType = type;
    }
    private void UpdateMmoCamera()
    {

        switch (m_camerNpcFeatureType)
        {
            // Moves the axis to the point while keeping the current camera distance, turns it to
            // m_eulerAngles at a fixed sync speed of 2.5, and advances once SceneCamera reports
            // the move has finished.
            case CamerNpcFeatureType.MoveFront:
                if (SceneManager.Instance.m_battleView.cameraTargetActor != null)
                {
                    m_sceneCamera.targetCamera.localPosition = new Vector3(0, 0, m_sceneCamera.curCamera.localPosition.z);
                    Vector3 pos = m_targetVect;
                    pos.y += m_sceneCamera.modelHeight;
                    m_sceneCamera.targetAxis.position = pos;
                    m_sceneCamera.targetAxis.localEulerAngles = m_eulerAngles;
                    m_sceneCamera.syncAxisRotationSpeed = 2.5f;
                    
                    if (m_sceneCamera.IsMoveFrontEnd())
                    {
                        m_moveFrontEndStartTime = Time.realtimeSinceStartup;
                        SwitchType(CamerNpcFeatureType.MoveFrontEndTime);

                    }
                }
                break;
            // A one-frame pass-through: the next frame goes straight to BowseIn.
            case CamerNpcFeatureType.MoveFrontEndTime:
                SwitchType(CamerNpcFeatureType.BowseIn);
                break;
            case CamerNpcFeatureType.BowseIn:
                if (SceneManager.Instance.m_battleView.cameraTargetActor != null)
                {
                    // Pulls in a camera that is too far: z = -10 is set to -6, and z = -4 is left
                    // alone. This writes normalCameraPositionZ on the shared SceneCamera, so the
                    // closer distance carries over to states that read it later.
                    Vector3 curLocalPosition = m_sceneCamera.targetCamera.localPosition;
                    if (curLocalPosition.z < m_bowseInPositionZ)
                    {
                        m_sceneCamera.normalCameraPositionZ = m_bowseInPositionZ;
                        m_sceneCamera.targetCamera.localPosition = new Vector3(0, 0, m_sceneCamera.normalCameraPositionZ);
                    }
                    Vector3 pos = m_targetVect;
                    pos.y += m_sceneCamera.modelHeight;
                    m_sceneCamera.targetAxis.position = pos;
                    float angleY = 0.0f;
                    // BowseIn resets only the yaw to the saved yaw plus 180, so a yaw override
                    // from a guide task applies only during MoveFront, while pitch and roll
                    // overrides remain.
                    angleY = ViewTools.GetCorrectClampAngle(m_angleY + 180);
                    m_sceneCamera.targetAxis.localEulerAngles = new Vector3(m_sceneCamera.targetAxis.localEulerAngles.x, angleY, m_sceneCamera.targetAxis.localEulerAngles.z);

                    // The event is sent before the phase switch, and the m_isPlayEpisode guard
                    // keeps the later call from Leave from sending it again.
                    if (m_sceneCamera.IsBowseInEnd())
                    {
                        CheckCameraFeatureEndPlayEpisode();
                        SwitchType(CamerNpcFeatureType.PlayEpisode);
                    }
                }
                break;
            // In the final phase, only the camera distance is held, while the axis keeps its last
            // target.
            case CamerNpcFeatureType.PlayEpisode:
                m_sceneCamera.targetCamera.localPosition = new Vector3(0, 0, m_sceneCamera.normalCameraPositionZ);
                break;
        }
    }
    private void CheckCameraFeatureEndPlayEpisode()
    {
        if (m_isPlayEpisode)
        {
            var npcCameraFeatureEnd = new SceneEvt_NpcCameraFeatureEnd_PlayEpisode();
            SceneEventManager.SendEvent(npcCameraFeatureEnd);
            m_isPlayEpisode = false;
        }
    }
    public override void Leave()
    {
        m_moveFrontEndStartTime = 0f;
        // If the feature is cut short, for example by the actor running, the play-episode event is
        // still sent once on the way out.
        CheckCameraFeatureEndPlayEpisode();
    }
}
