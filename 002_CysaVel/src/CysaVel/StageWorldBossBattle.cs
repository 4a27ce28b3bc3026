/*
 * Stage for the world boss battle. OnPreload prepares its data, then takes the scene resource and
 * model preload from the room data's scene id. Start runs the scene manager and shows the minimap;
 * Destroy releases scene, pool and asset managers before the base call.
 */
using UnityEngine;
using LitJson;

using AssetLoad;
using System.Security.Cryptography;

namespace CysaVel
{
    public class StageWorldBossBattle : StageBase
    {
        RunCoroutine crt;
        public StageWorldBossBattle() : base((int)EStageType.eStageWorldBossBattle)
        {

        }

        // 预加载
        public override void OnPreload()
        {
            base.OnPreload();

            
            SceneManager.Instance.PrepareWorldBossBattleData();
            // The lookup runs after PrepareWorldBossBattleData, with no fallback for a missing id;
            // the same sceneID feeds model preloading and GetSceneName, so they stay consistent.
            string name = DictDataManager.Instance.dictScene.Dict[SceneManager.Instance.m_roomData.sceneID].sence_res_id;
            //// 预加载场景资源
            SceneResMgr.Inst.LoadSceneRes(name, ELoaderType.eLoadScene);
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

            LogFact.Inst().LogMsg("StageHome.Start");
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
            return DictDataManager.Instance.dictScene.Dict[SceneManager.Instance.m_roomData.sceneID].sence_res_id;
        }
    }
}
