/*
 * Loads text assets synchronously, through bundles when the DictBundle flag is on and the path is
 * a bundle. The bundle is loaded whole with a blocking call and read directly through Unity's
 * AssetBundle.LoadAsset. Resources are the fallback when that yields nothing, and Unload applies
 * the same gate again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssetLoad
{
    public class DictLoader : LoaderBase
    {
        public bool UseBundle(string pathName)
        {
            if (AssetBundleManager.Instance.DictBundle
               && AssetBundleManager.Instance.IsBundle(pathName))
            {
                return true;
            }
            return false;
        }

        public TextAsset LoadBlock(string pathName)
        {
            TextAsset ret = null;

            if (UseBundle(pathName))
            {
                // There is no lookup of an already loaded asset first; the bundle load runs every
                // time.
                AssetBundle assetBundle = AssetBundleManager.Instance.LoadSingleBundleBlock(pathName);
                if (assetBundle != null)
                {
                    string assetName = pathName.Remove(0, (pathName.LastIndexOf("/") + 1));
                    // The "as" cast returns null for assets that are not TextAssets, which also
                    // sends the load to resources.
                    ret = assetBundle.LoadAsset(assetName) as TextAsset;
                }
            }
            if (ret == null)
            {
                ret = ResourceManager.Instance.LoadResourceBlock(pathName) as TextAsset;
            }
            return ret;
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
