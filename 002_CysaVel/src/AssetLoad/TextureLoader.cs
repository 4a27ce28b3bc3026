/*
 * Loads Texture2D assets by path, using bundles when the TextureBundle flag is on and the path is
 * a bundle. The blocking load tries the loaded bundle, then a synchronous bundle load, then
 * Unity's Resources.Load. The callback and coroutine loads pass a null bundle result straight to
 * the caller. Their resource branches use different ResourceManager calls: the generic
 * LoadResourceAsync_WithOutRefCount for async loads, and plain LoadResourceAsync for the
 * coroutine. Unload goes through the same gate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssetLoad
{
    public class TextureLoader : LoaderBase
    {
        public bool UseBundle(string pathName)
        {
            // The gate is the TextureBundle flag, so texture routing depends on that flag.
            if (AssetBundleManager.Instance.TextureBundle
               && AssetBundleManager.Instance.IsBundle(pathName))
            {
                return true;
            }
            return false;
        }

        public Texture2D LoadBlock(string pathName)
        {
            Texture2D ret = null;

            if (UseBundle(pathName))
            {
                // For "UI/icons/coin" the asset name is "coin"; with no slash the whole path is
                // the name.
                string assetName = pathName.Remove(0, (pathName.LastIndexOf("/") + 1));
                ret = AssetBundleManager.Instance.LoadAssetFromBundleBlock(pathName,
                    assetName, typeof(Texture2D), true) as Texture2D;

                if (ret == null)
                {
                    AssetBundle assetBundle = AssetBundleManager.Instance.LoadSingleBundleBlock(pathName);
                    if (assetBundle != null)
                    {
                        ret = AssetBundleManager.Instance.LoadAssetFromBundleBlock(pathName,
                            assetName, typeof(Texture2D), true) as Texture2D;
                    }
                }
            }
            if (ret == null)
            {
                // This fallback calls Resources.Load directly with a Texture2D filter, not
                // ResourceManager, and gives null when nothing of that type is at the path.
                ret = Resources.Load(pathName, typeof(Texture2D)) as Texture2D;
            }
            return ret;
        }

        /// <summary>
        /// The callback may run before this returns when the texture is already in a loaded bundle.
        /// </summary>
        public void LoadAsync(string pathName, LoadComplete callback)
        {
            if (UseBundle(pathName))
            {
                string assetName = pathName.Remove(0, (pathName.LastIndexOf("/") + 1));
                Texture2D asset = AssetBundleManager.Instance.LoadAssetFromBundleBlock(pathName, assetName, typeof(Texture2D), true) as Texture2D;
                if (asset != null)
                {
                    if (callback != null)
                    {
                        callback(asset);
                    }
                }
                else
                {
                    // When the bundle loads, the texture is read synchronously; a null bundle or a
                    // missing asset reaches the callback as null, with no resource fallback.
                    AssetBundleManager.Instance.LoadSingleBundleAsync(pathName, (path, bundle) =>
                    {
                        if (bundle != null)
                        {
                            Texture2D tex = AssetBundleManager.Instance.LoadAssetFromBundleBlock(pathName,
                                assetName, typeof(Texture2D), true) as Texture2D;
                            if (callback != null)
                            {
                                callback(tex);
                            }
                        }
                        else
                        {
                            if (callback != null)
                            {
                                callback(null);
                            }
                        }
                    });
                }
            }
            else
            {
                // The async resource branch uses the generic call typed to Texture2D;
                // LoadCoroutine uses the untyped LoadResourceAsync instead.
                ResourceManager.Instance.LoadResourceAsync_WithOutRefCount<Texture2D>(pathName, (path, asset) =>
                {
                    if (callback != null)
                    {
                        callback(asset);
                    }
                });

            }
        }

        public IEnumerator LoadCoroutine(string pathName, LoadComplete callback)
        {
            if (UseBundle(pathName))
            {
                // The coroutine polls once per frame, with no timeout, until the manager reports
                // the bundle as loaded.
                AssetBundleManager.Instance.LoadSingleBundleCoroutine(pathName);
                while (!AssetBundleManager.Instance.IsLoadedSingleBundle(pathName))
                {
                    yield return null;
                }
                string assetName = pathName.Remove(0, (pathName.LastIndexOf("/") + 1));
                Texture2D tex = AssetBundleManager.Instance.LoadAssetFromBundleBlock(pathName,
                    assetName, typeof(Texture2D), true) as Texture2D;

                if (callback != null)
                {
                    callback(tex);
                }
            }
            else
            {
                // This branch does not yield, so the coroutine ends at once and the callback comes
                // later.
                ResourceManager.Instance.LoadResourceAsync(pathName, (path, asset) =>
                {
                    if (callback != null)
                    {
                        callback(asset);
                    }
                });
            }
        }

        /// <summary>
        /// Unload checks the same gate at the time of the call to choose between releasing the
        /// bundle and releasing the resource.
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
