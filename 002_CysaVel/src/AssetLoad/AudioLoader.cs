/*
 * Loads audio clips by path. Bundles are used only when the manager's AudioBundle flag is on and
 * the path is registered as a bundle. The asynchronous path works in stages: it reads the clip
 * from an already loaded bundle, or else it loads the bundle and then the asset asynchronously. A
 * null at any stage hands the request to the resource loader. Both the async and coroutine routes
 * finish through small callback helpers that forward a non-null asset or start that resource load.
 * The blocking load follows the same order synchronously.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssetLoad
{
    public class AudioLoader : LoaderBase
    {
        /// <summary>
        /// The gate is the AudioBundle flag, so audio routing depends on that flag alone and not on
        /// any other bundle switch.
        /// </summary>
        public bool UseBundle(string pathName)
        {
            if (AssetBundleManager.Instance.AudioBundle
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
                // For "Sound/bgm/title" this yields "title"; a path without a slash is used whole
                // as the asset name.
                string assetName = pathName.Remove(0, (pathName.LastIndexOf("/") + 1));
                // Block and async lookups pass false as the last argument, but LoadCoroutine
                // passes true.
                ret = AssetBundleManager.Instance.LoadAssetFromBundleBlock(pathName,
                    assetName, typeof(AudioClip), false) as AudioClip;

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
            // This catches a disabled bundle, a failed bundle load, a missing asset, or an object
            // that is not an AudioClip.
            if (ret == null)
            {
                ret = ResourceManager.Instance.LoadResourceBlock(pathName) as AudioClip;
            }
            return ret;
        }

        /// <summary>
        /// The callback is optional; with null, the load still happens and the result is dropped.
        /// </summary>
        public void LoadAsync(string pathName, LoadComplete callback = null)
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
        /// If the first lookup returns null, the bundle is loaded asynchronously, the asset is then
        /// loaded asynchronously, and the final result goes through LoadAsyncFromBundleCallback.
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
                        // clip is always null in this branch, so this call always falls through to
                        // the resource load.
                        LoadAsyncFromBundleCallback(pathName, clip, callback);
                    }
                });
            }
        }

        /// <summary>
        /// A non-null asset goes to the callback; a null asset starts the resource load, and the
        /// callback then gets whatever ResourceManager returns.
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
        /// The type parameter is used only for the bundle lookup; the resource branch ignores it.
        /// </summary>
        public IEnumerator LoadCoroutine(string pathName, Type type, LoadComplete callback)
        {
            if (UseBundle(pathName))
            {
                // The bundle load is started, then polled once per frame with no timeout until
                // IsLoadedSingleBundle is true.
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
        /// Works the same way as LoadAsyncFromBundleCallback: a null bundle asset means falling
        /// back to resources.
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
        /// Unload checks UseBundle again, so it releases the bundle or the resource according to
        /// the AudioBundle flag at the moment it is called.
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
