/*
 * Builds a config when there is no config file: it requests the file itself, takes the total size
 * from the response's ContentLength, and stores it in a new config created with an empty string,
 * or clears config on any failure.
 */
using UnityEngine;
using Path = System.IO.Path;
using System.Net;
using System;

namespace CysaVel.DownloadMultiThread
{
    internal class DownloadConfigNoConfig : IDownloadConfigBehavior
    {
        #region IDownloadBehavior Members

        public void DownloadConfig(DownloadMultiThreadBase manager)
        {
            string pathUrl = manager.FixUrl(Path.Combine(manager.SavePath, manager.FileName));
            manager.DownloadFileState = DownloadState.Downloading;

            // Plain concatenation, so FileUrl must already end with a separator.
            string httpUrl = manager.FileUrl + manager.FileName;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(httpUrl);
                WebResponse response = request.GetResponse();
                // ContentLength is -1 when the response carries no length header.
                long length = response.ContentLength;
                response.Close();
                response = null;

                manager.config = manager.CreateConfig(string.Empty);
                manager.config.FileLength = length;
                manager.DownloadConfigSuccess = true;
            }
            catch (Exception)
            {
                manager.config = null;
                manager.DownloadConfigSuccess = false;
            }
        }

        #endregion
    }
}
