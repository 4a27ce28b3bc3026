/*
 * A lazily created singleton that moves the scene camera along authored camera paths and loads,
 * links and frees those paths. ChangeTrackCamera frees the previous resources, looks up a track
 * record by id and, depending on the target type, spawns a pooled path from the pool. That path is
 * then either aligned to the actor and aimed at it, with an optional follow controller, or only
 * aimed at it. PlaySkillCamera saves the current camera type and scene path, switches to the
 * plugin camera and loads each configured skill path asynchronously, chaining them as they finish.
 * SkillCameraEnd destroys those paths and restores the saved camera type. camPath,
 * playerPathFollow, camSkillPathList and the pending loader list are shared by all of these, and
 * UnloadRes is what frees them.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel
{
    public class CamTrackAnimManager
    {
        /// <summary>
        /// Carries the track record and the actor through an asynchronous load as its user data, so
        /// the load callbacks can cast it back and configure the spawned path.
        /// </summary>
        public class cameraResLoadData
        {
            public DictCamTrack.Model m_model;
            public Battle.ViewActor m_targetActor;
        }
        private static CamTrackAnimManager inst;
        private TransitionCamera m_transitionCamera;
        /// <summary>
        /// The scene path that was current when a skill camera started; SwitchCamerEnabled(true)
        /// shows this one again, not whatever camPath holds later.
        /// </summary>
        private PI_CamPath m_skillCameraOrigCamPath;
        /// <summary>
        /// Camera type captured at skill start; SkillCameraEnd and the transition callback switch
        /// back based on it, and they take no action for any other type.
        /// </summary>
        private SceneCameraMgr.CameraType m_SkillCameraOrigType = SceneCameraMgr.CameraType.Camera_Common;
        public static CamTrackAnimManager Instance
        {
            // Created on first access and kept for the process; Release does not discard it.
            get
            {
                if (inst == null)
                {
                    inst = new CamTrackAnimManager();
                }
                return inst;
            }
        }

        /// <summary>
        /// Only frees the paths, follow controller, pending loads and transition camera of the
        /// existing instance, so a later Instance call returns the same, now empty, object.
        /// </summary>
        public static void Release()
        {
            if (inst != null)
            {
                inst.Clear();
            }
        }
        private void Clear()
        {
            UnloadRes();
            UnTransitionRes();
        }
        // Actor
        private Battle.ViewActor mTargetActor;
        public Battle.ViewActor targetActor { get { return mTargetActor; } set { mTargetActor = value; } }
        // mTargetType
        private Battle.Engine.EngineExeChangeCamera.ETargetType mTargetType;
        public Battle.Engine.EngineExeChangeCamera.ETargetType targetType { get { return mTargetType; } set { mTargetType = value; } }
        // Path
        private PI_CamPath m_camPath;
        public PI_CamPath camPath { get { return m_camPath; } set { m_camPath = value; } }
        // FollowCamera
        private CPEPlayerPathFollow mPlayerPathFollow;
        public CPEPlayerPathFollow playerPathFollow { get { return mPlayerPathFollow; } set { mPlayerPathFollow = value; } }
        // Skill Path
        private List<PI_CamPath> m_camSkillPathList;
        public List<PI_CamPath> camSkillPathList { get { return m_camSkillPathList; } set { m_camSkillPathList = value; } }
        // Asyncer
        private List<Battle.Engine.LoadASyncer> m_cameraResASyncer = new List<Battle.Engine.LoadASyncer>();
        // dataModel
        private DictCamTrack.Model m_camTrackModel;
        public DictCamTrack.Model camTrackModel { get { return m_camTrackModel; } set { m_camTrackModel = value; } }

        private bool m_isPathFollowLerp = true;
        public bool IsPathFollowLerp { get { return m_isPathFollowLerp; } set { m_isPathFollowLerp = value; } }
        /// <summary>
        /// UnloadRes runs first so the previous track path and follow controller go back to the
        /// pool before the new ones are spawned. Scene-and-role targets only aim the path at the
        /// actor; the other four types also rotate and move the path onto the actor. Any other type
        /// just stores the model and plays nothing.
        /// </summary>
        public void ChangeTrackCamera(Battle.Engine.EngineExeChangeCamera.ETargetType _targetType, int camTrackId, Battle.ViewActor TargetActor)
        {
            UnloadRes();

            targetType = _targetType;
            camTrackModel = DictDataManager.Instance.dictCamTrack.GetModel(camTrackId);
            switch (targetType)
            {
                case Battle.Engine.EngineExeChangeCamera.ETargetType.eMainRole:
                case Battle.Engine.EngineExeChangeCamera.ETargetType.eTargetRole:
                case Battle.Engine.EngineExeChangeCamera.ETargetType.eScenePos:
                case Battle.Engine.EngineExeChangeCamera.ETargetType.eSpecRole:
                    PlayTrackCamera(camTrackModel, TargetActor);
                    break;
                case Battle.Engine.EngineExeChangeCamera.ETargetType.eSceneAndRole:
                    PlayTrackCameraByTrgScenen(camTrackModel, TargetActor);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns pooled paths and the follow controller to the pool and nulls the fields, so
        /// calling it twice does nothing the second time. Skill paths are unspawned and the list
        /// emptied; pending loads are handed to the async manager for deletion.
        /// </summary>
        private void UnloadRes()
        {
            if (camPath != null)
            {
                GameObjectPoolManager.Instance.Unspawn(camPath.gameObject);
                camPath = null;
            }
            if (playerPathFollow != null)
            {
                GameObjectPoolManager.Instance.Unspawn(playerPathFollow.gameObject);
                playerPathFollow = null;
            }
            if (camSkillPathList != null && camSkillPathList.Count > 0)
            {
                foreach (PI_CamPath tmpCamPath in camSkillPathList)
                {
                    GameObjectPoolManager.Instance.Unspawn(tmpCamPath.gameObject);
                }
                camSkillPathList.Clear();
            }
            foreach (var item in m_cameraResASyncer)
            {
                SceneManager.Instance.sceneLoadAsyncManager.DeleteASyncer(item);
            }
        }
        private void UnTransitionRes()
        {
            if (this.m_transitionCamera != null)
            {
                this.m_transitionCamera.Destroy();
                this.m_transitionCamera = null;
            }
        }

        /// <summary>
        /// Only the local player gets a skill camera. Clearing camTrackModel makes
        /// GetHeightExcursion return zero while it runs. A skill whose camAnimId list is empty
        /// changes nothing apart from targetActor and camTrackModel.
        /// </summary>
        public void PlaySkillCamera(int skillId, Battle.ViewActor TargetActor)
        {
            if (TargetActor.isLocalPlayer)
            {
                targetActor = TargetActor;
                camTrackModel = null;

                DictHeroSkill.Model skillData = DictDataManager.Instance.dictHeroSkill.GetModel(skillId);
                if (skillData != null)
                {
                    if (skillData.camAnimId.Count > 0)
                    {
                        // The type and path must be saved before ChangeCameraType and
                        // SwitchCamerEnabled(false) alter them, or SkillCameraEnd could not
                        // restore them.
                        m_SkillCameraOrigType = SceneCameraMgr.Instance.cameraType;
                        m_skillCameraOrigCamPath = this.camPath;//将场景使用到的CamPath相机轨迹保存起来
                        SceneCameraMgr.Instance.ChangeCameraType(SceneCameraMgr.CameraType.Camera_Plugin);//临时切换到相机插件，释放其他相机机制
                        SwitchCamerEnabled(false);
                        IsPathFollowLerp = false;
                        // A fresh list is needed because each load callback appends to it; paths
                        // enter it in the order their loads finish.
                        camSkillPathList = new List<PI_CamPath>();
                        foreach (var item in skillData.camAnimId)
                        {
                            DictCamTrack.Model model = DictDataManager.Instance.dictCamTrack.GetModel(item);
                            LoadCarmeraRes(TargetActor, model, LoadSkillCarmeraResDone);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Runs only for the local player and only when skill paths exist, so calling it a second
        /// time does nothing. The paths are destroyed outright rather than returned to the pool,
        /// and clearing the list keeps UnloadRes from touching them again.
        /// </summary>
        public void SkillCameraEnd(Battle.ViewActor TargetActor)
        {
            if (TargetActor.isLocalPlayer)
            {
                if (camSkillPathList != null && camSkillPathList.Count > 0)
                {
                    foreach (var item in camSkillPathList)
                    {
                        if (item.gameObject != null)
                        {
                            GameObject.Destroy(item.gameObject);
                        }
                    }
                    camSkillPathList.Clear();

                    // For a plugin original, the saved scene path and follow object are shown
                    // again before the switch; a common original just switches back.
                    if (m_SkillCameraOrigType == SceneCameraMgr.CameraType.Camera_Plugin)//之前相机类型是相机插件，则切回
                    {
                        SwitchCamerEnabled(true);
                        SceneCameraMgr.Instance.ChangeCameraType(SceneCameraMgr.CameraType.Camera_Plugin);
                    }
                    else if (m_SkillCameraOrigType == SceneCameraMgr.CameraType.Camera_Common)
                    {
                        SceneCameraMgr.Instance.ChangeCameraType(SceneCameraMgr.CameraType.Camera_Common);
                    }
                }
            }
        }
        /// <summary>
        /// Switches to the plugin camera before spawning, then aligns and aims the path and
        /// attaches the follow controller when the record asks for it; if the path fails to load,
        /// nothing is configured.
        /// </summary>
        private void PlayTrackCamera(DictCamTrack.Model trackData, Battle.ViewActor TargetActor)
        {
            SceneCameraMgr.Instance.ChangeCameraType(SceneCameraMgr.CameraType.Camera_Plugin);
            targetActor = TargetActor;
            camPath = LoadTrackCamera(trackData);
            if (camPath != null)
            {
                SetCamPathTargetInfo(camPath, TargetActor, trackData);
                CheckCameraFollow(camPath, trackData);
            }
        }
        /// <summary>
        /// Unlike PlayTrackCamera, the path is not moved or rotated onto the actor and no follow
        /// controller is set up: the camera is only aimed at the actor's bone, or at its root when
        /// that bone is missing.
        /// </summary>
        private void PlayTrackCameraByTrgScenen(DictCamTrack.Model trackData, Battle.ViewActor TargetActor)
        {
            SceneCameraMgr.Instance.ChangeCameraType(SceneCameraMgr.CameraType.Camera_Plugin);
            targetActor = TargetActor;
            camPath = LoadTrackCamera(trackData);
            if (camPath != null)
            {
                if (targetActor != null)
                {
                    Transform t = targetActor.actorModel.GetMonoTrans((Battle.HangPointType)trackData.boneType);
                    if (t != null)
                    {
                        camPath.SetCameraPathOrientationTarget(t);
                    }
                    else
                    {
                        camPath.SetCameraPathOrientationTarget(targetActor.transform);
                    }
                }
                camPath.SetCameraPathAnimationObject(SceneCameraMgr.Instance.pluginCamera.camera.transform);
            }
        }
        /// <summary>
        /// Any existing transition camera is destroyed first so only one exists at a time, and the
        /// loader is tracked so UnloadRes can cancel it.
        /// </summary>
        private void LoadTransitionCameraRes(Battle.Engine.SceneLoadASyncManager.LoadASyncDone loadASyncDone)
        {
            UnTransitionRes();
            Battle.Engine.LoadASyncer transitionCamera = SceneCameraMgr.Instance.LoadTransitionCarmera(loadASyncDone);
            m_cameraResASyncer.Add(transitionCamera);
        }
        /// <summary>
        /// Synchronous pooled spawn from "CamAnim/CamPath/" plus the record's res_name. It returns
        /// null when the object or its PI_CamPath component is missing, logging either case. Reset
        /// undoes the rotation left by an earlier Align2Target on a reused pooled instance before
        /// the path plays again.
        /// </summary>
        private PI_CamPath LoadTrackCamera(DictCamTrack.Model trackData)
        {
            string resPath = GetResPath(trackData);
            GameObject tmpGo = GameObjectPoolManager.Instance.GetGameObjectDirect(resPath, false);
            if (tmpGo == null)
            {
                LogFact.Inst().LogError("LoadTrackCamera() Is Null path:" + resPath);
                return null;
            }
            tmpGo.transform.parent = null;

            PI_CamPath _camPath = tmpGo.GetComponent<PI_CamPath>();
            if (_camPath != null)
            {
                _camPath.Reset();
                if (_camPath.camPathAnim.playOnStart)
                {
                    _camPath.camPathAnim.Play();
                }
            }
            else
            {
                LogFact.Inst().LogError("PI_CamPath Is Null Name:" + tmpGo.name);
            }

            return _camPath;
        }

        /// <summary>
        /// Finishing callback for the transition camera after a skill. It initialises the camera
        /// and restores the pre-skill state before starting it; for a plugin original only the
        /// saved objects are re-shown, with no camera type switch.
        /// </summary>
        private void LoadTransitionCarmeraDoneSkillAfter(GameObject loadObj, object userData, Battle.Engine.LoadASyncer loadASyncer)
        {
            if (m_cameraResASyncer.Contains(loadASyncer))
            {
                m_cameraResASyncer.Remove(loadASyncer);
            }
            loadObj.transform.parent = null;//重置父类

            m_transitionCamera = loadObj.GetComponent<TransitionCamera>();
            m_transitionCamera.Init();

            if (m_SkillCameraOrigType == SceneCameraMgr.CameraType.Camera_Plugin)//之前相机类型是相机插件，则切回
            {
                SwitchCamerEnabled(true);
            }
            else if (m_SkillCameraOrigType == SceneCameraMgr.CameraType.Camera_Common)
            {
                SceneCameraMgr.Instance.ChangeCameraType(SceneCameraMgr.CameraType.Camera_Common);
            }
            m_transitionCamera.OnStart();
        }

        /// <summary>
        /// Starts an asynchronous load of the record's path and registers the loader so it can be
        /// cancelled. The callback receives the record and actor back through the userData packet.
        /// </summary>
        public void LoadCarmeraRes(Battle.ViewActor targetActor, DictCamTrack.Model trackData, Battle.Engine.SceneLoadASyncManager.LoadASyncDone loadASyncDone)
        {
            cameraResLoadData data = new cameraResLoadData();
            data.m_model = trackData;
            data.m_targetActor = targetActor;

            Battle.Engine.LoadASyncer tmpLoaderSync = SceneManager.Instance.sceneLoadAsyncManager.LoadASync(GetResPath(trackData), loadASyncDone, data, false, false);
            m_cameraResASyncer.Add(tmpLoaderSync);
        }

        /// <summary>
        /// The spawned object is detached and its rotation zeroed so Align2Target starts from a
        /// neutral rotation. A missing PI_CamPath component logs and skips the path, which leaves
        /// it out of the chain.
        /// </summary>
        private void LoadSkillCarmeraResDone(GameObject loadObj, object userData, Battle.Engine.LoadASyncer loadASyncer)
        {
            if (m_cameraResASyncer.Contains(loadASyncer))
            {
                m_cameraResASyncer.Remove(loadASyncer);
            }

            cameraResLoadData data = userData as cameraResLoadData;
            loadObj.transform.parent = null;//重置父类
            loadObj.transform.localEulerAngles = Vector3.zero;
            PI_CamPath tmpCamPath = loadObj.GetComponent<PI_CamPath>();
            if (tmpCamPath == null)
            {
                LogFact.Inst().LogError("Error! GetComponent<PI_CamPath> Null Path:" + loadASyncer.path);
                return;
            }
            tmpCamPath.Reset();
            if (tmpCamPath.camPathAnim.playOnStart)
            {
                tmpCamPath.camPathAnim.Play();
            }
            SetCamPathTargetInfo(tmpCamPath, data.m_targetActor, data.m_model);
            // Every pair is relinked after each append, so the chain follows finishing order.
            // Example: loads for A, B and C that finish B, A, C give the list [B, A, C] with B
            // leading to A and A to C.
            camSkillPathList.Add(tmpCamPath);
            for (int i = 0; i < camSkillPathList.Count - 1; i++)
            {
                camSkillPathList[i].SetNextPath(camSkillPathList[i + 1].camPathGo);
            }
        }
        /// <summary>
        /// Asynchronous version of PlayTrackCamera's setup: aligns and aims the loaded path and
        /// attaches the follow controller when requested.
        /// </summary>
        private void LoadTrackCarmeraResDone(GameObject loadObj, object userData, Battle.Engine.LoadASyncer loadASyncer)
        {
            if (m_cameraResASyncer.Contains(loadASyncer))
            {
                m_cameraResASyncer.Remove(loadASyncer);
            }
            cameraResLoadData data = userData as cameraResLoadData;

            loadObj.transform.parent = null;//重置父类
            camPath = loadObj.GetComponent<PI_CamPath>();
            SetCamPathTargetInfo(camPath, data.m_targetActor, data.m_model);
            CheckCameraFollow(camPath, data.m_model);
        }
        /// <summary>
        /// Asynchronous version of PlayTrackCameraByTrgScenen: aims the loaded path at the actor's
        /// bone or root without moving it onto the actor.
        /// </summary>
        private void LoadTrackCarmeraLookActorResDone(GameObject loadObj, object userData, Battle.Engine.LoadASyncer loadASyncer)
        {
            if (m_cameraResASyncer.Contains(loadASyncer))
            {
                m_cameraResASyncer.Remove(loadASyncer);
            }
            cameraResLoadData data = userData as cameraResLoadData;

            loadObj.transform.parent = null;//重置父类
            camPath = loadObj.GetComponent<PI_CamPath>();
            if (camPath != null)
            {
                if (data.m_targetActor != null)
                {
                    Transform t = data.m_targetActor.actorModel.GetMonoTrans((Battle.HangPointType)data.m_model.boneType);
                    if (t != null)
                    {
                        camPath.SetCameraPathOrientationTarget(t);
                    }
                    else
                    {
                        camPath.SetCameraPathOrientationTarget(data.m_targetActor.transform);
                    }
                }
                camPath.SetCameraPathAnimationObject(SceneCameraMgr.Instance.pluginCamera.camera.transform);
            }
        }

        /// <summary>
        /// With an actor, the path is moved and rotated onto the actor and aimed at the bone chosen
        /// by boneType, or at the actor's root when that bone is not found. With no actor, only the
        /// plugin camera is attached as the animated object. A null path is ignored.
        /// </summary>
        private void SetCamPathTargetInfo(PI_CamPath _camPath, Battle.ViewActor _targetActor, DictCamTrack.Model _camTrackModel)
        {
            if (_camPath != null)
            {
                if (_targetActor != null)
                {
                    _camPath.Align2Target(_targetActor.transform);
                    Transform t = _targetActor.actorModel.GetMonoTrans((Battle.HangPointType)_camTrackModel.boneType);
                    if (t != null)
                    {
                        _camPath.SetCameraPathOrientationTarget(t);
                    }
                    else
                    {
                        _camPath.SetCameraPathOrientationTarget(_targetActor.transform);
                    }
                }
                _camPath.SetCameraPathAnimationObject(SceneCameraMgr.Instance.pluginCamera.camera.transform);
            }
        }

        /// <summary>
        /// Only records with isFollow equal to 1 get a follow controller. It is spawned once and
        /// reused until UnloadRes returns it, and it stays disabled while being configured.
        /// </summary>
        private void CheckCameraFollow(PI_CamPath _camPath, DictCamTrack.Model trackData)
        {
            if (IsFollow(trackData))
            {
                if (playerPathFollow == null)
                {
                    GameObject followCam = GameObjectPoolManager.Instance.GetGameObjectDirect("CameraDemo/CameraController", true);
                    followCam.transform.parent = null;
                    playerPathFollow = followCam.GetComponent<CPEPlayerPathFollow>();
                    SetPlayerPathFollowEnabled(false);
                }
                // The followed bone belongs to the battle view's camera target actor, which may
                // differ from targetActor; its root is used when the bone is missing.
                Transform t = SceneManager.Instance.m_battleView.cameraTargetActor.actorModel.GetMonoTrans((Battle.HangPointType)trackData.boneType);
                if (t == null)
                {
                    t = SceneManager.Instance.m_battleView.cameraTargetActor.transform;
                }
                playerPathFollow.Player = t;
                playerPathFollow.Cam = SceneCameraMgr.Instance.pluginCamera.camera.transform;
                playerPathFollow.Path = _camPath.GetComponent<CameraPath>();
                // distance from the record becomes the controller's lag along the path.
                playerPathFollow.PathLag = (float)trackData.distance;
                SetPlayerPathFollowEnabled(true);
            }
        }

        private string GetResPath(DictCamTrack.Model trackData)
        {
            string resPath = "CamAnim/CamPath/" + trackData.res_name;
            return resPath;
        }
        private bool IsFollow(DictCamTrack.Model trackData)
        {
            if (trackData != null)
            {
                if (trackData.isFollow == 1)
                {
                    return true;
                }
            }
            return false;
        }
        private void SetPlayerPathFollowEnabled(bool isEnabled)
        {
            if (playerPathFollow != null)
            {
                playerPathFollow.enabled = isEnabled;
            }
        }

        /// <summary>
        /// Enabling shows the path saved at skill start, while disabling hides the current camPath;
        /// the follow controller's object is toggled in both cases.
        /// </summary>
        public void SwitchCamerEnabled(bool isEnabled)
        {
            if (isEnabled)//打开Path
            {
                if (m_skillCameraOrigCamPath != null)
                {
                    this.m_skillCameraOrigCamPath.gameObject.SetActive(isEnabled);
                }
                if (playerPathFollow != null)
                {
                    playerPathFollow.gameObject.SetActive(isEnabled);
                }
            }
            else
            {
                if (camPath != null)
                {
                    this.camPath.gameObject.SetActive(isEnabled);
                }
                if (playerPathFollow != null)
                {
                    playerPathFollow.gameObject.SetActive(isEnabled);
                }
            }
        }
        /// <summary>
        /// Inverts the flag for the animator's ignoreUnityTimeScale setting, applied to the track
        /// path and every skill path.
        /// </summary>
        public void CameraPathIsTimeScaleInfluenced(bool isInfluenced)
        {
            if (camPath != null)
            {
                camPath.camPathAnim.ignoreUnityTimeScale = !isInfluenced;
            }
            if (camSkillPathList != null && camSkillPathList.Count > 0)
            {
                for (int i = 0; i < camSkillPathList.Count; i++)
                {
                    camSkillPathList[i].camPathAnim.ignoreUnityTimeScale = !isInfluenced;
                }
            }
        }

        /// <summary>
        /// Returns a purely vertical offset taken from the current record, for example
        /// heightExcursion 1.5 gives (0, 1.5, 0); with no record it returns zero.
        /// </summary>
        public Vector3 GetHeightExcursion()
        {
            Vector3 result = Vector3.zero;
            if (camTrackModel != null)
            {
                result = new Vector3(0, (float)camTrackModel.heightExcursion, 0);
            }
            return result;
        }
    }
}
