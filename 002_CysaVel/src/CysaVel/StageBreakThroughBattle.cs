/*
 * Stage for a break-through battle, driven by BreakThroughManager's BattleInfo. OnPreload prepares
 * the battle data, loads the scene named by BreakBattleScene.sence_res_id and preloads room
 * resources. Start runs the scene, applies the settings for BreakBattleScene.sence_id and shows
 * the minimap. Destroy releases the scene, pool and asset managers before the base cleanup.
 */
namespace CysaVel
{
    public class StageBreakThroughBattle : StageBase
    {
        RunCoroutine crt;

        public StageBreakThroughBattle()
            : base((int) EStageType.eStageBreakThrough)
        {
        }

        public override void OnPreload()
        {
            base.OnPreload();

            //1.重新组装数据
            SceneManager.Instance.PrepareBreakThroughBattleData();
            SceneResMgr.Inst.LoadSceneRes(BreakThroughManager.Instance.BattleInfo.BreakBattleScene.sence_res_id, ELoaderType.eLoadScene, null);
            SceneManager.Instance.PreLoadRoomDataResouces();

            LogFact.Inst().LogMsg("eStageBreakThrough.OnPreload");
        }

        public override bool IsNeedShowLoadUI()
        {
            return true;
        }

        public override void Start()
        {
            base.Start();

            SceneManager.Instance.StarRunning();
            // Scene settings are keyed by sence_id, while loading and GetSceneName use
            // sence_res_id.
            SceneSettingMgr.Inst.Setting(BreakThroughManager.Instance.BattleInfo.BreakBattleScene.sence_id, -1);
            MiniMapMgr.Inst.Show();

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
            return BreakThroughManager.Instance.BattleInfo.BreakBattleScene.sence_res_id;
           
        }
    }
}
