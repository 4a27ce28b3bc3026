/*
 * Stage for the cross-server ladder battle. OnPreload prepares the battle data, then resolves the
 * ladder scene id from TiantiInfo through dictScene. It caches that scene's resource id, loads the
 * scene and preloads the room data. Start runs the scene and shows the minimap. Destroy releases
 * the scene, pool and asset managers before the base cleanup.
 */
namespace CysaVel
{
    public class StageKuafuTiantiBattle : StageBase
    {
        /// <summary>
        /// Set in OnPreload and returned by GetSceneName, so it is null until OnPreload runs.
        /// </summary>
        string m_tianti_sence_res_id;
        RunCoroutine crt;

        public StageKuafuTiantiBattle()
            : base((int) EStageType.eStageTiantiBattle)
        {
        }

        public override void OnPreload()
        {
            base.OnPreload();

            SceneManager.Instance.PreapareTiantiBattleData();

            DictScene.Model scene_data = null;
            // Checks both that the dictionary exists and that it holds the id before indexing,
            // since indexing a Dictionary with a missing key throws KeyNotFoundException.
            if( DictDataManager.Instance.dictScene.Dict != null &&
                DictDataManager.Instance.dictScene.Dict.ContainsKey(KuaFuManager.Instance.TiantiManager.TiantiInfo.TiantiSceneId) )
            {
                scene_data = DictDataManager.Instance.dictScene.Dict[KuaFuManager.Instance.TiantiManager.TiantiInfo.TiantiSceneId];
            }

            if(scene_data == null )
            {
                // The logged message includes the scene id that was not found.
                LogFact.Inst().LogError("天梯场景  数据找不到 是不是策划数据没填请检查DictScene 是否包含ID：" 
                    + KuaFuManager.Instance.TiantiManager.TiantiInfo.TiantiSceneId);
            }
            m_tianti_sence_res_id = scene_data.sence_res_id;
            
            SceneResMgr.Inst.LoadSceneRes(m_tianti_sence_res_id, ELoaderType.eLoadScene, null);
            SceneManager.Instance.PreLoadKuafuTiantiRoomData();

            LogFact.Inst().LogMsg("StageKuafuTiantiBattle.OnPreload");
        }

        public override bool IsNeedShowLoadUI()
        {
            return true;
        }

        public override void Start()
        {
            base.Start();

            SceneManager.Instance.StarRunning();

            MiniMapMgr.Inst.Show();
            

            LogFact.Inst().LogMsg("StageKuafuTiantiBattle.Start");

            
        }
        

        public override void Destroy(Void_Void finCB)
        {
            SceneManager.Instance.Release();
            GameObjectPoolManager.Instance.Release();
            AssetLoad.ResourceManager.Instance.Release();
            AssetLoad.AssetBundleManager.Instance.Release();
            base.Destroy(finCB);
        }

        public override void Shutdown()
        {
            base.Shutdown();
            
        }

        public override string GetSceneName()
        {
            // Cached in OnPreload from the resolved scene entry.
            return m_tianti_sence_res_id;
            
        }
    }
}
