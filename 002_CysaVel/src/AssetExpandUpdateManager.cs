/*
 * Downloads optional expansion asset packs in the background after the core game has started.
 * JudgeNeedLoadBigAsset first loads the asset manifest from disk or fetches it from the server. It
 * then groups every cell with loadLevel above 0 that is missing locally into expandAssetDataDic by
 * pack number, and adds its size to that pack's BigAsset. Each frame, Update drives
 * LastBigPackageDownload, which hands one cell at a time to BgDownloadAsset; that thread resumes
 * the file into the tmp directory with an HTTP range request and, once the file is complete,
 * queues it in hasDownloadAsset. Update then starts MoveAssetPack on the main thread, which moves
 * the file into persistent data and reports finished packs to the server. The worker thread and
 * the main thread share isStopDownload, curAst, the streams and curTotalDownloadCount.
 */
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using UnityEngine;

/// <summary>
/// Lives on a DontDestroyOnLoad object that Instance creates if none exists in the scene; callers
/// use Init, AssetExpand and the scene queries, while Update runs the download loop.
/// </summary>
public class AssetExpandUpdateManager : MonoBehaviour
{
    public enum DownloadState
    {
        None,
        Pause,
        Continue,
        LoadError,
        Complete
    }

    public int totalDownloadCount = 0;
    public int loadedCount = 0;
    public long totalSize = 0;
    /// <summary>
    /// Grows by every chunk the download thread writes and is never reset here, not even by
    /// Release, so it counts bytes across all files and packs.
    /// </summary>
    public long loadedSize = 0;

    /// <summary>
    /// Bytes received in the current timing window; LastBigPackageDownload zeroes it together with
    /// downloadTime whenever no download is in flight.
    /// </summary>
    private long webLoadSize = 0;
    private float downloadTime = 0;
    /// <summary>
    /// Kilobytes per second: shifting right by 10 divides by 1024, so 2,097,152 bytes over 4 s
    /// gives 2048 / 4 = 512; it returns 0 before any time has been counted, which avoids dividing
    /// by zero.
    /// </summary>
    public float downloadSpeed
    {
        get
        {
            if (downloadTime == 0)
            {
                return 0;
            }
            return (webLoadSize >> 10) / downloadTime;
        }
    }

    private string baseUrl;
    private string tmpDirectory;
    /// <summary>
    /// Downloads in flight; LastBigPackageDownload increments it when it starts a cell, and it is
    /// decremented on pause, stall, error, short read, or when MoveAssetPack runs.
    /// </summary>
    private int curTotalDownloadCount = 0;

    /// <summary>
    /// Copy of Time.unscaledTime taken every Update so the worker thread can measure stalls by
    /// reading this field instead of calling Unity.
    /// </summary>
    private float unscaledTime;
    private bool isBeginMove = false;

    private DownloadState curDownloadState;
    /// <summary>
    /// True only on carrier data; the automatic start is held back in that case.
    /// </summary>
    public bool IsMobileNet
    {
        get
        {
            return Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork;
        }
    }
    /// <summary>
    /// The manifest whose cells decide what must be downloaded; it is set either from the local
    /// assetmanifest when its version matches or from the one just downloaded.
    /// </summary>
    private AssetFileTool serverExpandAssetTool;

    /// <summary>
    /// Staging area for partial downloads; files move to AbDirectory only once their length is
    /// complete.
    /// </summary>
    public string TmpDirectory
    {
        get
        {
            return Application.persistentDataPath + "/tmp";
        }
    }
    public string AbDirectory
    {
        get
        {
            return Application.persistentDataPath;
        }
    }

    private AssetFileTool outAssetmanifestTool;

    /// <summary>
    /// State of the single active download; BgDownloadAsset aborts any previous thread before it
    /// starts a new one, and the streams are kept in fields so Release and OnDestroy can close
    /// them.
    /// </summary>
    private Thread bgDownloadThread;
    private HttpWebRequest request;
    private HttpWebResponse response;
    private AssetCell curAst;
    private FileStream fileStream;
    private Stream httpStream;


    /// <summary>
    /// Upper bound on curTotalDownloadCount that LastBigPackageDownload enforces; with 1, files
    /// download strictly one after another.
    /// </summary>
    private int BIGDATADOWNLOADCOUNT = 1;

    /// <summary>
    /// One-based pack now being downloaded; the value MaxDownLoadPackCount + 1 means every pack is
    /// done.
    /// </summary>
    public int curDownloadPackNum = 1;

    /// <summary>
    /// Progress per pack for display, keyed 1 to MaxDownLoadPackCount + 1; the extra last entry has
    /// no download list and is what GetShowAsset returns.
    /// </summary>
    public Dictionary<int, BigAsset> bigAssetDict = new Dictionary<int, BigAsset>();

    /// <summary>
    /// Cells still to download, keyed by pack number (the cell's loadLevel); a cell leaves its list
    /// only in MoveAssetPack, and stalls and errors put it back.
    /// </summary>
    private Dictionary<int, List<AssetCell>> expandAssetDataDic = new Dictionary<int, List<AssetCell>>();
    /// <summary>
    /// Starts paused, so nothing downloads until SetBigDownLoad(false) runs.
    /// </summary>
    private bool _isStopDownload = true;
    public bool isStopDownload
    {
        get
        {
            return _isStopDownload;
        }
        private set
        {
            _isStopDownload = value;
        }
    }

    private bool _isForceupdate = false;
    /// <summary>
    /// Assigning true resumes downloading at once, and assigning false pauses it.
    /// </summary>
    public bool isForceUpdate
    {
        private get
        {
            return _isForceupdate;
        }
        set
        {
            _isForceupdate = value;

            SetBigDownLoad(!_isForceupdate);

        }
    }

    private string verifyFileName
    {
        get
        {
            return AbDirectory + "/expandmanifest_" + GameConfig.Instance.serverResVersion;
        }
    }

    /// <summary>
    /// bgDownloadAssetList holds cells interrupted by a pause, a short read or a dead thread, which
    /// are retried before new cells; hasDownloadAsset holds finished tmp files that the worker
    /// thread adds and Update drains.
    /// </summary>
    List<AssetCell> bgDownloadAssetList = new List<AssetCell>();
    List<AssetCell> hasDownloadAsset = new List<AssetCell>();

    List<AssetCell> unneceList = new List<AssetCell>();
    List<AssetCell> lackList = new List<AssetCell>();
    List<AssetCell> obbList = new List<AssetCell>();

    /// <summary>
    /// JudgeNeedLoadBigAsset sets this false when at least one cell is missing, and
    /// LastBigPackageDownload sets it true again once the pack number passes the last pack.
    /// </summary>
    public bool isDownLoadOK = true;

    /// <summary>
    /// Highest pack_id in the pack table, computed by InitDownloadInfo; that loop only raises it,
    /// so it never shrinks during a session.
    /// </summary>
    public int MaxDownLoadPackCount = 1;

    /// <summary>
    /// Throttle for the watchdog in Update, which checks for a dead worker at most once every 3
    /// seconds.
    /// </summary>
    private float m_threadReconnectTime;
    private float m_threadReconnectWaitTime = 3f;

    /// <summary>
    /// Runs the cleanup once per install: the PlayerPrefs key built from "delete_all_file_" and
    /// originVersion is absent on the first run, which triggers DeleteAllDownloadedFiles, and
    /// writing it afterwards makes later launches skip the sweep.
    /// </summary>
    public void Init()
    {
        Debug.Log("VersionConfig.appVersion = " + VersionConfig.appVersion);
        string originVersion = "2.0.0";

        string deleteKey = "delete_all_file_" + originVersion;
        bool _deleted = PlayerPrefs.HasKey(deleteKey);

        if (_deleted == false)
        {
            Debug.Log("deleted == false");
            DeleteAllDownloadedFiles();
        }
        PlayerPrefs.SetString(deleteKey, "true");
    }

    // delete downloaded files when app update
    private void DeleteAllDownloadedFiles()
    {
        try
        {
            // Each file is tested against every pattern on its own; Contains is case-sensitive and
            // is applied to the full path that GetFiles returns.
            string[] files = Directory.GetFiles(AbDirectory);

            if (files != null)
            {
                for (int i = 0; i < files.Length; i++)
                {
                    string file = files[i];
                    Debug.Log("file = " + file);
                    if (file.Contains("expandmanifest"))
                    {
                        // The File.Exists guards let a file that matches two patterns be deleted
                        // by the first check and skipped by the later ones.
                        if (File.Exists(file))
                        {
                            Debug.Log("Delete = " + file);
                            File.Delete(file);
                        }
                    }

                    if (file.Contains("assetmanifest"))
                    {
                        if (File.Exists(file))
                        {
                            Debug.Log("Delete = " + file);
                            File.Delete(file);
                        }
                    }

                    if (file.Contains("android"))
                    {
                        if (File.Exists(file))
                        {
                            Debug.Log("Delete = " + file);
                            File.Delete(file);
                        }
                    }

                    if (file.Contains("ios"))
                    {
                        if (File.Exists(file))
                        {
                            Debug.Log("Delete = " + file);
                            File.Delete(file);
                        }
                    }

                }
            }

            // Directories are matched by substring, but the deleted path is rebuilt from the fixed
            // name, so only the scenes, dict, tmp, language and noatlaspicture folders directly
            // under AbDirectory are ever removed, each recursively.
            string[] directorys = Directory.GetDirectories(AbDirectory);
            if (directorys != null)
            {

                for (int i = 0; i < directorys.Length; i++)
                {
                    string direct = directorys[i];
                    if (direct.Contains("scenes"))
                    {
                        var dirPath = AbDirectory + "/" + "scenes";
                        if (Directory.Exists(dirPath))
                        {
                            Debug.Log("Delete = " + dirPath);
                            Directory.Delete(dirPath, true);
                        }
                    }

                    if (direct.Contains("dict"))
                    {
                        var dirPath = AbDirectory + "/" + "dict";
                        if (Directory.Exists(dirPath))
                        {
                            Debug.Log("Delete = " + dirPath);
                            Directory.Delete(dirPath, true);
                        }
                    }

                    if (direct.Contains("tmp"))
                    {
                        var dirPath = AbDirectory + "/" + "tmp";
                        if (Directory.Exists(dirPath))
                        {
                            Debug.Log("Delete = " + dirPath);
                            Directory.Delete(dirPath, true);
                        }
                    }

                    if (direct.Contains("language"))
                    {
                        var dirPath = AbDirectory + "/" + "language";
                        if (Directory.Exists(dirPath))
                        {
                            Debug.Log("Delete = " + dirPath);
                            Directory.Delete(dirPath, true);
                        }
                    }


                    if (direct.Contains("noatlaspicture"))
                    {
                        var dirPath = AbDirectory + "/" + "noatlaspicture";
                        if (Directory.Exists(dirPath))
                        {
                            Debug.Log("Delete = " + dirPath);
                            Directory.Delete(dirPath, true);
                        }
                    }

                }
            }

        }
        catch (Exception e)
        {
            // An I/O error ends the sweep at that point; deletions already done stay, and Init
            // still writes the key.
            Debug.LogError(e.Message);
        }

    }

    /// <summary>
    /// Returns the extra entry keyed MaxDownLoadPackCount + 1 that InitDownloadInfo creates; the
    /// lookup throws if InitDownloadInfo has not run or Release has cleared the dictionary.
    /// </summary>
    public BigAsset GetShowAsset()
    {
        return bigAssetDict[MaxDownLoadPackCount + 1];
    }

    /// <summary>
    /// True pauses and false resumes; the worker thread polls isStopDownload between chunks, so a
    /// pause takes effect after the current 10 KB read.
    /// </summary>
    public void SetBigDownLoad(bool _isStopDownload)
    {
        isStopDownload = _isStopDownload;
        curDownloadState = isStopDownload == true ? DownloadState.Pause : DownloadState.Continue;
    }

    void Update()
    {
        unscaledTime = Time.unscaledTime;

        // Moves at most one finished file per frame, and the coroutine does it on the main thread
        // rather than on the download thread.
        if (hasDownloadAsset.Count > 0)
        {
            AssetCell ac = hasDownloadAsset[0];
            hasDownloadAsset.RemoveAt(0);
            Debug.Log("开始移动资源文件：" + ac.path);
            StartCoroutine(MoveAssetPack(ac));
        }

        // The state is derived from isStopDownload again every frame, so a Complete set elsewhere
        // lasts only until the next frame; LastBigPackageDownload detects the end through the pack
        // number instead.
        curDownloadState = isStopDownload == true ? DownloadState.Pause : DownloadState.Continue;

        switch (curDownloadState)
        {
            case DownloadState.None:
                break;
            case DownloadState.Pause:
                break;
            case DownloadState.Continue:
                LastBigPackageDownload();
                break;
            case DownloadState.Complete:
                break;
        }

        // Watchdog: a successful worker sets bgDownloadThread to null, so a non-null thread that
        // is no longer alive ended early; its cell goes back to the retry queue and the in-flight
        // count is reset so that a new download can start.
        if (curDownloadState == DownloadState.Continue)
        {
            if (Time.time - m_threadReconnectTime > m_threadReconnectWaitTime)
            {
                m_threadReconnectTime = Time.time;
                if (bgDownloadThread != null && !bgDownloadThread.IsAlive)
                {
                    //减去当前失败的线程
                    if (!bgDownloadAssetList.Contains(curAst))
                    {
                        bgDownloadAssetList.Add(curAst);
                    }
                    curTotalDownloadCount = 0;
                    
                    LastBigPackageDownload();
                }
            }
        }
    }

    /// <summary>
    /// 开听进入关卡后的处理
    /// </summary>
    public void OnSceneEnterDownAsset()
    {
        //没有机主动下载
        if (!IsMobileNet && isStopDownload)
        {
            Debug.Log("WIFI连接,当前玩家没有手动下载，进入场景后，扩展包将在60秒后开始下载");
            StartCoroutine(StartBigAssetsDown(20f));
        }
    }

    /// <summary>
    /// 进入场景指定秒数后开始
    /// </summary>
    /// <param name="times">秒数</param>
    /// <returns></returns>
    private IEnumerator StartBigAssetsDown(float times)
    {
        // Waits one frame per iteration and counts scaled deltaTime, so the wait follows game time
        // rather than real time.
        for (float i = 0; i < times; i += UnityEngine.Time.deltaTime)
        {
            yield return 1;
        }

        // The network is checked again after the wait, so if the device has moved to mobile data
        // in the meantime, the download stays paused.
        if (!IsMobileNet)
        {
            //开始下载
            SetBigDownLoad(false);
        }
    }

    /// <summary>
    /// Decides each frame whether to start one more download. For example, with
    /// MaxDownLoadPackCount 3, once curDownloadPackNum passes 3 it is clamped to 4 and the state
    /// becomes Complete.
    /// </summary>
    private void LastBigPackageDownload()
    {
        if (curDownloadPackNum > MaxDownLoadPackCount)
        {
            curDownloadPackNum = MaxDownLoadPackCount + 1;
            curDownloadState = DownloadState.Complete;
            isDownLoadOK = true;
            return;
        }
        if (isStopDownload)
        {
            return;
        }

        // downloadTime grows only while a download is in flight and packs remain; otherwise both
        // timing values restart, so downloadSpeed reflects only the current stretch of
        // downloading.
        if (curTotalDownloadCount > 0 && curDownloadPackNum < (MaxDownLoadPackCount + 1))
        {
            downloadTime += Time.deltaTime;
        }
        else
        {
            downloadTime = 0;
            webLoadSize = 0;
        }

        if (curTotalDownloadCount >= (BIGDATADOWNLOADCOUNT))
        {
            return;
        }

        // Interrupted cells resume before any new cell of the current pack is started.
        if (bgDownloadAssetList.Count > 0)
        {
            AssetCell ac = bgDownloadAssetList[0];
            curTotalDownloadCount++;
            Debug.Log("继续上次的下载：" + ac.path + "  curTotalDownloadCount =" + curTotalDownloadCount);
            bgDownloadAssetList.RemoveAt(0);
            BgDownloadAsset(ac);
        }
        else
        {
            // A missing or empty list means the current pack has nothing left, so the pack number
            // advances by one per frame until it reaches a pack with work or the end.
            if (!expandAssetDataDic.ContainsKey(curDownloadPackNum) || expandAssetDataDic[curDownloadPackNum].Count == 0)
            {
                curDownloadPackNum += 1;
                return;
            }
            // The cell stays in its list while it downloads; only MoveAssetPack removes it, and
            // the in-flight limit above keeps it from being started twice.
            AssetCell ac = expandAssetDataDic[curDownloadPackNum][0];
            if (ac != null)
            {
                curTotalDownloadCount++;
                Debug.Log(" 开始下载新的资源文件：" + ac.path + " 当前下载个数：curTotalDownloadCount =" + curTotalDownloadCount);
                BgDownloadAsset(ac);
            }
        }
    }

    /// <summary>
    /// Runs a frame after Update starts it: it ends the in-flight slot and moves the staged file
    /// from tmp into AbDirectory through AssetUpdateManager. It then drops the cell from the
    /// current pack's list and reports a pack to the server once that pack has no cells left.
    /// </summary>
    public IEnumerator MoveAssetPack(AssetCell ac)
    {
        yield return 1;
        curTotalDownloadCount--;

        //更新资源包 保持核心包的统一
        if (File.Exists(TmpDirectory + "/" + ac.path))
        {
            AssetUpdateManager.Instance.MoveOrRelaceFileWithDirectory(TmpDirectory + "/" + ac.path, AbDirectory, ac.path);
            Debug.Log("资源文件" + ac.path + "移动完成！ 剩余当前下载数量为 curTotalDownloadCount = " + curTotalDownloadCount);
        }
        else
        {
            Debug.LogError("严重错误！TmpDirectory不存在该文件：" + ac.path);
        }

        // Removing the cell lets LastBigPackageDownload pick the next cell of this pack on a later
        // frame.
        if (expandAssetDataDic[curDownloadPackNum].Contains(ac))
        {
            expandAssetDataDic[curDownloadPackNum].Remove(ac);
        }

        //移动结束
        int count = 0;
        if (expandAssetDataDic.ContainsKey(ac.loadLevel))
        {
            count = expandAssetDataDic[ac.loadLevel].Count;
        }

        // Other cells of the same pack are still pending, so the server is not notified yet.
        if (count > 0)
        {
            yield break;
        }
        ///下载结束 发送下载完成个包下载个数的统计
        CSClientStage msg = new CSClientStage();
        msg.stage = ac.loadLevel;
        NetManager.Instance.SendHttp(OpDefine.CSClientStage, msg, (ReceivedPacket pack, bool _bool) =>
        {
            Debug.Log("服务器收到扩展包下载奖励，奖励的扩展包Id=" + ac.loadLevel + ",结果=" + _bool);
        }, null, true, true, 2);

        count = 0;

        // Counts the cells left across all packs to see whether every expansion download is
        // finished.
        foreach (var item in expandAssetDataDic)
        {
            count += item.Value.Count;
        }

        // With nothing left anywhere, SetDownloadOK moves any other complete staged files, and the
        // pack number moves past the current pack.
        if (count == 0)
        {
            SetDownloadOK();
            curDownloadPackNum += 1;
        }
    }

    /// <summary>
    /// 初始化大包下载情况
    /// </summary>
    private void InitDownloadInfo()
    {
        isStopDownload = true;

        expandAssetDataDic.Clear();
        bigAssetDict.Clear();

        bgDownloadAssetList.Clear();

        hasDownloadAsset.Clear();

        baseUrl = GameConfig.Instance.resUrl;

        curDownloadPackNum = 1;

        //遍历获取当前的大包个数
        var allpack = DictDataManager.Instance.dictAssetbundlePack.Dict;

        foreach (var item in allpack)
        {
            // MaxDownLoadPackCount is not reset first, so it keeps the larger of its previous
            // value and the table's maximum.
            if (item.Value.pack_id > MaxDownLoadPackCount)
            {
                MaxDownLoadPackCount = item.Value.pack_id;
            }
        }

        #region 初始化数据
        for (int i = 1; i <= (MaxDownLoadPackCount + 1); i++)
        {
            if (i != (MaxDownLoadPackCount + 1))
            {
                if (!expandAssetDataDic.ContainsKey(i))
                {
                    expandAssetDataDic.Add(i, new List<AssetCell>());
                }
            }

            // Each entry's display name is the localized text "expandPack" followed by the pack
            // number from the login table.
            BigAsset _bigAst = new BigAsset()
            {
                totalSize = 0,
                downSize = 0,
                loadLevel = i,
                totalPack = MaxDownLoadPackCount,
                curMap = LanguageManager.Instance.GetText("login", "expandPack" + i)
            };

            if (!bigAssetDict.ContainsKey(i))
            {
                bigAssetDict.Add(i, _bigAst);
            }
        }
        #endregion

    }

    /// <summary>
    /// Downloads assetmanifest from baseUrl into tmp and parses it. On success it adopts the
    /// manifest and moves the file to AbDirectory, so JudgeNeedLoadBigAsset can reuse it on a later
    /// run; if the download or the parse fails, serverExpandAssetTool is left as it was.
    /// </summary>
    private IEnumerator LoadManifestFromServer()
    {
        string manifestTempFilePath = TmpDirectory + "/assetmanifest";

        // The old temp copy is removed first, so any file at this path afterwards comes from this
        // request.
        if (File.Exists(manifestTempFilePath))
        {
            File.Delete(manifestTempFilePath);
        }

        AssetFileTool aft = null;

        WWW www = new WWW(baseUrl + "assetmanifest");
        yield return www;

        if (www.error != null)
        {
            Debug.LogError("down load update file error, " + baseUrl + "assetmanifest" + ", error: " + www.error);
            www.Dispose();
            yield break;
        }

        if (!Directory.Exists(TmpDirectory))
        {
            Directory.CreateDirectory(TmpDirectory);
        }
        File.WriteAllBytes(manifestTempFilePath, www.bytes);

        aft = AssetFileTool.LoadFromFile(manifestTempFilePath);
        www.Dispose();

        if (aft == null)
        {
            Debug.LogError("Server manifest is error ");
            yield break;
        }

        string url = baseUrl + "assetmanifest";
        Debug.LogFormat("mafnifest文件下载成功, from {0}, to {1}", url, manifestTempFilePath);

        serverExpandAssetTool = aft;

        // Moving the file into AbDirectory replaces any older local manifest.
        if (File.Exists(TmpDirectory + "/assetmanifest"))
        {
            MoveOrReplaceFile(TmpDirectory + "/assetmanifest", AbDirectory + "/assetmanifest");
        }
    }

    /// <summary>
    /// Entry point; the callback runs after the manifest check whether or not anything needs
    /// downloading.
    /// </summary>
    public void AssetExpand(Action act)
    {
        StartCoroutine(JudgeNeedLoadBigAsset(act));
    }

    /// <summary>
    /// Rebuilds the download plan: it picks a manifest, collects the missing expansion cells per
    /// pack, and sets isDownLoadOK and the pack pointer.
    /// </summary>
    IEnumerator JudgeNeedLoadBigAsset(Action act = null)
    {
        //数据初始化
        InitDownloadInfo();

        isDownLoadOK = true;

        string path = AbDirectory + "/assetmanifest";

        AssetFileTool aftOut = null;
        // The local manifest is reused only when its version equals the server version; otherwise
        // it is deleted and fetched again.
        if (File.Exists(path))
        {
            aftOut = AssetFileTool.LoadFromFile(path);

            // A local file that fails to parse gives null, which takes the else branch and clears
            // serverExpandAssetTool before the server download below.
            if (aftOut != null && aftOut.version != GameConfig.Instance.serverResVersion)
            {
                Debug.LogWarningFormat("serverResVersion = {0}, localResVersion = {1}, delete {2}", GameConfig.Instance.serverResVersion, aftOut.version, path);
                File.Delete(path);

                aftOut = null;
            }
            else
            {
                serverExpandAssetTool = aftOut;
            }
        }
        if (aftOut == null)
        {
            //从服务器下载资源文件列表包
            yield return StartCoroutine(LoadManifestFromServer());
        }

        // If both sources failed, serverExpandAssetTool is null, the plan stays empty and
        // isDownLoadOK stays true.
        if (serverExpandAssetTool != null)
        {
            int count = 0;
            foreach (var item in serverExpandAssetTool.assetCells)
            {
                //扩展包的数据
                if (item.Value.loadLevel > 0)
                {
                    // A path that resolves outside tmp or AbDirectory is logged and skipped, so
                    // this download never writes a file outside those two folders.
                    if (!IsAssetPathInside(item.Value.path))
                    {
                        Debug.LogError("invalid asset path in manifest: " + item.Value.path);
                        continue;
                    }
                    //本地不存在
                    if (!CheckIfExist(item.Value))
                    {
                        count++;
                        bigAssetDict[item.Value.loadLevel].totalSize += item.Value.size;
                        expandAssetDataDic[item.Value.loadLevel].Add(item.Value);
                    }
                }
            }
            isDownLoadOK = count == 0;
            if (count == 0)
            {
                // Nothing is missing, so the pointer jumps to the end, and SetDownloadOK moves any
                // complete files still staged.
                curDownloadPackNum = MaxDownLoadPackCount + 1;
                curDownloadState = DownloadState.Complete;
                Debug.Log("******  无扩展更新！*****");
                SetDownloadOK();
            }
            else
            {
                Debug.LogFormat("******  有扩展更新！ 数量： {0}*****", count);
            }
        }
        if (act != null)
        {
            act();
        }
        yield return 1;
    }
    /// <summary>
    /// Downloads one cell on a new background thread and resumes from whatever the tmp file already
    /// holds. A HEAD request gives the full length, a range request fetches the rest, and the data
    /// is appended in 10 KB chunks. For example, with 300,000 bytes on disk and a 1,000,000-byte
    /// file, the range starts at 300000 and 700,000 bytes remain.
    /// </summary>
    private void BgDownloadAsset(AssetCell ac)
    {
        curAst = ac;
        // Only one worker thread exists at a time; the previous one is aborted before the new one
        // starts.
        if (bgDownloadThread != null)
        {
            bgDownloadThread.Abort();
            bgDownloadThread = null;
        }
        bgDownloadThread = new Thread(() =>
        {
            // Uses the tmpDirectory field cached in Awake, so the thread does not read
            // Application.persistentDataPath itself.
            string toPath = tmpDirectory + "/" + ac.path;
            string webUrl = baseUrl + ac.path;
            long count = 0;

            Debug.Log("开始下载资源,ac.path =" + ac.path + " toPath=" + toPath + "    webUrl=" + webUrl);

            CreateFolder(tmpDirectory, ac.path);

            CloseFileStream();
            // OpenOrCreate keeps bytes that are already on disk, and their count becomes the
            // resume offset.
            fileStream = new FileStream(toPath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            long fileLength = fileStream.Length;

            long totalLength = GetLength(webUrl);
            // If the file is already at least the reported length, no request is made and the cell
            // goes straight to the move queue below.
            if (fileLength < totalLength)
            {
                CloseHttpStream();

                try
                {
                    if (request != null)
                    {
                        request.Abort();
                        request = null;
                    }
                    request = WebRequest.Create(webUrl) as HttpWebRequest;

                    // Asks the server for the bytes from the current file length onward, and the
                    // seek below appends them at the same offset.
                    request.AddRange((int)fileLength);

                    if (response != null)
                    {
                        response.Close();
                        response = null;
                    }
                    response = request.GetResponse() as HttpWebResponse;

                    fileStream.Seek(fileLength, SeekOrigin.Begin);

                    httpStream = response.GetResponseStream();
                    byte[] bytes = new byte[10240];
                    int length = httpStream.Read(bytes, 0, bytes.Length);

                    float downloadTime = unscaledTime;
                    float lastLoadLength = 0;

                    while (length >= 0)
                    {
                        if (SceneManager.Instance.battleType == DictBattleTypeEnum.NewGuide)
                        {
                        }
                        else
                        {
                            // A pause re-queues the cell and frees its slot; the partial file
                            // stays in tmp so the next range request continues from it.
                            if (isStopDownload == true)
                            {
                                if (!bgDownloadAssetList.Contains(ac))
                                {
                                    bgDownloadAssetList.Add(ac);
                                }
                                curTotalDownloadCount--;
                                Debug.Log("暂停下载的资源为：" + ac.path + "  当前下载个数：" + curTotalDownloadCount);
                                break;
                            }


                            fileStream.Write(bytes, 0, length);
                            fileLength += length;
                            loadedSize += length;
                            webLoadSize += length;
                            // Progress counters shared with the UI are updated from this thread
                            // after each chunk.
                            bigAssetDict[ac.loadLevel].downSize += length;
                            // The timestamp refreshes whenever the file grows; the else branch
                            // runs only when a chunk added no bytes, and after 60 s of unscaled
                            // time without growth the cell goes back into its pack list.
                            if (fileLength != lastLoadLength)
                            {
                                downloadTime = unscaledTime;
                                lastLoadLength = fileLength;
                            }
                            else
                            {
                                if (unscaledTime - downloadTime > 60)
                                {
                                    curTotalDownloadCount--;
                                    if (!expandAssetDataDic[ac.loadLevel].Contains(ac))
                                    {
                                        Debug.LogError("下载超时：" + ac.path + "  当前下载个数：" + curTotalDownloadCount);
                                        expandAssetDataDic[ac.loadLevel].Add(ac);
                                    }
                                    bgDownloadThread.Abort();
                                    break;
                                }
                            }



                            count++;

                            // In these battle types each chunk is followed by a 20 ms sleep, which
                            // limits throughput to about 10240 bytes per 20 ms, or roughly 500
                            // KB/s.
                            switch (SceneManager.Instance.battleType)
                            {
                                case DictBattleTypeEnum.MMO:
                                case DictBattleTypeEnum.Arena:
                                case DictBattleTypeEnum.CountryBattle:
                                case DictBattleTypeEnum.WorldBoss:
                                case DictBattleTypeEnum.TeamFuben:
                                case DictBattleTypeEnum.UnionFuben:
                                    Thread.Sleep(20);
                                    break;
                            }

                            length = httpStream.Read(bytes, 0, bytes.Length);
                            // The stream ended before the full length arrived, so the cell goes to
                            // the retry queue and the thread ends.
                            if (length == 0 && fileLength < totalLength)
                            {
                                if (!bgDownloadAssetList.Contains(ac))
                                {
                                    bgDownloadAssetList.Add(ac);
                                }
                                curTotalDownloadCount--;
                                bgDownloadThread.Abort();
                                break;
                            }
                            else if (length == 0 && fileLength >= totalLength)
                            {
                                break;
                            }

                        }

                    }
                }
                catch (Exception ex)
                {
                    curTotalDownloadCount--;
                    Debug.LogError(ac.path + "下载中断，收到错误信息：" + ex.Message);
                    if (!expandAssetDataDic[ac.loadLevel].Contains(ac))
                    {
                        expandAssetDataDic[ac.loadLevel].Add(ac);
                    }
                    bgDownloadThread.Abort();
                }
                finally
                {
                    CloseFileStream();
                    CloseHttpStream();
                }


            }

            Debug.Log("fileLength=" + fileLength.ToString() + " totalLength=" + totalLength.ToString());

            // Clearing bgDownloadThread before queuing the file keeps the watchdog in Update from
            // treating this finished thread as a failure.
            if (fileLength >= totalLength)
            {
                Debug.Log("加入移动列表：" + ac.path);
                bgDownloadThread = null;
                hasDownloadAsset.Add(ac);
            }
        });
        bgDownloadThread.IsBackground = true;
        bgDownloadThread.Start();
    }

    /// <summary>
    /// Flushing before closing writes buffered chunks to disk, so the file length used for the next
    /// resume is accurate.
    /// </summary>
    private void CloseFileStream()
    {
        if (fileStream != null)
        {
            fileStream.Flush();
            fileStream.Close();
            fileStream.Dispose();
            fileStream = null;
        }
    }

    private void CloseHttpStream()
    {
        if (httpStream != null)
        {
            httpStream.Close();
            httpStream.Dispose();
            httpStream = null;
        }
    }



    /// <summary>
    /// Walks every manifest cell, core cells included, and moves each tmp file whose length equals
    /// the manifest size into AbDirectory; missing files and files of another length stay where
    /// they are.
    /// </summary>
    private void SetDownloadOK()
    {
        if (serverExpandAssetTool != null)
        {
            foreach (var item in serverExpandAssetTool.assetCells)
            {
                if (!IsAssetPathInside(item.Value.path))
                {
                    continue;
                }
                if (File.Exists(TmpDirectory + "/" + item.Value.path))
                {
                    var fileinfo = new FileInfo(TmpDirectory + "/" + item.Value.path);
                    if (fileinfo.Length == item.Value.size)
                    {
                        AssetUpdateManager.Instance.MoveOrRelaceFileWithDirectory(TmpDirectory + "/" + item.Value.path, AbDirectory, item.Value.path);
                    }
                }
            }
        }

    }

    /// <summary>
    /// A relative path passes only if it resolves inside both the staging root and the final root.
    /// </summary>
    private bool IsAssetPathInside(string relativePath)
    {
        return IsPathUnder(TmpDirectory, relativePath) && IsPathUnder(AbDirectory, relativePath);
    }

    /// <summary>
    /// Resolves both paths to absolute form and checks the prefix with a trailing separator, so
    /// "../x" and a sibling such as "tmpx" fail. For example, base /data/tmp with "../a" resolves
    /// to /data/a, which does not start with /data/tmp/, so the result is false. Null, empty and
    /// unresolvable paths also return false, and the comparison is case-sensitive.
    /// </summary>
    private static bool IsPathUnder(string baseDir, string relativePath)
    {
        if (string.IsNullOrEmpty(relativePath))
        {
            return false;
        }
        try
        {
            string root = Path.GetFullPath(baseDir).TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(baseDir + "/" + relativePath);
            return full.StartsWith(root, StringComparison.Ordinal);
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Sends a HEAD request and returns the Content-Length header; it returns 0 only when the
    /// request object cannot be created, and an exception from GetResponse reaches the caller.
    /// </summary>
    private long GetLength(string _fileUrl)
    {
        HttpWebRequest myReq = WebRequest.Create(_fileUrl) as HttpWebRequest;
        if (myReq != null)
        {
            myReq.Method = "HEAD";//分块传送
            HttpWebResponse res = (HttpWebResponse)myReq.GetResponse();
            if (res != null)
            {
                long contentLength = res.ContentLength;
                res.Close();
                return contentLength;
            }
            else
            {
                Debug.LogError("res is null! _fileUrl=" + _fileUrl);
            }

        }

        Debug.LogError("request连接错误！ _fileUrl=" + _fileUrl);

        return 0L;
    }

    /// <summary>
    /// Creates each directory of a '/'-separated relative path under basePath, skipping the last
    /// segment as the file name; "scenes/a/b.ab" creates basePath/scenes and then
    /// basePath/scenes/a.
    /// </summary>
    public void CreateFolder(string basePath, string path)
    {
        var files = path.Split('/');
        var dirPath = basePath;
        for (int i = 0; i < files.Length - 1; i++)
        {
            dirPath = dirPath + "/" + files[i];
            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }
        }
    }

    /// <summary>
    /// Returns true when either the final copy or the staged copy has exactly the manifest size; a
    /// staged file of any other size, partial ones included, is deleted, so its download starts
    /// from zero.
    /// </summary>
    public bool CheckIfExist(AssetCell ac)
    {
        if (File.Exists(AbDirectory + "/" + ac.path))
        {
            var fileInfoPath = new FileInfo(AbDirectory + "/" + ac.path);
            if (fileInfoPath.Length == ac.size)
            {
                return true;
            }
        }

        if (File.Exists(TmpDirectory + "/" + ac.path))
        {
            var fileInfoPath = new FileInfo(TmpDirectory + "/" + ac.path);
            if (fileInfoPath.Length != ac.size)
            {
                File.Delete(TmpDirectory + "/" + ac.path);
                return false;
            }
            else
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The destination is deleted first because File.Move throws when the destination already
    /// exists.
    /// </summary>
    public void MoveOrReplaceFile(string source, string dest)
    {
        if (File.Exists(dest))
        {
            File.Delete(dest);
        }

        File.Move(source, dest);

        Debug.LogFormat("MoveOrReplaceFile, from {0}, to {1}", source, dest);
    }
    /// <summary>
    /// 判断读取这个场景读取的资源是否已经从服务器下载完成
    /// 判断场景名称对应的大包是否下载完毕
    /// </summary>
    /// <param name="sceneName">当前场景名称</param>
    /// <returns></returns>
    public bool IsSceneDownloadOK(string sceneName, bool isShowWindow = true)
    {
        // When resource updates are disabled, every scene counts as available.
        if (!AssetUpdateManager.Instance.EnableResUpdate)
        {
            return true;
        }

        if (string.IsNullOrEmpty(sceneName))
        {
            Debug.LogError("输入场景名称错误：" + sceneName);
            return false;
        }

        var allNotContainInfo = DictDataManager.Instance.dictAssetBundleNotContain.Dict;
        int curChapterId = 0;
        foreach (var item in allNotContainInfo)
        {
            //同名称
            if (item.Value.res_name_path == sceneName.ToLower())
            {
                curChapterId = item.Value.chapter_id;
            }
        }
        //大包下载信息表
        var allAssetDownLoadInfo = DictDataManager.Instance.dictAssetbundlePack.Dict;
        int chapterIndex = 0;
        foreach (var item in allAssetDownLoadInfo)
        {
            if (item.Value.chapter_id == curChapterId)
            {
                chapterIndex = item.Value.pack_id;
            }
        }

        Debug.Log("当前查询场景名称：" + sceneName + "，第" + curChapterId + "章第" + chapterIndex + "个扩展包");

        return JudgeExpandPack(chapterIndex, isShowWindow);
    }
    /// <summary>
    /// 判断该场景是否有效
    /// </summary>
    /// <param name="sceneId"></param>
    /// <returns></returns>
    public bool GetValidSceneId(int sceneId)
    {
        DictScene.Model m = DictDataManager.Instance.dictScene.GetModel(sceneId);
        if (m == null)
            return false;
        //判断资源更新该资源若有的话全部更新
        if (!IsSceneDownloadOK(m.sence_res_id, false))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Pack ids of 0 or below ship with the app. For other packs the remaining list decides; the
    /// list is indexed directly, so InitDownloadInfo must already have created it.
    /// </summary>
    private bool JudgeExpandPack(int pack_id, bool isShowWindow = true)
    {
        if (pack_id <= 0)
        {
            Debug.Log("包0是包含在包内的,不需要扩展下载！");
            return true;
        }

        if (expandAssetDataDic[pack_id].Count > 0)
        {
            // The prompt runs asynchronously: confirming resumes downloading and opens the
            // download page, but this method has already returned false.
            if (isShowWindow)
            {
                BoxManager.intance.CreatYesAndNoBox(LanguageManager.Instance.GetText("login", "confirm"), LanguageManager.Instance.GetText("login", "cancel"), LanguageManager.Instance.GetText("login", "downloadTips"), (bool isDone) =>
                 {
                     if (isDone)
                     {
                         SetBigDownLoad(false);

                         UIPageManager.Instance.OpenPage("ResDownLoad/ResDownLoad", string.Empty, true);
                     }
                 }, false);
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// Caches the tmp path here on the main thread for the download thread to use.
    /// </summary>
    void Awake()
    {
        tmpDirectory = TmpDirectory;

        curDownloadState = DownloadState.None;
    }

    static AssetExpandUpdateManager instance;
    /// <summary>
    /// Reuses a component already in the scene, or else creates a persistent object to hold one.
    /// </summary>
    public static AssetExpandUpdateManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = GameObject.FindObjectOfType<AssetExpandUpdateManager>();
                if (instance == null)
                {
                    GameObject container = new GameObject("AssetExpandUpdateManager");
                    DontDestroyOnLoad(container);
                    instance = container.AddComponent<AssetExpandUpdateManager>();
                }
            }

            return instance;
        }
    }

    /// <summary>
    /// Restores the initial paused state. The worker thread is not aborted here; dropping the
    /// reference and setting isStopDownload makes it re-queue its cell and exit at its next chunk,
    /// and MaxDownLoadPackCount is kept.
    /// </summary>
    public void Release()
    {
        isStopDownload = true;

        bigAssetDict.Clear();
        expandAssetDataDic.Clear();
        bgDownloadAssetList.Clear();
        hasDownloadAsset.Clear();
        curDownloadState = DownloadState.None;
        curTotalDownloadCount = 0;
        curDownloadPackNum = 1;
        bgDownloadThread = null;
        request = null;
        response = null;
        curAst = null;
        CloseFileStream();
        CloseHttpStream();
        isDownLoadOK = true;
    }

    /// <summary>
    /// The stop flag is set before the abort so a thread still running sees the pause, and then
    /// both streams are closed.
    /// </summary>
    void OnDestroy()
    {
        isStopDownload = true;
        if (bgDownloadThread != null)
        {
            bgDownloadThread.Abort();
            bgDownloadThread = null;
        }
        CloseFileStream();
        CloseHttpStream();
    }
}
