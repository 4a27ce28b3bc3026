/*
 * Joins the downloaded part files into the target file on one background thread. MergeFile stores
 * the manager and starts CheckMergeFile. Every two seconds that loop copies each part in Finish
 * state into the target at the part's StartPos and counts the parts already in Over. Once the
 * count equals config.FileAmount, the whole file is checked. On success the part files are deleted
 * and the manager ends in Over; on failure the target is deleted and every part is merged again.
 * Both loops stop when AllowDownload turns false.
 */
using UnityEngine;
using System;
using System.IO;
using System.Threading;

namespace CysaVel.DownloadMultiThread
{
    /// <summary>
    /// merge file on a background thread
    /// </summary>
    internal class DownloadMergeFile : IDownloadMultiMergeBehavior
    {

        /// <summary>
        /// Manager whose Params, paths and state both loops read and write; each MergeFile call
        /// sets it again.
        /// </summary>
        private DownloadMultiThreadBase m_manager;
        /// <summary>
        /// Number of parts in Over found in the current polling pass.
        /// </summary>
        private int m_downFinishAmount;
        public DownloadMergeFile()
        {
        }

        public void MergeFile(DownloadMultiThreadBase manager)
        {
            m_manager = manager;
            m_downFinishAmount = 0;
            // Runs CheckMergeFile; as a background thread it does not keep the process alive.
            Thread th = new Thread(CheckMergeFile);
            th.IsBackground = true;
            th.Start();
        }

        protected void CheckMergeFile()
        {
            // Part files sit beside the target with the part's MId appended, e.g. "dir/game.obb"
            // with MId 3 gives "dir/game.obb3".
            string savefilePath = m_manager.FixUrl(Path.Combine(m_manager.SavePath, m_manager.FileName));
            while(m_manager.AllowDownload)
            {
                // Recounted from zero each pass, so it reflects the current state of Params and
                // not a running total.
                m_downFinishAmount = 0;
                for (int i = 0; i < m_manager.Params.Length; i++)
                {
                    if(m_manager.Params[i] != null)
                    {
                        // MergeOneFile sets the part to Over after a successful copy, so the test
                        // below counts it in this same pass.
                        if (m_manager.Params[i].DownloadState == DownloadState.Finish)
                        {
                            MergeOneFile(m_manager.Params[i]);
                        }
                        if(m_manager.Params[i].DownloadState == DownloadState.Over)
                        {
                            m_downFinishAmount += 1;
                        }
                    }
                    else
                    {
                    }
                }
                // Reached only when every part is in Over; a part still downloading keeps the
                // count below FileAmount.
                if(m_downFinishAmount == m_manager.config.FileAmount)
                {
                    m_manager.DownloadFileState = DownloadState.Merging;
                    if(m_manager.CheckComplitBehavior != null)
                    {
                        if (m_manager.CheckComplitBehavior.CheckComplit(m_manager))
                        {
                            m_manager.DownloadFileState = DownloadState.Finish;
                            for (int i = 0; i < m_manager.Params.Length; i++)
                            {
                                // Part files are deleted only after the check passes, so a failed
                                // check still has the parts to merge from.
                                File.Delete(savefilePath + m_manager.Params[i].MId.ToString());
                            }
                            m_manager.DownloadFileState = DownloadState.Over;
                            break;
                        }
                        else
                        {
                            m_manager.DownloadFileState = DownloadState.Merging;
                            // The merge writes over the target without cutting it, so a longer
                            // file left there is deleted and the next pass makes a new one.
                            File.Delete(savefilePath);
                            for (int i = 0; i < m_manager.Params.Length; i++)
                            {
                                // On a failed check every part is set back to Finish so that the
                                // next pass writes it into the new target.
                                m_manager.Params[i].DownloadState = DownloadState.Finish;
                            }
                        }
                    }
                    else
                    {
                        // With no check behavior configured, all parts merged counts as complete.
                        m_manager.DownloadFileState = DownloadState.Finish;
                        for (int i = 0; i < m_manager.Params.Length; i++)
                        {
                            File.Delete(savefilePath + m_manager.Params[i].MId.ToString());
                        }
                        m_manager.DownloadFileState = DownloadState.Over;
                        break;
                    }
                }

                // Two-second interval between passes; once AllowDownload is false the loop exits
                // at its next test.
                Thread.Sleep(2000);
            }
        }

        /// <summary>
        /// Copies one part file into the target starting at data.StartPos and then marks the part
        /// Over. Because each part is written at its own offset, parts can be merged in whatever
        /// order they finish.
        /// </summary>
        protected void MergeOneFile(DownloadOneFileModule data)
        {
            if(data.DownloadState != DownloadState.Finish)
            {
                return;
            }
            Thread.Sleep(1000);
            string savefilePath = m_manager.FixUrl(Path.Combine(m_manager.SavePath, m_manager.FileName));


            if (!File.Exists(savefilePath))
            {
                FileStream fs = File.Create(savefilePath);
                fs.Close();
                fs.Dispose();
            }
            // A part is copied in chunks of at most 1024 bytes, e.g. a 2500-byte part takes writes
            // of 1024, 1024 and 452 bytes.
            byte[] bytes = new byte[1024];
            FileStream readFileStream = null;
            // Retries until the copy succeeds or Release clears AllowDownload; any exception, the
            // target's open included, closes both streams and starts the copy again from the
            // part's offset a second later.
            while (m_manager.AllowDownload)
            {
                if (readFileStream != null)
                {
                    readFileStream.Close();
                    readFileStream.Dispose();
                    readFileStream = null;
                }
                if (m_manager.MergeStream != null)
                {
                    m_manager.MergeStream.Close();
                    m_manager.MergeStream.Dispose();
                    m_manager.MergeStream = null;
                }

                int readLeng = 0;
                try
                {
                    // Kept on the manager so DownloadReleaseModule can close it from another
                    // thread while a copy runs.
                    m_manager.MergeStream = new FileStream(savefilePath, FileMode.OpenOrCreate, FileAccess.Write);
                    m_manager.MergeStream.Position = data.StartPos;
                    if (data != null)
                    {
                        // With OpenOrCreate, a missing part file is created empty and nothing is
                        // copied from it; the whole-file check in CheckMergeFile then decides.
                        readFileStream = new FileStream(savefilePath + data.MId.ToString(), FileMode.OpenOrCreate, FileAccess.Read);
                        while (true)
                        {
                            readLeng = readFileStream.Read(bytes, 0, bytes.Length);
                            if (readLeng > 0)
                            {
                                m_manager.MergeStream.Write(bytes, 0, readLeng);
                            }
                            else
                            {
                                break;
                            }
                        }
                        readFileStream.Close();
                        readFileStream.Dispose();
                        readFileStream = null;
                    }

                    if (m_manager.MergeStream != null)
                    {
                        m_manager.MergeStream.Close();
                        m_manager.MergeStream.Dispose();
                        m_manager.MergeStream = null;
                    }

                    // Over is the state that CheckMergeFile counts toward FileAmount.
                    data.DownloadState = DownloadState.Over;

                }
                catch (System.Exception exc)
                {
                    Debug.Log(exc.ToString());
                    if (readFileStream != null)
                    {
                        readFileStream.Close();
                        readFileStream.Dispose();
                        readFileStream = null;
                    }
                    if (m_manager.MergeStream != null)
                    {
                        m_manager.MergeStream.Close();
                        m_manager.MergeStream.Dispose();
                        m_manager.MergeStream = null;
                    }
                    Thread.Sleep(1000);
                    continue;
                }
                break;
            }

            GC.Collect();
        }
    }
}
