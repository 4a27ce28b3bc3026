// Part of the game server stand-in: the resource update. The setting is the server's third
// argument, the resource folder it serves at /res/: when that folder's assetmanifest has a version above the
// client's, the check-version reply announces that version, a silent resource update and the folder's address,
// and the client downloads what the manifest lists from there (stubs/GameServer/update/ is such a folder).
// The default folder, the client's own shipped files, holds the client's version: nothing to update.
using System;
using System.IO;
using CysaVel.PB;

public partial class Replies
{
    void FeatureResUpdate(object request, object reply)
    {
        CSCheckVersion q = request as CSCheckVersion;
        if (q == null || q.gameVersion == null) return;
        string[] args = Environment.GetCommandLineArgs();
        string folder = args.Length > 3 ? args[3] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "res");
        AssetFileTool manifest = AssetFileTool.LoadFromFile(Path.Combine(Path.GetFullPath(folder), AssetUpdateManager.manifestFileName));
        if (manifest == null || manifest.version <= q.gameVersion.resVersion) return;
        SCCheckVersion r = (SCCheckVersion)reply;
        r.gameVersion = new GameVersion { appVersion = q.gameVersion.appVersion, resVersion = manifest.version };
        r.resourceMethod = (int)ResourceUpdateMethod.SLIENCE_UPDATE;
        r.resourceUpdateUrl = "http://" + m_address + ResPath;
        Program.Log("resource update: client's version " + q.gameVersion.resVersion + ", the folder's " + manifest.version + " at " + r.resourceUpdateUrl);
    }
}
