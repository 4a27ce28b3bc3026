/*
 * Sets up a manager that needs no server config. The file is cut into fileAmount equal ranges and
 * threads start for up to 8 of them at first. Parts are merged on a background thread, and the
 * result is accepted when its length matches config.FileLength.
 */
using UnityEngine;

namespace CysaVel.DownloadMultiThread
{
    internal class DownloadMultiThreadNone : DownloadMultiThreadBase
    {
        
        internal DownloadMultiThreadNone(string fileUrl, string fileName, string savePath, int fileAmount)
        {
            m_fileUrl = fileUrl;
            m_savePath = savePath;
            m_fileName = fileName;
            m_downFinishAmount = 0;
            DownloadFileState = DownloadState.Init;
            TimeOut = 60000;
            m_threadMax = 8;
            m_fileAmount = fileAmount;
            allowDownload = true;

            m_configBehavior = new DownloadConfigNoConfig();
            m_moduleBehavior = new DownloadModuleAuto();
            m_mergeBehavior = new DownloadMergeFile();
            m_checkComplitBehavior = new CheckFileComplitByLength();
            m_releaseBehavior = new DownloadReleaseModule();
        }
    }
}
