/*
 * Five behaviour interfaces split a multi-part download into steps: configuring it, downloading
 * the parts, merging them, checking completeness and releasing files. Each step is handed the same
 * DownloadMultiThreadBase manager.
 */
namespace CysaVel.DownloadMultiThread
{
    // 配置下载
    interface IDownloadConfigBehavior {
        void DownloadConfig(DownloadMultiThreadBase manager);
    }
    // 文件下载
    interface IDownloadMultiModuleBehavior {
		float Progress
		{
			get;
		}	
		long ReadLength
		{
			get;
		}
        void DownloadFile(DownloadMultiThreadBase manager);
    }
    // 合并下载
    interface IDownloadMultiMergeBehavior {
        void MergeFile(DownloadMultiThreadBase manager);

    }
    // 检查完整性
    interface IDownloadMultiComplitBehavior {
        bool CheckComplit(DownloadMultiThreadBase manager);
    }

    // 文件释放
    interface IDownloadFileReleaseBehavior
    {
        void Release(DownloadMultiThreadBase manager);

    }
    
}
