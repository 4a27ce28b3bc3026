/*
 * A component that wraps a camera path and its animator. It rotates the path's control points and
 * orientation keys so the path sits relative to a target, and on the first alignment it saves the
 * unrotated values so Reset can restore them before the path is reused. It also sets what the
 * animator moves and looks at, links to a following path, and handles time scale requests fired
 * from path events.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel
{
    public class PI_CamPath : MonoBehaviour
    {
        public CameraPath camPathGo;
        public CameraPathAnimator camPathAnim;

        /// <summary>
        /// Moves the path to the target, then rotates each point's handles by the target's world
        /// rotation but its local position by the target's local rotation, and pre-rotates each
        /// orientation key. The first call saves the values before rotating, so one saved set is
        /// kept however many times this runs.
        /// </summary>
        public void Align2Target(Transform targetGo)
        {
            camPathGo.transform.position = targetGo.position;
            for (int i = 0; i < camPathGo.realNumberOfPoints; i++)
            {
                if (!isSaveCameraPathControlPoint)
                {
                    SaveCameraPathControlPoint point = new SaveCameraPathControlPoint();
                    point.forwardControlPointLocal = camPathGo[i].forwardControlPointLocal;
                    point.backwardControlPointLocal = camPathGo[i].backwardControlPointLocal;
                    point.localPosition = camPathGo[i].localPosition;
                    saveCameraPathControlPointList.Add(point);
                }
                camPathGo[i].forwardControlPointLocal = targetGo.rotation * camPathGo[i].forwardControlPointLocal;
                camPathGo[i].backwardControlPointLocal = targetGo.rotation * camPathGo[i].backwardControlPointLocal;
                camPathGo[i].localPosition = targetGo.localRotation * camPathGo[i].localPosition;
            }
            for (int i = 0; i < camPathGo.orientationList.realNumberOfPoints; i++)
            {
                if (!isSaveCameraPathControlPoint)
                {
                    Quaternion rotation;
                    rotation = new Quaternion();
                    rotation = camPathGo.orientationList[i].rotation;
                    saveQuaternion.Add(rotation);
                }
                camPathGo.orientationList[i].rotation = targetGo.transform.rotation * camPathGo.orientationList[i].rotation;
            }
            if (!isSaveCameraPathControlPoint)
            {
                isSaveCameraPathControlPoint = true;
            }
        }

        /// <summary>
        /// Rotates the points in place without saving them or touching orientation keys, so
        /// repeated calls add up: two calls with a 90 degree yaw leave the points turned 180
        /// degrees.
        /// </summary>
        public void Align2TargetPosAngle(Vector3 pos, Vector3 eularAngle)
        {
            camPathGo.transform.position = pos;
            for (int i = 0; i < camPathGo.realNumberOfPoints; i++)
            {
                Quaternion rot = Quaternion.identity;
                rot.eulerAngles = eularAngle;
                camPathGo[i].forwardControlPointLocal = rot * camPathGo[i].forwardControlPointLocal;
                camPathGo[i].backwardControlPointLocal = rot * camPathGo[i].backwardControlPointLocal;
                camPathGo[i].localPosition = rot * camPathGo[i].localPosition;
            }
        }

        public void SetCameraPathAnimationObject(Transform _camerObj)
        {
            camPathAnim.animationObject = _camerObj;
        }

        public void SetCameraPathOrientationTarget(Transform _orientationTarget)
        {
            camPathAnim.orientationTarget = _orientationTarget;
        }

        public void SetNextPath(CameraPath nextPath)
        {
            camPathGo.nextPath = nextPath;
        }

        /// <summary>
        /// A scale of exactly 1 goes back to the scene's normal time scale; any other value is
        /// applied through the scene manager.
        /// </summary>
        public void TimeScale(float scale)
        {
            LogFact.Inst().LogWarning("warning! Camera Path Event TimeScale(" + scale + ")");
            if (scale == 1)
            {
                SceneManager.Instance.ResumeTimeScale();
            }
            else
            {
                SceneManager.Instance.SetTimeScale(scale);
            }
        }

        /// <summary>
        /// Restores the saved control points before resetting the animator, so a reused path starts
        /// from its authored shape.
        /// </summary>
        public void Reset()
        {
            ResetData();
            camPathAnim.Reset();
        }

        private bool isSaveCameraPathControlPoint = false;
        private List<SaveCameraPathControlPoint> saveCameraPathControlPointList = new List<SaveCameraPathControlPoint>();
        private List<Quaternion> saveQuaternion = new List<Quaternion>();
        public class SaveCameraPathControlPoint
        {
            public Vector3 forwardControlPointLocal;
            public Vector3 backwardControlPointLocal;
            public Vector3 localPosition;
        }
        /// <summary>
        /// Nothing is restored until Align2Target has saved a set. The saved lists are read by the
        /// current point index, so the path must not have gained points since they were saved.
        /// </summary>
        private void ResetData()
        {
            if (saveCameraPathControlPointList.Count > 0 && saveQuaternion.Count > 0)
            {
                for (int i = 0; i < camPathGo.realNumberOfPoints; i++)
                {
                    camPathGo[i].forwardControlPointLocal = saveCameraPathControlPointList[i].forwardControlPointLocal;
                    camPathGo[i].backwardControlPointLocal = saveCameraPathControlPointList[i].backwardControlPointLocal;
                    camPathGo[i].localPosition = saveCameraPathControlPointList[i].localPosition;
                }
                for (int i = 0; i < camPathGo.orientationList.realNumberOfPoints; i++)
                {
                    camPathGo.orientationList[i].rotation = saveQuaternion[i];
                }
            }
        }
    }
}
