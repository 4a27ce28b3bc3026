/*
 * Runs the application lifecycle that Main forwards from Unity's callbacks. Awake records the
 * screen size, lowers the resolution on wide screens and sets IsRunning. Start configures the
 * Unity runtime, loads version data, and starts performance tuning, the game logic and scene
 * settings. Update and the pause and focus hooks pass straight to ILogicFactory. Shutdown stops
 * the subsystems and then the debug log. VersionConfig holds the app and resource versions and
 * raises an event whenever the resource version is set.
 */
#region
using System;
using UnityEngine;
#endregion

namespace CysaVel
{
    public class GameApp
    {
        /// <summary>
        /// Captured in Awake before SetResolution runs, so these keep the device's native pixel
        /// size.
        /// </summary>
        public static double m_screenWidth;
        public static double m_screenHeight;

        /// <summary>
        /// IsRunning stays false until an instance's Awake finishes.
        /// </summary>
        static GameApp()
        {
            IsRunning = false;
        }

        #region Property
        /// <value><c>true</c> if is running; otherwise, <c>false</c>.</value>
        public static bool IsRunning
        {
            get; private set;
        }
        #endregion

        #region Function
        public void Awake()
        {
            //设置分辨率
            double screenWidth = Screen.width;
            double screenHeight = Screen.height;

            GameApp.m_screenWidth = screenWidth;
            GameApp.m_screenHeight = screenHeight;

            // Screens 1300 px or wider are reduced to 1280 px wide, with the height scaled by the
            // same ratio to keep the aspect, e.g. 2560x1440 becomes 1280 x (1280*1440/2560) =
            // 1280x720.
            double screenWidth_9x16 = 1280;
            //检测16/9
            if (screenWidth >= 1300)
            {
                if (Debug.logger.logEnabled)
                    LogFact.Inst().LogError("NGUILog: GameApp: SetResolution");
                double screenHeight_9x16 = (screenWidth_9x16 * screenHeight) / screenWidth;
                // The int casts truncate, e.g. 2340x1080 gives 1280*1080/2340 = 590.77, so
                // 1280x590.
                Screen.SetResolution((int)(screenWidth_9x16), (int)(screenHeight_9x16), true);
            }

            GameApp.IsRunning = true;
        }

        public void Start()
        {
            // Log files go to a Log folder one level above Application.dataPath.
            E_Debug.Init(Application.dataPath + "/../Log/");

            // Init
            RunCoroutine.GetInst();

            Application.runInBackground = true;
            Application.targetFrameRate = 30;
            Application.backgroundLoadingPriority = ThreadPriority.High;

            //默认情况下当操作指令的间断时间超过30秒，Unity就会自动进入睡眠状态。可以修改这个值-1的时候这个功能就可以禁用。
            Screen.sleepTimeout = -1;

            // 初始化版本信息
            VersionConfig.InitVersion();
            // 性能
            PerfMgrFact.Inst().Start();
            // Automatic performance tuning runs only when the starting level is eGood.
            if (PerfMgrFact.Inst().GetPerfLv() == EPerfLv.eGood)
            {
                PerfMgrFact.Inst().AutoPerfLv();
            }

            //启动逻辑
            ILogicFactory.Inst().Start();

            //初始化场景设置
            SceneSettingMgr.Inst.Start();

            // The expansion asset updater is initialised only when both update managers exist.
            if (AssetUpdateManager.Instance != null && AssetExpandUpdateManager.Instance != null)
            {
                if (Debug.logger.logEnabled)
                    LogFact.Inst().LogMsg("AssetUpdateManager Start!");

                AssetExpandUpdateManager.Instance.Init();
            }
        }

        public void Update()
        {
            ILogicFactory.Inst().Update();
        }

        /// <summary>
        /// Stops the logic first, then performance, scene settings, the memory pool and the stat
        /// HTTP client; E_Debug is aborted after all of them.
        /// </summary>
        public void Shutdown()
        {
            ILogicFactory.Inst().Shutdown();
            PerfMgrFact.Inst().ShutDown();
            SceneSettingMgr.Inst.Shutdown();
            MemPool.Inst.Shutdown();
            StatHttpManager.Release();

            E_Debug.Abort();
        }

        public void OnApplicationPause(bool pause)
        {
            ILogicFactory.Inst().OnApplicationPause(pause);
        }

        public void OnApplicationFocus(bool focue)
        {
            ILogicFactory.Inst().OnApplicationFocus(focue);
        }
        #endregion
    }

    /// <summary>
    /// appVersion is replaced in InitVersion by the SDK version name when that name is non-empty;
    /// buildVersion is not changed here.
    /// </summary>
    public class VersionConfig
    {
        public static string appVersion = "4.0.69349";
        public static int buildVersion = 540;

        private static int _resVersion = 0;
        public static int resVersion
        {
            get{
                return _resVersion;
            }
            // Every assignment raises onResVersionChange with the new value, even when it equals
            // the old one.
            private set{
                _resVersion = value;
                if(onResVersionChange != null) onResVersionChange(value);
            }
        }

        //Use onResVersionChange instead
        public static event Action<int> resVersionChageAct;
        public static event Action<int> onResVersionChange;

        public static void SetResVersion(int num)
        {
            resVersion = num;
        }

        /// <summary>
        /// Setting resVersion here also fires onResVersionChange, so subscribers added before this
        /// call see the initial value.
        /// </summary>
        public static void InitVersion()
        {
            {
                string _tmpAppVersion = PlatformSDK.Instance.VersionName;
                if(_tmpAppVersion.Length > 0){
                    appVersion = _tmpAppVersion;
                }
            }
            resVersion = AssetUpdateManager.Instance.GetResVersion();
            if(Debug.logger.logEnabled)
                LogFact.Inst().LogMsg(string.Format("VersionConfig.InitVersion(), appVersion: {0}, resVersion: {1}", appVersion, resVersion));
        }
    }
}
