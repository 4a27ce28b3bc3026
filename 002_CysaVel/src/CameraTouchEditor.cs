/*
 * Controls the camera with mouse input: holding the left button turns the target axis, with the
 * pitch clamped, and the scroll wheel changes the distance within the Z limits. The new distance
 * is written into the shared normalCameraPositionZ. When ViewTools.IsTouch holds, the live camera
 * jumps straight to the target.
 */
using UnityEngine;
using Battle;

public class CameraTouchEditor : CameraTouchBaseState
{
    private SceneCamera m_sceneCamera;
    public CameraTouchEditor(Battle.CameraTouchType state, CameraTouchBase controller)
        : base(state, controller)
    {

    }

    public override void Enter()
    {
        m_sceneCamera = ai_controller.m_sceneCamera;
        // The first update also runs on entry, so input takes effect in the same tick the mode is
        // switched.
        UpdateTouch();
    }
    public override void Update()
    {

        UpdateTouch();
    }


    private void UpdateTouch()
    {
        // Passes the current axis angles and distance to InitTouchOrigInfo each update, before the
        // touch fields are read and changed below.
        m_sceneCamera.InitTouchOrigInfo(m_sceneCamera.curAxis.localEulerAngles.x, m_sceneCamera.curAxis.localEulerAngles.y, m_sceneCamera.normalCameraPositionZ);
        if (Input.GetMouseButton(0))
        {
            // Mouse motion is scaled by the axis speed and 0.02: Mouse X 1 at xSpeed 250 adds 5
            // degrees of yaw, and a positive Mouse Y lowers the pitch.
            m_sceneCamera.touchAnglesY += Input.GetAxis("Mouse X") * m_sceneCamera.xSpeed * 0.02f;
            m_sceneCamera.touchAnglesX -= Input.GetAxis("Mouse Y") * m_sceneCamera.ySpeed * 0.02f;
            float angleY = ViewTools.GetCorrectClampAngle(m_sceneCamera.touchAnglesY);
            m_sceneCamera.touchAnglesX = m_sceneCamera.ClampAngle(m_sceneCamera.touchAnglesX, m_sceneCamera.yMinLimit, m_sceneCamera.yMaxLimit);
            Quaternion rotation = Quaternion.Euler(m_sceneCamera.touchAnglesX, angleY, 0);
            m_sceneCamera.targetAxis.localRotation = rotation;
        }

        // Each wheel step of 0.1 moves the distance by 0.5, clamped to zMin..zMax; writing the
        // result into normalCameraPositionZ makes it the distance other states use.
        m_sceneCamera.touchDistanceZ -= Input.GetAxis("Mouse ScrollWheel") * 5;
        m_sceneCamera.touchDistanceZ = Mathf.Clamp(m_sceneCamera.touchDistanceZ, m_sceneCamera.zMinLimit, m_sceneCamera.zMaxLimit);
        m_sceneCamera.normalCameraPositionZ = m_sceneCamera.touchDistanceZ;
        if (ViewTools.IsTouch())
        {
            // The live camera and axis are set directly, so they do not wait for the usual sync
            // toward the target.
            m_sceneCamera.curCamera.localPosition = new Vector3(0, 0, m_sceneCamera.normalCameraPositionZ);
            m_sceneCamera.curAxis.localEulerAngles = m_sceneCamera.targetAxis.localEulerAngles;

        }
    }


}
