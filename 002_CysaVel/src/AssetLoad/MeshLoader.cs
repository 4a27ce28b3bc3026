/*
 * Loads meshes stored as prefabs: each route loads a GameObject and takes sharedMesh from the
 * MeshFilter on its root. Bundles are used when the global UseBundle switch is on and the path is
 * a bundle. The async bundle route runs the LoadFromBundle coroutine through
 * CysaVel.RunCoroutine.Run, which waits for the bundle and its dependencies. If no mesh comes out
 * of it, the route falls back to LoadFromResourceAsync. The returned mesh is the shared asset, so
 * changing it affects every object that uses it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssetLoad
{
    public class MeshLoader : LoaderBase
    {
        public bool UseBundle(string pathName)
        {
            if (AssetBundleManager.Instance.UseBundle
               && AssetBundleManager.Instance.IsBundle(pathName))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// GetComponent checks only the root object, so a mesh on a child object is not found and
        /// yields null.
        /// </summary>
        public Mesh LoadBlock(string pathName)
        {
            Mesh ret = null;

            if (UseBundle(pathName))
            {
                // The bundle is loaded with a blocking call and read directly by asset name,
                // without the manager's asset lookup.
                AssetBundle assetBundle = AssetBundleManager.Instance.LoadSingleBundleBlock(pathName);
                if (assetBundle != null)
                {
                    string assetName = pathName.Remove(0, (pathName.LastIndexOf("/") + 1));
                    GameObject go = assetBundle.LoadAsset(assetName) as GameObject;
                    if (go != null)
                    {
                        MeshFilter mf = go.GetComponent<MeshFilter>();
                        if (mf != null)
                        {
                            ret = mf.sharedMesh;
                        }
                    }
                }
            }
            // The fallback also covers a prefab that loaded but has no MeshFilter on its root, or
            // a MeshFilter with no mesh.
            if (ret == null)
            {
                GameObject go = ResourceManager.Instance.LoadResourceBlock(pathName) as GameObject;
                if (go != null)
                {
                    MeshFilter mf = go.GetComponent<MeshFilter>();
                    if (mf != null)
                    {
                        ret = mf.sharedMesh;
                    }
                }
            }
            return ret;
        }

        public void LoadAsync(string pathName, LoadComplete callback)
        {
            if (UseBundle(pathName))
            {
                // LoadFromBundle is an iterator, so none of its body runs until the coroutine
                // runner starts driving it.
                CysaVel.RunCoroutine.Run(LoadFromBundle(pathName, (asset) =>
                {
                    // Here asset is the prefab GameObject, not a Mesh; the Mesh is read from the
                    // MeshFilter on its root object.
                    Mesh bundleMesh = null;
                    GameObject prefab = asset as GameObject;
                    if (prefab != null)
                    {
                        MeshFilter mf = prefab.GetComponent<MeshFilter>();
                        if (mf != null)
                        {
                            bundleMesh = mf.sharedMesh;
                        }
                    }
                    if (bundleMesh != null)
                    {
                        if (callback != null)
                        {
                            callback(bundleMesh);
                        }
                    }
                    else
                    {
                        // The resource fallback also extracts the Mesh from the prefab.
                        LoadFromResourceAsync(pathName, (mesh) =>
                        {
                            if (callback != null)
                            {
                                callback(mesh);
                            }
                        });
                    }
                }));
            }
            else
            {
                // Assets that are not GameObjects, or prefabs without a root MeshFilter, give the
                // callback null, with no further fallback.
                ResourceManager.Instance.LoadResourceAsync(pathName, (path, asset) =>
                {
                    Mesh meshfilter = null;
                    if (asset != null)
                    {
                        if (asset is GameObject)
                        {
                            GameObject go = asset as GameObject;
                            MeshFilter mf = go.GetComponent<MeshFilter>();
                            if (mf != null)
                            {
                                meshfilter = mf.sharedMesh;
                            }
                        }
                    }
                    if (callback != null)
                    {
                        callback(meshfilter);
                    }
                });
            }
        }

        /// <summary>
        /// Unload releases only the single bundle for this path; dependencies loaded by
        /// LoadFromBundle are not released here.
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

        /// <summary>
        /// Gets the Mesh from the prefab the same way as the resource branch of LoadAsync; it is
        /// the fallback when the bundle gives no mesh.
        /// </summary>
        private void LoadFromResourceAsync(string pathName, LoadComplete callback)
        {
            ResourceManager.Instance.LoadResourceAsync(pathName, (path, asset) =>
            {
                Mesh meshfilter = null;
                if (asset != null)
                {
                    if (asset is GameObject)
                    {
                        GameObject go = asset as GameObject;
                        MeshFilter mf = go.GetComponent<MeshFilter>();
                        if (mf != null)
                        {
                            meshfilter = mf.sharedMesh;
                        }
                    }
                }
                if (callback != null)
                {
                    callback(meshfilter);
                }
            });
        }

        /// <summary>
        /// Waits for the bundle and all its dependencies (second argument false), polling once per
        /// frame with no timeout. Then it passes the root prefab, or null, to the callback.
        /// </summary>
        private IEnumerator LoadFromBundle(string pathName, LoadComplete callback)
        {
            AssetBundleManager.Instance.LoadBundleAndDependenciesAsync(pathName, false);
            while (!AssetBundleManager.Instance.IsLoadedBundleAndDependencies(pathName))
            {
                yield return null;
            }
            // The asset name is the last path segment, e.g. "Models/rock" gives "rock".
            string assetName = pathName.Remove(0, (pathName.LastIndexOf("/") + 1));
            GameObject obj = AssetBundleManager.Instance.LoadAssetFromBundleBlock(pathName,
                assetName, typeof(GameObject), true) as GameObject;
            if (callback != null)
            {
                callback(obj);
            }
        }

        /// <summary>
        /// The callback receives the raw loaded object, the prefab GameObject or the resource
        /// asset, and not a Mesh taken from it.
        /// </summary>
        private IEnumerator LoadCoroutine(string pathName, LoadComplete callback)
        {
            if (UseBundle(pathName))
            {
                AssetBundleManager.Instance.LoadBundleAndDependenciesAsync(pathName, false);
                while (!AssetBundleManager.Instance.IsLoadedBundleAndDependencies(pathName))
                {
                    yield return null;
                }
                string assetName = pathName.Remove(0, (pathName.LastIndexOf("/") + 1));
                GameObject obj = AssetBundleManager.Instance.LoadAssetFromBundleBlock(pathName,
                    assetName, typeof(GameObject), true) as GameObject;
                if (callback != null)
                {
                    callback(obj);
                }
            }
            else
            {
                // In this branch the coroutine finishes immediately, and the callback arrives
                // later from ResourceManager.
                ResourceManager.Instance.LoadResourceAsync(pathName, (path, asset) =>
                {
                    if (callback != null)
                    {
                        callback(asset);
                    }
                });
            }
        }
    }
}
