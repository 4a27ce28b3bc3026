using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// An asset manifest ("assetmanifest"): the resource version on its first line, then one AssetCell a
/// line (path, md5, size and load level, tab-separated), keyed by path.
/// </summary>
public class AssetFileTool
{
    public int version;
    public Dictionary<string, AssetCell> assetCells = new Dictionary<string, AssetCell>();

    /// <summary>
    /// Null when the file is missing or not a manifest.
    /// </summary>
    public static AssetFileTool LoadFromFile(string path)
    {
        if (!File.Exists(path))
            return null;
        return LoadFromString(File.ReadAllText(path));
    }

    /// <summary>
    /// Null when the first line is not a version number or a later line is not an asset cell.
    /// </summary>
    public static AssetFileTool LoadFromString(string text)
    {
        if (string.IsNullOrEmpty(text))
            return null;
        string[] lines = text.Replace("\r", string.Empty).Split('\n');
        AssetFileTool aft = new AssetFileTool();
        if (!int.TryParse(lines[0].Trim(), out aft.version))
            return null;
        for (int i = 1; i < lines.Length; i++)
        {
            if (lines[i].Trim().Length == 0)
                continue;
            AssetCell ac;
            try
            {
                ac = AssetCell.GetAssetCellByStr(lines[i]);
            }
            catch (System.FormatException)
            {
                ac = null;
            }
            if (ac == null)
                return null;
            aft.assetCells[ac.path] = ac;
        }
        return aft;
    }

    /// <summary>
    /// Sorts the server's cells against the local ones: changed (other hash or size), unchanged,
    /// and new (not in the local manifest).
    /// </summary>
    public static void Compare(AssetFileTool local, AssetFileTool server, out List<AssetCell> diff, out List<AssetCell> same, out List<AssetCell> newAc)
    {
        diff = new List<AssetCell>();
        same = new List<AssetCell>();
        newAc = new List<AssetCell>();
        foreach (AssetCell sc in server.assetCells.Values)
        {
            AssetCell lc;
            if (!local.assetCells.TryGetValue(sc.path, out lc))
                newAc.Add(sc);
            else if (lc.hashCode == sc.hashCode && lc.size == sc.size)
                same.Add(sc);
            else
                diff.Add(sc);
        }
    }

    /// <summary>
    /// The file's md5 as 32 lower-case hex digits, as the manifest writes it.
    /// </summary>
    public static string GetMD5HashFromFile(string path)
    {
        using (FileStream fs = File.OpenRead(path))
        using (MD5 md5 = MD5.Create())
        {
            byte[] hash = md5.ComputeHash(fs);
            StringBuilder sb = new StringBuilder(32);
            foreach (byte b in hash)
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }
    }

    /// <summary>
    /// The version of the manifest kept under persistentDataPath; 0 when there is none.
    /// </summary>
    public static int GeResVersion()
    {
        AssetFileTool aft = LoadFromFile(Application.persistentDataPath + "/" + AssetUpdateManager.manifestFileName);
        return aft == null ? 0 : aft.version;
    }

    /// <summary>
    /// A downloaded copy under persistentDataPath wins (isFile); else the one shipped in
    /// streamingAssetsPath, given as a URL for a manifest, which is read through WWW.
    /// </summary>
    public static string GetFullPath(string bundleName, out bool isFile, bool isManifest = false)
    {
        string path = Application.persistentDataPath + "/" + bundleName;
        isFile = File.Exists(path);
        if (isFile)
            return path;
        path = Application.streamingAssetsPath + "/" + bundleName;
        if (isManifest && !path.Contains("://"))
            path = "file://" + path;
        return path;
    }
}
