/*
 * Login stage. OnPreload queues the "denglu" scene and names a timestamped engine log file. Start
 * starts LoginManager and then updates it every frame from a coroutine. Destroy releases the pool
 * and asset managers, applies the configured cap on concurrent resource loads and stops the
 * coroutine.
 */
using System;
using System.Collections;
using UnityEngine;

namespace CysaVel
{
    using AssetLoad;

    public class StageLogin : StageBase
    {
        private Coroutine crt;

        public StageLogin() : base((int) EStageType.eStageLogin)
        {
        }

        public override void OnPreload()
        {
            base.OnPreload();

            //1.加载登陆场景
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadScene, "denglu");
            // The timestamp runs to ten-thousandths of a second, so each launch normally gets its
            // own log file name.
            E_Debug.SetLogFiile(DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss-ffff") + "EngineLog.txt");
            LogFact.Inst().LogMsg("StageLogin.OnPreload");
        }

        public override bool IsNeedShowLoadUI()
        {
            return true;
        }

        public override void Start()
        {
            base.Start();

            LoginManager.Instance.Start();

            //启动逻辑更新
            crt = RunCoroutine.Run(Update());

            LogFact.Inst().LogMsg("StageLogin.Start");
        }

        public override void Destroy(Void_Void finCB)
        {
            GameObjectPoolManager.Instance.Release();
            ResourceManager.Instance.Release();
            AssetBundleManager.Instance.Release();
            int cnt = BaseSetDataManager.Instance.ResMaxCoLoadCount;
            // Clamps the configured count to at least 1; e.g. 0 or -3 becomes 1, while 4 stays 4.
            if( cnt < 1 ) cnt = 1;
            // Set after the managers are released, so the cap governs resource loads made by later
            // stages.
            ResourceManager.Instance.maxLoadCount = cnt;
            if( Debug.logger.logEnabled )
            {
                Debug.Log("Set ResourceManager maxLoadCount: " + cnt);
            }

            // Stops the LoginManager update loop started in Start.
            RunCoroutine.Stop(crt);
            base.Destroy(finCB);
        }

        public override void Shutdown()
        {
            base.Shutdown();
        }

        private IEnumerator Update()
        {
            while (true)
            {
                //逻辑更新每帧调用
                LoginManager.Instance.Update();

                yield return null;
            }
        }

        public override void PlayBGM()
        {
        }

	    public override string GetSceneName()
	    {
	        // Must equal the scene name queued in OnPreload.
	        return "denglu";
	    }
    }
}
