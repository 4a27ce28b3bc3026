/*
 * Sets up a manager that loads its config from the server and leaves the download to the SDK
 * module, with no merge or complete-check behavior. Download therefore goes straight from the
 * config to DownloadModuleBySDK, and the end of the download is reported through SDK callbacks.
 */
using UnityEngine;

namespace CysaVel.DownloadMultiThread
{
    internal class DownloadMulitThreadHG : DownloadMultiThreadBase
    {
        internal DownloadMulitThreadHG(string fileUrl, string fileName, string savePath)
        {
            m_fileUrl = fileUrl;
            m_savePath = savePath;
            m_fileName = fileName;
            m_downFinishAmount = 0;
            DownloadFileState = DownloadState.Init;
            TimeOut = 60000;
            m_threadMax = 8;
            allowDownload = true;

            m_configBehavior = new DownloadConfigFromServer();
            m_moduleBehavior = new DownloadModuleBySDK();
            m_mergeBehavior = null;
            m_checkComplitBehavior = null;
            m_releaseBehavior = new DownloadReleaseSDK();
        }
    }
}
