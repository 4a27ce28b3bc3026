/*
 * Holds the shared state of one file download and runs it through five pluggable behaviors that
 * subclasses choose in their constructors. Download loads the config if needed and ends in Finish
 * at once when the complete check already passes. Otherwise it starts the module behavior's
 * downloads and then the merge behavior. Part threads, the merge thread and SDK callbacks all use
 * this object's Params, DownloadFileState, AllowDownload and MergeStream. Release hands cleanup to
 * the release behavior.
 */
using System;
using System.IO;
using UnityEngine;

namespace CysaVel.DownloadMultiThread
{
    internal abstract class DownloadMultiThreadBase
    {
        protected string m_fileUrl;
        protected string m_savePath;
        protected string m_fileName;
        /// <summary>
        /// One module per part, created through InitModuleArray by the split-file module behaviors;
        /// the SDK module never calls it, so it stays null there.
        /// </summary>
        protected DownloadOneFileModule[] m_params;
        protected int m_downFinishAmount;
        protected bool m_downloadConfigSuccess;
        protected int m_threadMax;
        /// <summary>
        /// Target stream while a part is being merged, kept here so the release behavior can close
        /// it.
        /// </summary>
        protected FileStream mergeStream;
        /// <summary>
        /// Part count used by CreateConfig(string); it is 1 unless a subclass constructor sets it.
        /// </summary>
        protected int m_fileAmount = 1;

        /// <summary>
        /// Cleared by DownloadReleaseModule; the merge loop and its copy retries stop when it is
        /// false.
        /// </summary>
        protected bool allowDownload = true;
        /// <summary>
        /// Set by the config behavior and read by InitModuleArray and by the module and check
        /// behaviors, so it must be loaded before they run.
        /// </summary>
        internal ObbConfig config;
        protected Action m_onDownloadConfigFinish;

        protected IDownloadConfigBehavior m_configBehavior;
        protected IDownloadMultiModuleBehavior m_moduleBehavior;
        protected IDownloadMultiMergeBehavior m_mergeBehavior;
        protected IDownloadMultiComplitBehavior m_checkComplitBehavior;
        protected IDownloadFileReleaseBehavior m_releaseBehavior;
        /// <summary>
        /// Written by the merge thread and by SDK callbacks as well as by the caller's thread.
        /// </summary>
        internal DownloadState DownloadFileState
        {
            get;
            set;
        }
        internal DownloadOneFileModule[] Params
        {
            get
            {
                return m_params;
            }
        }
        internal int TimeOut
        {
            get;
            set;
        }
        internal int ThreadMax
        {
            get
            {
                return m_threadMax;
            }
            set
            {
                m_threadMax = value;
            }
        }
        internal bool DownloadConfigSuccess
        {
            get
            {
                return m_downloadConfigSuccess;
            }
            set
            {
                m_downloadConfigSuccess = value;
            }
        }
        internal string SavePath
        {
            get
            {
                return m_savePath;
            }
        }
        internal string FileUrl
        {
            get
            {
                return m_fileUrl;
            }
        }
        internal string FileName
        {
            get
            {
                return m_fileName;
            }
        }
        internal float Progress
        {
            get
            {
                if (ModuleBehavior != null)
                {
                    return ModuleBehavior.Progress;
                }
                return 0.0f;
            }
        }
        internal long ReadLength
        {
            get
            {
                if (ModuleBehavior != null)
                {
                    return ModuleBehavior.ReadLength;
                }
                return 0;
            }
        }
        internal bool AllowDownload
        {
            get
            {
                return allowDownload;
            }
            set
            {
                allowDownload = value;
            }
        }
        internal IDownloadConfigBehavior ConfigBehavior
        {
            get
            {
                return m_configBehavior;
            }
        }
        internal IDownloadMultiModuleBehavior ModuleBehavior
        {
            get
            {
                return m_moduleBehavior;
            }
        }
        internal IDownloadMultiMergeBehavior MergeBehavior
        {
            get
            {
                return m_mergeBehavior;
            }
        }
        internal IDownloadMultiComplitBehavior CheckComplitBehavior
        {
            get
            {
                return m_checkComplitBehavior;
            }
        }
        internal FileStream MergeStream
        {
            get
            {
                return mergeStream;
            }
            set
            {
                mergeStream = value;
            }
        }

        /// <summary>
        /// Turns backslashes into forward slashes, e.g. "a\b.obb" becomes "a/b.obb".
        /// </summary>
        internal string FixUrl(string v)
        {
            return v.Replace('\\', '/');
        }

        internal void Release()
        {
            if (m_releaseBehavior != null)
            {
                m_releaseBehavior.Release(this);
            }
        }

        internal void DownloadConfig()
        {
            if(m_configBehavior != null)
            {
                m_configBehavior.DownloadConfig(this);
            }
        }

        internal void Download()
        {
            // The config is fetched only when it is not yet loaded; DownloadReleaseModule clears
            // DownloadConfigSuccess, so the next Download fetches it again.
            if(!DownloadConfigSuccess)
            {
                DownloadConfig();
            }
            if(!DownloadConfigSuccess)
            {
                Debug.LogError("obb Config error, please check obb config: " + FileUrl + FileName);
                DownloadFileState = DownloadState.Error;
                return;
            }

            // A target already on disk that passes the check ends the download without any network
            // work.
            if (CheckComplitBehavior != null && CheckComplitBehavior.CheckComplit(this))
            {
                DownloadFileState = DownloadState.Finish;
                return;
            }
            if (ModuleBehavior != null)
            {
                ModuleBehavior.DownloadFile(this);
            }
            else
            {
                DownloadFileState = DownloadState.Error;
                return;
            }
            // Started after the module behavior because the merge loop reads Params, which
            // DownloadFile creates through InitModuleArray.
            if (MergeBehavior != null)
            {
                MergeBehavior.MergeFile(this);
            }

        }

        /// <summary>
        /// Asks each existing part module to close its stream, skipping a null array or null
        /// entries.
        /// </summary>
        internal void CloseAllStream()
        {
            if(Params != null)
            {
                for (int i = 0; i < Params.Length; i++)
                {
                    if(Params[i] != null)
                    {
                        Params[i].CloseStream();
                    }
                }
            }
        }

        /// <summary>
        /// Uses m_fileAmount, so the config gets as many parts as the subclass constructor was
        /// given.
        /// </summary>
        internal ObbConfig CreateConfig(string md5)
        {
            return new ObbConfig(md5, m_fileAmount);
        }


        internal ObbConfig CreateConfig(string md5, int fileAmount)
        {
            return new ObbConfig(md5, fileAmount);
        }

        /// <summary>
        /// Needs config loaded; it replaces any earlier array, so modules from a previous run are
        /// dropped.
        /// </summary>
        internal void InitModuleArray()
        {
            m_params = new DownloadOneFileModule[config.FileAmount];
        }
    }
}
