/*
 * Stage for the new guide battle; StageMgr keeps the UI when switching to it. OnPreload prepares
 * its data, requests the scene named by the current MMO scene data and preloads models for the
 * room's copy id. Start runs the scene manager, applies scene settings and shows the minimap;
 * Destroy releases scene, pool and asset managers before the base call.
 */
using UnityEngine;
using LitJson;

using AssetLoad;
using System.Security.Cryptography;

namespace CysaVel
{
    public class StageNewGuideBattle : StageBase
    {
        RunCoroutine crt;
        public StageNewGuideBattle() : base((int)EStageType.eStageNewGuideBattle)
        {

        }

        // 预加载
        public override void OnPreload()
        {
            base.OnPreload();

            SceneManager.Instance.PrepareNewGuideBattleData();

			//// 预加载场景资源
            SceneResMgr.Inst.LoadSceneRes(SceneManager.Instance.GetCurMmoSceneData().sence_res_id, ELoaderType.eLoadScene);
			// 加载模型资源
            SceneManager.Instance.PreCopyLoadModelResource(SceneManager.Instance.m_roomData.copyId);
            LogFact.Inst().LogMsg("StageNewGuideBattle.OnPreload");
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
            SceneSettingMgr.Inst.Setting(SceneManager.Instance.GetCurMmoSceneData().sence_id);

            MiniMapMgr.Inst.Show();
            LogFact.Inst().LogMsg("StageNewGuideBattle.Start");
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
            return SceneManager.Instance.GetCurMmoSceneData().sence_res_id;
        }
    }
}
