/*
 * Loads audio clips by path, using a bundle when the global UseBundle switch is on and the path is
 * registered as a bundle. The blocking load tries the cached bundle asset first, then loads the
 * bundle synchronously, then uses resources. The async load checks the loaded bundle, then loads
 * the bundle and asset asynchronously. It falls back to resources on any null. The coroutine load
 * waits per frame for the bundle and takes a caller-given type, then uses the same
 * null-means-resources rule.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssetLoad
{
    public class SingleAssetLoader : LoaderBase
    {
        public bool UseBundle(string pathName)
        {
            // With the switch off, every path goes to resources whether or not it has a bundle.
            if (AssetBundleManager.Instance.UseBundle
               && AssetBundleManager.Instance.IsBundle(pathName))
            {
                return true;
            }
            return false;
        }

        public AudioClip LoadBlock(string pathName)
        {
            AudioClip ret = null;

            if (UseBundle(pathName))
            {
                // The asset name is what follows the last slash, e.g. "Sfx/ui/click" gives
                // "click"; a path with no slash is used whole.
                string assetName = pathName.Remove(0, (pathName.LastIndexOf("/") + 1));
                ret = AssetBundleManager.Instance.LoadAssetFromBundleBlock(pathName,
                    assetName, typeof(AudioClip), false) as AudioClip;

                // A null from the first lookup leads to loading the bundle synchronously and
                // looking up the asset once more.
                if (ret == null)
                {
                    AssetBundle assetBundle = AssetBundleManager.Instance.LoadSingleBundleBlock(pathName);
                    if (assetBundle != null)
                    {
                        ret = AssetBundleManager.Instance.LoadAssetFromBundleBlock(pathName,
                            assetName, typeof(AudioClip), false) as AudioClip;
                    }
                }
            }
            // Resources serve every null case, including an asset that is not an AudioClip.
            if (ret == null)
            {
                ret = ResourceManager.Instance.LoadResourceBlock(pathName) as AudioClip;
            }
            return ret;
        }

        /// <summary>
        /// The callback is required in the signature but may still be null; the load still runs and
        /// the result is discarded.
        /// </summary>
        public void LoadAsync(string pathName, LoadComplete callback)
        {
            if (UseBundle(pathName))
            {
                LoadAsyncFromBundle(pathName, callback);
            }
            else
            {
                LoadAsyncFromResource(pathName, callback);
            }
        }

        /// <summary>
        /// Three stages: the loaded-bundle lookup, then an async bundle load, then an async asset
        /// load, each ending in LoadAsyncFromBundleCallback.
        /// </summary>
        private void LoadAsyncFromBundle(string pathName, LoadComplete callback)
        {
            string assetName = pathName.Remove(0, (pathName.LastIndexOf("/") + 1));
            var clip = AssetBundleManager.Instance.LoadAssetFromBundleBlock(pathName,
                assetName, typeof(AudioClip), false) as AudioClip;
            if (clip != null)
            {
                LoadAsyncFromBundleCallback(pathName, clip, callback);
            }
            else
            {
                AssetBundleManager.Instance.LoadSingleBundleAsync(pathName, (path, bundle) =>
                {
                    if (bundle != null)
                    {
                        AssetBundleManager.Instance.LoadAssetFromBundleAsync(pathName, assetName, typeof(AudioClip), (asset) =>
                        {
                            LoadAsyncFromBundleCallback(pathName, asset, callback);
                        }, false);
                    }
                    else
                    {
                        // clip is null in this branch, so a failed bundle load always leads to the
                        // resource fallback.
                        LoadAsyncFromBundleCallback(pathName, clip, callback);
                    }
                });
            }
        }

        /// <summary>
        /// A non-null asset goes to the callback; null starts LoadAsyncFromResource, whose result
        /// goes to the callback unchecked.
        /// </summary>
        private void LoadAsyncFromBundleCallback(string pathName, UnityEngine.Object asset, LoadComplete callback)
        {
            if (asset != null)
            {
                if (callback != null)
                {
                    callback(asset);
                }
            }
            else
            {
                LoadAsyncFromResource(pathName, callback);
            }
        }

        private void LoadAsyncFromResource(string pathName, LoadComplete callback)
        {
            ResourceManager.Instance.LoadResourceAsync(pathName, (path, asset) =>
            {
                if (callback != null)
                {
                    callback(asset);
                }
            });
        }

        /// <summary>
        /// The requested type controls only the bundle lookup, not the resource branch; this lookup
        /// passes true as the final argument, unlike the false used in the block and async lookups.
        /// </summary>
        public IEnumerator LoadCoroutine(string pathName, Type type, LoadComplete callback)
        {
            if (UseBundle(pathName))
            {
                // The bundle load is started, then the coroutine yields each frame, with no limit,
                // until the manager reports it as loaded.
                AssetBundleManager.Instance.LoadSingleBundleCoroutine(pathName);
                while (!AssetBundleManager.Instance.IsLoadedSingleBundle(pathName))
                {
                    yield return null;
                }
                string assetName = pathName.Remove(0, (pathName.LastIndexOf("/") + 1));
                UnityEngine.Object asset = AssetBundleManager.Instance.LoadAssetFromBundleBlock(pathName,
                    assetName, type, true);
                LoadCoroutineFromBundleCallback(pathName, asset, callback);
            }
            else
            {
                LoadAsyncFromResource(pathName, callback);
            }
        }

        /// <summary>
        /// Same rule as the async helper: a bundle asset that is present is delivered, and a
        /// missing one is reloaded through resources.
        /// </summary>
        private void LoadCoroutineFromBundleCallback(string pathName, UnityEngine.Object asset, LoadComplete callback)
        {
            if (asset != null)
            {
                if (callback != null)
                {
                    callback(asset);
                }
            }
            else
            {
                LoadAsyncFromResource(pathName, callback);
            }
        }

        /// <summary>
        /// The routing is decided again when Unload is called, so the release goes to the source
        /// the current flags select.
        /// </summary>
        public void Unload(string pathName)
        {
            if (UseBundle(pathName))
            {
                AssetBundleManager.Instance.UnloadSingleBundle(pathName);
            }
            else
            {
                ResourceManager.Instance.UnloadResource(pathName);
            }
        }
    }
}
