// Part of the stand-in for the Unity engine: asset bundles. The engine's packed bundle format is not read
// here, so no bundle loads: LoadFromFile gives null, as the engine does for a file it cannot load.
using System;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        AssetBundle() { }
        public static AssetBundle LoadFromFile(string path) { return null; }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) { return new AssetBundleCreateRequest(); }
        public Object LoadAsset(string name) { return null; }
        public Object LoadAsset(string name, Type type) { return null; }
        public AssetBundleRequest LoadAssetAsync(string name, Type type) { return new AssetBundleRequest(); }
        public Object[] LoadAllAssets() { return new Object[0]; }
        public T[] LoadAllAssets<T>() where T : Object { return new T[0]; }
        public void Unload(bool unloadAllLoadedObjects) { Destroy(this); }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundleCreateRequest() : base(true) { }
        public AssetBundle assetBundle { get { return null; } }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        internal AssetBundleRequest() : base(true) { }
        public Object asset { get { return null; } }
    }

    public class AssetBundleManifest : Object
    {
        AssetBundleManifest() { }
        public string[] GetAllDependencies(string assetBundleName) { return new string[0]; }
    }
}
