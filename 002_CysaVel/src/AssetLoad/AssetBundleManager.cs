/*
 * Loads Unity AssetBundles from local paths and keeps them alive through reference counts.
 * bundleContainer maps normalized bundle names to loaded bundles and their counts, and
 * instContainer maps the same names to one object taken from the bundle plus a request count.
 * waitingTask and loadingAsset queue the non-blocking loads, with at most MAX_WWW_COUNT in flight.
 * Initialize clears everything and starts a coroutine that reads the AssetBundleManifest and the
 * asset list; until that finishes, IsInitialized is false, name checks fail and queued loads stay
 * parked. Callers load a bundle (blocking or queued), poll the matching IsLoaded method, then
 * release with the matching Unload method and the same number, so that dependency counts from the
 * manifest rise and fall together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssetLoad;
namespace AssetLoad
{
    public class AssetBundleManager : MonoBehaviour
    {
        #region Switch Section
        public int frameCount = 0;
        // 如果使用assetbundle模式，请打开此开关
        private bool m_UseBundle = true;
        /// <summary>
        /// Per-category flags. Each getter below ANDs its own flag with m_UseBundle, so setting
        /// UseBundle to false makes every category report false while the stored category flags
        /// keep their values.
        /// </summary>
        private bool m_SceneBundle = true;
        private bool m_ModelBundle = true;
        private bool m_EffectBundle = true;
        private bool m_DictBundle = true;
        private bool m_TextureBundle = true;
        private bool m_AudioBundle = true;
        private bool m_PrefabBundle = true;
        public bool UseBundle
        {
            get
            {
                return m_UseBundle;
            }
            set
            {
                m_UseBundle = value;
            }
        }
        public bool SceneBundle
        {
            get
            {
                return m_SceneBundle && m_UseBundle;
            }
            set
            {
                m_SceneBundle = value;
            }
        }
        public bool ModelBundle
        {
            get
            {
                return m_ModelBundle && m_UseBundle;
            }
            set
            {
                m_ModelBundle = value;
            }
        }
        public bool EffectBundle
        {
            get
            {
                return m_EffectBundle && m_UseBundle;
            }
            set
            {
                m_EffectBundle = value;
            }
        }
        public bool DictBundle
        {
            get
            {
                return m_DictBundle && m_UseBundle;
            }
            set
            {
                m_DictBundle = value;
            }
        }
        public bool TextureBundle
        {
            get
            {
                return m_TextureBundle && m_UseBundle;
            }
            set
            {
                m_TextureBundle = value;
            }
        }
        public bool AudioBundle
        {
            get
            {
                return m_AudioBundle && m_UseBundle;
            }
            set
            {
                m_AudioBundle = value;
            }
        }
        public bool PrefabBundle
        {
            get
            {
                return m_PrefabBundle && m_UseBundle;
            }
            set
            {
                m_PrefabBundle = value;
            }
        }

        /* Resources:
         * 1.store with prefab and material
         * 2.scene are stored seperately
         */
        #endregion
        private Dictionary<string, BundleCounter> bundleContainer = new Dictionary<string, BundleCounter>();
        /// <summary>
        /// Holds one object loaded out of a bundle and a count of requests for it. LoadInst creates
        /// entries with a null inst to mark requests whose bundle still has to be loaded. Once inst
        /// is set, requests are served from it and the bundle counts in bundleContainer are no
        /// longer touched by those requests.
        /// </summary>
        private Dictionary<string, InstCounter> instContainer = new Dictionary<string, InstCounter>();

        /// <summary>
        /// Bundles whose load coroutine is running, each with the references taken so far. When the
        /// load finishes, LoadAssetBundleSingle0 moves that count into bundleContainer.
        /// </summary>
        private Dictionary<string, int> loadingAsset = new Dictionary<string, int>();
        /// <summary>
        /// Bundles queued but not yet started, each with its reference count. Update and LoadNext
        /// move entries from here into loadingAsset.
        /// </summary>
        private Dictionary<string, int> waitingTask = new Dictionary<string, int>();

        /// <summary>
        /// Caps loadingAsset.Count. Update and AddToLoadingList start new loads only while fewer
        /// than this many are in flight.
        /// </summary>
        public int MAX_WWW_COUNT = 20;

        private GameObject replaceObj;
        /// <summary>
        /// Only numbers log lines. It is incremented only inside EnableLog branches.
        /// </summary>
        private int allLoadedCount;
        /// <summary>
        /// Bundles whose listed size is below this are loaded synchronously in
        /// LoadAssetBundleSingle0. A name missing from the list gets size 0 from GetSize and so
        /// also takes the synchronous path.
        /// </summary>
        private int LITTLE_SIZE_THRESHOLD = 10240;

        public bool IsLoading
        {
            // Completed loads leave both dictionaries, so this turns false once every queued and
            // running load has finished or been dropped.
            get { return loadingAsset.Count + waitingTask.Count > 0; }
        }

        private AssetBundleManifest bundleManifest;
        private AssetFileTool assetFileTool;
        private AssetFileTool smallAssetFileTool;

        public bool IsInitialized
        {
            get
            {
                // All three are set together by the end of the manifest coroutine and nulled by
                // Clear. ExistInList, and therefore CheckBundleName, return false for every name
                // until then.
                return bundleManifest != null && assetFileTool != null && smallAssetFileTool != null;
            }
        }

        public void Initialize()
        {
            Clear();
            // Clear also stops coroutines, so any manifest load already running is cancelled
            // before the new one starts.
            StartCoroutine(LoadAndroidManifest("android"));
        }

        #region Block Load
        // create inst, prevent from unloading
        // only for loading from local
        public UnityEngine.Object LoadAssetFromBundleBlock(string assetBundleName, string assetName, System.Type type, bool removeBundle = true)
        {
            // Needs the bundle to be in bundleContainer already; it never loads the bundle itself
            // and returns null otherwise. With removeBundle, the bundle and its dependencies lose
            // ic.count references after the object is taken. Example: two LoadInst calls left the
            // entry at count 2 with inst null and raised each bundle count by 2, so passing 2 here
            // gives those back while instContainer keeps the object.
            CheckBundleName(ref assetBundleName);

            InstCounter ic = null;
            instContainer.TryGetValue(assetBundleName, out ic);
            if (ic != null && ic.inst != null)
            {
                return ic.inst;
            }
            else
            {
                BundleCounter ab = null;
                bundleContainer.TryGetValue(assetBundleName, out ab);
                if (ab != null && ab.asset != null)
                {
                    Object inst = ab.asset.LoadAsset(assetName, type);
                    if (ic != null)
                    {
                        ic.inst = inst;
                    }
                    else
                    {
                        // A first-time entry counts this call as its single request.
                        ic = new InstCounter(inst, 1);
                        instContainer.Add(assetBundleName, ic);
                    }
                    if (removeBundle)
                    {
                        UnloadBundleOnly(assetBundleName, ic.count);
                    }
                    return ic.inst;
                }
                return null;
            }
        }

        public void LoadAssetFromBundleAsync(string assetBundleName, string assetName, System.Type type, LoadComplete callback, bool removeBundle = true)
        {
            // Same lookup as LoadAssetFromBundleBlock, but the object is read with LoadAssetAsync.
            // The callback runs at once on a cache hit or a missing bundle (with null), and a
            // frame or more later otherwise.
            CheckBundleName(ref assetBundleName);

            InstCounter ic = null;
            instContainer.TryGetValue(assetBundleName, out ic);
            if (ic != null && ic.inst != null)
            {
                callback(ic.inst);
            }
            else
            {
                BundleCounter ab = null;
                bundleContainer.TryGetValue(assetBundleName, out ab);
                if (ab != null && ab.asset != null)
                {
                    StartCoroutine(LoadAssetFromBundleAsync0(ab.asset, assetName, type, (inst) =>
                        {
                            if (ic != null)
                            {
                                ic.inst = inst;
                            }
                            else
                            {
                                ic = new InstCounter(inst, 1);
                                // Another call may have registered this name while the asset was
                                // loading. The check keeps Add from throwing; in that case the new
                                // counter is handed to the callback but not stored.
                                if (!instContainer.ContainsKey(assetBundleName))
                                    instContainer.Add(assetBundleName, ic);
                            }
                            if (removeBundle)
                                UnloadBundleOnly(assetBundleName, ic.count);

                            callback(ic.inst);
                        }));
                }
                else
                {
                    callback(null);
                }
            }
        }

        public bool IsBundleCached(string pathName)
        {
            // The name is normalized in place. The answer is true only for a loaded, non-null
            // bundle, not for one still queued or loading.
            CheckBundleName(ref pathName);
            if (bundleContainer.ContainsKey(pathName))
            {
                if (bundleContainer[pathName].asset != null)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        IEnumerator LoadAssetFromBundleAsync0(AssetBundle bundle, string assetName, System.Type type, LoadComplete callback)
        {
            // request.asset is null when the bundle has no asset with this name and type, and the
            // callback receives that null.
            AssetBundleRequest request = bundle.LoadAssetAsync(assetName, type);
            yield return request;
            if (callback != null)
            {
                callback(request.asset);
            }
        }
        // unload only load asset bundle and remove inst control
        // only loading from local

        public AssetBundle LoadSingleBundleBlock(string pathName)
        {
            // Loads one bundle synchronously, without its dependencies and without any
            // instContainer entry. A bundle already loaded just gets one more reference, and a
            // failed load stores nothing.
            if (EnableLog)
                Debug.Log(string.Format("<color=blue>{0}\t{1}\t LoadSingleBundleBlock</color>", bundleContainer.Count, pathName));

            if (!CheckBundleName(ref pathName))
                return null;

            if (bundleContainer.ContainsKey(pathName))
            {
                BundleCounter result1 = bundleContainer[pathName];
                if (result1.asset != null)
                {
                    result1.count++;
                    return result1.asset;
                }
            }

            // load from local
            bool isFile;
            string path = GetFullPath(pathName, out isFile);

            AssetBundle bundle = AssetBundle.LoadFromFile(path);
            if (bundle != null)
            {
                // The stored name is the part after the last slash, for example "model/hero.ab"
                // gives "hero.ab".
                BundleCounter bc = new BundleCounter(bundle, 1, pathName.Substring(pathName.LastIndexOf("/") + 1));
                bundleContainer[pathName] = bc;

                if (EnableLog)
                    Debug.Log(string.Format("<color=red>{0}\t{1}\t LoadSingleBundleBlock</color>", allLoadedCount++, pathName));
                return bundle;
            }
            if (EnableLog)
                Debug.LogError(string.Format("{0} \t load failed! \t LoadSingleBundleBlock", pathName));
            return null;
        }

        public delegate void LoadBundleAsyncCallback(string pathName, AssetBundle bundle);
        public void LoadSingleBundleAsync(string pathName, LoadBundleAsyncCallback callback)
        {
            if (EnableLog)
                Debug.Log(string.Format("<color=blue>{0}\t{1}\t LoadSingleBundleAsync</color>", bundleContainer.Count, pathName));

            // The callback always gets the caller's original string, not the normalized one, so
            // callers can match results against their own key.
            string fullName = pathName;
            if (!CheckBundleName(ref pathName))
            {
                callback(fullName, null);
                return;
            }

            if (bundleContainer.ContainsKey(pathName))
            {
                BundleCounter result1 = bundleContainer[pathName];
                if (result1.asset != null)
                {
                    result1.count++;
                    // On a cache hit the callback runs before this method returns.
                    callback(fullName, result1.asset);
                    return;
                }
            }

            StartCoroutine(LoadSingleBundleAsync0(fullName, callback));
        }

        IEnumerator LoadSingleBundleAsync0(string pathName, LoadBundleAsyncCallback callback)
        {
            string orgName = pathName;
            // The original name is normalized again here, so the stored key matches the one used
            // by the lookups.
            CheckBundleName(ref pathName);
            // 开始加载
            bool isFile;
            string path = GetFullPath(pathName, out isFile);

            AssetBundleCreateRequest ar = AssetBundle.LoadFromFileAsync(path);
            yield return ar;

            if (ar.assetBundle != null)
            {
                BundleCounter bc = new BundleCounter(ar.assetBundle, 1, pathName.Substring(pathName.LastIndexOf("/") + 1));
                bundleContainer[pathName] = bc;

                if (EnableLog)
                    Debug.Log(string.Format("<color=red>{0}\t{1}\t LoadSingleBundleAsync0</color>", allLoadedCount++, pathName));
                callback(orgName, ar.assetBundle);
            }
            else
            {
                if (EnableLog)
                    Debug.LogError(string.Format("{0} \t load failed! \t LoadSingleBundleAsync0", pathName));
                callback(orgName, null);
            }

        }

        // Instantiate Object
        public void LoadSingleBundleCoroutine(string bundleName)
        {
            // Registers an object request and, only when no object is cached yet, queues this
            // single bundle without its dependencies. It is released with UnloadSingleBundle.
            if (EnableLog)
                Debug.Log(string.Format("<color=blue>{0}\t{1}\t LoadSingleBundleCoroutine</color>", bundleContainer.Count, bundleName));

            if (!CheckBundleName(ref bundleName))
                return;

            if (LoadInst(bundleName))
            {
                AddToLoadingList(bundleName);
            }
        }

        public bool IsLoadedSingleBundle(string bundleName)
        {
            // Names that can't be resolved, and names recorded in errorSet, count as loaded so
            // that polling callers don't wait forever.
            if (!CheckBundleName(ref bundleName))
                return true;

            if (errorSet.Contains(bundleName))
                return true;

            // 加载音频资源
            if (bundleName.StartsWith("audio/"))
                return bundleContainer.ContainsKey(bundleName);

            if (instContainer.ContainsKey(bundleName))
            {
                if (instContainer[bundleName].inst != null)
                {
                    return true;
                }
            }
            // A bundle still waiting or loading is not in bundleContainer yet, so this returns
            // false until its coroutine stores it.
            if (!bundleContainer.ContainsKey(bundleName))
                return false;
            return true;
        }

        public void UnloadSingleBundle(string bundleName, int number = 1)
        {
            // Mirrors LoadSingleBundleCoroutine and releases no dependencies. While an object is
            // cached, only its request count drops, because the bundle references were already
            // handed back when the object was taken out with removeBundle.
            CheckBundleName(ref bundleName);
            if (instContainer.ContainsKey(bundleName))
            {
                if (instContainer[bundleName].inst != null)
                {
                    instContainer[bundleName].count -= number;
                    if (instContainer[bundleName].count <= 0)
                    {
                        instContainer[bundleName].inst = null;
                        instContainer.Remove(bundleName);
                    }
                }
                else
                {
                    instContainer[bundleName].count -= number;
                    if (instContainer[bundleName].count <= 0)
                    {
                        instContainer.Remove(bundleName);
                    }
                    // With no object cached, the bundle still holds the references taken by the
                    // queued loads, so it is released by the same number.
                    UnloadOneBundle(bundleName, number);
                }
            }
            else
            {
                UnloadOneBundle(bundleName, number);
            }
        }

        // Load bundle and it's dictionary
        public void LoadBundleAndDependenciesBlock(string bundleName)
        {
            // Blocking form of LoadBundleAndDependenciesAsync. Dependencies are loaded before the
            // bundle itself, each gaining one reference. When an object is already cached, only
            // the request count rises and nothing is loaded.
            if (EnableLog)
                Debug.Log(string.Format("<color=blue>{0}\t{1}\t LoadBundleAndDependenciesBlock</color>", bundleContainer.Count, bundleName));

            if (!CheckBundleName(ref bundleName))
                return;

            if (LoadInst(bundleName))
            {
                string[] ret = bundleManifest.GetAllDependencies(bundleName);
                if (ret == null)
                    return;
                for (int i = 0; i < ret.Length; ++i)
                {
                    LoadOneBundleFromFileBlock(ret[i]);
                }
                LoadOneBundleFromFileBlock(bundleName);
            }
        }

        void LoadOneBundleFromFileBlock(string bundleName)
        {
            // Only bundleContainer is checked. A name that is still queued or loading in the
            // non-blocking path gets a separate synchronous load here.
            if (bundleContainer.ContainsKey(bundleName))
            {
                bundleContainer[bundleName].count++;
                return;
            }

            // 开始加载
            bool isFile;
            string path = GetFullPath(bundleName, out isFile);

            AssetBundle ab = AssetBundle.LoadFromFile(path);
            if (ab != null)
            {
                BundleCounter bc = new BundleCounter(ab, 1, CommonMethod.GetAssetNameFromAssetBundleName(bundleName));
                bundleContainer[bundleName] = bc;

                frameCount++;
                if (EnableLog)
                    Debug.Log(string.Format("<color=red>{0}\t{1}\t LoadBundleAndDependenciesBlock</color>", allLoadedCount++, bundleName));
            }
            else
            {
                // A failed load leaves no entry and is not added to errorSet, so a later call
                // tries the file again.
                if (EnableLog)
                    Debug.LogError(bundleName + "\t load failed!");
            }
        }

        public void LoadBundleAndDependenciesAsync(string bundleName, bool onlyBundle = false)
        {
            // Queues the bundle and every dependency through AddToLoadingList, so each gains one
            // reference whether it is already loaded, in flight or new. With onlyBundle, no
            // instContainer request is taken; the later UnloadBundleAndDependencies then finds no
            // entry and releases the bundle and its dependencies directly.
            if (EnableLog)
                Debug.Log(string.Format("<color=blue>{0}\t{1}\t LoadBundleAndDependenciesAsync</color>", bundleContainer.Count, bundleName));

            if (!CheckBundleName(ref bundleName))
                return;

            if (onlyBundle || LoadInst(bundleName))
            {
                string[] ret = bundleManifest.GetAllDependencies(bundleName);
                if (ret == null)
                    return;
                for (int i = 0; i < ret.Length; ++i)
                {
                    AddToLoadingList(ret[i]);
                }
                AddToLoadingList(bundleName);
            }
        }

        public bool IsLoadedBundleAndDependencies(string bundleName)
        {
            // Normalizes like CheckBundleName but calls it differently. A listed name is kept as
            // is, a missing "model/" name is rewritten to the default model, and any other missing
            // name is reported as loaded.
            bundleName = bundleName.ToLower();
            if (!bundleName.EndsWith(".ab"))
                bundleName += ".ab";

            string assetName = null;
            if (errorSet.Contains(bundleName))//资源加载不到 直接返回加载完成
                return true;
            if(
                  !ExistInList(bundleName) 
                  &&
                  !GetReplaceString(ref bundleName, ref assetName)
            )
            {
                return true;
            }
                
            // 加载音频资源
            if (bundleName.StartsWith("audio/"))
                return bundleContainer.ContainsKey(bundleName);

            if (instContainer.ContainsKey(bundleName))
            {
                if (instContainer[bundleName].inst != null)
                {
                    return true;
                }
            }

            // The main bundle must be stored first. The dependency loop below then requires each
            // dependency to be stored or recorded in errorSet.
            if (!bundleContainer.ContainsKey(bundleName))
                return false;

            // Dependencies are listed without the main bundle, so each one is checked on its own.
            // An empty list leaves the answer true.
            string[] dependencyBundle = bundleManifest.GetAllDependencies(bundleName);
            foreach (string s in dependencyBundle)
            {
                if (!bundleContainer.ContainsKey(s) && !errorSet.Contains(s))
                    return false;
            }
            return true;
        }

        public void UnloadBundleAndDependencies(string bundleName, int number = 1)
        {
            // Counterpart of the LoadBundleAndDependencies methods. Example: two async loads with
            // no object cached leave the request count at 2 and each bundle count 2 higher, so
            // calling this with number 2 removes the request entry and gives back both references
            // on the bundle and on every dependency.
            CheckBundleName(ref bundleName);
            if (instContainer.ContainsKey(bundleName) && instContainer[bundleName].inst != null)
            {
                instContainer[bundleName].count -= number;
                if (instContainer[bundleName].count <= 0)
                {
                    instContainer[bundleName].inst = null;
                    instContainer.Remove(bundleName);
                }
            }
            else
            {
                if (instContainer.ContainsKey(bundleName))
                {
                    instContainer[bundleName].count -= number;
                    if (instContainer[bundleName].count <= 0)
                    {
                        instContainer.Remove(bundleName);
                    }
                }
                // 此时释放了instance引用的资源，需要释放ab。递归释放ab的依赖
                UnloadOneBundle(bundleName, number);
                string[] relyBundles = bundleManifest.GetAllDependencies(bundleName);
                // add rely bundle to request list
                if (relyBundles == null)
                    return;
                for (int i = 0; i < relyBundles.Length; ++i)
                {
                    UnloadOneBundle(relyBundles[i], number);
                }
            }
        }

        #region 加载 存储 ab资源
        // is already loaded
        void AddToLoadingList(string bundleName)
        {
            // The reference is counted wherever the name currently is. An in-flight load has its
            // pending count raised, and the coroutine stores that count when it finishes. A new
            // name is queued with 1. At most one load is started here; Update fills the remaining
            // free slots each frame.
            if (bundleContainer.ContainsKey(bundleName))
                bundleContainer[bundleName].count++;
            else if (loadingAsset.ContainsKey(bundleName))
                loadingAsset[bundleName]++;
            else if (waitingTask.ContainsKey(bundleName))
                waitingTask[bundleName]++;
            else
                waitingTask.Add(bundleName, 1);

            if (IsInitialized)
            {// 尝试开启加载
                if (loadingAsset.Count < MAX_WWW_COUNT)
                {
                    LoadNext();
                }
            }
        }

        /// <summary>
        /// Only the null-request branch of LoadAssetBundleSingle0 adds names here. Later loads of
        /// those names are skipped, and the IsLoaded checks treat them as done. Clear and Release
        /// empty it.
        /// </summary>
        private HashSet<string> errorSet = new HashSet<string>();
        IEnumerator LoadAssetBundleSingle0(string bundleName)
        {
            // Every way out of this coroutine removes the name from loadingAsset before calling
            // LoadNext. That frees a slot, so one finished load starts one waiting load. Example:
            // a listed size of 5000 is below 10240 and loads in the same frame; 50000 goes through
            // LoadFromFileAsync and polls isDone once per frame.
            frameCount++;
            if (EnableLog)
                Debug.Log(string.Format("<color=cyan>{0}\t{1}\t start \t LoadAssetBundleSingle0</color>", allLoadedCount++, bundleName));

            if (errorSet.Contains(bundleName))  //加载过 略过
            {
                loadingAsset.Remove(bundleName);
                LoadNext();
                yield break;
            }
            long size = GetSize(bundleName);

            // 开始加载
            bool isFile;
            string path = GetFullPath(bundleName, out isFile);

            AssetBundle asset = null;
            if (size < LITTLE_SIZE_THRESHOLD)
            {
                asset = AssetBundle.LoadFromFile(path);
            }
            else
            {
                AssetBundleCreateRequest abcr = AssetBundle.LoadFromFileAsync(path);
                if (abcr == null)
                {
                    Debug.LogError("load " + bundleName + " error ");
                    errorSet.Add(bundleName);//记录加载失败的文件
                    loadingAsset.Remove(bundleName);
                    LoadNext();
                    yield break;
                }
                while (!abcr.isDone)
                {
                    yield return 1;
                }
                asset = abcr.assetBundle;
                abcr = null;
            }
            if (asset == null) Debug.LogError("file not exist: " + bundleName);

            // Read only now so that references added or removed while the load was running are
            // carried over. An entry still in use is stored even when the asset is null, so the
            // Is-loaded checks treat it as present.
            int count = loadingAsset[bundleName];
            // A count of 0 or less means every reference was given back while loading, through
            // UnloadOneBundle lowering loadingAsset. Example: one AddToLoadingList then one
            // UnloadOneBundle leaves 0, so the bundle is unloaded at once and nothing is stored.
            if (count <= 0)
            {
                if (asset != null)
                    asset.Unload(false);
                loadingAsset.Remove(bundleName);
                LoadNext();
                yield break;
            }
            BundleCounter bc = new BundleCounter(asset, count, CommonMethod.GetAssetNameFromAssetBundleName(bundleName));
            loadingAsset.Remove(bundleName);
            bundleContainer[bundleName] = bc;

            LoadNext();
        }

        void LoadNext()
        {
            // Starts only the first entry the dictionary enumerates, which is not guaranteed to be
            // the oldest. The loop breaks right after Remove so the enumeration never continues
            // over the changed dictionary. The cap is not checked here; callers call this after
            // freeing a slot or after checking the cap themselves.
            if (waitingTask.Count > 0)
            {
                foreach (KeyValuePair<string, int> kv in waitingTask)
                {
                    loadingAsset.Add(kv.Key, kv.Value);
                    waitingTask.Remove(kv.Key);

                    StartCoroutine(LoadAssetBundleSingle0(kv.Key));
                    break;
                }
            }
        }

        public bool LoadInst(string bundleName)
        {
            // A true result tells the caller that the bundle must still be loaded. Example: the
            // first call creates (null, 1) and returns true; a second call before the object is
            // set gives count 2 and true; once the object is cached, a call gives count 3 and
            // false.
            if (instContainer.ContainsKey(bundleName))
            {
                instContainer[bundleName].count++;
                if (instContainer[bundleName].inst == null)
                {
                    return true;
                }
            }
            else
            {
                instContainer.Add(bundleName, new InstCounter(null, 1));
                return true;
            }
            return false;
        }
        #endregion
        #region 卸载 ab资源

        // unload bundle
        void UnloadBundleOnly(string bundleName, int number)
        {
            // Gives back number references on the bundle and each of its dependencies without
            // touching instContainer. It is used after an object is taken out, so that the
            // instContainer entry alone keeps that object.
            CheckBundleName(ref bundleName);
            UnloadOneBundle(bundleName, number);

            string[] relyBundles = bundleManifest.GetAllDependencies(bundleName);
            // add rely bundle to request list
            if (relyBundles == null)
                return;
            for (int i = 0; i < relyBundles.Length; ++i)
            {
                UnloadOneBundle(relyBundles[i], number);
            }
        }

        void UnloadOneBundle(string bundleName, int number)
        {
            // The shader bundle is never released here, so it stays loaded until Clear or Release.
            if (bundleName == "shader.ab") return;
            if (bundleContainer.ContainsKey(bundleName))
            {
                BundleCounter bc = bundleContainer[bundleName];
                bc.count -= number;
                // Unload(false) frees the bundle file data but leaves objects already loaded from
                // it alive.
                if (bc.count == 0)
                {
                    if (bc.asset != null)
                    {
                        bc.asset.Unload(false);
                    }
                    bundleContainer.Remove(bundleName);
                }
            }
            else if (waitingTask.ContainsKey(bundleName))
            {
                // A queued load whose count falls to exactly number is removed before it ever
                // starts.
                if (waitingTask[bundleName] == number)
                    waitingTask.Remove(bundleName);
                else
                    waitingTask[bundleName] -= number;
            }
            else if (loadingAsset.ContainsKey(bundleName))
            {
                // An in-flight load only has its pending count lowered; LoadAssetBundleSingle0
                // discards the bundle when this reaches zero.
                loadingAsset[bundleName] -= number;
            }
            else
            {
                if (EnableLog)
                    Debug.LogError("Unload assetbundle error, " + bundleName + " doesn't be loaded!!!");
            }
        }
        #endregion
        #region WWW 加载

        void Update()
        {
            if (!IsInitialized) return;


            // Nothing starts while the cap is reached; finishing loads call LoadNext to refill
            // slots.
            if (loadingAsset.Count >= MAX_WWW_COUNT) return;

            // 满足条件 加载等待队列中的资源
            if (waitingTask.Count > 0)
            {
                // Started keys are collected and removed after the loop because a Dictionary can't
                // be changed while foreach is walking it.
                List<string> key = new List<string>();
                foreach (KeyValuePair<string, int> kv in waitingTask)
                {
                    loadingAsset.Add(kv.Key, kv.Value);
                    StartCoroutine(LoadAssetBundleSingle0(kv.Key));
                    key.Add(kv.Key);

                    if (loadingAsset.Count >= MAX_WWW_COUNT)
                        break;
                }
                foreach (string k in key)
                    waitingTask.Remove(k);
            }
        }

        void LateUpdate()
        {
            if (frameCount > 0 && EnableLog)
            {
                Debug.Log("frame load time " + frameCount);
            }
            // Reset every frame, so the logged number covers the loads counted during that frame
            // only.
            frameCount = 0;
        }


        #endregion
        #region 初始化资源列表
        public void Clear()
        {
            // 清理工作
            StopAllCoroutines();
            loadingAsset.Clear();
            waitingTask.Clear();
            errorSet.Clear();
            if (bundleManifest != null)
            {
                bundleManifest = null;
            }

            if (assetFileTool != null)
            {
                // After a manifest load both list fields refer to one object, so its cells are
                // cleared and then both references are dropped; IsInitialized turns false.
                assetFileTool.assetCells.Clear();
                assetFileTool = null;
            }

            if (smallAssetFileTool != null)
            {
                smallAssetFileTool.assetCells.Clear();
                smallAssetFileTool = null;
            }

            foreach (KeyValuePair<string, BundleCounter> kv in bundleContainer)
            {
                if (kv.Value.asset != null)
                {
                    // unload不释放侵泡的引用对象
                    kv.Value.asset.Unload(false);
                }
            }
            // Cached objects lose the reference held here; objects that callers still hold stay
            // valid because the bundles were unloaded with false.
            foreach (KeyValuePair<string, InstCounter> kv in instContainer)
            {
                kv.Value.inst = null;
            }

            instContainer.Clear();
            bundleContainer.Clear();
        }

        /// <summary>
        /// Synchronous form of LoadAndroidManifest. It reads the asset list from Resources when it
        /// is not a file.
        /// </summary>
        void LoadAssetBundleManifest(string bundleName)
        {
            bool isFile;
            string path = GetFullPath(bundleName, out isFile);

            AssetBundle asset = AssetBundle.LoadFromFile(path);
            // The manifest object is taken before the bundle is unloaded with false, so it
            // outlives the bundle.
            bundleManifest = asset.LoadAsset("assetbundlemanifest") as AssetBundleManifest;
            asset.Unload(false);

            path = GetFullPath("assetmanifest", out isFile, true);
            Debug.Log("Load assetmanifest from: " + path + ", isFile = " + isFile);
            if (isFile)
            {
                smallAssetFileTool = AssetFileTool.LoadFromFile(path);
            }
            else
            {
                TextAsset textAsset = Resources.Load<TextAsset>(path);
                smallAssetFileTool = AssetFileTool.LoadFromString(textAsset.text);

                Resources.UnloadAsset(textAsset);
            }
            // Both list fields point to the same loaded list. Setting this last is what makes
            // IsInitialized true.
            assetFileTool = smallAssetFileTool;
            Debug.Log("Load assetmanifest done!");
        }

        /// <summary>
        /// Gates most logs in this class; the manifest-load messages and some error logs print
        /// regardless.
        /// </summary>
        public static bool EnableLog = false;
        public IEnumerator LoadAndroidManifest(string bundleName)
        {
            bool isFile;
            // Runs as a coroutine from Initialize. bundleManifest is set first, but IsInitialized
            // turns true only when assetFileTool is assigned at the end, possibly after the WWW
            // read has waited one or more frames; queued loads start only then.
            string path = GetFullPath(bundleName, out isFile);

            AssetBundle asset = AssetBundle.LoadFromFile(path);
            bundleManifest = asset.LoadAsset("assetbundlemanifest") as AssetBundleManifest;
            asset.Unload(false);

            path = GetFullPath("assetmanifest", out isFile, true);
            Debug.Log("Load assetmanifest from: " + path + ", isFile = " + isFile);
            if (isFile)
            {
                smallAssetFileTool = AssetFileTool.LoadFromFile(path);
            }
            else
            {
                WWW www = new WWW(path);
                yield return www;
                smallAssetFileTool = AssetFileTool.LoadFromString(www.text);
                // The list text has been read into the tool by this point, so the request is
                // disposed right away.
                www.Dispose();
            }
            assetFileTool = smallAssetFileTool;
            Debug.Log("Load assetmanifest done!");
        }
        #endregion
        #region 工具函数 ExistInList等

        bool CheckBundleName(ref string bundleName)
        {
            // Normalizes in place, for example "Model/Hero" becomes "model/hero.ab". A listed name
            // returns true. A missing "model/" name is rewritten by GetReplaceString to
            // "model/default_model" and returns true. Any other missing name returns false. Before
            // initialization no name is listed.
            bundleName = bundleName.ToLower();
            if (!bundleName.EndsWith(".ab"))
                bundleName = bundleName + ".ab";
            if (!ExistInList(bundleName))
            {
                if (EnableLog)
                {
                    if (!bundleName.Contains("animation/dongzuo"))  //动作db文件还没生成，引擎给的警告先去掉，
                    {
                        if (!bundleName.EndsWith("_phy"))
                            Debug.LogError(bundleName + "\t not exist in list");
                    }
                }

                // 替换到默认资源
                string assetName = null;
                string orgName = bundleName;
                if (!GetReplaceString(ref bundleName, ref assetName))
                {
                    return false;
                }
                else
                {
                    if (EnableLog)
                    {
                        Debug.LogError("replace " + orgName + " to " + bundleName);
                    }
                    return true;
                }
            }
            return true;
        }
        bool ExistInList(string asName)
        {
            if (IsInitialized)
            {
                // Both lists are checked, though after a manifest load they are the same object.
                return assetFileTool.assetCells.ContainsKey(asName) || smallAssetFileTool.assetCells.ContainsKey(asName);
            }
            return false;
        }

        long GetSize(string bundleName)
        {
            // Needs initialization, since both list fields are dereferenced. An unlisted name gets
            // 0, which sends it down the synchronous load path.
            if (assetFileTool.assetCells.ContainsKey(bundleName))
            {
                return assetFileTool.assetCells[bundleName].size;
            }
            else if (smallAssetFileTool.assetCells.ContainsKey(bundleName))
            {
                return smallAssetFileTool.assetCells[bundleName].size;
            }
            if (EnableLog)
                Debug.LogError(bundleName + "\t size = 0");
            return 0;
        }

        string GetFullPath(string bundleName, out bool isFile, bool isManifest = false)
        {
            // isFile is set by AssetFileTool; the manifest loaders use it to choose between
            // reading a file and the other route.
            return AssetFileTool.GetFullPath(bundleName, out isFile, isManifest);
        }

        public bool IsBundle(string bundleName)
        {
            // Checks list membership only, with no default-model fallback. ".ab" is added unless
            // the name already ends with it, for example "hero" gives "hero.ab". A name of three
            // characters or fewer is looked up unchanged.
            bundleName = bundleName.ToLower();
            int length = bundleName.Length;
            bool isBundle = true;
            if (length > 3)
            {
                isBundle = isBundle && (bundleName[length - 1] == 'b');
                isBundle = isBundle && (bundleName[length - 2] == 'a');
                isBundle = isBundle && (bundleName[length - 3] == '.');
            }
            if (!isBundle)
            {
                bundleName = bundleName + ".ab";
            }
            if (ExistInList(bundleName))
            {
                return true;
            }
            return false;
        }

        #endregion
        #region 加载shader

        /// <summary>
        /// Holds the loaded shaders so that the references stay alive after the bundle is loaded.
        /// </summary>
        List<Shader> m_Shaders = new List<Shader>();
        IEnumerator LoadAllShader()
        {
            // Waits for the manifest coroutine, because GetFullPath and the tables need the list
            // to be loaded.
            while (!IsInitialized)
            {
                yield return null;
            }
            string bundleName = "shader.ab";
            bool isBundle;
            string path = GetFullPath(bundleName, out isBundle);

            AssetBundle ab = AssetBundle.LoadFromFile(path);
            if (ab != null)
            {
                // The shader bundle is stored with count 1 outside the queue. UnloadOneBundle
                // ignores its name, so only Clear or Release unloads it.
                BundleCounter bc = new BundleCounter(ab, 1, CommonMethod.GetAssetNameFromAssetBundleName(bundleName));
                bundleContainer[bundleName] = bc;

                frameCount++;
                if (EnableLog)
                    Debug.Log(string.Format("<color=red>{0}\t{1}\t LoadBundleAndDependenciesBlock</color>", allLoadedCount++, bundleName));
            }
            else
            {
                if (EnableLog)
                    Debug.LogError(bundleName + "\t load failed!");
            }

            if (ab != null)
            {
                Shader[] shaders = ab.LoadAllAssets<Shader>();
                // Warm-up runs after all shaders from the bundle are loaded; unsupported shaders
                // are only logged by name.
                Shader.WarmupAllShaders();
                m_Shaders = new List<Shader>(shaders);
                foreach (var sh in m_Shaders)
                {
                    if (!sh.isSupported)
                    {
                        Debug.Log(sh.name);
                    }
                }
            }
        }

        #endregion
        public void LogAsset()
        {
            // Each line shows the reference count, the bundle's instance ID and the name.
            string content = "AssetBundleManager -> Bundle List, total count: " + bundleContainer.Count + "\n";
            foreach (KeyValuePair<string, BundleCounter> kv in bundleContainer)
            {
                content += string.Format("{0},\t{1},\t{2}\n", kv.Value.count, kv.Value.asset.GetInstanceID(), kv.Key);
            }
            Debug.LogWarning(content);
            content = "AssetBundleManager -> Instance List, total count: " + instContainer.Count + "\n";
            foreach (KeyValuePair<string, InstCounter> kv in instContainer)
            {
                // Request entries whose object is not loaded yet print -1 in place of an instance
                // ID.
                if (kv.Value.inst != null)
                    content += string.Format("{0},\t{1},\t{2}\n", kv.Value.count, kv.Value.inst.GetInstanceID(), kv.Key);
                else
                    content += string.Format("{0},\t{1},\t{2}\n", kv.Value.count, -1, kv.Key);
            }
            Debug.LogWarning(content);
        }
        //没有资源时替换成默认资源
        string defautlModel = "default_model";
        public bool GetReplaceString(ref string bundleName, ref string assetName)
        {
            // Only names under "model/" have a fallback. The replacement carries no ".ab" suffix.
            if (bundleName.StartsWith("model/"))
            {
                bundleName = "model/" + defautlModel;
                // Callers that pass null for assetName get only the bundle name rewritten.
                if (assetName != null)
                {
                    assetName = defautlModel;
                }
                return true;
            }

            return false;
        }

        void Start()
        {
        }

        #region 释放
        public static AssetBundleManager Instance
        {
            get
            {
                // Created lazily on first access. DontDestroyOnLoad keeps it across scene loads.
                // The static field is set only here, so a component added another way is never
                // returned.
                if (instance == null)
                {
                    GameObject manager = new GameObject("AssetBundleManager");
                    instance = manager.AddComponent<AssetBundleManager>();
                    DontDestroyOnLoad(manager);
                }

                return instance;
            }
        }

        static AssetBundleManager instance = null;

        /// <summary>
        /// Like Clear, but the manifest and asset lists are kept, so IsInitialized stays true and
        /// new requests can load at once.
        /// </summary>
        public void Release()
        {
            // 清理工作
            StopAllCoroutines();
            loadingAsset.Clear();
            waitingTask.Clear();
            errorSet.Clear();

            foreach (KeyValuePair<string, BundleCounter> kv in bundleContainer)
            {
                if (kv.Value.asset != null)
                {
                    // unload不释放侵泡的引用对象
                    kv.Value.asset.Unload(false);
                }
            }
            foreach (KeyValuePair<string, InstCounter> kv in instContainer)
            {
                // Objects that callers still hold stay valid; only this table's references are
                // dropped before the table is emptied.
                kv.Value.inst = null;
            }

            instContainer.Clear();
            bundleContainer.Clear();
        }
        #endregion
    }
}
