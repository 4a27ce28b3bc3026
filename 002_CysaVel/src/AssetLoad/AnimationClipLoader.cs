/*
 * Loads animation clips by path from either an asset bundle or the resource system. A path goes to
 * a bundle only when the bundle manager's global UseBundle switch is on and IsBundle reports the
 * path as a bundle; every other path goes to ResourceManager. Each bundle lookup uses the text
 * after the last slash as the asset name. The blocking load falls back to resources whenever the
 * bundle yields nothing, while the callback and coroutine loads pass a null bundle result straight
 * to the caller. Unload runs the same check again, so it releases from whichever source that check
 * selects when it is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssetLoad
{
    public class AnimationClipLoader : LoaderBase
    {
        /// <summary>
        /// Both conditions must hold: with the global switch off, every path is sent to resources
        /// even if a bundle exists for it.
        /// </summary>
        public bool UseBundle(string pathName)
        {
            if (AssetBundleManager.Instance.UseBundle
               && AssetBundleManager.Instance.IsBundle(pathName))
            {
                return true;
            }
            return false;
        }

        public AnimationClip LoadBlock(string pathName)
        {
            AnimationClip ret = null;

            if (UseBundle(pathName))
            {
                // The asset name is the text after the last slash, e.g. "Anim/Hero/run" has its
                // last slash at index 9, so 10 characters are removed and "run" remains; a path
                // without a slash gives LastIndexOf -1, nothing is removed, and the whole path is
                // used.
                string assetName = pathName.Remove(0, (pathName.LastIndexOf("/") + 1));
                // The first lookup runs without loading anything; a null result leads to loading
                // the bundle synchronously and retrying the lookup once.
                ret = AssetBundleManager.Instance.LoadAssetFromBundleBlock(pathName,
                    assetName, typeof(AnimationClip), true) as AnimationClip;

                if (ret == null)
                {
                    AssetBundle assetBundle = AssetBundleManager.Instance.LoadSingleBundleBlock(pathName);
                    if (assetBundle != null)
                    {
                        ret = AssetBundleManager.Instance.LoadAssetFromBundleBlock(pathName,
                            assetName, typeof(AnimationClip), true) as AnimationClip;
                    }
                }
            }
            // Resources are the fallback for every null outcome: bundles not in use, the bundle
            // failing to load, the asset missing, or an asset that is not an AnimationClip, since
            // the "as" cast then gives null.
            if (ret == null)
            {
                ret = ResourceManager.Instance.LoadResourceBlock(pathName) as AnimationClip;
            }
            return ret;
        }

        /// <summary>
        /// The callback may run synchronously, before this returns, when the first bundle lookup
        /// succeeds; otherwise it runs later from a manager callback.
        /// </summary>
        public void LoadAsync(string pathName, LoadComplete callback)
        {
            if (UseBundle(pathName))
            {
                string assetName = pathName.Remove(0, (pathName.LastIndexOf("/") + 1));
                AnimationClip asset = AssetBundleManager.Instance.LoadAssetFromBundleBlock(pathName,
                    assetName, typeof(AnimationClip), true) as AnimationClip;
                if (asset != null)
                {
                    if (callback != null)
                    {
                        callback(asset);
                    }
                }
                else
                {
                    // After the bundle loads, the asset is read with the blocking lookup, and a
                    // null result is passed on as null without trying resources.
                    AssetBundleManager.Instance.LoadSingleBundleAsync(pathName, (path, bundle) =>
                    {
                        if (bundle != null)
                        {
                            asset = AssetBundleManager.Instance.LoadAssetFromBundleBlock(pathName,
                                assetName, typeof(AnimationClip), true) as AnimationClip;
                            if (callback != null)
                            {
                                callback(asset);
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
                // The resource asset goes to the callback without a cast, so the caller receives
                // whatever object is stored under the path.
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
        /// There is no timeout: the coroutine yields one frame at a time until the manager reports
        /// the bundle as loaded.
        /// </summary>
        public IEnumerator LoadCoroutine(string pathName, LoadComplete callback)
        {
            if (UseBundle(pathName))
            {
                AssetBundleManager.Instance.LoadSingleBundleCoroutine(pathName);
                while (!AssetBundleManager.Instance.IsLoadedSingleBundle(pathName))
                {
                    yield return null;
                }
                string assetName = pathName.Remove(0, (pathName.LastIndexOf("/") + 1));
                AnimationClip asset = AssetBundleManager.Instance.LoadAssetFromBundleBlock(pathName,
                    assetName, typeof(AnimationClip), true) as AnimationClip;

                if (callback != null)
                {
                    callback(asset);
                }
            }
            else
            {
                // In this branch the coroutine ends at once, and the callback comes later from the
                // resource manager.
                ResourceManager.Instance.LoadResourceAsync(pathName, (path, asset) =>
                {
                    if (callback != null)
                    {
                        callback(asset);
                    }
                });
            }
        }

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
