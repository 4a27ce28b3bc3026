/*
 * Loads a scene in single mode, replacing the open scenes, either as a plain build scene or from
 * an asset bundle, then reports completion through the inherited sysCB callback. StartLoad decides
 * the path with UseBundle. Like GetSceneBundleName, UseBundle looks the scene up in
 * dictAssetBundleNotContain and maps its chapter to a pack through GetPacketId. Both paths run as
 * coroutines through RunCoroutine and finish in OnRecvAsynOperCB, which forwards to OnLoadDone.
 * Invalid names and uncached bundles still end in the callback.
 */
using System.Collections; 
using UnityEngine;
using UnityEngine.SceneManagement;
namespace CysaVel
{
    /// <summary>
    /// 场景的资源加载器
    /// </summary>
    public class SceneLoader : LoaderBase
    {
        /// <summary>
        /// Name of the scene, and of its bundle, loaded instead when the requested scene's bundle
        /// is not cached after loading.
        /// </summary>
        private string m_ReplaseSceneName = "default_scene";
        public SceneLoader() : base(ELoaderType.eLoadScene, ELoaderPrior.ePrior1)
        {
        }

        /// <summary>
        /// 开始加载
        /// </summary>
        public override void StartLoad()
        {
            // Null or empty names trigger an assert, yet completion is reported at once so the
            // caller still gets its callback.
            if (string.IsNullOrEmpty(resName))
            {
                LogFact.Inst().Assert(false, "error! invalid resName=" + resName + " in class SceneLoader");
                OnRecvAsynOperCB(resName, null);
                return;
            }

            // These three scenes bypass the bundle tables and always load as build scenes.
            if (resName == "login" || resName == "denglu" || resName == "xuanrenjiemian")
            {
                RunCoroutine.Run(LoadSceneFromResources(resName));
            }
            else if (this.UseBundle(resName))
            {
                RunCoroutine.Run(LoadSceneFromBundle(resName));
            }
            else
            {
                RunCoroutine.Run(LoadSceneFromResources(resName));
            }
        }

        IEnumerator LoadSceneFromResources(string resName)
        {
            float t = Time.realtimeSinceStartup;
            Debug.LogWarning("LoadSceneFromResources start: " + resName + ", time = " + Time.realtimeSinceStartup);
            // The "done" log runs right after this call, but LoadScene completes during the next
            // frame, so the logged cost does not include the load itself. The half-second
            // WaitForSeconds below is measured in scaled game time.
            UnityEngine.SceneManagement.SceneManager.LoadScene(resName);
            Debug.LogWarning("LoadSceneFromResources done: " + resName + ", time = " + Time.realtimeSinceStartup + ", cost = " + (Time.realtimeSinceStartup - t));
            yield return new WaitForSeconds(0.5f);
            Debug.LogWarning("LoadSceneFromResources after 0.5 seconds");
            OnRecvAsynOperCB(resName, null);
        }

        IEnumerator LoadSceneFromBundle(string resName)
        {
            // This path is reached only after UseBundle found a pack id above zero, so
            // GetSceneBundleName yields "scenes/scenes" plus that id, e.g. "scenes/scenes4" for
            // pack 4.
            string bundleName = GetSceneBundleName(resName);
            float t = Time.realtimeSinceStartup;
            float all = Time.realtimeSinceStartup;
            Debug.LogWarning("LoadSceneFromBundle start: " + resName + ", time = " + Time.realtimeSinceStartup);

            AssetLoad.AssetBundleManager.Instance.LoadSingleBundleCoroutine(bundleName);
            // Waits frame by frame, with no timeout, until the bundle manager reports the bundle
            // loaded.
            while (!AssetLoad.AssetBundleManager.Instance.IsLoadedSingleBundle(bundleName))
                yield return null;
            // 当前bundle已下载
            if (AssetLoad.AssetBundleManager.Instance.IsBundleCached(bundleName))
            {
                Debug.LogWarning("Load SceneBundle Done: " + resName + ", time = " + Time.realtimeSinceStartup + ", cost = " + (Time.realtimeSinceStartup - t));
                t = Time.realtimeSinceStartup;
                // Replaces all open scenes. The following yield lets the load finish in the next
                // frame before the bundle is unloaded.
                UnityEngine.SceneManagement.SceneManager.LoadScene(resName);

                yield return null;

                Debug.LogWarning("Inst SceneBundle Done: " + resName + ", time = " + Time.realtimeSinceStartup + ", cost = " + (Time.realtimeSinceStartup - t));
                t = Time.realtimeSinceStartup;
                AssetLoad.AssetBundleManager.Instance.UnloadSingleBundle(bundleName);
                Debug.LogWarning("Unload SceneBundle Done: " + resName + ", time = " + Time.realtimeSinceStartup + ", cost = " + (Time.realtimeSinceStartup - t));
                Debug.LogWarning("LoadSceneFromBundle done: " + resName + ", time = " + Time.realtimeSinceStartup + ", cost = " + (Time.realtimeSinceStartup - all));
            }
            else
            {
                // Fallback when the bundle is not cached: the replacement bundle is loaded
                // blocking, its scene is requested, and the bundle is unloaded in the same frame.
                Debug.LogError(string.Format("Scene {0} not exist! use replace scene!", resName));
                AssetLoad.AssetBundleManager.Instance.LoadSingleBundleBlock(m_ReplaseSceneName);
                UnityEngine.SceneManagement.SceneManager.LoadScene(m_ReplaseSceneName);
                AssetLoad.AssetBundleManager.Instance.UnloadSingleBundle(m_ReplaseSceneName);
            }
            // Both branches reach this line, so completion is reported for either the requested
            // scene or the replacement scene.
            OnRecvAsynOperCB(resName, null);
        }

        /// <summary>
        /// Neither argument is read; callers in this class pass null for the operation.
        /// </summary>
        private void OnRecvAsynOperCB(string name, AsyncOperation aAsyncOper)
        {
            //when do completed
            OnLoadDone();
        }
        private void OnLoadDone()
        {
            // Without a registered callback, finishing the load has no further effect.
            if (null != sysCB)
            {
                sysCB(this);
            }
        }

        /// <summary>
        /// Falls back to the scene name itself when no scene record matches or the matching chapter
        /// has pack id 0. Otherwise it builds "scenes/scenes" plus the pack id, e.g. pack 2 gives
        /// "scenes/scenes2". It stops at the first match in dictionary enumeration order.
        /// </summary>
        private string GetSceneBundleName(string sceneName)
        {
            string bundleName = sceneName;
            var allDict = DictDataManager.Instance.dictAssetBundleNotContain.Dict;
            foreach (var d in allDict)
            {
                if (d.Value.res_type_id == (int)EResType.scene && d.Value.res_name_path == sceneName)
                {
                    int packetId = GetPacketId(d.Value.chapter_id);
                    if (packetId == 0)
                        bundleName = sceneName;
                    else
                        bundleName = "scenes/scenes" + packetId;
                    break;
                }
            }
            return bundleName;
        }

        /// <summary>
        /// 判断是否是bundle加载
        /// </summary>
        /// <param name="sceneName"></param>
        /// <returns></returns>
        public bool UseBundle(string sceneName)
        {
            // Returns true only when the SceneBundle switch is on and the first matching scene
            // record's chapter maps to a pack above zero. A scene with no record loads from the
            // build.
            if (AssetLoad.AssetBundleManager.Instance.SceneBundle)
            {
                foreach (var d in DictDataManager.Instance.dictAssetBundleNotContain.Dict)
                {
                    if (d.Value.res_type_id == (int)EResType.scene && d.Value.res_name_path == sceneName)
                    {
                        int packetId = GetPacketId(d.Value.chapter_id);
                        if (packetId > 0)
                            return true;
                        else
                            return false;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// The first pack record with a matching chapter_id wins. A result of 0 means no pack, and
        /// UseBundle and GetSceneBundleName both treat it as unbundled.
        /// </summary>
        private int GetPacketId(int chapterId)
        {
            int packetId = 0;
            var allDict = DictDataManager.Instance.dictAssetbundlePack.Dict;
            foreach (var d in allDict)
            {
                if (d.Value.chapter_id == chapterId)
                {
                    packetId = d.Value.pack_id;
                    break;
                }
            }
            return packetId;
        }
    }
}
