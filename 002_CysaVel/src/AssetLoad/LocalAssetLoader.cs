/*
 * Gives one shared place to reach each asset loader through the lazily created AssetLoaderManager
 * singleton. PrefabLoader decides for each path whether a prefab comes from an asset bundle
 * through AssetBundleManager or from Resources through ResourceManager. Its blocking load, async
 * load, cache lookup and unload all go through UseBundle, so a given path picks the same source in
 * every call as long as the bundle flags stay the same. Bundle loads first bring in the bundle and
 * its dependencies, then ask for the asset named by the last path segment.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AssetLoaderManager
{
    /// <summary>
    /// Backing field for Instance; it stays null until the first access creates the only instance.
    /// </summary>
    private static AssetLoaderManager m_Instance;

    public AssetLoad.DictLoader dictLoader = new AssetLoad.DictLoader();
    public AssetLoad.AudioLoader audioLoader = new AssetLoad.AudioLoader();
    public AssetLoad.TextureLoader textureLoader = new AssetLoad.TextureLoader();
    public AssetLoad.AnimationClipLoader animationClipLoader = new AssetLoad.AnimationClipLoader();
    public AssetLoad.MeshLoader meshLoader = new AssetLoad.MeshLoader();
    public AssetLoad.PrefabLoader prefabLoader = new AssetLoad.PrefabLoader();

    public static AssetLoaderManager Instance
    {
        get
        {
            // The first access creates the instance. Because the constructor is private, this
            // getter is the only way to obtain one.
            if (m_Instance == null)
            {
                m_Instance = new AssetLoaderManager();
            }
            return m_Instance;
        }
    }

    /// <summary>
    /// Private so that callers must go through Instance.
    /// </summary>
    private AssetLoaderManager()
    {
    }
}

namespace AssetLoad
{
    /// <summary>
    /// Empty common base for the loaders held by AssetLoaderManager.
    /// </summary>
    public class LoaderBase
    {
    }

    public class PrefabLoader : LoaderBase
    {
        public PrefabLoader()
        {
        }

        /// <summary>
        /// True：从AssetBundle加载，False：从Resources目录下加载
        /// 
        /// 加载bundle资源的条件：
        /// 1 AssetBundleManager.Instance.PrefabBundle == true
        /// 2 AssetBundleManager.Instance.IsBundle返回true
        /// 3 如果pathName以"Models/"开头则需要AssetBundleManager.Instance.ModelBundle == true
        /// 4 如果pathName以"Effect/"开头则需要AssetBundleManager.Instance.EffectBundle == true
        /// </summary>
        public bool UseBundle(string pathName)
        {
            // The checks run in order and the first failing one returns false. For example,
            // "Models/Hero" needs PrefabBundle, IsBundle and ModelBundle to be true, while
            // "UI/Panel" needs only the first two. The prefix tests are case-sensitive.
            if (AssetBundleManager.Instance.PrefabBundle == false)
            {
                return false;
            }
            if (AssetBundleManager.Instance.IsBundle(pathName)== false)
            {
                return false;
            }
            if (pathName.StartsWith("Models/") && AssetBundleManager.Instance.ModelBundle == false)
            {
                return false;
            }
            if (pathName.StartsWith("Effect/") && AssetBundleManager.Instance.EffectBundle == false)
            {
                return false;
            }
            return true;
        }


        #region Block同步

        /// <summary>
        /// Synchronous load. It returns null only when neither the bundle nor Resources yields a
        /// GameObject.
        /// </summary>
        public GameObject LoadBlock(string pathName)
        {
            GameObject obj = null;
            if (UseBundle(pathName))
            {
                // The bundle and its dependencies must be loaded before the asset lookup below,
                // otherwise the asset cannot be read from it.
                AssetBundleManager.Instance.LoadBundleAndDependenciesBlock(pathName);                
                // Keeps the text after the last '/'. For "Effect/Fire/Boom", LastIndexOf gives 11,
                // Remove(0, 12) leaves "Boom". A path with no '/' gives -1, so Remove(0, 0) keeps
                // the whole string.
                string name = pathName.Remove(0, pathName.LastIndexOf("/") + 1);
                obj = AssetBundleManager.Instance.LoadAssetFromBundleBlock(pathName, name, typeof(GameObject), true) as GameObject;
            }
            // Also catches the case where the bundle route was taken but the bundle holds no such
            // GameObject, and falls back to Resources.
            if (obj == null)
            {
                obj = ResourceManager.Instance.LoadResourceBlock(pathName) as GameObject;
            }
            return obj;
        }

        #endregion

        #region Async异步

        /// <summary>
        /// Returns at once. The callback runs later with the loaded asset, and a null callback is
        /// allowed because both branches check for it.
        /// </summary>
        public void LoadAsync(string pathName, LoadComplete callback)
        {
            if (UseBundle(pathName))
            {
                // The bundle route runs as a coroutine through RunCoroutine, because this class is
                // not a MonoBehaviour and cannot start coroutines itself.
                CysaVel.RunCoroutine.Run(LoadCoroutine(pathName,delegate(UnityEngine.Object asset)
                {
                    if(callback != null)
                    {
                        callback(asset);
                    }
                }));
            }
            else
            {
                // The path argument of the Resources callback is dropped, so the caller only
                // receives the asset.
                ResourceManager.Instance.LoadResourceAsync(pathName, delegate(string path, Object asset)
                {
                    if(callback != null)
                    {
                        callback(asset);
                    }
                }, null);
            }
        }

        /// <summary>
        /// Re-checks UseBundle on its own, so it also works if the bundle flags changed after
        /// LoadAsync chose this route.
        /// </summary>
        private IEnumerator LoadCoroutine(string pathName, LoadComplete callback)
        {
            if (UseBundle(pathName))
            {
                AssetBundleManager.Instance.LoadBundleAndDependenciesAsync(pathName, false);
                // Polls once per frame until the bundle and all its dependencies report loaded.
                // The asset itself is then read synchronously.
                while (AssetBundleManager.Instance.IsLoadedBundleAndDependencies(pathName) == false)
                {
                    yield return null;
                }
                string name = pathName.Remove(0, pathName.LastIndexOf("/") + 1);
                GameObject obj = AssetBundleManager.Instance.LoadAssetFromBundleBlock(pathName, name, typeof(GameObject), true) as GameObject;
                // Unlike LoadBlock, there is no Resources fallback here: a GameObject missing from
                // the bundle reaches the callback as null.
                if (callback != null)
                {
                    callback(obj);
                }
            }
            // 若有必要则从Resource目录读取资源
            else
            {
                ResourceManager.Instance.LoadResourceAsync(pathName, delegate(string path, Object asset)
                {
                    if (callback != null)
                    {
                        callback(asset);
                    }
                }, null);                
            }
        }
        #endregion

        /// <summary>
        /// Reads the asset straight from the bundle without loading the bundle first, so the bundle
        /// must already be loaded. On the Resources route it asks GetResource instead of starting a
        /// load.
        /// </summary>
        public GameObject GetCachedPrefab(string pathName)
        {
            if (UseBundle(pathName))
            {
                string name = pathName.Remove(0, pathName.LastIndexOf("/") + 1);
                GameObject obj = AssetBundleManager.Instance.LoadAssetFromBundleBlock(pathName, name, typeof(GameObject), true) as GameObject;
                return obj;
            }
            else
            {
                return ResourceManager.Instance.GetResource(pathName) as GameObject;
            }
        }

        public void Unload(string pathName)
        {
            // UseBundle must give the same answer as it did at load time, or the release goes to
            // the wrong manager.
            if (UseBundle(pathName))
            {
                AssetBundleManager.Instance.UnloadSingleBundle(pathName,1);
            }
            else
            {
                ResourceManager.Instance.UnloadResource(pathName);
            }
        }
    }
}
