/*
 * Stage for the Rexue battle, which always uses the fixed scene resource guozhan. OnPreload
 * prepares its data, requests that scene and preloads models; Start runs the scene manager without
 * showing a minimap, and Destroy releases scene, pool and asset managers before the base call.
 */
using UnityEngine;
using LitJson;

using AssetLoad;
using System.Security.Cryptography;

namespace CysaVel
{
    public class StageRexueBattle : StageBase
    {
        RunCoroutine crt;
        public StageRexueBattle() : base((int)EStageType.eStageRexueBattle)
        {

        }

        // 预加载
        public override void OnPreload()
        {
            base.OnPreload();
            SceneManager.Instance.PrepareRexueBattleData();

            //// 预加载场景资源
            SceneResMgr.Inst.LoadSceneRes("guozhan", ELoaderType.eLoadScene);
            // 加载模型资源
            SceneManager.Instance.PreRexueModelResource();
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

            LogFact.Inst().LogMsg("StageRexueBattle.Start");
        }

        // 销毁
        public override void Destroy(Void_Void finCB)
        {
            SceneManager.Instance.Release();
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
            return "guozhan";
        }
    }
}
