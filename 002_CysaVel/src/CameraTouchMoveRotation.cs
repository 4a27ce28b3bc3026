/*
 * Rotates the scene camera from a two-finger gesture, steered by whichever finger lies to the
 * right of the other, as long as that finger is not over UI. Enter caches the SceneCamera from the
 * controller, and both Enter and Update run UpdateTouch. Each run reseeds the touch angles from
 * curAxis, adds the drag delta, clamps pitch and writes targetAxis. While ViewTools.IsTouch holds,
 * it then copies the target rotation straight onto curAxis.
 */
using UnityEngine;
    public class CameraTouchMoveRotation:CameraTouchBaseState
    {
     private SceneCamera m_sceneCamera;
     public CameraTouchMoveRotation(Battle.CameraTouchType state, CameraTouchBase controller)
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
         if (Input.touchCount == 2)
         {
             Touch touch1 = Input.GetTouch(1);
             Vector2 endPos1 = touch1.position;
             // When touch 1 lies left of touch 0 the method returns here, which also skips the
             // snap to the target at the end of the method.
             if (endPos1.x < Input.GetTouch(0).position.x)
             {
                 return;
             }
             // Reseeding from curAxis each frame makes each drag step add to the angle currently
             // shown, not to a stored running total.
             m_sceneCamera.InitTouchOrigInfo(m_sceneCamera.curAxis.localEulerAngles.x, m_sceneCamera.curAxis.localEulerAngles.y, m_sceneCamera.normalCameraPositionZ);
             // UICamera.Raycast is checked on touch 1's position, so the rotation is skipped while
             // that finger is over a UI element.
             if (!UICamera.Raycast(Input.GetTouch(1).position))
             {
                 if (Input.GetTouch(1).phase == TouchPhase.Moved)  //移动 
                 {
                     // Example: a Mouse X axis value of 1.5 with xSpeed 100 gives 1.5 * 100 * 0.02
                     // = 3 degrees of yaw.
                     m_sceneCamera.touchAnglesY += Input.GetAxis("Mouse X") * m_sceneCamera.xSpeed * 0.02f;
                     m_sceneCamera.touchAnglesX -= Input.GetAxis("Mouse Y") * m_sceneCamera.ySpeed * 0.02f;

                     var tY = Battle.ViewTools.GetCorrectClampAngle(m_sceneCamera.touchAnglesY);

                     // Pitch is held in yMinLimit..yMaxLimit, which default to -10..10.
                     m_sceneCamera.touchAnglesX = m_sceneCamera.ClampAngle(m_sceneCamera.touchAnglesX, m_sceneCamera.yMinLimit, m_sceneCamera.yMaxLimit);

                     var qua = Quaternion.Euler(m_sceneCamera.touchAnglesX, tY, 0);
                     m_sceneCamera.targetAxis.localRotation = qua;

                 }

             }
         }

        if (Battle.ViewTools.IsTouch())
        {
            m_sceneCamera.curCamera.localPosition = new Vector3(0, 0, m_sceneCamera.normalCameraPositionZ);
            m_sceneCamera.curAxis.localEulerAngles = m_sceneCamera.targetAxis.localEulerAngles;
        }
     }

    }
