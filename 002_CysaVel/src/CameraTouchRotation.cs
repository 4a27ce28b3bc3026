/*
 * Rotates the scene camera with a single-finger drag, skipping every frame in which the UI
 * joystick is being dragged. Enter caches the SceneCamera and runs UpdateTouch, and Update runs it
 * each frame. UpdateTouch reseeds the angles from curAxis, applies the drag to targetAxis and,
 * while ViewTools.IsTouch holds, snaps curAxis to it.
 */
using CysaVel.UI;
using UnityEngine;
    public class CameraTouchRotation:CameraTouchBaseState
    {
     private SceneCamera m_sceneCamera;
     public CameraTouchRotation(Battle.CameraTouchType state, CameraTouchBase controller)
     : base(state, controller)
     {

     }
     public override void Enter()
     {
         m_sceneCamera = ai_controller.m_sceneCamera;
         UpdateTouch();
     }
     public override void Update()
     {
         UpdateTouch();
     }
     private void UpdateTouch()
     {
         // The early return also skips the reseed and the snap, so the camera is left untouched
         // while the joystick is in use.
         if (UIManager.Instance.IsJoyDrag)
         {
             return;
         }
        // The reseed runs before the touch count is checked, so it happens even with zero or two
        // touches.
        m_sceneCamera.InitTouchOrigInfo(m_sceneCamera.curAxis.localEulerAngles.x,m_sceneCamera.curAxis.localEulerAngles.y, m_sceneCamera.normalCameraPositionZ);
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)  //移动 
            {
                // Example: a Mouse Y axis value of 2 with ySpeed 50 lowers touchAnglesX by 2 * 50
                // * 0.02 = 2 degrees before the clamp.
                m_sceneCamera.touchAnglesY += Input.GetAxis("Mouse X") * m_sceneCamera.xSpeed * 0.02f;
                m_sceneCamera.touchAnglesX -= Input.GetAxis("Mouse Y") * m_sceneCamera.ySpeed * 0.02f;

                var tY = Battle.ViewTools.GetCorrectClampAngle(m_sceneCamera.touchAnglesY);

                m_sceneCamera.touchAnglesX = m_sceneCamera.ClampAngle(m_sceneCamera.touchAnglesX, m_sceneCamera.yMinLimit, m_sceneCamera.yMaxLimit);

                var qua = Quaternion.Euler(m_sceneCamera.touchAnglesX, tY, 0);
                m_sceneCamera.targetAxis.localRotation = qua;

            }

        }

        // Copying the angles directly makes the view follow the finger without waiting for
        // LateUpdate's smoothing.
        if (Battle.ViewTools.IsTouch())
        {
            m_sceneCamera.curCamera.localPosition = new Vector3(0, 0, m_sceneCamera.normalCameraPositionZ);
            m_sceneCamera.curAxis.localEulerAngles = m_sceneCamera.targetAxis.localEulerAngles;
        }
     }

    }
