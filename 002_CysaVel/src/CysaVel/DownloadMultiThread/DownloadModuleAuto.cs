/*
 * Splits a file of config.FileLength bytes into config.FileAmount near-equal byte ranges, with one
 * DownloadOneFileModule per range, and starts a thread for the first ThreadMax of them. When a
 * part finishes it calls OnDownloadFinish, which starts the next waiting part. More parts than
 * ThreadMax are therefore started one per finish. Parts are judged by length alone, because
 * CheckMd5 is false.
 */
using UnityEngine;
using System;
using System.Threading;

namespace CysaVel.DownloadMultiThread
{
    /// <summary>
    /// To dividion download file div in N parts.
    /// this will download without md5
    /// </summary>
    internal class DownloadModuleAuto : IDownloadMultiModuleBehavior
    {
        /// <summary>
        /// Set by DownloadFile; until then Progress and ReadLength return 0.
        /// </summary>
        private DownloadMultiThreadBase m_manager;
        /// <summary>
        /// Serialises OnDownloadFinish calls from the part threads so two finishes don't start the
        /// same waiting part.
        /// </summary>
        private readonly object m_finishLock = new object();
        public DownloadModuleAuto()
        {

        }

        public float Progress
        {
            get
            {
                float progress = 0.0f;
                long fileLength = 0;
                long readLength = 0;
                if (m_manager != null && m_manager.Params != null)
                {

                    for (int i = 0; i < m_manager.Params.Length; i++)
                    {
                        if (m_manager.Params != null)
                        {
                            readLength += m_manager.Params[i].ReadLength;
                            fileLength += m_manager.Params[i].FileLength;
                        }
                    }

                    // Fraction from 0 to 1 of the bytes read over all parts, e.g. 300 of 1200
                    // bytes gives 0.25.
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
                    if (m_manager.Params != null)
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
            manager.InitModuleArray();

            // Part size is rounded up by adding one, e.g. FileLength 10 and FileAmount 3 give
            // split 4.
            int split =  (int)(manager.config.FileLength / manager.config.FileAmount + 1);
            for (int i = 0; i < manager.config.FileAmount; i++)
            {
                long leftLength = manager.config.FileLength - i * split;
                // The last part takes what is left: with split 4 and FileLength 10, part 2 starts
                // at 8 and gets length 2.
                int fileLength = leftLength <= split ? (int)leftLength : split;

                DownloadOneFileModule module = new DownloadOneFileModule(i, manager.FileUrl, i * split, (i + 1) * split - 1, fileLength);
                manager.Params[i] = module;
                module.SavePath = manager.SavePath;
                module.FileName = manager.FileName;

                module.OnLoadFinish = OnDownloadFinish;
                if (manager.config != null)
                {
                    // The per-part MD5 is copied but CheckModuleComplit here never reads it.
                    module.MD5 = manager.config.SplitFileMD5[i];
                }
                module.TimeOut = manager.TimeOut;
                module.CheckMd5 = false;
                module.CheckModuleComplit = CheckModuleComplit;
                module.DownloadState = DownloadState.Waiting;
            }

            // Only the first ThreadMax parts start now; the rest stay Waiting until
            // OnDownloadFinish picks them.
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
                // The first Waiting part is marked Ready inside the lock before its thread starts,
                // so a concurrent finish skips it.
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
        /// Compares the bytes read with the part's length: 0 when equal, 1 when more were read than
        /// expected, -1 while still short.
        /// </summary>
        protected int CheckModuleComplit(DownloadOneFileModule module)
        {
            if(module.ReadLength == module.FileLength)
            {
                return 0;
            }
            else if(module.ReadLength > module.FileLength)
            {
                return 1;
            }

            return -1;
        }
    }
}
