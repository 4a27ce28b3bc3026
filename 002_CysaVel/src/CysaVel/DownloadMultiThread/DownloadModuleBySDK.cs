/*
 * Hands the whole download to an external SDK through a DownloadObbCallBack component and turns
 * the SDK's JSON callbacks into manager state. Code 1 updates the progress percentage; at 99 or
 * more a one-off thread waits, sets progress to 100 and moves the manager to Merging. Code 2 marks
 * Error and asks the SDK to reset. Code 3 compares the reported MD5 with config.MD5 and sets
 * Finish or Error. A message identical to the previous one is ignored.
 */
using UnityEngine;
using System;
using System.Threading;

namespace CysaVel.DownloadMultiThread
{
    /// <summary>
    /// Download file through the SDK, progress is reported by callback.
    /// the whole file md5 is checked when the SDK reports finish
    /// </summary>
    internal class DownloadModuleBySDK : IDownloadMultiModuleBehavior
    {

        private DownloadMultiThreadBase m_manager;

        string[] m_downloadFilePathArray;

        /// <summary>
        /// Created once by DownloadFile and reused on later calls; DownloadReleaseSDK clears its
        /// callback.
        /// </summary>
        internal DownloadObbCallBack m_obbcallback;

        /// <summary>
        /// A percentage from 0 to 100 as the SDK reports it, not a 0 to 1 fraction.
        /// </summary>
        private float m_progress;

        /// <summary>
        /// Set when progress first reaches 99, so ReadyForMerge starts only once per download.
        /// </summary>
        internal bool readForMerge = false;

        /// <summary>
        /// The last message handled, so an identical message that follows is skipped. It is cleared
        /// on error and on release so that a retry repeating earlier messages is processed.
        /// </summary>
        internal string oldcode;

        public DownloadModuleBySDK()
        {

        }

        public float Progress
        {
            get
            {
                return m_progress;
            }
        }

        public long ReadLength
        {
            get 
            {
                // Converts the percentage to bytes, e.g. 50 percent of 2000 bytes gives 1000.
                int valuse = (int)(m_progress * m_manager.config.FileLength * 0.01);
                return valuse;
            }
        }
        public void DownloadFile(DownloadMultiThreadBase manager)
        {
            m_manager = manager;
            // readForMerge is reset here only when the component is first made; later calls rely
            // on DownloadReleaseSDK to reset it.
            if (m_obbcallback == null)
            {
                GameObject obj = new GameObject();
                obj.name = "sdkcallback";
                m_obbcallback = obj.AddComponent<DownloadObbCallBack>();
                readForMerge = false;
            }
            // Reattached on every call because DownloadReleaseSDK sets it to null.
            m_obbcallback.onSdkInfoCallBack = OnSDKCallback;
            m_obbcallback.DownloadFile(manager.FileUrl, manager.FileName, manager.SavePath, manager.config.FileAmount);
            manager.DownloadFileState = DownloadState.Downloading;
        }

        void OnSDKCallback(string data)
        {
            if(data == oldcode)
            {
                return;
            }

            oldcode = data;
            LitJson.JsonData jd = LitJson.JsonMapper.ToObject(data);
            if(jd != null)
            {
                string code = jd["code"].ToString();
                switch (code)
                {
                        /// callback_code: 回调状态码含
                        /// 1:进度
                        /// 2:下载失败
                        /// 3:下载完成
                    case "1":
                        if(!readForMerge)
                        {
                            float.TryParse(jd["msg"].ToString(), out m_progress);
                            // Once readForMerge is set, later code 1 messages are skipped, so
                            // progress cannot drop back from 100.
                            if(m_progress >= 99.0f)
                            {
                                readForMerge = true;
                                Thread th = new Thread(ReadyForMerge);
                                th.Start();
                            }
                        }
                        break;
                    case "2":
                        m_manager.DownloadFileState = DownloadState.Error;
                        /// next time retry, must set to empty
                        oldcode = string.Empty;
                        m_obbcallback.ResetDownload(m_manager.FileName);
                        break;
                    case "3":
                        string msg = jd["msg"].ToString();
                        if(msg.Trim().ToUpper() == m_manager.config.MD5.Trim().ToUpper())
                        {
                            m_manager.DownloadFileState = DownloadState.Finish;
                        }
                        else
                        {
                            m_manager.DownloadFileState = DownloadState.Error;
                            /// next time retry, must set to empty
                            oldcode = string.Empty;

                            m_obbcallback.ResetDownload(m_manager.FileName);
                        }

                        break;
                    default:
                        Debug.Log("unknow callback code: " + code);
                        break;
                }
            }
        }


        /// <summary>
        /// 0 ~ 99 is download, 100 is merge file, so we should wait here
        /// we just wait 1.6 seconds
        /// </summary>
        void ReadyForMerge()
        {
            Thread.Sleep(800);
            m_progress = 100;
            Thread.Sleep(800);
            // Moves only from Downloading, so a Finish or Error set by a code 3 or 2 message
            // during the wait is kept.
            if (m_manager.DownloadFileState == DownloadState.Downloading)
            {
                m_manager.DownloadFileState = DownloadState.Merging;
            }
        }
    }

}
