/*
 * Unity entry component. It keeps the game's object tree across scene loads, creates a GameApp and
 * forwards engine lifecycle callbacks to it, and supplies the language-type check used by
 * ExitListener and UIManager.
 */
#region
using System;
using UnityEngine;
#endregion

namespace CysaVel
{
    public class Main : MonoBehaviour
    {
        #region ---- variable! ----
        public GameObject m_GameCptAhrObj;
        private GameApp app;

        #endregion

        #region Funtion
        private void Awake()
        {
            // The object in the public field survives scene loads together with its children.
            DontDestroyOnLoad(m_GameCptAhrObj);
            this.app = new GameApp();
            this.app.Awake();

            PlatformSDK.Instance.SplashPluginInit();
        }

        /// <summary>
        /// Matches by the enum member's name, e.g. _HG, against the string returned by
        /// GetLangueType.
        /// </summary>
        public static bool GetCurLangueTypeIsSame(VersionLangueType t)
        {
            return GetLangueType() == t.ToString();
        }
        public static string GetLangueType()
        {
            string _tmpType = "_CH";
            _tmpType = "_FT";
            return _tmpType;
        }

        private void Start()
        {
            this.app.Start();
        }

        private void Update()
        {
            if (this.app != null)
            {
                this.app.Update();
            }
        }
        /// <summary>
        /// GameApp shuts down before the log factory, so its shutdown can still log.
        /// </summary>
        private void OnApplicationQuit()
        {
            if (this.app != null)
            {
                this.app.Shutdown();
            }
            LogFact.Inst().Shutdown();
        }
        /// <summary>
        /// After logging, frees unreferenced assets and forces a garbage collection to lower memory
        /// use.
        /// </summary>
        private void OnIOSMemoryWaring(string msg)
        {
            LogFact.Inst().LogError("error! IOS memory waring! " + msg);
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }
        private void OnApplicationPause(bool pause)
        {
            if (this.app != null)
            {
                this.app.OnApplicationPause(pause);
            }
        }
        private void OnApplicationFocus(bool force)
        {
            if (this.app != null)
            {
                this.app.OnApplicationFocus(force);
            }
        }
        #endregion

        #region ---- enum! ----
        /// <summary>
        /// Member names are the same strings GetLangueType returns; COUNT follows the real types.
        /// </summary>
        public enum VersionLangueType
        {
            _CH,//中文綁定

            _VN,//越南

            _FT,//繁体

            _XM,//新马

            _HG,//海鴿GoogleAND

            _YN,//印尼
            COUNT
        }
        #endregion
    }
}
