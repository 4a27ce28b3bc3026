/*
 * Treats the target file as complete when it exists at SavePath joined with FileName and its MD5
 * equals the whole-file MD5 in the manager's config. Base Download calls it before any download
 * starts, and DownloadMergeFile calls it after every part is written.
 */
using UnityEngine;
using System;
using System.IO;

namespace CysaVel.DownloadMultiThread
{
    /// <summary>
    /// Check all file is download finish
    /// </summary>
    internal class CheckFileComplitByConfig : IDownloadMultiComplitBehavior
    {
        public CheckFileComplitByConfig()
        {
         
        }

        public bool CheckComplit(DownloadMultiThreadBase manager)
        {
            string saveFilePath = Path.Combine(manager.SavePath, manager.FileName).Replace('\\', '/');
          
            if (File.Exists(saveFilePath))
            {
                string md5 = Md5Plugin.getMD5ByMD5CryptoService(saveFilePath);
             
                // Case and outer spaces are ignored, so "ab12 " matches "AB12".
                if (md5.Trim().ToUpper() == manager.config.MD5.Trim().ToUpper())
                {
                    return true;
                }
                else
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
