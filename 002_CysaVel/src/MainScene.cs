/*
 * Startup scene that makes sure the obb expansion file is on disk before the login scene loads.
 * Start checks the disk. If the file is missing, or in the multi-file mode (used only for the _HG
 * language type) its MD5 does not match the stored one, it asks the config server for the download
 * URL through HttpGetSerData. Update polls that request, then SetShow measures what is left to
 * fetch and shows a button whose click starts DownFileByHttp or DownloadFileMultipleFile. Update
 * polls the active downloader each frame, and on completion the app restarts; ReleaseHTTPDown
 * tears down whichever downloader exists.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using UnityEngine.SceneManagement;

using System.Net;
using System.Net.Sockets;
using supersdkUnity;

public class MainScene : MonoBehaviour
{
    /// <summary>
    /// Root folder for expansion files; CreatFileDirectory makes it and the per-package subfolder
    /// under it.
    /// </summary>
    const string m_fileParentPath = "/mnt/sdcard/Android/obb";
    public UILabel m_desc;
    public UILabel m_uiBtnlb;
    public UIButton m_DownBtn;
    public GameObject m_mask;

    //下载文件
    private String m_bundleName = "com.vnblr.vn";
    /// <summary>
    /// Not a path at first: InitBase splices this value into the in-progress file name and then
    /// overwrites it with the full path, so InitBase must run only once.
    /// </summary>
    private String m_downPath = "obb_Downfile";
    private String m_versionCode = string.Empty;
    private string m_obbName = string.Empty;

    public String serUrl = "http://172.16.1.56:8080/badperson/api/client/query/clientQueryParams?getClientConfig=";
    /// <summary>
    /// Fallback download URL; SetData replaces it with the server's value, and in single-file mode
    /// Init appends the obb file name.
    /// </summary>
    private String m_obbUrl = "https://obb-download.example/blr2vn/obb/";
    /// <summary>
    /// Cleared by SetShow when the remote size could not be read; a download click then repeats the
    /// size lookup instead of downloading.
    /// </summary>
    public bool isCanGetFile = true;

    /// <summary>
    /// Final obb location, checked for presence and, in multi-file mode, for its MD5.
    /// </summary>
    private string m_sFilePath;
    private string m_md5Path;

    private bool m_bSuccess = false;
    /// <summary>
    /// Seconds a single-file download may go without progress before it is restarted; Update counts
    /// it down.
    /// </summary>
    private float httpErroTime = 25;
    public GameObject serGm;
    public UILabel serLb;
    public UILabel serBtnLb;
    public GameObject serBtn;

    /// <summary>
    /// Single-file downloader, used when UseDownloadMultifile is false; null while no download
    /// runs.
    /// </summary>
    private DownFileByHttp h;
    /// <summary>
    /// Multi-file downloader, used only for the _HG language type.
    /// </summary>
    private DownloadFileMultipleFile m_downloadFileM;

    /// <summary>
    /// Expected MD5 of the complete obb in multi-file mode, kept in PlayerPrefs under obbfilemd5
    /// across launches.
    /// </summary>
    private string m_obbFileMd5;

    /// <summary>
    /// Pending config-server request; Update polls it and clears it once it fails or returns data.
    /// </summary>
    private HttpGetSerData ser;
    /// <summary>
    /// Progress seen on the previous frame, compared in Update to detect a stalled download.
    /// </summary>
    private float oldprogress;

    /// <summary>
    /// The query ends with the current language type plus _URL, the same key SetData later reads
    /// from the reply.
    /// </summary>
    private string GetSerIp() {
        string url = "http://" + CysaVel.IPConfig.DeviceServerIp() + "/badperson/api/client/query/clientQueryParams?getClientConfig=";
        url += CysaVel.Main.GetLangueType() + "_URL";
        return url;
    }

    private string GetVersionCode()
    {
        return SuperSDKUnity3D.getVersionCode();
    }

    private string GetDownName(){
        return SuperSDKUnity3D.getUserDefinedValue("PackageName");
    }

    void Start()
    {
        InitBase();
    }


    void InitBase()
    {
		// The mask stays up until SetShow finishes deciding what to show.
		m_mask.gameObject.SetActive (true);

        // Raises the default limit on concurrent connections per host for System.Net.
        System.Net.ServicePointManager.DefaultConnectionLimit = 100;

        m_bundleName = GetDownName();
        m_versionCode = GetVersionCode ();

        serLb.text = GetText("连接不到服务器,获取不到资源！  点击按钮 重新获取"); 
        serBtnLb.text = GetText("重新连接");
        serGm.gameObject.SetActive(false);
        serBtn.gameObject.SetActive(true);
        // With version code 12 and package name a.b, the final file becomes main.12.a.b.obb and
        // the in-progress file main.12.obb_Downfile.obb, both in the a.b folder.
        m_obbName = "main."+ m_versionCode+"."+m_bundleName+".obb";
        m_downPath = "/mnt/sdcard/Android/obb/" + m_bundleName +"/main."+m_versionCode+"."+m_downPath+".obb";
        m_sFilePath = "/mnt/sdcard/Android/obb/" + m_bundleName +"/"+m_obbName;

        CreatFileDirectory();

        Debug.Log(@"m_sFilePath:"+ m_sFilePath +"\nm_obbName:"+ m_obbName +"\nm_downName:"+ m_downPath);

        // Single-file mode trusts the file's presence alone; multi-file mode also needs a stored
        // MD5 that matches the file.
        if(!UseDownloadMultifile){
            if (IsContainObbFile ())
            {
                ToLoginScene();
            }
            else
            {
                GetDownUrl();
            }
        }else{
            // 对文件的MD5名称检查.
            m_obbFileMd5 = PlayerPrefs.GetString("obbfilemd5", string.Empty);
            // With no stored MD5 the config has never been fetched, so the URL is requested even
            // if a file is on disk.
            if(string.IsNullOrEmpty(m_obbFileMd5)){
                GetDownUrl();
            }else if (IsContainObbFile ())
            {
                ToLoginScene();
            }
            else
            {
                GetDownUrl();
            }
        }
    }

    /// <summary>
    /// Runs only after the server reply has been applied, so m_obbUrl already holds the server's
    /// URL.
    /// </summary>
    void Init()
    {
        // Multi-file mode instead hands the URL and the file name separately to
        // DownloadFileMultipleFile.
        if(!UseDownloadMultifile){
            m_obbUrl += m_obbName;
        }
        Debug.Log("m_obbUrl:" +m_obbUrl);

        SetShow();
    }

    public void GetDownUrl(){
        // Hides the retry panel while the new request is pending; Update shows it again if the
        // request fails.
        serGm.gameObject.SetActive(false);

        // Replaces any earlier request object; Update only ever polls the latest one.
        ser = new HttpGetSerData();
        ser.GetDownFileUrl(this.GetSerIp());
    }

    void SetData(LitJson.JsonData j){
        string curVersionKey = string.Empty;
        curVersionKey = CysaVel.Main.GetLangueType()+"_URL";

        try{
            // A missing key or unreadable reply is logged below, and m_obbUrl keeps its previous
            // value.
            if(j!=null && j[curVersionKey]!=null){
                m_obbUrl = j[curVersionKey].ToString();
            }
        }catch(Exception e){
            CysaVel.LogFact.Inst().LogMsg(e.ToString());
            Debug.LogError("jsonData不包含"+curVersionKey+"  信息");
        }
    }
    void ReleaseSerDown(){
        ser = null;
    }
    void SetShow()
    {
        // Reset first, so a retry that now gets a size re-enables the real download.
        isCanGetFile = true;

        long length = 0;
        long total = 0;
        if(UseDownloadMultifile){
            // DownloadConfigSuccess is read right after this call, so the config step must be
            // complete when DownloadConfig returns.
            DownloadFileByMultifile();
            if(m_downloadFileM.DownloadConfigSuccess){
                if(m_downloadFileM.config!=null){
                    // The first config seen sets the expected MD5; later launches keep comparing
                    // against that stored value.
                    if(string.IsNullOrEmpty(m_obbFileMd5)){
                        String md5_1 = m_downloadFileM.config.MD5;
                        UnityEngine.PlayerPrefs.SetString("obbfilemd5", md5_1);
                        m_obbFileMd5 = md5_1;
                    }

                    string targetFile = System.IO.Path.Combine(m_downloadFileM.SavePath, m_downloadFileM.FileName);
                    if(System.IO.File.Exists(targetFile)){
                        string md5_2 = Md5Plugin.getMD5ByMD5CryptoService(targetFile);
                        // The comparison ignores letter case and surrounding spaces.
                        if (md5_2.Trim().ToUpper().Equals(m_obbFileMd5.Trim().ToUpper())){
                            ToLoginScene();
                            return;
                        }
                    }

                    total = m_downloadFileM.config.FileLength;
                    // Bytes done so far are the summed sizes of the part files named FileName
                    // followed by 0, 1, and so on up to FileAmount minus one.
                    for(int i=0; i<m_downloadFileM.config.FileAmount; i++){
                        string targetFile2 = System.IO.Path.Combine(m_downloadFileM.SavePath, m_downloadFileM.FileName + i);
                        if(System.IO.File.Exists(targetFile2)){
                            // Opened only to read its length.
                            System.IO.FileStream fil = new System.IO.FileStream(targetFile2, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);
                            length += fil.Length;
                            fil.Dispose();
                            fil.Close();
                        }
                    }
                }else{
                    // -1 marks a failed config, so the error branch below runs.
                    total = -1;
                    length = 0;
                }
            }else{
                total = -1;
                length = 0;
            }
        }else{
            if (IsContainObbFile ())
            {
                ToLoginScene();
                return;
            }

            // With OpenOrCreate, a missing in-progress file is created empty and counts as 0 bytes
            // done.
            FileStream fil = new System.IO.FileStream (m_downPath, FileMode.OpenOrCreate, FileAccess.Write);
            length = fil.Length;
            // The total comes from the remote file at m_obbUrl; zero or less is treated as
            // unreachable.
            total = Md5Plugin.GetLength (m_obbUrl);
            fil.Dispose();
            fil.Close();
        }
        

        // Because isCanGetFile is now false, the next click on the confirm button repeats this
        // measurement.
        if (total <= 0)
        {
            isCanGetFile = false;
            Debug.LogError("连接不到服务器,获取不到资源！  点击按钮 重新获取");
            m_desc.text =  GetText("连接不到服务器,获取不到资源！  点击按钮 重新获取");
            m_DownBtn.GetComponent<BoxCollider> ().enabled = true;
			m_DownBtn.gameObject.SetActive (true);
            m_uiBtnlb.text = GetText("确认");
        }
        else
        {
            double deflength = (total - length);
            String fileSize = string.Empty ;
            // Example: a total of 52428800 with 10485760 done leaves 41943040 bytes, which is 40
            // MB; one is added, so 41MB is shown.
            double fileMB = (deflength / 1024 / 1024)+1;

            if (deflength >= 0)
            {
                fileSize = Math.Round(fileMB,2)+"MB";
                m_desc.text = string.Format(GetText("有资源{0}需要下载，请点击下载！"),fileSize);
            }else {
                Debug.LogError("obb文件不对  还是url有问题");
                if(File.Exists(m_downPath)){
                    File.Delete(m_downPath);
                }
                m_desc.text = string.Format(GetText("obb文件不对,请重新下载"));
            }
            
            m_uiBtnlb.text = GetText("点击下载");
            m_DownBtn.GetComponent<BoxCollider>().enabled = true;
			m_DownBtn.gameObject.SetActive (true);
        }
        m_mask.gameObject.SetActive(false);
    }

    private void DownloadFileByMultifile(){
        m_downloadFileM = new DownloadFileMultipleFile(m_obbUrl, m_obbName, "/mnt/sdcard/Android/obb/" + m_bundleName, DownloadType.HGDownloadBySDK, 1);
        m_downloadFileM.DownloadConfig();
    }

    void ToLoginScene(){
        // Stops any download before leaving the scene.
        ReleaseHTTPDown();
        UnityEngine.SceneManagement.SceneManager.LoadScene("login");
    }

    private void Update()
    {
        // Each frame the server request, if any, is resolved first, and then the active downloader
        // is polled.
        if (ser!=null){
            
            if(ser.IsFail){
                ReleaseSerDown();

                serGm.gameObject.SetActive(true);
            }else{
                if(ser.SerJsonData!=null){
                    SetData(ser.SerJsonData);
                    
                    ReleaseSerDown();

                    Init();
                }
            }
            
        }

        if(UseDownloadMultifile){
            if(m_downloadFileM!=null){
                // DownFile releases the downloader once the final file exists, so Finish is acted
                // on once.
                if(m_downloadFileM.DownloadFileState == DownloadState.Finish){
                    DownFile();   
                }else if(m_downloadFileM.DownloadFileState == DownloadState.Error){
                    m_desc.text = GetText("网络不好，请检查网络，重新连接下载!");
                    m_DownBtn.gameObject.SetActive(true);
                    m_DownBtn.GetComponent<BoxCollider>().enabled = true;

                    // The instance is kept after Release, so a later click can call Download on it
                    // again.
                    m_downloadFileM.Release();
                }else if(m_downloadFileM.DownloadFileState == DownloadState.Downloading){
                    // Progress here is already a percentage, unlike h.Progress below, which is
                    // scaled by 100.
                    m_desc.text = GetText("下载中....已经完成") + Math.Round(m_downloadFileM.Progress, 2) +"%";
                }else if(m_downloadFileM.DownloadFileState == DownloadState.Merging){
                    m_desc.text = GetText("正在解压资料，此期间不会产生流量通信");
                }
            }
        }else{
            if(h!=null){
                if (h.IsDone && !h.IsDowning)
                {
                    DownFile();
                }else if(h.IsError){
                    m_desc.text =  GetText("网络不好，请检查网络，重新连接下载!");
                    m_DownBtn.gameObject.SetActive(true);
                    m_DownBtn.GetComponent<BoxCollider>().enabled = true;
                }else if ( h.Progress != 1 && oldprogress >= h.Progress)
                {
                    // Stall time runs down over consecutive stalled frames; when it runs out, the
                    // download is released and started again.
                    httpErroTime -= Time.deltaTime;
                    if(httpErroTime <= 0)
                    {
                       Debug.LogError("cdn断了自动重连");
                        ReleaseHTTPDown();
                        MD5DownCallBack();
                        // After a restart the allowance is 10 seconds; any frame with progress
                        // sets it back to 25.
                        httpErroTime = 10;
                        // Returning skips the progress text below, since h is now a fresh
                        // downloader.
                        return;

                    }
                }else{
                    httpErroTime = 25;
                }
                oldprogress = h.Progress;
                if(h.IsDowning){
                    m_desc.text = GetText("下载中....已经完成") + Math.Round(h.Progress*100, 2) +"%";   
                }
            }
        }
    }

    public void DoClickDownLoad()
    {
        // Hiding and disabling the button first means repeat taps do nothing until a state change
        // shows it again.
        m_DownBtn.GetComponent<BoxCollider>().enabled = false;
        m_DownBtn.gameObject.SetActive (false);

        // The earlier size lookup failed, so this click only repeats it.
        if(!isCanGetFile){
            ReleaseHTTPDown();

            SetShow();

            return;
        }

        if(UseDownloadMultifile){
            if(m_downloadFileM==null){
                this.ReleaseHTTPDown();
                DownloadFileByMultifile();
                m_downloadFileM.Download();
            }else{
                // Other states, such as Downloading or Merging, ignore the click.
                if(m_downloadFileM.DownloadFileState == DownloadState.Ready || m_downloadFileM.DownloadFileState == DownloadState.Init){
                    m_downloadFileM.Download();
                }else if(m_downloadFileM.DownloadFileState == DownloadState.Error){
                    m_downloadFileM.Release();
                    m_downloadFileM.Download();
                }else if(m_downloadFileM.DownloadFileState == DownloadState.Finish){
                    // A finished download is applied by restarting the app.
                    SuperSDKUnity3D.restartApp();
                }
            }
        }else{
            if (h == null)
            {
                ReleaseHTTPDown();

                MD5DownCallBack ();
            }else
            {
                if(h.IsError){
                    ReleaseHTTPDown();

                    MD5DownCallBack ();
                }else if(h.IsDone){
                    SuperSDKUnity3D.restartApp();
                }      
            }
        }
    }

    /// <summary>
    /// Starts a download only when none exists, so callers release h first to force a restart; the
    /// arguments are the final path, the source URL and the in-progress path.
    /// </summary>
    private void MD5DownCallBack()
    {
        if (h == null) {
            h = new DownFileByHttp ();
            h.ToDownFileByHttp(m_sFilePath, m_obbUrl, m_downPath);
        }
    }
    private void DownFile()
    {
        // Completion is judged by the final obb path, not by the downloader's state.
        if (File.Exists(m_sFilePath))
        {
            m_desc.text = GetText("下载完成，请重启游戏");
            m_uiBtnlb.text = GetText("确认");
            m_DownBtn.gameObject.SetActive(true);
			m_DownBtn.GetComponent<BoxCollider> ().enabled = true;
            ReleaseHTTPDown();
            // For _HG the platform SDK is also notified before the restart.
            if(CysaVel.Main.GetCurLangueTypeIsSame(CysaVel.Main.VersionLangueType._HG)){
                PlatformSDK.Instance.HgUpdateRes();
            }
            SuperSDKUnity3D.restartApp();
            
        }
        else
        {
            Debug.LogError("下载成功  却没有这个文件");
        }
    }

    /// <summary>
    /// 是否包含obb文件
    /// </summary>
    /// <returns></returns>
    private bool IsContainObbFile(){
        if(UseDownloadMultifile){
            bool check1 = false;
            // Without a stored MD5 nothing can be verified, so the file counts as absent.
            if(string.IsNullOrEmpty(m_obbFileMd5)){
                return check1;
            }
            if(System.IO.File.Exists(m_sFilePath)){
                String md51 = Md5Plugin.getMD5ByMD5CryptoService(m_sFilePath);
                if (md51.Trim().ToUpper().Equals(m_obbFileMd5.Trim().ToUpper())){
                    check1 = true;
                }
            }else{
                // A missing file also clears the stored MD5, so the next fetched config sets the
                // expected MD5 afresh.
                PlayerPrefs.DeleteKey("obbfilemd5");
            }
            return check1;
        }else{
            bool check = false;
            if (File.Exists (m_sFilePath))
            {
                check = true;
            }

            return check;
        }
    }

    private void CreatFileDirectory(){
        if (!Directory.Exists (m_fileParentPath))
        {
            Directory.CreateDirectory (m_fileParentPath);
        }

        if (!Directory.Exists ("/mnt/sdcard/Android/obb/" + m_bundleName)) {
            Directory.CreateDirectory ("/mnt/sdcard/Android/obb/" + m_bundleName);
        }
    }

    /// <summary>
    /// Maps one of the fixed Chinese message keys to text for the current language type by exact
    /// match; any other key, or a type with no entry for it, returns an empty string.
    /// </summary>
    public string GetText(string s)
    {
        string str = string.Empty;
        if (CysaVel.Main.GetCurLangueTypeIsSame(CysaVel.Main.VersionLangueType._VN))
        {
            switch (s)
            {
                case "有资源{0}需要下载，请点击下载！":
                    // Doubled braces in the interpolated string leave a literal {0}, which SetShow
                    // fills with the size through string.Format.
                    str = $" Có tài nguyên{{0}}xin tải, hãy bấm tải xuống！";
                    break;
                case "点击下载":
                    str = "Bấm tải xuống ";
                    break;
                case "下载中....已经完成":
                    str = "Đang tải....đã hoàn thành";
                    break;
                case "下载完成，请重启游戏":
                    str = "Tải xuống thành công, hãy khởi động game";
                    break;
                case "确认":
                    str = "xác nhận";
                    break;
                case "文件不对":
                    str = "File không đúng";
                    break;
                case "网络不好，请检查网络，重新连接下载!":
                    str = "Mạng lỗi, hãy kiểm tra mạng, tải lại liên kết!";
                    break;
                case "连接不到服务器,获取不到资源！  点击按钮 重新获取":
                    str = "Liên kết không đến máy chủ! bấm nút nhận lại";
                    break;
                case "obb文件不对,请重新下载":
                    str = "Lỗi dữ liệu obb, hãy tải lại";
                    break;
                case "重新连接":
                    str = "liên kết";
                    break;
            }
        }
        else if (CysaVel.Main.GetCurLangueTypeIsSame(CysaVel.Main.VersionLangueType._FT))
        {
            switch (s)
            {
                case "有资源{0}需要下载，请点击下载！":
                    str = $"有资源{{0}}需要下载，请点击下载！";
                    break;
                case "点击下载":
                    str = "點擊下載";
                    break;
                case "下载中....已经完成":
                    str = "下载中....已经完成";
                    break;
                case "下载完成，请重启游戏":
                    str = "下载完成，请重啟游戏";
                    break;
                case "确认":
                    str = "确认";
                    break;
                case "文件不对":
                    str = "文件不对";
                    break;
                case "网络不好，请检查网络，重新连接下载!":
                    str = "网络不好，请检查网络，重新连接下载!";
                    break;
                case "连接不到服务器,获取不到资源！  点击按钮 重新获取":
                    str = "连接不到服务器,获取不到资源！  点击按钮 重新获取";
                    break;
                case "obb文件不对,请重新下载":
                    str = "obb文件不對，請重新下載";
                    break;
                case "重新连接":
                    str = "重新連接";
                    break;
            }
        }
        else if (CysaVel.Main.GetCurLangueTypeIsSame(CysaVel.Main.VersionLangueType._YN))
        {
            switch (s)
            {
                case "有资源{0}需要下载，请点击下载！":
                    str = $"Ada patch {{0}} yang harus didownload, download! sekarang";
                    break;
                case "点击下载":
                    str = "Download";
                    break;
                case "下载中....已经完成":
                    str = "Downloading.. done!";
                    break;
                case "下载完成，请重启游戏":
                    str = "Download selesai, harap relogin";
                    break;
                case "确认":
                    str = "OK";
                    break;
                case "文件不对":
                    str = "Patch salah";
                    break;
                case "网络不好，请检查网络，重新连接下载!":
                    str = "Koneksi lemah, harap cek koneksi dan download lagi!";
                    break;
                case "连接不到服务器,获取不到资源！  点击按钮 重新获取":
                    str = "Tak terhubung dengan server, harap coba lagi";
                    break;
                case "obb文件不对,请重新下载":
                    str = "File obb salah, harap download lagi";
                    break;
                case "重新连接":
                    str = "Reconnect";
                    break;
            }
        }
        else if (CysaVel.Main.GetCurLangueTypeIsSame(CysaVel.Main.VersionLangueType._HG))
        {
            switch (s)
            {
                case "有资源{0}需要下载，请点击下载！":
                    str = $"{{0}} 리소스 다운로드가 필요합니다";
                    break;
                case "点击下载":
                    str = "다운로드";
                    break;
                case "下载中....已经完成":
                    str = "다운로드중....";
                    break;
                case "下载完成，请重启游戏":
                    str = "다운로드 완료, 재접속하세요";
                    break;
                case "确认":
                    str = "확인";
                    break;
                case "文件不对":
                    str = "파일오류";
                    break;
                case "网络不好，请检查网络，重新连接下载!":
                    str = "네트워크 연결이 좋지 않습니다";
                    break;
                case "连接不到服务器,获取不到资源！  点击按钮 重新获取":
                    str = "서버에 연결할 수 없습니다";
                    break;
                case "obb文件不对,请重新下载":
                    str = "obb파일 오류. 다시 다운로드 받으세요";
                    break;
                case "重新连接":
                    str = "재연결";
                    break;
                // Only this table has the merging message, which fits UseDownloadMultifile being
                // true only for _HG.
                case "正在解压资料，此期间不会产生流量通信":
                    str = "리소스 압축해제 중...";
                    break;
            }
        }
        else if (CysaVel.Main.GetCurLangueTypeIsSame(CysaVel.Main.VersionLangueType._CH))
        {
            switch (s)
            {
                case "有资源{0}需要下载，请点击下载！":
                    str = $"有资源{{0}}需要下载，请点击下载！";
                    break;
                case "点击下载":
                    str = "点击下载";
                    break;
                case "下载中....已经完成":
                    str = "下载中....已经完成";
                    break;
                case "下载完成，请重启游戏":
                    str = "下载完成，请重启游戏";
                    break;
                case "确认":
                    str = "确认";
                    break;
                case "文件不对":
                    str = "文件不对";
                    break;
                case "网络不好，请检查网络，重新连接下载!":
                    str = "网络不好，请检查网络，重新连接下载!";
                    break;
                case "连接不到服务器,获取不到资源！  点击按钮 重新获取":
                    str = "连接不到服务器,获取不到资源！  点击按钮 重新获取";
                    break;
                case "obb文件不对,请重新下载":
                    str = "obb文件不对,请重新下载";
                    break;
                case "重新连接":
                    str = "重新连接";
                    break;
            }
        }
        else
        {
            switch (s)
            {
                case "有资源{0}需要下载，请点击下载！":
                    str = $"有资源{{0}}需要下载，请点击下载！";
                    break;
                case "点击下载":
                    str = "点击下载";
                    break;
                case "下载中....已经完成":
                    str = "下载中....已经完成";
                    break;
                case "下载完成，请重启游戏":
                    str = "下载完成，请重启游戏";
                    break;
                case "确认":
                    str = "确认";
                    break;
                case "文件不对":
                    str = "文件不对";
                    break;
                case "网络不好，请检查网络，重新连接下载!":
                    str = "网络不好，请检查网络，重新连接下载!";
                    break;
                case "连接不到服务器,获取不到资源！  点击按钮 重新获取":
                    str = "连接不到服务器,获取不到资源！  点击按钮 重新获取";
                    break;
                case "重新连接":
                    str = "重新连接";
                    break;
                case "obb文件不对,请重新下载":
                    str = "obb文件不对,请重新下载";
                    break;
            }
        }

        return str;
    }

    /// <summary>
    /// Selects the multi-file, MD5-checked download path; true only when the language type is _HG.
    /// </summary>
    private bool UseDownloadMultifile {
        get {
            return CysaVel.Main.GetCurLangueTypeIsSame(CysaVel.Main.VersionLangueType._HG);
        }
    }

    /// <summary>
    /// Releases any running downloader when the scene goes away, including through ToLoginScene.
    /// </summary>
    void OnDestroy(){
        this.ReleaseHTTPDown();
    }

    /// <summary>
    /// The null checks let this run any number of times; both fields end null.
    /// </summary>
    void ReleaseHTTPDown(){
        if(h!=null){
            h.Release();
            h = null;
        }

        if(m_downloadFileM!=null){
            m_downloadFileM.Release();
            m_downloadFileM = null;
        }
    }
}
