/*
 * Stage for the team dungeon battle, whose scene resource comes from the static s_sceneRes.
 * OnPreload prepares its data and requests that scene, with no model preload here. Start runs the
 * scene manager. Destroy releases the scene manager and BattleUIMgr, then the pool and asset
 * managers, before the base call.
 */
using UnityEngine;
using LitJson;

using AssetLoad;
using System.Security.Cryptography;

namespace CysaVel
{
    public class StageTeamFuben : StageBase
    {
        RunCoroutine crt;
        /// <summary>
        /// Never set in this class, so it has to hold the scene name before OnPreload runs;
        /// OnPreload and GetSceneName both read it.
        /// </summary>
        public static string s_sceneRes;
        public StageTeamFuben() : base((int)EStageType.eStageTeamFuben)
        {

        }

        // 预加载
        public override void OnPreload()
        {
            base.OnPreload();

            SceneManager.Instance.PrepareTeamFubenData();

            //// 预加载场景资源
            SceneResMgr.Inst.LoadSceneRes(s_sceneRes, ELoaderType.eLoadScene);
        }


        public override bool IsNeedShowLoadUI()
        {
            return true;
        }
        // Stage开始运行
        public override void Start()
        {
            base.Start();

            // 场景管理器
            SceneManager.Instance.StarRunning();

            LogFact.Inst().LogMsg("StageTeamFUben.Start");
        }

        // 销毁
        public override void Destroy(Void_Void finCB)
        {
            SceneManager.Instance.Release();
            BattleUIMgr.Release();
            GameObjectPoolManager.Instance.Release();
            AssetLoad.ResourceManager.Instance.Release();
            AssetLoad.AssetBundleManager.Instance.Release();
            base.Destroy(finCB);
        }
        // Stage提供释放资源的接口
        public override void Shutdown()
        {
            base.Shutdown();
        }
        public override string GetSceneName()
        {
            return s_sceneRes;
        }
    }
}
