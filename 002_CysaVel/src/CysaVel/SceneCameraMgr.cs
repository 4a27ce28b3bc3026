/*
 * Keeps one lazily created manager that owns the battle scene's cameras. These are a common
 * SceneCamera, which carries sky and wait cameras, and a TrackCamera for plugin animation. Both
 * are loaded once from Resources and kept alive across scene loads. ChangeCameraType picks which
 * of them renders, tags it MainCamera and hands it to the occlusion checker, while
 * ChangeCameraEnabled only toggles the current one. Start subscribes to the role-play-skill scene
 * event and Release unsubscribes; skill events from the main hero schedule table-driven shakes on
 * the active camera.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using EZCameraShake;
using Battle;
using Battle.Engine;

namespace CysaVel
{
    public class SceneCameraMgr
    {
        public enum CameraType
        {
            /// <summary>
            /// Shows only the wait camera held by the scene camera; CameraShake finds no shaker in
            /// this mode.
            /// </summary>
            Camera_Wait,
            Camera_Common,  //普通的camera
            Camera_Plugin   //带动画插件的camera
        }
      
        /// <summary>
        /// Created on the first read of Instance; Release leaves it set, so later reads return the
        /// same object.
        /// </summary>
        private static SceneCameraMgr m_instance;
        private SceneCamera m_sceneCamera;
        private TrackCamera m_pluginCamera;
        /// <summary>
        /// Most recent shake returned by ShakeOnce; CameraShakeIsTimeScaleInfluenced affects only
        /// this one.
        /// </summary>
        private EZCameraShake.CameraShakeInstance cameraShakeInst;
 
        /// <summary>
        /// Starts as Common, so ChangeCameraEnabled and CameraShake act on the scene camera before
        /// any ChangeCameraType call.
        /// </summary>
        private CameraType m_cameraType = CameraType.Camera_Common;

        private bool m_IsCameraWorking;

        public SceneCameraMgr()
        {
        }

        public static SceneCameraMgr Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new SceneCameraMgr();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// Always releases the track animation manager, then clears the working flag and
        /// unsubscribes from the skill event, undoing Start.
        /// </summary>
        public void Release()
        {
            CamTrackAnimManager.Release();
            if (m_instance != null)
            {
                Clear();
                Destory();
            }
        }

        /// <summary>
        /// OnPlaySkill is subscribed only here, so skill camera checks and shakes happen only after
        /// this call.
        /// </summary>
        public void Start()
        {
            IsCameraWorking = true;
            RegisterSceneEvents();
        }

        private void Clear()
        {
            IsCameraWorking = false;
        }

        private void Destory()
        {
            UnRegisterSceneEvents();
        }

        private void RegisterSceneEvents()
        {
            SceneEventManager.Register(SceneEvent.Type.SEvt_V2V_RolePlaySkill, OnPlaySkill);
        }

        private void UnRegisterSceneEvents()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_V2V_RolePlaySkill, OnPlaySkill);
        }

        public CameraType cameraType
        {
            get {return m_cameraType;}
            set {m_cameraType = value;}
        }        

        public SceneCamera sceneCamera
        {
            get { return m_sceneCamera; }
            set { m_sceneCamera = value;}
        }        

        public TrackCamera pluginCamera
        {
            get{ return m_pluginCamera;}
            set{m_pluginCamera = value;}
        }
        public EZCameraShake.CameraShakeInstance CameraShakeInst
        {
            get { return cameraShakeInst; }
            set { cameraShakeInst = value; }
        }
        public bool IsCameraWorking
        {
            get { return m_IsCameraWorking; }
            set { m_IsCameraWorking = value; }
        }

        #region 挂路接口

        /// <summary>
        /// Synchronously loads and instantiates the transition camera prefab and returns its
        /// TransitionCamera component; each call creates a new instance.
        /// </summary>
        public TransitionCamera LoadTransitionCameraRes()
        {
            string path = "CameraDemo/TransitionCamera";
            GameObject tc = UnityEngine.Resources.Load(path) as GameObject;
            GameObject camera = UnityEngine.GameObject.Instantiate(tc);
            TransitionCamera transitionCamera = camera.GetComponent<TransitionCamera>();
            return transitionCamera;
        }

        #endregion

        #region 摄像机读入与摄像机转换

        /// <summary>
        /// Disables every camera and both battle overlay cameras first, so only the selected one is
        /// left on. Both sceneCamera and pluginCamera must be loaded beforehand, because the
        /// overlay calls reach them without a null check.
        /// </summary>
        public void ChangeCameraType(CameraType _cameraType)
        {
            cameraType = _cameraType;

            SetCommonCameraEnabled(false);
            SetPluginCameraEnabled(false);
            SetWaitCameraEnabled(false);
            sceneCamera.SetSceneBattleCameraActive(false);
            pluginCamera.SetTrackBattleCameraActive(false);

            switch (_cameraType)
            {
                case CameraType.Camera_Wait:
                    SetWaitCameraEnabled(true);
                    break;
                case CameraType.Camera_Common:
                    SetCommonCameraEnabled(true);
                    // The battle overlay camera is activated only while the battle effect manager
                    // reports UltraBlack, which also needs a live battle view.
                    if (SceneManager.Instance.m_battleView.m_BattleEffectManager.UltraBlack)
                    {
                        sceneCamera.SetSceneBattleCameraActive(true);
                    }
                    break;
                case CameraType.Camera_Plugin:
                    SetPluginCameraEnabled(true);
                    if (SceneManager.Instance.m_battleView.m_BattleEffectManager.UltraBlack)
                    {
                        pluginCamera.SetTrackBattleCameraActive(true);
                    }
                    break;
                // An unknown value falls back to the common camera and records Common as the type.
                default:
                    cameraType = CameraType.Camera_Common;
                    SetCommonCameraEnabled(true);
                    break;
            }
        }
       

        /// <summary>
        /// Instantiates the scene camera only on the first call and keeps it across scene loads;
        /// later calls return the same GameObject. Its battle overlay starts inactive until
        /// ChangeCameraType turns it on.
        /// </summary>
        public GameObject LoadCommonCamera()
        {
            string sceneCameraPath = "CameraDemo/SceneCamera";
            if (sceneCamera == null)
            {
                GameObject commomCamera = UnityEngine.Resources.Load(sceneCameraPath) as GameObject;
                sceneCamera = UnityEngine.GameObject.Instantiate(commomCamera).GetComponent<SceneCamera>();
                UnityEngine.GameObject.DontDestroyOnLoad(sceneCamera.gameObject);


                sceneCamera.SetSceneBattleCameraActive(false);
            }

            return sceneCamera.gameObject;
        }

        /// <summary>
        /// Same once-only load for the track camera, also kept across scene loads with its battle
        /// overlay inactive.
        /// </summary>
        public GameObject LoadPluginCamera()
        {
            string trackCameraPath = "CameraDemo/TrackCamera";

            if (pluginCamera == null)
            {
                GameObject ppCamera = UnityEngine.Resources.Load(trackCameraPath) as GameObject;
                pluginCamera = UnityEngine.GameObject.Instantiate(ppCamera).GetComponent<TrackCamera>();
                UnityEngine.GameObject.DontDestroyOnLoad(pluginCamera.gameObject);

                pluginCamera.SetTrackBattleCameraActive(false);
            }

            return pluginCamera.gameObject;
        }

        /// <summary>
        /// Asynchronous variant: the scene's async load manager performs the load and passes the
        /// result to loadASyncDone, and the returned LoadASyncer tracks the request.
        /// </summary>
        public LoadASyncer LoadTransitionCarmera(SceneLoadASyncManager.LoadASyncDone loadASyncDone)
        {
            string path = "CameraDemo/TransitionCamera";
            LoadASyncer asyncer = SceneManager.Instance.sceneLoadAsyncManager.LoadASync(path, loadASyncDone);

            return asyncer;
        }

        #endregion

        //开场推近
        public void SetFollowTarget(ViewActor actor)
        {
            // Does nothing when no path follower exists; otherwise the follower's Player target
            // becomes the actor's transform.
            if (CamTrackAnimManager.Instance.playerPathFollow != null)
            {
                CamTrackAnimManager.Instance.playerPathFollow.Player = actor.gameObject.transform;
            }
        }

        /// <summary>
        /// 摄像机开关启用或禁止
        /// </summary>
        /// <param name="isEnabled"></param>
        public void ChangeCameraEnabled(bool isEnabled)
        {
            // Touches only the cameras of the current type, unlike ChangeCameraType, which resets
            // all of them.
            switch (cameraType)
            { 
                case CameraType.Camera_Wait:
                    SetWaitCameraEnabled(isEnabled);
                    break;
                case CameraType.Camera_Common:
                    SetCommonCameraEnabled(isEnabled);
                    break;
                case CameraType.Camera_Plugin:
                    SetPluginCameraEnabled(isEnabled);
                    break;
                default:
                    LogFact.Inst().LogError("ChangeCameraEnabled not find CameraType!");
                    break;
            }

        }

        /// <summary>
        /// Enabling tags the camera MainCamera, so Camera.main resolves to it, and points the
        /// occlusion checker at it. Disabling removes the tag so only the active camera carries it.
        /// Does nothing before LoadCommonCamera.
        /// </summary>
        private void SetCommonCameraEnabled(bool isEnabled)
        {
            if (sceneCamera != null)
            {
                sceneCamera.camera.enabled = isEnabled;
                sceneCamera.skyCamera.enabled = isEnabled;
                if (isEnabled)
                {
                    sceneCamera.camera.tag = "MainCamera";
                    CamOcclutionChecker.Instance.SetCamera(sceneCamera.camera); 
                }
                else
				{
					sceneCamera.camera.tag = "Untagged";
				}
            }
        }
        
        /// <summary>
        /// Same switching as SetCommonCameraEnabled, applied to the track camera and its sky
        /// camera.
        /// </summary>
        private void SetPluginCameraEnabled(bool isEnabled)
        {
            if (pluginCamera != null)
            {
                pluginCamera.camera.enabled = isEnabled;
                pluginCamera.skyCamera.enabled = isEnabled;
                if (isEnabled)
                {
                    pluginCamera.camera.tag = "MainCamera";
                    CamOcclutionChecker.Instance.SetCamera(pluginCamera.camera);
                }
                else
                {
                    pluginCamera.camera.tag = "Untagged";
                }
            }
        }

        /// <summary>
        /// The wait camera lives on the scene camera object, so it stays unavailable until
        /// LoadCommonCamera has run.
        /// </summary>
        private void SetWaitCameraEnabled(bool isEnabled)
        {
            if (sceneCamera != null)
            {
                sceneCamera.m_waitCamera.enabled = isEnabled;
            }
        }

        /// <summary>
        /// Returns null without logging when there is no battle view or battle type interface; logs
        /// an error only when the interface itself yields no camera.
        /// </summary>
        public Camera GetCurCamera()
        {
            Camera cur = null;         
            if (SceneManager.Instance.m_battleView == null || SceneManager.Instance.m_battleView.viewBattleTypeInterface == null)
                return null;
            cur = SceneManager.Instance.m_battleView.viewBattleTypeInterface.GetCurCamera();
            if (cur == null)
                LogFact.Inst().LogError("GetCurCamera() Not Find! Is Null!");
            return cur;
        }

        /// <summary>
        /// Unlike GetCurCamera, this reads the battle view directly with no null check, so it needs
        /// an active battle view.
        /// </summary>
        public float GetCurCameraRotationY()
        {
            return SceneManager.Instance.m_battleView.viewBattleTypeInterface.GetCurCameraRotationY();
        }

        #region 相机震动

        /// <summary>
        /// Passing true clears ignoreUnityTimeScale, so the latest shake slows or pauses with
        /// Unity's time scale.
        /// </summary>
        public void CameraShakeIsTimeScaleInfluenced(bool isInfluenced)
        {
            if (CameraShakeInst != null)
            {
                CameraShakeInst.ignoreUnityTimeScale = !isInfluenced;
            }
        }
        
        /// <summary>
        /// Reads shake parameters from the CameraShake table and starts one shake on the current
        /// camera's shaker; an unknown id logs a warning and returns.
        /// </summary>
        public void CameraShake(int shakeId)
        {
            //search CameraShake Model by shakeId from tb
            string tableName = "CameraShake";
            DictCameraShake.Model model = DictDataManager.Instance.dictCameraShake.GetModel(shakeId);
            if (model == null)
            {               
                LogFact.Inst().LogWarning("error! invalid shakeId=" + shakeId + ", can't find it in table " + tableName + ".");
                return;
            }

            EZCameraShake.CameraShaker cameraShaker = null;
            // Only Common and Plugin have shakers; in Wait mode the shaker stays null and the
            // error branch below runs.
            if (cameraType == CameraType.Camera_Common)
            {
                cameraShaker = sceneCamera.cameraShaker;
            }
            else if(cameraType == CameraType.Camera_Plugin)
            {
                cameraShaker = pluginCamera.cameraShaker;
            }

            if (cameraShaker != null)
            {
                // ShakeOnce takes magnitude, roughness and fade-in and fade-out times. The table's
                // position and rotation factors then set how far the shake moves and turns the
                // camera on each axis.
                CameraShakeInst = cameraShaker.ShakeOnce((float)model.magnitude, (float)model.roughness, (float)model.fadeIn, (float)model.fadeOut);
                CameraShakeInst.PositionInfluence = new Vector3((float)model.posX, (float)model.posY, (float)model.posZ);
                CameraShakeInst.RotationInfluence = new Vector3((float)model.rotX, (float)model.rotY, (float)model.rotZ);
            }
            else
            {
                LogFact.Inst().LogError("Error! CameraShake() EZCameraShake.CameraShaker is null!");
            }
        }

        /// <summary>
        /// Occurs the on play skill.
        /// </summary>
        /// <param name='aMsg'>
        /// A message.
        /// </param>
        public void OnPlaySkill(SceneEvent aMsg)
        {
            // Every skill event reaches the battle view's camera check, but shakes are scheduled
            // only for the hero whose guid matches MainHeroGUID.
            Battle.SEvt_V2V_RolePlaySkill evt = aMsg as Battle.SEvt_V2V_RolePlaySkill;

            SceneManager.Instance.m_battleView.viewBattleTypeInterface.CheckPlaySkillCamera(evt.skillId, evt.viewActor);

            if (evt.viewActor.instHeroData.guid != SceneManager.Instance.m_battleView.MainHeroGUID)
            {
                return;
            }
       
			//camera shake 
            List<DictHeroSkillRelease.Model> list = DictDataManager.Instance.dictHeroSkillRelease.GetDataBySkillId(evt.skillId,"shakeId");

            if (list == null || list.Count <= 0)
            {
                return;
            }
            // One timer per table row, delayed by releasetime times 1000 truncated to an int: 0.35
            // gives 350, and 0.0004 gives 0.
            for (int i = 0; i < list.Count; ++i)
            {
                DictHeroSkillRelease.Model data = list[i];
                // The lambda captures this iteration's data, so each timer shakes with its own
                // row's shakeId.
                TimerFactory.GetInstance().CreateAndStart((int)(data.releasetime * 1000), (p) =>
                {
                    CameraShake(data.shakeId);
                }, false, false, true);
            }
        }

		/// <summary>
		/// Forwards to both cameras that have been loaded, whichever type is active.
		/// </summary>
		public void OnMotionBlur(bool enable, float amount = 0f)
		{
			if (sceneCamera != null)
			{
				sceneCamera.MotionBlur(enable, amount);
			}

			if (pluginCamera != null)
			{
				pluginCamera.MotionBlur(enable, amount);
			}
		}

        #endregion
    }
}
