/*
 * Stage for the country battle. OnPreload prepares the battle data, loads the fixed "guozhan"
 * scene and preloads its models. Start runs the scene. Destroy releases the scene, pool and asset
 * managers before the base cleanup.
 */
namespace CysaVel
{
    public class StageCountryBattle : StageBase
    {
        RunCoroutine crt;

        public StageCountryBattle()
            : base((int) EStageType.eStageCountryBattle)
        {
        }

        public override void OnPreload()
        {
            base.OnPreload();

            //1.重新组装数据
            SceneManager.Instance.PrepareCountryBattleData();

            //2.加载场景等资源
            SceneResMgr.Inst.LoadSceneRes("guozhan", ELoaderType.eLoadScene);

            SceneManager.Instance.PreCountryBattleModelResource();
        }

        public override bool IsNeedShowLoadUI()
        {
            return true;
        }

        public override void Start()
        {
            base.Start();

            SceneManager.Instance.StarRunning();

            LogFact.Inst().LogMsg("StageCountryBattle.Start");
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
            // Must equal the scene name loaded in OnPreload.
            return "guozhan";

        }
    }
}
