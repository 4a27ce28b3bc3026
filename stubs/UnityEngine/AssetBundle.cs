// Part of the stand-in for the Unity engine: asset bundles. The engine's packed bundle format is not read here;
// a bundle is a small UTF-8 text file at its path (lines starting with '#' are comments), and a file that is not
// there loads as null, as in Unity. Two kinds:
//   manifest bundle   first line (after comments) "AssetBundleManifest", then one line a bundle: its name and the
//                     names of the bundles it depends on, separated by spaces ("ui/login.ab common/font.ab").
//                     LoadAsset gives the AssetBundleManifest; GetAllDependencies follows the dependencies of
//                     dependencies too.
//   any other bundle  the art is not here: the file holds either nothing (a blank bundle) or a view in the text
//                     prefab form of Prefab.cs. LoadAsset of a GameObject (or of no type) gives that view, or a
//                     blank root object for a blank bundle; of a TextAsset, the file's text; of any other type, a
//                     blank object of that type. Each is named after the asked asset and made once a bundle.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        string m_path;
        string[] m_lines;
        readonly Dictionary<string, Object> m_assets = new Dictionary<string, Object>();

        AssetBundle() { }
        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path)) return null;
            AssetBundle bundle = new AssetBundle();
            bundle.m_path = path;
            bundle.m_lines = File.ReadAllLines(path, Encoding.UTF8);
            bundle.name = Path.GetFileName(path);
            return bundle;
        }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) { return new AssetBundleCreateRequest(LoadFromFile(path)); }
        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public Object LoadAsset(string name, Type type)
        {
            string key = type.FullName + "/" + name;
            Object asset;
            if (m_assets.TryGetValue(key, out asset)) return asset;
            List<string> lines = new List<string>();
            foreach (string line in m_lines)
                if (line.Trim().Length > 0 && !line.TrimStart().StartsWith("#", StringComparison.Ordinal)) lines.Add(line.Trim());
            if (lines.Count > 0 && lines[0] == "AssetBundleManifest")
                asset = type.IsAssignableFrom(typeof(AssetBundleManifest)) ? new AssetBundleManifest(lines) : null;
            else if (type.IsAssignableFrom(typeof(GameObject)))
                asset = PrefabText.Read(name, lines.Count > 0 ? m_lines : new[] { "." });
            else if (type.IsAssignableFrom(typeof(TextAsset)))
                asset = new TextAsset(File.ReadAllBytes(m_path));
            else
                asset = Blank(type);
            if (asset != null && !(asset is GameObject)) asset.name = name;
            return m_assets[key] = asset;
        }
        public AssetBundleRequest LoadAssetAsync(string name, Type type) { return new AssetBundleRequest(LoadAsset(name, type)); }
        public Object[] LoadAllAssets() { return new Object[0]; }
        public T[] LoadAllAssets<T>() where T : Object { return new T[0]; }
        public void Unload(bool unloadAllLoadedObjects) { Destroy(this); }

        // A blank asset of the asked type, made by its parameterless constructor; null for a type that has none.
        internal static Object Blank(Type type)
        {
            if (type.IsAbstract || type.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
                return null;
            return (Object)Activator.CreateInstance(type, true);
        }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundleCreateRequest(AssetBundle bundle) : base(true) { assetBundle = bundle; }
        public AssetBundle assetBundle { get; private set; }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        internal AssetBundleRequest(Object asset) : base(true) { this.asset = asset; }
        public Object asset { get; private set; }
    }

    public class AssetBundleManifest : Object
    {
        readonly Dictionary<string, string[]> m_dependencies = new Dictionary<string, string[]>();

        // The lines of a manifest bundle, its first line the header.
        internal AssetBundleManifest(List<string> lines)
        {
            for (int i = 1; i < lines.Count; i++)
            {
                string[] names = lines[i].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                string[] deps = new string[names.Length - 1];
                Array.Copy(names, 1, deps, 0, deps.Length);
                m_dependencies[names[0]] = deps;
            }
        }

        public string[] GetAllDependencies(string assetBundleName)
        {
            List<string> all = new List<string>();
            Collect(assetBundleName, all);
            all.Remove(assetBundleName);
            return all.ToArray();
        }

        void Collect(string bundle, List<string> all)
        {
            string[] deps;
            if (!m_dependencies.TryGetValue(bundle, out deps)) return;
            foreach (string dep in deps)
                if (!all.Contains(dep))
                {
                    all.Add(dep);
                    Collect(dep, all);
                }
        }
    }
}
