/*
 * Brings the client's downloadable asset files up to date with the server manifest. BeginUpdate
 * starts CheckAssetUpdate, which gets the manifest (reusing the local one when its version equals
 * GameConfig.serverResVersion), compares each entry with the files under persistentDataPath and
 * its tmp folder, and queues missing or changed level-0 entries in lackList. Once the player
 * confirms the size dialog, Update hands one entry at a time to DownloadAsset, which writes it
 * into tmp, and MoveAssetPack moves it into persistentDataPath and counts it. When the count
 * reaches totalDownloadCount, or nothing was needed, the tmp manifest replaces the local one and
 * AssetExpandUpdateManager runs before the end callback fires once. Any failure shows a dialog
 * that leads to a relogin.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;
using System.Security.Cryptography;
using LitJson;
using CysaVel;
using CysaVel.UI;


/// <summary>
/// Unity adds AssetExpandUpdateManager to the same object whenever this component is added,
/// including by the Instance getter.
/// </summary>
[RequireComponent(typeof(AssetExpandUpdateManager))]
public class AssetUpdateManager : MonoBehaviour
{
    /// <summary>
    /// NONE covers idle, manifest checking and after-error. SMALL_PACKAGE_DOWNLOAD is set only by
    /// the dialog confirmation. COMPLETE is set once every queued file is in place.
    /// </summary>
    public enum AssetUpdateState
    {
        NONE,
        SMALL_PACKAGE_DOWNLOAD,
        COMPLETE,
        ERROR,
    };
    
    /// <summary>
    /// Update starts a new download only while downloadList holds fewer than this many entries, so
    /// files download one at a time.
    /// </summary>
    private const int MAX_DOWNLOADING = 1;

    /// <summary>
    /// The same name is used for the copy in tmp and the copy in persistentDataPath. The tmp copy
    /// replaces the other only when an update finishes.
    /// </summary>
    public const string manifestFileName = "assetmanifest";
    public const string oldAllManifestFileName = "oldAllManifestFileName";
    public const string allManifestFileName = "allassetmanifest";
    private string baseUrl;               //服务器基础路径
    private AssetFileTool serverAssetTool;
    /// <summary>
    /// Treated as a queue and consumed from index 0 by DownloadAssetPackage.
    /// </summary>
    private List<AssetCell> lackList;     //需要更新的资源列表
    /// <summary>
    /// Collects failed entries. They are reported only after lackList is empty.
    /// </summary>
    private List<AssetCell> errorList = new List<AssetCell>();     //下载失败的资源列表
    private List<AssetCell> downloadList = new List<AssetCell>();  //当前正在下载的资源列表     
    
    /// <summary>
    /// The update counts as finished when loadedCount, which only MoveAssetPack raises, equals this
    /// value.
    /// </summary>
    public int totalDownloadCount;        //需要下载资源文件的总数量      
    public int loadedCount;	              //已下载资源文件的数量
    public long totalSize;                    //需要下载文件总大小
    /// <summary>
    /// Grows for every finished file, including ones already valid in tmp, while webLoadSize grows
    /// only for files fetched over the network.
    /// </summary>
    public long loadedSize;
    private long webLoadSize;
    /// <summary>
    /// Reset to zero in CheckAssetUpdate and Reset. downloadSpeed returns 0 while it is zero.
    /// </summary>
    private float downloadTime;

    private string tmpDirectory;          //文件下载后的暂存目录（必须放在Application.persitentDataPath下）
    /// <summary>
    /// Called at most once per update, then set to null.
    /// </summary>
    private Action smallCheckEndAction;    //资源小包检查完毕就开始游戏

    [SerializeField]
    private AssetUpdateState state;
    
    /// <summary>
    /// Keeps Update from starting downloads until the player confirms the size dialog.
    /// </summary>
    private bool dialogOk = false;
    private UILoginLoadingPage uiLoginloading;
    private bool m_EnableResUpdate = true;

    #region 属性定义    
    public bool EnableResUpdate
    {
        get
        {
            return m_EnableResUpdate;
        }
        set
        {
            m_EnableResUpdate = value;
        }
    }

    public float downloadSpeed //下载速度（KB/秒）
    {
        get 
        {
            if (downloadTime == 0)
            {
                return 0;
            }
            // Shifting right by 10 divides by 1024 and truncates. For example, 2,097,152 bytes
            // over 4 seconds gives 2048 / 4 = 512 KB per second, and anything under 1024 bytes
            // counts as 0.
            return (webLoadSize >> 10) / downloadTime;
        }
    }

    public bool IsMobileNet
    {
        // True only on a carrier data connection, not on Wi-Fi or when offline.
        get { return Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork; }
    }

    public string TmpDirectory
    {
        get { 
            // Built again on every access from persistentDataPath.
            return Application.persistentDataPath + "/tmp";
        }
    }

    public string AbDirectory
    {
        get {
            return Application.persistentDataPath;
        }
    }

    public AssetUpdateState State {get {return state;}}
    #endregion

    #region 资源更新流程

    //开始更新:第一步，检查是否有需要更新的文件
    /// <summary>
    /// 开始更新
    /// </summary>
    /// <param name="updateMethod">更新方法</param>
    /// <param name="endActin">更新完成后的回调</param>
    public void BeginUpdate(ResourceUpdateMethod updateMethod, Action endActin = null)
    {
        // Turns the component on so that Update runs again.
        enabled = true;
        this.smallCheckEndAction = endActin;

        baseUrl = GameConfig.Instance.resUrl; 

        Debug.Log("Update Asset state: " + this.state);
        Debug.Log("temp cache path: " + this.AbDirectory); 
        Debug.Log("base url: " + baseUrl);

        dialogOk = false;
        // Cancels any earlier check or download coroutines on this component, so calling this
        // again restarts the whole update.
        StopAllCoroutines();
        StartCoroutine(CheckAssetUpdate());
    }

    /// <summary>
    /// Only SMALL_PACKAGE_DOWNLOAD does any work here, and only after the dialog has been
    /// confirmed.
    /// </summary>
    void Update()
    {
        switch (state)
        {
            case AssetUpdateState.NONE:
                break;

            case AssetUpdateState.SMALL_PACKAGE_DOWNLOAD:
                if (!dialogOk) return;
                if (downloadList.Count < MAX_DOWNLOADING)
                {
                    DownloadAssetPackage();
                }
                break;

            case AssetUpdateState.COMPLETE:
                break;
            case AssetUpdateState.ERROR:
                break;
        }
    }

    /// <summary>
    /// Order matters. The manifest must be loaded first, then stale tmp files are pruned, then
    /// counters are reset before entries are compared.
    /// </summary>
    public IEnumerator CheckAssetUpdate()
    {
        if (!Directory.Exists(TmpDirectory))
        {
            Directory.CreateDirectory(TmpDirectory);
        }

        errorList = new List<AssetCell>();
        yield return StartCoroutine(LoadManifestFromServer(manifestFileName));
        // A failed manifest download has already shown the error dialog, so the check stops here.
        if (this.state == AssetUpdateState.ERROR)
        {
            yield break;
        }

        if (null != serverAssetTool)
        {
            // Deletes tmp files whose length differs from the manifest size, so partial downloads
            // are not reused.
            DealFile();
        }

        // Resetting before the comparison keeps a repeated check from adding to the previous
        // totals.
        downloadList.Clear();
        lackList = new List<AssetCell>();
        totalDownloadCount = 0;
        totalSize = 0;
        loadedCount = 0;
        loadedSize = 0;
        webLoadSize = 0;
        downloadTime = 0;

        #region 比较并获取需要更新的文件列表
        Debug.Log("check need download res: " + Time.realtimeSinceStartup);
        float checkTimer = Time.realtimeSinceStartup;
        if (serverAssetTool != null)
        {
            foreach (var item in serverAssetTool.assetCells)
            {
                // CheckIfDownload may also move a valid tmp file into place as a side effect, so
                // those files never reach lackList.
                if (CheckIfDownload(item.Value))
                {
                    totalSize += item.Value.size;
                    totalDownloadCount++;
                    if (!lackList.Contains(item.Value))
                    {
                        lackList.Add(item.Value);
                    }
                }
            }
        }

        Debug.Log("check need download res done: " + Time.realtimeSinceStartup + ", cost time: " + (Time.realtimeSinceStartup - checkTimer));

        #endregion

        // Downloads start only when the player confirms. The dialog callback ignores its flag,
        // switches the state and opens the dialogOk gate.
        if (totalSize > 0)
        {
            // The extra platform call is made only for the _HG language type.
            if (CysaVel.Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG))
            {
                PlatformSDK.Instance.HgUpdateRes();
            }
            BoxManager.intance.CreatOneButtonBox(LanguageManager.Instance.GetText("login", "confirm"), string.Format(LanguageManager.Instance.GetText("login", "downloadResContent"), GetDownloadSize(totalSize)), LanguageManager.Instance.GetText("login", "downloadResTitle"), (bool done) =>
            {
                this.state = AssetUpdateState.SMALL_PACKAGE_DOWNLOAD;
                dialogOk = true;
            });
        }
        if (serverAssetTool == null)
        {
            Debug.LogError("serverAssetTool is null!");
        }

        // A null serverAssetTool also leaves totalSize at 0, so after the error log the update
        // completes here with nothing downloaded.
        if (totalSize == 0)
        {
            state = AssetUpdateState.COMPLETE;
            // A manifest fetched into tmp is moved over the local one here. When the local
            // manifest was reused, there is no tmp copy and nothing moves.
            if (System.IO.File.Exists(TmpDirectory + "/" + manifestFileName))
            {
                this.MoveCoverage(TmpDirectory + "/" + manifestFileName, this.AbDirectory + "/" + manifestFileName);
            }

            Debug.LogWarning("******************************资源更新完成******************************");
            Debug.Log("Update Asset state: " + this.state);
            AssetExpandUpdateManager.Instance.AssetExpand(delegate()
            {
                if (smallCheckEndAction != null)
                {
                    smallCheckEndAction();
                    smallCheckEndAction = null;
                }
            });
        }
    }

    //从Server读取资源配置表
    private IEnumerator LoadManifestFromServer(string fileName)
    {
        // Sets NONE first so that an ERROR left over from an earlier run does not stop
        // CheckAssetUpdate.
        state = AssetUpdateState.NONE;
        
        #region 加载最新的MANIFEST
        string manifestLocalFilePath = AbDirectory + "/" + fileName;
        if (File.Exists(manifestLocalFilePath))
        {
            var local_aft = AssetFileTool.LoadFromFile(manifestLocalFilePath);
            // Reuses the local manifest only on an exact version match, and then skips the network
            // entirely.
            if (local_aft != null && local_aft.version == GameConfig.Instance.serverResVersion)
            {
                serverAssetTool = local_aft;
                Debug.Log("local assetmanifest is newest! manifestLocalFilePath: " + manifestLocalFilePath + ", version: " + local_aft.version);
                yield break;
            }
        }
        AssetFileTool aft = null;
        string manifestTempFilePath = TmpDirectory + "/" + fileName;
        // baseUrl and the file name are joined without a separator, so resUrl has to end with one.
        WWW www = new WWW(baseUrl + fileName);
        yield return www;
        if (www.error != null)
        {
            Debug.LogError("down load update file error, " + baseUrl + fileName + ", error: " + www.error);
            state = AssetUpdateState.ERROR;
            Debug.Log("Update Asset state: " + this.state);
            www.Dispose();
            OnAssetUpdateError(LanguageManager.Instance.GetText("login", "datafail"));
            state = AssetUpdateState.ERROR;
            yield break;
        }

        if (!Directory.Exists(TmpDirectory))
        {
            Directory.CreateDirectory(TmpDirectory);
        }
        // The manifest is saved only into tmp. The local copy stays old until every file is in
        // place, so an interrupted update is compared against the old manifest again on the next
        // run.
        File.WriteAllBytes(manifestTempFilePath, www.bytes);
        aft = AssetFileTool.LoadFromFile(manifestTempFilePath);

        www.Dispose();

        Debug.LogFormat("AssetUpdateManager: mafnifest文件下载成功, from {0}, to {1}", baseUrl + fileName, manifestTempFilePath);
        // A manifest that fails to parse is treated like a download error: the dialog is shown and
        // the check stops.
        if (aft == null)
        {
            Debug.LogError("Server manifest is error ");
            state = AssetUpdateState.ERROR;
            Debug.Log("Update Asset state: " + this.state);
            OnAssetUpdateError(LanguageManager.Instance.GetText("login", "listempty"));
            state = AssetUpdateState.ERROR;
            yield break;
        }
        Debug.Log("mafnifest文件下载成功！ " + manifestTempFilePath);
        serverAssetTool = aft;
        #endregion
    }
    
    private void DealFile()
    {
        AssetFileTool localAssetTool = null;        
        if(File.Exists (AbDirectory + "/" + manifestFileName))
        {
            localAssetTool = AssetFileTool.LoadFromFile(AbDirectory + "/" + manifestFileName);
        }
        if (localAssetTool != null)
        {
            List<AssetCell> diff, same, newAc;
            AssetFileTool.Compare(localAssetTool, serverAssetTool, out diff, out same, out newAc);

            foreach (AssetCell ac in diff)
            {
                string path = AbDirectory + "/" + ac.path;
                if (File.Exists(path))
                {
                }
            }

            foreach (AssetCell ac in newAc)
            {
                string path = AbDirectory + "/" + ac.path;
                if (File.Exists(path))
                {
                }
            }
        }

        // Only a length mismatch removes a tmp file here. The hash is checked later in
        // CheckIfDownload and DownloadAsset.
        foreach (KeyValuePair<string, AssetCell> kvp in serverAssetTool.assetCells)
        {
            string path = TmpDirectory + "/" + kvp.Value.path;
            if (File.Exists(path))
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(path);
                if (fi.Length != kvp.Value.size)
                {
                    File.Delete(path);
                }
            }
        }
    }
    
    //下载资源压缩包
    private void DownloadAssetPackage()
    {
        // The loading page is created on the first call and then reused for progress text.
        if (uiLoginloading == null)
        {
            uiLoginloading = LoginUIManager.Instance.CreateLoginLoadingPage();
        }
        if (lackList.Count > 0)
        {
            // Moves the front entry from the queue into downloadList before its coroutine starts,
            // so Update sees the slot as taken.
            AssetCell ac = lackList[0];
            lackList.RemoveAt(0);
            downloadList.Add(ac);
            StartCoroutine(DownloadAsset(ac));
        }
        else if (errorList.Count > 0)
        {
            string errorStr = string.Empty;
            foreach (var item in errorList)
            {
                errorStr += Path.GetFileNameWithoutExtension(item.path) + ",";
            }
            Debug.LogError("资源更新失败，请重新登录！" + errorStr);
            OnAssetUpdateError(LanguageManager.Instance.GetText("login", "failtologin"));
        }
    }

    private IEnumerator MoveAssetPack(AssetCell ac)
    {
        // Waits one frame before moving the file.
        yield return 1;
        if (System.IO.File.Exists(AbDirectory + "/" + ac.path))
        {
            System.IO.File.Delete(AbDirectory + "/" + ac.path);
        }
        
        MoveOrRelaceFileWithDirectory(TmpDirectory + "/" + ac.path, AbDirectory, ac.path);
        
        // loadedCount only grows here, after a successful move. A failed entry never arrives, so
        // with any failure the count never reaches the total and the error dialog path is taken
        // instead.
        loadedCount++;

        //所有更新文件都下载并移动完毕！
        if (loadedCount == totalDownloadCount)
        {
            // The tmp manifest replaces the local one only after every file has been moved.
            if (System.IO.File.Exists(TmpDirectory + "/" + manifestFileName))
            {
                this.MoveCoverage(TmpDirectory + "/" + manifestFileName, this.AbDirectory + "/" + manifestFileName);
            }
            state = AssetUpdateState.COMPLETE;
            Debug.Log("小包移动完毕，开始游戏！ state: " + this.state);
            AssetExpandUpdateManager.Instance.AssetExpand(delegate()
            {
                if (smallCheckEndAction != null)
                {
                    smallCheckEndAction();
                    smallCheckEndAction = null;
                }
            });
        }
    }
    
    private IEnumerator DownloadAsset(AssetCell ac)
    {
        // Waits one frame before checking the tmp file.
        yield return 1;
        
        bool fileExist = true;
        if (!File.Exists(TmpDirectory + "/" + ac.path))
        {
            fileExist = false;
        }
        else
        {
            System.IO.FileInfo fi = new System.IO.FileInfo(TmpDirectory + "/" + ac.path);
            // A tmp file is kept only when its size matches and GetMD5Result returns false,
            // meaning both size and hash match. Otherwise it is deleted and fetched again.
            if (fi.Length != ac.size || GetMD5Result(TmpDirectory + "/", ac))
            {
                fileExist = false;
                File.Delete(TmpDirectory + "/" + ac.path);
            }
        }

        if (!fileExist)
        {
            WWW www = new WWW(baseUrl + ac.path);            
            float prePercent = 0;
            float pretime = Time.unscaledTime;
            // Waits until the request finishes, with or without an error.
            yield return www;

            if (www.error != null)
            {
                Debug.LogError("下载超时：" + baseUrl + ac.path + "   www.error=" + www.error);
                if (!errorList.Contains(ac))
                {
                    errorList.Add(ac);
                }
                www.Dispose();
            }
            else if (www.isDone)
            {
                // Writes under tmp, creating any folders the entry path needs.
                WriteFile(TmpDirectory, ac.path, www.bytes);
                www.Dispose();
                loadedSize += ac.size;
                webLoadSize += ac.size;
                Debug.Log(ac.path + "下载完成！");
                if (uiLoginloading != null)
                {
                    // The count shown is taken before MoveAssetPack increments loadedCount.
                    uiLoginloading.UpdateDesc(LanguageManager.Instance.GetText("common", "downLoadingResource") + "(" + loadedCount + "/" + totalDownloadCount + ")",true);
                }
                StartCoroutine(MoveAssetPack(ac));
            }
            else if (www.progress != prePercent)
            {
                if (uiLoginloading != null)
                {
                    uiLoginloading.UpdateDesc(LanguageManager.Instance.GetText("common", "downLoadingResource") + ac.path + ":" + www.progress, true);                  
                }
                Debug.Log("正在下载资源" + ac.path + ":" + www.progress);
                pretime = Time.unscaledTime;
                prePercent = www.progress;
            }
            else if (Time.unscaledTime - pretime > 60.0f)  //若超过60秒进度不变化则认为下载超时
            {
                Debug.LogError("下载超时：" + ac.path + "   www.progress=" + www.progress + " www error: " + www.error);
                if (!errorList.Contains(ac))
                {
                    errorList.Add(ac);
                }
                www.Dispose();
            }
        }
        else
        {
            // A valid file already in tmp adds to loadedSize but not to webLoadSize, so it does
            // not affect downloadSpeed.
            loadedSize += ac.size;
            StartCoroutine(MoveAssetPack(ac));
        }

        // The slot is freed once the move coroutine has started, not when it finishes, so the next
        // download can begin while a move is still pending.
        downloadList.Remove(ac);
    }

    public bool CheckIfDownload(AssetCell ac)
    {
        // A valid file already in persistentDataPath means there is nothing to do.
        if (File.Exists(AbDirectory + "/" + ac.path))
        {
            //Md5检测
            if (!GetMD5Result(AbDirectory + "/", ac))
            {
                return false;
            }
        }

        if (File.Exists(TmpDirectory + "/" + ac.path))
        {
            //Md5检测
            if (!GetMD5Result(TmpDirectory + "/", ac))
            {
                // A valid file left in tmp by an earlier run is moved into place instead of being
                // downloaded again.
                MoveOrRelaceFileWithDirectory(TmpDirectory + "/" + ac.path, AbDirectory, ac.path);
                return false;
            }
        }

        // Only loadLevel 0 entries are queued. For example, a missing entry with loadLevel 1 is
        // skipped.
        if (ac.loadLevel != 0)
        {
            return false;
        }
        return true;
    }

    private bool GetMD5Result(string path, AssetCell ac)
    {
        // The path argument must end with '/'. Callers check that the file exists first, because
        // reading Length of a missing file throws.
        System.IO.FileInfo fi = new System.IO.FileInfo(path + ac.path);
        if (fi.Length == ac.size && AssetFileTool.GetMD5HashFromFile(path + ac.path) == ac.hashCode)
        {
            // Returns false when both size and MD5 match the manifest entry, and true otherwise.
            // Callers treat true as a mismatch.
            return false;
        }
        return true;
    }

    private static string GetBundleManifestFileName()
    {
        // Fixed name that the delete helpers keep, together with manifestFileName.
        return "android";
    }
    #endregion

    #region 资源文件,文件夹管理
    
    public void MoveOrRelaceFileWithDirectory(string source, string basePath, string path)
    {
        // If the destination exists it is deleted, since File.Move does not overwrite. Otherwise
        // each parent folder is created: "ui/icons/a.ab" under base creates base/ui and then
        // base/ui/icons.
        string destFile = basePath + "/" + path;
        if (File.Exists(destFile))
        {
            System.IO.File.Delete(destFile);
        }
        else
        {
            string[] pathSplit = path.Split('/');
            string tmppath = basePath;
            for (int i = 0; i < pathSplit.Length - 1; ++i)
            {
                tmppath += "/" + pathSplit[i];
                if (!System.IO.Directory.Exists(tmppath))
                {
                    System.IO.Directory.CreateDirectory(tmppath);
                }
            }
        }
        System.IO.File.Move(source, destFile);        
    }

    public void CopyCoverage(string source, string dest)
    {
        // The destination is deleted even when the source is missing, leaving neither file.
        if (File.Exists(dest))
        {
            File.Delete(dest);
        }
        if (File.Exists(source))
        {			
			File.Copy(source, dest);
        }
    }
	
	 public void MoveCoverage(string source, string dest)
    {
        Debug.Log(string.Format("MoveCoverage: from {0}, to {1}", source, dest));
        // Does nothing when the source is missing, so an existing destination is kept in that
        // case.
        if (File.Exists(source))
        {
            if (File.Exists(dest))
            {
                File.Delete(dest);
            }
			File.Move(source, dest);
        }
    }

    public IEnumerator MoveRecursive(string source, string target)
    {
        // Moves files into target, overwriting any with the same name, and yields a frame at most
        // about once a second so a long move does not freeze the game.
        string[] files = Directory.GetFiles(source);        
        DateTime dt = DateTime.Now;
        foreach (string f in files)
        {
            string fn = Path.GetFileName(f);
            string targetFile = target + "/" + fn;
            if (File.Exists(targetFile))
            {
                File.Delete(targetFile);
            }
            File.Move(f, targetFile);
            
            DateTime tmp = DateTime.Now;
            if ((tmp - dt).TotalSeconds > 1)
            {
                dt = tmp;
                yield return 1;
            }
        }

        string[] dirs = Directory.GetDirectories(source);
        foreach (string dir in dirs)
        {
            string sub = GetLastDiretory(dir);
            string t = target + "/" + sub;
            if (!Directory.Exists(t))
            {
                Directory.CreateDirectory(t);
            }
            // Recurses depth-first, then deletes the source. Directory.Delete without recursion
            // needs the folder to be empty by then.
            yield return StartCoroutine(MoveRecursive(dir, t));
        }
        Directory.Delete(source);
    }  
    
    private string GetLastDiretory(string path)
    {
        // Backslashes are normalised first. "a\\b/c" gives "c", and a path with no separator is
        // returned whole.
        path = path.Replace('\\', '/');
        int length = path.LastIndexOf('/');
        return path.Substring(length + 1, path.Length - length - 1);
    }

    private void DeleteAllTmpAsset()
    {
        string[] files = System.IO.Directory.GetFiles(TmpDirectory);
        // The offset skips the folder path and its separator, leaving the bare file name to
        // compare.
        var ibeginIndex = TmpDirectory.Length + 1;
        foreach (var file in files)
        {
            var temp = file.Substring(ibeginIndex);
            // Keeps only the two manifest files at the top level. Every other file and every
            // subfolder is removed.
            if (temp != manifestFileName && temp != GetBundleManifestFileName())
            {
                File.Delete(file);
            }
        }

        var Directorys = System.IO.Directory.GetDirectories(TmpDirectory);
        foreach(var directory in Directorys)
        {
            DeleteDiretoryFull(directory);
        }
    }

    private void DeleteAllErrorAsset()
    {
        // Same as DeleteAllTmpAsset, but for the persistentDataPath root.
        string[] files = System.IO.Directory.GetFiles(AbDirectory);
        var ibeginIndex = AbDirectory.Length + 1;
        foreach(var file in files)
        {
            var temp = file.Substring(ibeginIndex);
            if (temp != manifestFileName && temp != GetBundleManifestFileName())
            {
                File.Delete(file);
            }
        }
        var Directorys = System.IO.Directory.GetDirectories(AbDirectory);
        foreach(var directory in Directorys)
        {
            DeleteDiretoryFull(directory);
        }
    }

    private void DeleteDiretoryFull(string path)
    {
        // Empties files and subfolders depth-first so that the final non-recursive Delete
        // succeeds.
        string[] files = System.IO.Directory.GetFiles(path);
        foreach(var file in files)
        {
            File.Delete(file);
        }
        string[] directorys = System.IO.Directory.GetDirectories(path);
        foreach(var directory in directorys)
        {
            DeleteDiretoryFull(directory);       
        }
        Directory.Delete(path);
    }

    public void WriteFile(string basePath, string path, byte[] data)
    {
        // Creates every folder in the path except the last segment, which is the file name. Any
        // existing file is overwritten.
        string[] pathSplit = path.Split('/');
        string tmp = basePath;
        for (int i = 0; i < pathSplit.Length - 1; ++i)
        {
            tmp += "/" + pathSplit[i];
            if (!Directory.Exists(tmp))
            {
                Directory.CreateDirectory(tmp);
            }
        }
        if (pathSplit.Length >= 1)
        {
            string destFile = tmp + "/" + pathSplit[pathSplit.Length - 1];
            File.WriteAllBytes(destFile,data);
        }
        else
        {
            Debug.LogError("路径错误： " + basePath);
        }
    }

    public void CopyFileRecursion(string sourcePath, string basePath, string targetPath)
    {
        string[] pathSplit = targetPath.Split('/');
        string tmp = basePath;
        for (int i = 0; i < pathSplit.Length - 1; ++i)
        {
            tmp += "/" + pathSplit[i];
            if (!Directory.Exists(tmp))
            {
                Directory.CreateDirectory(tmp);
            }
        }
        if (pathSplit.Length >= 1)
        {
            // Deletes an existing destination first, since File.Copy without the overwrite flag
            // would throw.
            string destFile = basePath + "/" + targetPath;
            if (File.Exists(destFile))
            {
                File.Delete(destFile);
            }
            File.Copy(sourcePath, destFile);
        }
        else
        {
            Debug.LogError("路径错误： " + basePath);
        }
        
    }

    public int GetResVersion()
    {
        // Returns 0 when there is no local manifest. Otherwise the version comes from
        // AssetFileTool.
        int resVer = 0;
        if (File.Exists(AbDirectory + "/" + manifestFileName))
        {
            resVer = AssetFileTool.GeResVersion();
        }
        return resVer;
    }
    #endregion
    #region 方法
    public string GetDownloadSize(long _size)//转换大小字节以上
    {
        // Uses steps of 1000, not 1024. 2,500,000 becomes "2500.00K", then _size becomes 2500 and
        // the result is "2.50M". Exactly 1000 stays "1000B".
        string size = _size.ToString() + "B";
        if (_size > 1000)
        {
            float f = _size *1.0f / 1000;
            size = string.Format("{0:f2}", f) + "K";
            // Later steps use the truncated value: 2,567,890 gives 2567 here and then "2.57M".
            _size /= 1000;
        }
        if (_size > 1000)
        {
            float f = _size * 1.0f / 1000;
            size = string.Format("{0:f2}", f) + "M";
        }
        return size;
    }

    private void OnAssetUpdateError(string errorMsg)
    {
        // NONE stops Update from starting more downloads. Confirming the dialog always relogs in.
        state = AssetUpdateState.NONE;
        BoxManager.intance.CreatOneButtonBox(LanguageManager.Instance.GetText("login", "confirm"), errorMsg, LanguageManager.Instance.GetText("login", "updatetitle"), (bool done) =>
        {
            ReloginTools.Relogin();
        });
    }
    #endregion
    public void Reset()
    {
        // Same counter reset as CheckAssetUpdate. errorList and serverAssetTool are left
        // unchanged.
        state = AssetUpdateState.NONE;
        tmpDirectory = TmpDirectory;
        dialogOk = false;
        downloadList.Clear();
        lackList = new List<AssetCell>();
        totalDownloadCount = 0;
        totalSize = 0;
        loadedCount = 0;
        loadedSize = 0;
        webLoadSize = 0;
        downloadTime = 0;
    }

	void Awake ()
    {
        // Makes sure the tmp folder exists before any check runs.
        tmpDirectory = TmpDirectory;
        state = AssetUpdateState.NONE;
        if (!Directory.Exists(TmpDirectory))
        {
            Directory.CreateDirectory(TmpDirectory);
        }
    }

	//更新界面实例
	private static AssetUpdateManager instance;

    private static BoxManager.BoxDel wv;
    /// <summary>
    /// Prefers a component already in the scene. Otherwise it creates a GameObject that survives
    /// scene loads and adds this component to it.
    /// </summary>
    public static AssetUpdateManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<AssetUpdateManager>();
                if (instance == null)
                {
                    GameObject obj = new GameObject("AssetUpdateManager");
                    GameObject.DontDestroyOnLoad(obj);
                    instance = obj.AddComponent<AssetUpdateManager>();
                }
            }
            return instance;
        }
    }
}
