/*
 * Zooms the scene camera in or out by a pinch with two or more fingers. Enter caches the
 * SceneCamera and runs UpdateTouch, and Update runs it each frame. Each run reseeds touchDistanceZ
 * from normalCameraPositionZ and compares the finger spread with the one saved last frame. It then
 * moves one zSpeed step and stores the result back into normalCameraPositionZ.
 */
using UnityEngine;
    public class CameraTouchStretch:CameraTouchBaseState
    {
     private SceneCamera m_sceneCamera;
     public CameraTouchStretch(Battle.CameraTouchType state, CameraTouchBase controller)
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
          m_sceneCamera.InitTouchOrigInfo(m_sceneCamera.curAxis.localEulerAngles.x, m_sceneCamera.curAxis.localEulerAngles.y, m_sceneCamera.normalCameraPositionZ);
         if (Input.touchCount > 1)
         {
             // The positions are only read and saved when a finger actually moved, so a still
             // pinch does not zoom.
             if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
             {
                 Vector3 endPos1 = Input.GetTouch(0).position, endPos2 = Input.GetTouch(1).position;
                 // A growing spread steps toward zMaxLimit (default -3), a shrinking or unchanged
                 // one toward zMinLimit (default -10).
                 if (m_sceneCamera.isEnlarge(m_sceneCamera.oldPosition1, m_sceneCamera.oldPosition2, endPos1, endPos2))
                 {

                     // The limit is checked before the step, so the value can pass it by less than
                     // zSpeed; for example, -3.5 with zSpeed 1 becomes -2.5.
                     if (m_sceneCamera.touchDistanceZ < m_sceneCamera.zMaxLimit)
                     {
                         m_sceneCamera.touchDistanceZ += m_sceneCamera.zSpeed;
                     }
                 }
                 else
                 {

                     if (m_sceneCamera.touchDistanceZ > m_sceneCamera.zMinLimit)
                     {
                         m_sceneCamera.touchDistanceZ -= m_sceneCamera.zSpeed;
                     }
                 }
                 // Writing normalCameraPositionZ is what carries the zoom into the next frame's
                 // reseed and into the snap below.
                 m_sceneCamera.normalCameraPositionZ = m_sceneCamera.touchDistanceZ;

                 // The saved positions live on SceneCamera, so the first pinch frame compares
                 // against whatever positions were saved last.
                 m_sceneCamera.oldPosition1 = endPos1;
                 m_sceneCamera.oldPosition2 = endPos2;
             }
         }

        if (Battle.ViewTools.IsTouch())
        {
            m_sceneCamera.curCamera.localPosition = new Vector3(0, 0, m_sceneCamera.normalCameraPositionZ);
            m_sceneCamera.curAxis.localEulerAngles = m_sceneCamera.targetAxis.localEulerAngles;
        }
     }

    }
