/*
 * Sets up a manager that loads part sizes and MD5s from the server and first starts threads for up
 * to 8 parts with a 60000 timeout. The parts are merged on a background thread, and the result is
 * accepted only when the whole-file MD5 matches.
 */
using UnityEngine;

namespace CysaVel.DownloadMultiThread
{
    internal class DownloadMultiThreadHasConfig : DownloadMultiThreadBase
    {
        internal DownloadMultiThreadHasConfig(string fileUrl, string fileName, string savePath)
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
            m_moduleBehavior = new DownloadModuleByConfig();
            m_mergeBehavior = new DownloadMergeFile();
            m_checkComplitBehavior = new CheckFileComplitByConfig();
            m_releaseBehavior = new DownloadReleaseModule();
        }
    }
}
