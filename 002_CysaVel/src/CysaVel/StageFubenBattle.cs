/*
 * Stage for a copy battle driven by FubenManager. OnPreload prepares the battle data, loads the
 * current copy's scene resource and preloads the models for the current copy id. Start runs the
 * scene, applies scene settings, starts the win conditions, sends the start-battle event and shows
 * the minimap. Destroy releases the scene, win-condition, pool and asset managers.
 */
namespace CysaVel
{
    public class StageFubenBattle : StageBase
    {
        RunCoroutine crt;

        public StageFubenBattle()
            : base((int) EStageType.eStageFubenBattle)
        {
        }

        public override void OnPreload()
        {
            base.OnPreload();

            //1.重新组装数据
            SceneManager.Instance.PreapareFubenBattleData();
            SceneResMgr.Inst.LoadSceneRes(FubenManager.Instance.CurFubenSceneRes, ELoaderType.eLoadScene, null);
            SceneManager.Instance.PreCopyLoadModelResource(FubenManager.Instance.CurFightCopyId);

            LogFact.Inst().LogMsg("StagePveBattle.OnPreload");
        }

        public override bool IsNeedShowLoadUI()
        {
            return true;
        }

        public override void Start()
        {
            base.Start();

            SceneManager.Instance.StarRunning();
            SceneSettingMgr.Inst.Setting(FubenManager.Instance.CurFubenSceneId, -1);
            // WinCondiMgr is started here, before the start-battle event, and released in Destroy.
            WinCondiMgr.Inst().Start();
            SceneEventManager.SendEvent(new SEvt_LS_PveStartBattle());

            MiniMapMgr.Inst.Show();

            LogFact.Inst().LogMsg("StageHome.Start");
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

        public override string GetSceneName()
        {
            // Same resource id that OnPreload loads.
            return FubenManager.Instance.CurFubenSceneRes;
           
        }
    }
}
