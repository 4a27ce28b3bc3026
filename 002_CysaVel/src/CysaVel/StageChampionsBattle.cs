/*
 * Stage that plays back a champions battle. OnPreload prepares the battle data, loads the scene
 * named in ChampionsBattlePlaybackInfo and preloads room data the same way the arena stages do.
 * Start only begins running the scene after base.Start plays BGM. Destroy releases the scene, pool
 * and asset managers before the base cleanup.
 */
namespace CysaVel
{
    public class StageChampionsBattle : StageBase
    {
        public StageChampionsBattle()
            : base((int) EStageType.eStageChampionsBattle)
        {
        }

        public override void OnPreload()
        {
            base.OnPreload();

            //1.重新组装数据
            SceneManager.Instance.PrepareChampionsBattleData();

            

            SceneResMgr.Inst.LoadSceneRes(ChampionsManager.Instance.ChampionsInfo.ChampionsBattlePlaybackInfo.SceneModel.sence_res_id, ELoaderType.eLoadScene, null);

            SceneManager.Instance.PreLoadArenaRoomData();

            LogFact.Inst().LogMsg("StageChampionsBattle.OnPreload");
        }

        public override bool IsNeedShowLoadUI()
        {
            return true;
        }

        public override void Start()
        {
            base.Start();

            SceneManager.Instance.StarRunning();

            LogFact.Inst().LogMsg("StageHome.Start");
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
            // Must name the same resource that OnPreload loads.
            return ChampionsManager.Instance.ChampionsInfo.ChampionsBattlePlaybackInfo.SceneModel.sence_res_id;
           
        }
    }
}
