/*
 * Stage for the dragon-treasure battle, with the scene resource id taken from
 * DragonTreasureManager. OnPreload prepares the battle data, loads that scene and preloads its
 * models, and Start runs the scene. Destroy releases the scene, pool and asset managers and then
 * the manager's timers.
 */
namespace CysaVel
{
    public class StageDragonTreasure : StageBase
    {
        RunCoroutine crt;

        public StageDragonTreasure()
            : base((int) EStageType.eStageDragonTreasure)
        {
        }

        public override void OnPreload()
        {
            base.OnPreload();

            //1.重新组装数据
            SceneManager.Instance.PrepareDragonTreasureBattleData();

            //2.加载场景等资源
            SceneResMgr.Inst.LoadSceneRes(DragonTreasureManager.Instance.SceneResId, ELoaderType.eLoadScene);

            SceneManager.Instance.PreDragonTreasureBattleModelResource();
        }

        public override bool IsNeedShowLoadUI()
        {
            return true;
        }

        public override void Start()
        {
            base.Start();

            SceneManager.Instance.StarRunning();

            LogFact.Inst().LogMsg("StageDragonTreasure.Start");
        }

        public override void Destroy(Void_Void finCB)
        {
            SceneManager.Instance.Release();
            GameObjectPoolManager.Instance.Release();
            AssetLoad.ResourceManager.Instance.Release();
            AssetLoad.AssetBundleManager.Instance.Release();

            // Timers are released after the asset managers and before base.Destroy invokes finCB.
            DragonTreasureManager.Instance.ReleaseAllTimer();

            base.Destroy(finCB);
        }

        public override void Shutdown()
        {
            base.Shutdown();
        }

        public override string GetSceneName()
        {
            // Same resource id that OnPreload loads.
            return DragonTreasureManager.Instance.SceneResId;
        }
    }
}
