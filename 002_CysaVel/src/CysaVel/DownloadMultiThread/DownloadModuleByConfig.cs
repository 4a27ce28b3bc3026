/*
 * Downloads a file in parts whose sizes and MD5s come from the server config; part i covers the
 * bytes after all earlier SplitFileLength entries. DownloadFile sets the manager to Downloading,
 * builds one DownloadOneFileModule per part and starts threads for the first ThreadMax. When a
 * part finishes it calls OnDownloadFinish to start the next waiting one. A part counts as complete
 * only when its length matches and the MD5 of its saved file equals the config's MD5 for that
 * part.
 */
using UnityEngine;
using System;
using System.IO;
using System.Threading;

namespace CysaVel.DownloadMultiThread
{
    /// <summary>
    /// Use Config, download file by config file lenghth.
    /// </summary>
    internal class DownloadModuleByConfig : IDownloadMultiModuleBehavior
    {
        /// <summary>
        /// Set by DownloadFile and read by Progress, ReadLength and OnDownloadFinish.
        /// </summary>
        private DownloadMultiThreadBase m_manager;
        /// <summary>
        /// Keeps finish callbacks from different part threads from starting the same waiting part.
        /// </summary>
        private readonly object m_finishLock = new object();
        public DownloadModuleByConfig()
        {

        }

        public float Progress
        {
            get
            {
                float progress = 0.0f;
                long fileLength = 0;
                long readLength = 0;
                if (m_manager!=null && m_manager.Params!=null)
                {
	                
                    for (int i = 0; i < m_manager.Params.Length; i++)
                    {
                        if (m_manager.Params != null)
                        {
                            readLength += m_manager.Params[i].ReadLength;
                            fileLength += m_manager.Params[i].FileLength;
                        }
                    }	
	                
                    // Fraction from 0 to 1 of all part bytes read, e.g. 450 of 900 gives 0.5.
                    progress = (readLength * 1.0f / fileLength);
                }
                return progress;
            }
        }

        public long ReadLength
        {
            get
            {
                if (m_manager != null)
                {
                    if(m_manager.Params != null)
                    {
                        int readlength = 0;
                        for (int i = 0; i < m_manager.Params.Length; i++)
                        {
                            readlength += m_manager.Params[i].ReadLength;
                        }
                        return readlength;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return 0;
                }
            }
        }
        public void DownloadFile(DownloadMultiThreadBase manager)
        {
            m_manager = manager;
            manager.DownloadFileState = DownloadState.Downloading;

            manager.InitModuleArray();

            for (int i = 0; i < manager.config.FileAmount; i++)
            {
                int startPos = 0;
                // Offset is the sum of the earlier part lengths, e.g. lengths 100, 50 and 30 give
                // part 2 a start of 150 and an end of 179.
                for (int j = 0; j < i; j++)
                {
                    startPos += manager.config.SplitFileLength[j];
                }
                // End is inclusive, so a part of length L spans StartPos to StartPos + L - 1.
                int endPos = startPos + manager.config.SplitFileLength[i] - 1;

                int fileLength = manager.config.SplitFileLength[i];
                DownloadOneFileModule module = new DownloadOneFileModule(i, manager.FileUrl, startPos, endPos, fileLength);
                manager.Params[i] = module;
                module.SavePath = manager.SavePath;
                module.FileName = manager.FileName;

                module.OnLoadFinish = OnDownloadFinish;
                if (manager.config != null)
                {
                    module.MD5 = manager.config.SplitFileMD5[i];
                }
                module.TimeOut = manager.TimeOut;
                // Part MD5 checking is on here, unlike in DownloadModuleAuto.
                module.CheckMd5 = true;
                module.CheckModuleComplit = CheckModuleComplit;
                module.DownloadState = DownloadState.Waiting;
            }

            // Only the first ThreadMax parts start now; the rest stay Waiting for
            // OnDownloadFinish.
            for (int i = 0; i < manager.ThreadMax; i++)
            {
                if (i < manager.Params.Length)
                {
                    DownloadOneFileModule module = manager.Params[i];
                    Thread thread = new Thread(module.DownloadFileOnThread);
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
        }

        protected void OnDownloadFinish()
        {
            lock (m_finishLock)
            for (int i = 0; i < m_manager.Params.Length; i++)
            {
                // Marking the part Ready inside the lock before its thread starts keeps a
                // concurrent finish from picking the same part.
                if (m_manager.Params[i].DownloadState == DownloadState.Waiting)
                {
                    m_manager.Params[i].DownloadState = DownloadState.Ready;
                    Thread thread1 = new Thread(m_manager.Params[i].DownloadFileOnThread);
                    thread1.IsBackground = true;
                    thread1.Start();
                    break;
                }
            }
        }

        /// <summary>
        /// Returns 0 when the part is complete and its MD5 matches. Returns 1 when it must be
        /// fetched again, either because too many bytes were read or because the MD5 differs.
        /// Returns -1 while bytes are still missing.
        /// </summary>
        protected int CheckModuleComplit(DownloadOneFileModule module)
        {
            if(module.ReadLength == module.FileLength)
            {
                // The part file path is the target path with MId appended, the same name
                // DownloadMergeFile reads.
                string path = Path.Combine(module.SavePath , module.FileName) + module.MId.ToString();
                string md5 = Md5Plugin.getMD5ByMD5CryptoService(path);

                string child1 = module.MD5.Trim().ToUpper();
                string child2 = md5.Trim().ToUpper();
                bool same = true;
                // Compares the first 32 characters, the length of a hex MD5, after both strings
                // are trimmed and upper-cased.
                for (int i = 0; i < 32; i++)
                {
                    if(child1[i] != child2[i])
                    {
                        same = false;
                        break;
                    }
                }
                if(same)
                {
                    return 0;
                }
                else
                {
                    /// need download again
                    return 1;
                }
            }
            else if(module.ReadLength > module.FileLength)
            {
                return 1;
            }

            return -1;
        }
    }
}
