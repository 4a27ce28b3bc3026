/*
 * Treats the target file as complete when it exists and its byte length equals config.FileLength,
 * without reading its content. It serves the setup that has no per-part MD5s, both as the check in
 * Download before any download starts and as the final check after merging.
 */
using UnityEngine;
using System;
using System.IO;

namespace CysaVel.DownloadMultiThread
{
    /// <summary>
    /// Check all file is download finish
    /// </summary>
    internal class CheckFileComplitByLength : IDownloadMultiComplitBehavior
    {
        public CheckFileComplitByLength()
        {
        }

        public bool CheckComplit(DownloadMultiThreadBase manager)
        {
            string saveFilePath = Path.Combine(manager.SavePath, manager.FileName).Replace('\\', '/');
            if (File.Exists(saveFilePath))
            {
                // Any exception while opening or measuring the file counts as not complete and
                // does not reach the caller.
                try
                {
                    FileStream f = File.OpenRead(saveFilePath);
                    long length = f.Length;
                    f.Dispose();
                    f.Close();
                    if (length == manager.config.FileLength)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (System.Exception)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
    }
}
