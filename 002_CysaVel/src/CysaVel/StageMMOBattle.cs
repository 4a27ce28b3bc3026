/*
 * Stage for the shared MMO scene. OnPreload checks that the target scene id has table data,
 * prepares the MMO data, then requests the scene and model resources; scene settings are applied
 * from the load callback. Start runs the scene manager, shows the minimap and sends the tip-red
 * HTTP update. Destroy releases the scene, pool and asset managers before handing the finish
 * callback to the base class.
 */
using UnityEngine;
using LitJson;

using AssetLoad;
using System.Security.Cryptography;

namespace CysaVel
{
    public class StageMMoBattle : StageBase
    {
        RunCoroutine crt;
        public StageMMoBattle() : base((int)EStageType.eStageMMoBattle)
        {

        }

        // 预加载
        public override void OnPreload()
        {
            base.OnPreload();
            // 数据优先
            if (null == DictDataManager.Instance.dictScene.GetModel(SceneManager.Instance.m_tarMmoSceneId))
            {
                // The error is logged only when the Unity logger is enabled, but the fallback to
                // scene 100 happens either way, before the data is prepared and any resource is
                // requested.
                if(UnityEngine.Debug.logger.logEnabled)
                    LogFact.Inst().LogError("前往目的地找不到数据,强制前往主城:" + SceneManager.Instance.m_tarMmoSceneId);
                SceneManager.Instance.m_tarMmoSceneId = 100; // 主城ID
            }

            SceneManager.Instance.PrepareMMOBattleData();

            //// 预加载场景资源
            SceneResMgr.Inst.LoadSceneRes(SceneManager.Instance.GetCurMmoSceneData().sence_res_id, ELoaderType.eLoadScene, OnSceneLoadFin);
            // 加载模型资源
            SceneManager.Instance.PreMMOLoadModelResource(SceneManager.Instance.GetCurMmoSceneData().sence_id);
            TipRedManager.Instance.ForceDoUpdateTipRed();
            LogFact.Inst().LogMsg("StageMMoBattle.OnPreload");
        }
        /// <summary>
        /// Runs once the scene resource load completes, so scene settings are applied to the loaded
        /// scene rather than from Start.
        /// </summary>
        void OnSceneLoadFin(string name, object obj)
        {
            SceneSettingMgr.Inst.Setting(SceneManager.Instance.GetCurMmoSceneData().sence_id);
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

            TipRedManager.Instance.SendHttpTipRedUpdate();

            LogFact.Inst().LogMsg("StageHome.Start");
        }

        // 销毁
        public override void Destroy(Void_Void finCB)
        {
            // StageMgr passes the callback that continues the stage change, so these releases come
            // before the next stage is preloaded.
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
