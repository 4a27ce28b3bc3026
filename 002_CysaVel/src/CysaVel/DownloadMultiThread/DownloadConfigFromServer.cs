/*
 * Fetches a text config named after the manager's FileName plus ".config" from its FileUrl, parses
 * it into the manager's config, and reports the outcome through DownloadConfigSuccess.
 * DownloadConfig stores the manager and runs the whole fetch and parse synchronously on the
 * calling thread. The body is read fully into memory and split into lines, and five lines are read
 * in order: a first line and an integer passed together to CreateConfig, a comma-separated list of
 * split-file lengths, a comma-separated list of split-file MD5 strings, and a total length. A
 * malformed line or a failed request leaves DownloadConfigSuccess false.
 */
using UnityEngine;
using System.Net;
using System.IO;
using System;

namespace CysaVel.DownloadMultiThread
{
    internal class DownloadConfigFromServer : IDownloadConfigBehavior
    {
        private DownloadMultiThreadBase m_downloadManager;

        public void DownloadConfig(DownloadMultiThreadBase manager)
        {
            m_downloadManager = manager;
            DownloadObbConfig();
        }
        void DownloadObbConfig()
        {
            // Path.Combine adds a separator between FileUrl and FileName only when FileUrl lacks a
            // trailing one, and ".config" is then appended to the joined string.
            string serPath = Path.Combine(m_downloadManager.FileUrl, m_downloadManager.FileName) + ".config";
            try
            {
                Uri uri = new Uri(serPath);
                HttpWebRequest length = WebRequest.Create(uri) as HttpWebRequest;
                // Timeout is in milliseconds, so the request waits up to 60 seconds for a
                // response.
                length.Timeout = 60000;
                byte[] bytes = new byte[1024];
                WebResponse webResponse = length.GetResponse();
                Stream responseStream = webResponse.GetResponseStream();
                // The whole body is read in chunks of at most 1024 bytes before it is parsed.
                MemoryStream body = new MemoryStream();
                int read;
                while ((read = responseStream.Read(bytes, 0, bytes.Length)) > 0)
                {
                    body.Write(bytes, 0, read);
                }
                bytes = body.ToArray();
                int count = bytes.Length;
                #region config file
                if (count > 0)
                {
                    string str = System.Text.Encoding.Default.GetString(bytes, 0, count);
                    string[] strItems = str.Split(new char[] { '\n' });
                    // At least five lines are required and extra ones are ignored, so a trailing
                    // newline that yields an empty sixth item does no harm.
                    if (strItems.Length >= 5)
                    {
                        m_downloadManager.config = m_downloadManager.CreateConfig(strItems[0], int.Parse(strItems[1]));

                        string[] fileLengthStrs = strItems[2].Split(new char[] { ',' });
                        // The number of lengths must match config.FileAmount as set by
                        // CreateConfig; for example, with FileAmount 3 the third line must hold
                        // exactly three values such as 100,200,300, each stored into
                        // SplitFileLength by index.
                        if (fileLengthStrs.Length == m_downloadManager.config.FileAmount)
                        {
                            for (int i = 0; i < fileLengthStrs.Length; i++)
                            {
                                m_downloadManager.config.SplitFileLength[i] = int.Parse(fileLengthStrs[i]);
                            }
                        }
                        else
                        {
                            Debug.Log("obbConfig has broken, please check: SpliteFileAmount is not right");
                            m_downloadManager.DownloadConfigSuccess = false;
                            return;
                        }

                        string[] fileMd5Strs = strItems[3].Split(new char[] { ',' });
                        // The MD5 list follows the same rule, one entry per split file, and the
                        // entries are stored as text without further checks.
                        if (fileMd5Strs.Length == m_downloadManager.config.FileAmount)
                        {
                            for (int i = 0; i < fileMd5Strs.Length; i++)
                            {
                                m_downloadManager.config.SplitFileMD5[i] = fileMd5Strs[i];
                            }
                        }
                        else
                        {
                            Debug.Log("obbConfig has broken, please check: SplitFileMd5 is not right");
                            m_downloadManager.DownloadConfigSuccess = false;
                            return;
                        }

                        m_downloadManager.config.FileLength = long.Parse(strItems[4]);
                    }
                    else
                    {
                        Debug.Log("obbConfig has broken, please check: some data is missing");
                        m_downloadManager.DownloadConfigSuccess = false;
                        return;
                    }
                }
                #endregion
                responseStream.Close();
                responseStream.Dispose();

                webResponse.Close();

                // An empty body skips parsing, so config is not assigned here and a null config is
                // reported as a failure.
                if (null == m_downloadManager.config)
                {
                    Debug.Log("obbConfig has broken, please check: doesn't have any files");
                    m_downloadManager.DownloadConfigSuccess = false;
                    return;
                }

            }
            catch (Exception ex)
            {
                Debug.Log("obbConfig has broken, please check: " + ex.Message);
                m_downloadManager.DownloadConfigSuccess = false;
                return;
            }
            // Reached only when no branch above returned early.
            m_downloadManager.DownloadConfigSuccess = true;
        }
    }
}
