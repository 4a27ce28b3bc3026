using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;
using Xunit;

// The server announces a newer resource version; the login's resource step downloads the
// update's files into the persistent folder and keeps the version, and the download page takes the
// expansion pack. A listener in the test answers the check-version exchange and serves the files.
public class ResUpdateTests : IDisposable
{
    /// <summary>
    /// Read at construction, before Reset.To changes it, so Dispose can hand the game back the
    /// folder the test found.
    /// </summary>
    readonly string m_oldFolder = StandInHost.DataFolder;
    readonly string m_folder = Path.Combine(Path.GetTempPath(), "cysavel-resupdate-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Keyed by the path after "/res/". Each test fills it before the game or the download asks,
    /// and the Serve thread only reads it.
    /// </summary>
    readonly Dictionary<string, byte[]> m_served = new Dictionary<string, byte[]>();
    readonly HttpListener m_server = new HttpListener();
    readonly string m_address;

    public ResUpdateTests()
    {
        // Port 0 lets the system pick a free port. The probe is stopped at once so the
        // HttpListener can take that same port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        m_address = "127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        m_server.Prefixes.Add("http://" + m_address + "/");
        m_server.Start();
        // A background thread, so a GetContext still blocked at the end does not keep the test
        // process alive.
        new Thread(Serve) { IsBackground = true }.Start();

        DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!Directory.Exists(Path.Combine(dir.FullName, "002_CysaVel", "data"))) dir = dir.Parent;
        string from = Path.Combine(dir.FullName, "002_CysaVel", "data");
        foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
        {
            // The source folder has no trailing separator, so the remainder keeps its leading one:
            // ".../data/Dict/x.txt" becomes m_folder + "/Dict/x.txt".
            string target = m_folder + file.Substring(from.Length);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target, true);
        }
        // Written after the copy, so it replaces any shipped serverIp.txt and the game's requests
        // reach this listener.
        File.WriteAllText(Path.Combine(m_folder, "serverIp.txt"), m_address + "\n");
        Reset.To(m_folder);
    }

    public void Dispose()
    {
        // Closing ends IsListening and makes the blocked GetContext throw, and Serve's thread
        // returns.
        m_server.Close();
        Reset.To(m_oldFolder);
        Directory.Delete(m_folder, true);
    }

    // The game's API answers each request with its reply: the check-version reply announces the update's
    // version at /res/; /res/ serves the update's files.
    void Serve()
    {
        while (m_server.IsListening)
        {
            HttpListenerContext context;
            try { context = m_server.GetContext(); }
            catch (Exception) { return; }
            string path = context.Request.Url.AbsolutePath;
            byte[] answer;
            if (path == "/badperson/api")
            {
                MemoryStream body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                Dictionary<int, Packet> packets = new Dictionary<int, Packet>();
                // One request body may hold several packets. Each gets one reply frame, and the
                // frames are joined in the dictionary's order into a single response.
                PacketBundle.ToObject(body.ToArray(), ref packets);
                List<byte> frames = new List<byte>();
                foreach (Packet packet in packets.Values)
                {
                    CSCheckVersion check = packet.kBody as CSCheckVersion;
                    // The check-version reply echoes the client's own appVersion and raises only
                    // resVersion to 2, so the game sees a resource update and not an app update.
                    // Any other packet gets an empty SCConfigInfo.
                    object reply = check == null ? (object)new SCConfigInfo()
                        : new SCCheckVersion { gameVersion = new GameVersion { appVersion = check.gameVersion.appVersion, resVersion = 2 }, resourceMethod = 1, resourceUpdateUrl = "http://" + m_address + "/res/" };
                    byte[] frame;
                    PacketBundle.ToMsg(check == null ? OpDefine.SCConfigInfo : OpDefine.SCCheckVersion, reply, out frame);
                    frames.AddRange(frame);
                }
                answer = frames.ToArray();
            }
            else if (!path.StartsWith("/res/") || !m_served.TryGetValue(path.Substring(5), out answer))
            {
                // Any path outside /res/, or not in m_served, gets a 404. Substring(5) strips
                // "/res/", so "/res/scenes/chapter1.ab" looks up "scenes/chapter1.ab".
                context.Response.StatusCode = 404;
                context.Response.Close();
                continue;
            }
            // A download still under way when a test ends, or one its client gave up, takes no answer.
            try
            {
                context.Response.ContentLength64 = answer.Length;
                // A HEAD request gets the length header with no body.
                if (context.Request.HttpMethod != "HEAD") context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
            catch (Exception) { }
        }
    }

    /// <summary>
    /// Stores the text under its path for serving and appends a tab-separated manifest line: path,
    /// MD5, byte length, load level. The hash is taken from a scratch file "md5" in the temp
    /// folder, which each call overwrites. Passing a throwaway dictionary lists a file that is
    /// never served.
    /// </summary>
    void Put(Dictionary<string, byte[]> files, string path, string text, int loadLevel, StringBuilder manifest)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(text);
        files[path] = bytes;
        string file = Path.Combine(m_folder, "md5");
        File.WriteAllBytes(file, bytes);
        manifest.Append(path + "\t" + AssetFileTool.GetMD5HashFromFile(file) + "\t" + bytes.Length + "\t" + loadLevel + "\n");
    }

    static bool RunUntil(Func<bool> done)
    {
        // At most 900 frames of 1/30 s, about 30 game seconds, with 5 ms of real sleep each. The
        // final check makes the result false on a timeout.
        for (int i = 0; i < 900 && !done(); i++)
        {
            StandInHost.RunFrame(1f / 30f);
            Thread.Sleep(5);
        }
        return done();
    }

    static void StartMain()
    {
        GameObject mainGo = new GameObject("Main");
        // The object is inactive while the component is added, so m_GameCptAhrObj is set before
        // Main's Awake runs on activation.
        mainGo.SetActive(false);
        mainGo.AddComponent<CysaVel.Main>().m_GameCptAhrObj = new GameObject("ComponentAnchor");
        mainGo.SetActive(true);
        // As NetTests does: from the resource step (once its early tables are in) straight to the version
        // check, without waiting on the SDK's init, which earlier tests of the SDK may have used up.
        Assert.True(RunUntil(() => LoginManager.Instance.CurState is LoginState_ResPrepare && DictDataManager.Instance.dictAssetbundlePack.Dict != null));
        NetManager.Instance.InitMainServerNet();
        LoginManager.Instance.ChangeState(LoginStateEnum.CheckVersion);
    }

    [Fact]
    public void ANewerVersionIsDownloadedAfterTheBoxAndKeptAndThePageTakesTheExpansionPack()
    {
        // The manifest's first line is its version, which the persistent copy is later checked
        // for.
        StringBuilder manifest = new StringBuilder("2\n");
        // Load level 0 is taken during login. Level 1 is the expansion pack, which the login
        // leaves alone, as the File.Exists check below shows.
        Put(m_served, "android", "AssetBundleManifest\n# version 2\n", 0, manifest);
        Put(m_served, "scenes/chapter1.ab", "# chapter 1, version 2\n", 1, manifest);
        m_served["assetmanifest"] = Encoding.UTF8.GetBytes(manifest.ToString());

        StartMain();
        // The update waits on this box: until its click, no version is kept.
        Assert.True(RunUntil(() => UIPageManager.Instance.CurPage is OneButtonBox));
        Assert.Equal(0, VersionConfig.resVersion);
        ((OneButtonBox)UIPageManager.Instance.CurPage).OnClick();
        Assert.True(RunUntil(() => LoginManager.Instance.CurState is LoginState_PreBattle));

        string persistent = Application.persistentDataPath;
        Assert.Equal(2, VersionConfig.resVersion);
        Assert.Equal(m_served["android"], File.ReadAllBytes(Path.Combine(persistent, "android")));
        Assert.Equal(2, AssetFileTool.LoadFromFile(Path.Combine(persistent, "assetmanifest")).version);
        Assert.False(File.Exists(Path.Combine(persistent, "scenes/chapter1.ab")));

        // The download page: its button starts the expansion pack, which lands; the page shows it done.
        ResDownLoadPage page = (ResDownLoadPage)UIPageManager.Instance.OpenPage("ResDownLoad/ResDownLoad", string.Empty, true);
        // m_downNotOK stays shown until the expansion pack has landed, which is what the wait
        // below polls.
        Assert.True(page.m_downNotOK.activeSelf);
        page.OnClickBtn();
        Assert.True(RunUntil(() => !page.m_downNotOK.activeSelf));
        Assert.Equal(m_served["scenes/chapter1.ab"], File.ReadAllBytes(Path.Combine(persistent, "scenes/chapter1.ab")));
        Assert.True(page.m_downOK.gameObject.activeSelf);
    }

    [Fact]
    public void AListedFileThatIsNotServedEndsInTheErrorBoxAndTheOldVersionStays()
    {
        StringBuilder manifest = new StringBuilder("2\n");
        // Listed in the manifest but put in a throwaway dictionary, so its download gets a 404.
        Put(new Dictionary<string, byte[]>(), "android", "AssetBundleManifest\n# version 2\n", 0, manifest);
        m_served["assetmanifest"] = Encoding.UTF8.GetBytes(manifest.ToString());

        StartMain();
        Assert.True(RunUntil(() => UIPageManager.Instance.CurPage is OneButtonBox));
        OneButtonBox ask = (OneButtonBox)UIPageManager.Instance.CurPage;
        ask.OnClick();
        // Waits for a second box, distinct from the one just clicked, which carries the failure
        // text.
        Assert.True(RunUntil(() => UIPageManager.Instance.CurPage is OneButtonBox && UIPageManager.Instance.CurPage != ask));

        Assert.Equal(LanguageManager.Instance.GetText("login", "failtologin"), ((OneButtonBox)UIPageManager.Instance.CurPage).m_Content.text);
        Assert.Equal(0, VersionConfig.resVersion);
        // A failed file leaves neither the new manifest nor any file in the persistent folder.
        Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "assetmanifest")));
        Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "android")));
    }

    [Fact]
    public void AManifestThatIsNotServedEndsInTheErrorBoxAndTheLoginStopsThere()
    {
        // m_served is empty, so even the manifest gets a 404 and the login shows the datafail box.
        StartMain();
        Assert.True(RunUntil(() => UIPageManager.Instance.CurPage is OneButtonBox));
        Assert.Equal(LanguageManager.Instance.GetText("login", "datafail"), ((OneButtonBox)UIPageManager.Instance.CurPage).m_Content.text);
        // RunUntil runs all 900 frames here and returns false, showing the login never moves on
        // from the box.
        Assert.False(RunUntil(() => LoginManager.Instance.CurState is LoginState_PreBattle));
        Assert.Equal(0, VersionConfig.resVersion);
    }

    [Fact]
    public void AWholeFileLeftInTheTempFolderByAnEarlierUpdateReplacesTheOldOne()
    {
        StringBuilder manifest = new StringBuilder("2\n");
        Put(m_served, "scenes/chapter1.ab", "# chapter 1, version 2\n", 0, manifest);
        // An expansion pack not yet taken, so the expansion step moves nothing from the temp folder.
        Put(m_served, "scenes/chapter2.ab", "# chapter 2, version 2\n", 1, manifest);
        m_served["assetmanifest"] = Encoding.UTF8.GetBytes(manifest.ToString());
        // A device that ran before (its first start clears downloads once), where an update was cut off.
        PlayerPrefs.SetString("delete_all_file_2.0.0", "true");
        string persistent = Application.persistentDataPath;
        Directory.CreateDirectory(Path.Combine(persistent, "tmp/scenes"));
        Directory.CreateDirectory(Path.Combine(persistent, "scenes"));
        // The old version sits in place while a whole new copy waits in tmp. The test passes only
        // if the tmp copy replaces it.
        File.WriteAllText(Path.Combine(persistent, "scenes/chapter1.ab"), "# chapter 1, version 1\n");
        File.WriteAllBytes(Path.Combine(persistent, "tmp/scenes/chapter1.ab"), m_served["scenes/chapter1.ab"]);

        StartMain();
        Assert.True(RunUntil(() => LoginManager.Instance.CurState is LoginState_PreBattle));
        Assert.Equal(m_served["scenes/chapter1.ab"], File.ReadAllBytes(Path.Combine(persistent, "scenes/chapter1.ab")));
    }

    // A file downloaded in parts: its part comes down beside the target, and the merge thread writes it
    // into the target while the download's state reads Over.
    static DownloadFileMultipleFile DownloadInParts(string url, string folder, Action meanwhile)
    {
        DownloadFileMultipleFile download = new DownloadFileMultipleFile(url, "pack.obb", folder);
        download.Download();
        meanwhile();
        // Polls up to 100 times at 100 ms, about ten seconds, and returns the download whether or
        // not it reached Over.
        for (int i = 0; i < 100 && download.DownloadFileState != DownloadState.Over; i++) Thread.Sleep(100);
        return download;
    }

    [Fact]
    public void APartMergedWhileTheTargetIsHeldIsWrittenOnceItIsFree()
    {
        m_served["pack.obb"] = Encoding.UTF8.GetBytes("the expansion file\n");
        string target = Path.Combine(m_folder, "pack.obb");
        // FileShare.None keeps the merge from opening the target until the callback closes it,
        // four seconds in.
        FileStream held = new FileStream(target, FileMode.Create, FileAccess.ReadWrite, FileShare.None);

        DownloadFileMultipleFile download = DownloadInParts("http://" + m_address + "/res/", m_folder, () => { Thread.Sleep(4000); held.Close(); });

        Assert.Equal(DownloadState.Over, download.DownloadFileState);
        Assert.Equal(m_served["pack.obb"], File.ReadAllBytes(target));
    }

    [Fact]
    public void AnOlderLongerFileAtTheTargetIsReplacedByTheMergedOne()
    {
        m_served["pack.obb"] = Encoding.UTF8.GetBytes("the expansion file\n");
        string target = Path.Combine(m_folder, "pack.obb");
        // Longer than the served text, so equal bytes afterwards show the target was cut to the
        // new length and not left with the old tail.
        File.WriteAllText(target, "an older and longer expansion file\n");

        DownloadFileMultipleFile download = DownloadInParts("http://" + m_address + "/res/", m_folder, () => { });

        Assert.Equal(DownloadState.Over, download.DownloadFileState);
        Assert.Equal(m_served["pack.obb"], File.ReadAllBytes(target));
    }
}
