/*
 * Stage for a biography battle. OnPreload rebuilds the battle data, loads the scene resource and
 * preloads the current copy's models. Start runs the scene, applies scene settings, starts the win
 * conditions, sends the start-battle event and shows the minimap. Destroy releases the scene,
 * win-condition, pool and asset managers before the base cleanup.
 */
namespace CysaVel
{
    public class StageBiographyBattle : StageBase
    {
        RunCoroutine crt;
        public StageBiographyBattle()
            : base((int) EStageType.eStageBiographyBattle)
        {
        }

        public override void OnPreload()
        {
            base.OnPreload();

            //1.重新组装数据
            SceneManager.Instance.PrepareBiographyBattleData();
            SceneResMgr.Inst.LoadSceneRes(BiographyManager.Instance.CurFubenSceneRes, ELoaderType.eLoadScene, null);
            SceneManager.Instance.PreCopyLoadModelResource(BiographyManager.Instance.CurFightCopyId);

            LogFact.Inst().LogMsg("StageBiographyBattle.OnPreload");
        }

        public override bool IsNeedShowLoadUI()
        {
            return true;
        }

        public override void Start()
        {
            base.Start();

            SceneManager.Instance.StarRunning();
            SceneSettingMgr.Inst.Setting(BiographyManager.Instance.CurFubenSceneId, -1);
            // WinCondiMgr is started before SEvt_LS_PveStartBattle is sent, and it is released
            // again in Destroy.
            WinCondiMgr.Inst().Start();
            
            
            
            
            
            SceneEventManager.SendEvent(new SEvt_LS_PveStartBattle());

            MiniMapMgr.Inst.Show();

            LogFact.Inst().LogMsg("eStageHeroBiography.Start");
        }

        public override void Destroy(Void_Void finCB)
        {
            SceneManager.Instance.Release();
            WinCondiMgr.Release();
            GameObjectPoolManager.Instance.Release();
            AssetLoad.ResourceManager.Instance.Release();
            AssetLoad.AssetBundleManager.Instance.Release();


            base.Destroy(finCB);
        }

        public override void Shutdown()
        {
            base.Shutdown();
        }

        /// <summary>
        /// Same resource id that OnPreload loads.
        /// </summary>
        public override string GetSceneName()
        {
            return BiographyManager.Instance.CurFubenSceneRes;
        }
    }
}
