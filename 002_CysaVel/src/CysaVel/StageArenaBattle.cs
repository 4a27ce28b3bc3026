/*
 * Stage for an arena battle. OnPreload prepares arena data, loads the battle scene by its resource
 * id and preloads room data. Start starts SceneManager and shows the minimap. Destroy releases the
 * scene manager, object pool, resources and asset bundles before the base teardown runs finCB.
 * GetSceneName returns the same resource id used during preload, so both read ArenaManager's
 * current battle info.
 */
using UnityEngine;
using CysaVel;
using CysaVel.UI;

using AssetLoad;

namespace CysaVel
{
    /// <summary>
    /// 要释放所有的相关数据。
    /// </summary>
    public class StageArenaBattle : StageBase
    {
        private RunCoroutine crt;

        /// <summary>
        /// The stage id passed to StageBase is the integer value of eStageArenaBattle.
        /// </summary>
        public StageArenaBattle(): base((int)EStageType.eStageArenaBattle)
        {
        }

        public override void OnPreload()
        {
            base.OnPreload();
            /// 竞技场战斗中、因为获得对手信息的时候就已经释放清空所有场景依赖数据了，所以不再需要释放数据了。
            /// 准备战斗、也就是获得我的信息首先
            SceneManager.Instance.PreapareArenaBattleData();
            /// 加载战斗的场景资源
            SceneResMgr.Inst.LoadSceneRes(ArenaManager.Instance.CurArenaInfo.BattleInfo.SceneModel.sence_res_id,
                                        ELoaderType.eLoadScene,
                                        null);
            // Room data is preloaded after the scene load has been requested through SceneResMgr.
            SceneManager.Instance.PreLoadArenaRoomData();
            LogFact.Inst().LogMsg("StageArenaBattle.OnPreload");
        }

        public override bool IsNeedShowLoadUI()
        {
            return true;
        }

        public override void Start()
        {
            base.Start();
            // 整体启动SceneManager
            SceneManager.Instance.StarRunning();
            MiniMapMgr.Inst.Show();
            LogFact.Inst().LogMsg("StageHome.Start");
        }

        /// <summary>
        /// The scene manager is released first, then the object pool, ResourceManager and
        /// AssetBundleManager, and only then base.Destroy with finCB.
        /// </summary>
        public override void Destroy(Void_Void finCB)
        {
            SceneManager.Instance.Release();

            GameObjectPoolManager.Instance.Release();
            ResourceManager.Instance.Release();
            AssetBundleManager.Instance.Release();

            base.Destroy(finCB);
        }



        public override void Shutdown()
        {
            base.Shutdown();
        }



        /// <summary>
        /// 跳转到战斗场景的时候才进行。根据战斗场景的不同返回不同的场景。
        /// </summary>
        /// <returns></returns>
        public override string GetSceneName()
        {
            // This must match the resource id loaded in OnPreload; both read
            // CurArenaInfo.BattleInfo.SceneModel.
            return ArenaManager.Instance.CurArenaInfo.BattleInfo.SceneModel.sence_res_id;
        }
    }
}
