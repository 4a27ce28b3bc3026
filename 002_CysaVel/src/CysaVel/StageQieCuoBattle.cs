/*
 * Stage for the QieCuo battle. OnPreload prepares its data, then looks up the scene resource by
 * QieCuoDataManager's scene id, while model preloading uses the room data's sceneID. Start runs
 * the scene manager and shows the minimap; Destroy releases scene, pool and asset managers before
 * the base call.
 */
using UnityEngine;
using LitJson;

using AssetLoad;
using System.Security.Cryptography;

namespace CysaVel
{
    public class StageQieCuoBattle : StageBase
    {
        public StageQieCuoBattle() : base((int)EStageType.eStageQieCuoBattle)
        {

        }

        // 预加载
        public override void OnPreload()
        {
            base.OnPreload();
            SceneManager.Instance.PrepareQieCuoData();

            // The lookup runs after PrepareQieCuoData and has no fallback for a missing id, unlike
            // the MMO stage; GetSceneName repeats the same lookup, so both give the same name.
            var sceneRes = DictDataManager.Instance.dictScene.Dict[QieCuoDataManager.Instance.QieCuoSceneId].sence_res_id;
            //// 预加载场景资源
            SceneResMgr.Inst.LoadSceneRes(sceneRes, ELoaderType.eLoadScene);
            // 加载模型资源
            SceneManager.Instance.PreMMOLoadModelResource(SceneManager.Instance.m_roomData.sceneID);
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

            MiniMapMgr.Inst.Show();

            LogFact.Inst().LogMsg("StageQieCuoBattle.Start");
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
            return DictDataManager.Instance.dictScene.Dict[QieCuoDataManager.Instance.QieCuoSceneId].sence_res_id;
        }
    }
}
