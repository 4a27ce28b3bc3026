using UnityEngine;

namespace CysaVel.DownloadMultiThread
{
    /// <summary>
    /// Stops a split-file download by clearing AllowDownload on the manager and on each part. It
    /// resets the parts and the manager to Init and closes every part stream and the merge stream.
    /// Clearing DownloadConfigSuccess makes the next Download fetch the config again.
    /// </summary>
    internal class DownloadReleaseModule : IDownloadFileReleaseBehavior
    {
        public DownloadReleaseModule()
        {

        }

        public void Release(DownloadMultiThreadBase manager)
        {
            manager.DownloadConfigSuccess = false;
            // Set before any stream is closed, so the merge loop and copy retry exit at their next
            // test.
            manager.AllowDownload = false;
            if(manager.Params != null)
            {
                for (int i = 0; manager.Params != null && i < manager.Params.Length; i++)
                {
                    if (manager.Params[i] != null)
                    {
                        manager.Params[i].AllowDownload = false;
                        manager.Params[i].DownloadState = DownloadState.Init;
                    }
                }
            }
            manager.CloseAllStream();
            if (manager.MergeStream != null)
            {
                manager.MergeStream.Close();
                manager.MergeStream.Dispose();
            }
            manager.DownloadFileState = DownloadState.Init;
        }
    }
}
