/*
 * Resets the SDK download to Init and clears the SDK module's duplicate filter and merge flag, so
 * a later Download starts fresh. With the callback detached, SDK messages that arrive before the
 * next DownloadFile call go unhandled.
 */
using UnityEngine;

namespace CysaVel.DownloadMultiThread
{
    internal class DownloadReleaseSDK : IDownloadFileReleaseBehavior
    {
        public DownloadReleaseSDK()
        {

        }

        public void Release(DownloadMultiThreadBase manager)
        {
            manager.DownloadFileState = DownloadState.Init;
            if(manager != null && manager.ModuleBehavior != null)
            { 
                if(manager.ModuleBehavior is DownloadModuleBySDK)
                {
                    DownloadModuleBySDK m = manager.ModuleBehavior as DownloadModuleBySDK;
                    if(m != null)
                    {
                        m.oldcode = string.Empty;
                        m.readForMerge = false;
                        if(m.m_obbcallback != null)
                        {
                            // DownloadModuleBySDK.DownloadFile reattaches it.
                            m.m_obbcallback.onSdkInfoCallBack = null;
                        }
                    }
                }
            }
            
        }
    }
}
