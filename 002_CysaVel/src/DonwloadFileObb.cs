/*
 * Public entry point for a file download. The constructor picks one of three manager setups by
 * DownloadType, and every member forwards to that manager. Callers run DownloadConfig or Download,
 * read DownloadFileState, Progress and ReadLength, and call Release to stop. ObbConfig carries
 * what the managers read: the whole-file MD5, the part count, the per-part lengths and MD5s, and
 * the total length.
 */
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;

using UnityEngine;
using UnityEngine.UI;

using CysaVel;
using CysaVel.DownloadMultiThread;

public class DownloadFileMultipleFile
{

    private DownloadMultiThreadBase downloadHandle;
    private Action m_onDownloadConfigFinish;


    public DownloadFileMultipleFile(string fileUrl, string fileName, string savePath, DownloadType downloadType = DownloadType.None, int fileAmount = 1)
    {
        switch (downloadType)
        {
            // Splits the file into fileAmount equal parts and needs no server config; only this
            // case uses fileAmount.
            case DownloadType.None:
                downloadHandle = new DownloadMultiThreadNone(fileUrl, fileName, savePath, fileAmount);
                break;
            // The server config gives the part sizes and MD5s.
            case DownloadType.OneFileWithConfig:
                downloadHandle = new DownloadMultiThreadHasConfig(fileUrl, fileName, savePath);
                break;
            // An external SDK downloads the file and reports through callbacks.
            case DownloadType.HGDownloadBySDK:

                downloadHandle = new DownloadMulitThreadHG(fileUrl, fileName, savePath);
                break;
        }

        // The callback is process-wide on ServicePointManager, and another copy is added on each
        // construction with an https URL. It accepts a certificate only when no SSL policy error
        // was found.
        if (fileUrl.StartsWith("https", StringComparison.OrdinalIgnoreCase))
        {
            ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(
            delegate (object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors errors) { return errors == System.Net.Security.SslPolicyErrors.None; }
            );
        }
    }


    public DownloadState DownloadFileState
    {
        get
        {
            return downloadHandle.DownloadFileState;
        }
    }
    public DownloadOneFileModule[] Params
    {
        get
        {
            return downloadHandle.Params;
        }
    }
    public int TimeOut
    {
        get
        {
            return downloadHandle.TimeOut;
        }
        set
        {
            downloadHandle.TimeOut = value;
        }
    }
    public int ThreadMax
    {
        get
        {
            return downloadHandle.ThreadMax;
        }
        set
        {
            downloadHandle.ThreadMax = value;
        }
    }
    public bool DownloadConfigSuccess
    {
        get
        {
            return downloadHandle.DownloadConfigSuccess;
        }
    }
    public string SavePath
    {
        get
        {
            return downloadHandle.SavePath;
        }
    }
    public string FileUrl
    {
        get
        {
            return downloadHandle.FileUrl;
        }
    }
    public string FileName
    {
        get
        {
            return downloadHandle.FileName;
        }
    }
    /// <summary>
    /// The scale depends on the setup: a 0 to 1 fraction for split downloads and a 0 to 100
    /// percentage for the SDK.
    /// </summary>
    public float Progress
    {
        get
        {
            return downloadHandle.Progress;
        }
    }
    public long ReadLength
    {
        get
        {
            return downloadHandle.ReadLength;
        }
    }

    public ObbConfig config
    {
        get
        {
            return downloadHandle.config;
        }
    }
    public void DownloadConfig()
    {
        downloadHandle.DownloadConfig();
    }
    public void Download()
    {
        downloadHandle.Download();
    }
    public void Release()
    {
        downloadHandle.Release();
    }
}

public class ObbConfig
{
    /// <summary>
    /// Sizes SplitFileLength and SplitFileMD5 to fileAmount; FileLength is not set here and stays 0
    /// until assigned.
    /// </summary>
    public ObbConfig(string md5, int fileAmount)
    {
        MD5 = md5;
        FileAmount = fileAmount;
        SplitFileLength = new int[FileAmount];
        SplitFileMD5 = new string[FileAmount];
    }

    public string MD5
    {
        get;
        set;
    }
    public int FileAmount
    {
        get;
        set;
    }
    /// <summary>
    /// Per-part byte lengths in part order; DownloadModuleByConfig sums them to get each part's
    /// offset.
    /// </summary>
    public int[] SplitFileLength
    {
        get;
        set;
    }
    public string[] SplitFileMD5
    {
        get;
        set;
    }
    public long FileLength
    {
        get;
        set;
    }
}
