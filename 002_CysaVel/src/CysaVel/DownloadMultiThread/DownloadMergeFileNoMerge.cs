using UnityEngine;

namespace CysaVel.DownloadMultiThread
{
    /// <summary>
    /// do not to merge file, used in SDK download
    /// </summary>
    internal class DownloadMergeFileNoMerge : IDownloadMultiMergeBehavior
    {

        /// <summary>
        /// Does nothing; the SDK builds the final file itself.
        /// </summary>
        public DownloadMergeFileNoMerge()
        {
        }

        public void MergeFile(DownloadMultiThreadBase manager)
        {
        }
    }
}
