/*
 * Composite logger: each ILogger call is forwarded, in registration order, to every logger added
 * through Register, and an empty container does nothing. Only logLevel reads a value back from the
 * children, taking it from the first one.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace CysaVel
{
    public class UniLoggerContainer : ILogger, ILoggerContainer
    {
        /// <summary>
        /// Loggers in registration order. Duplicates are allowed, and a logger added twice receives
        /// each call twice.
        /// </summary>
        List<ILogger> loggers = new List<ILogger>();
        bool        _canSendLogFile = false;
        /// <summary>
        /// Plain stored flag, virtual so a subclass can replace it.
        /// </summary>
        public virtual bool canSendLogFile { get { return _canSendLogFile; } set { _canSendLogFile = value; } }

        /// <summary>
        /// Returns eNone when no logger is registered; otherwise returns the first registered
        /// logger's level, even if later loggers were set differently.
        /// </summary>
        public ELogLevel logLevel { get { return loggers.Count > 0 ? loggers[0].logLevel : ELogLevel.eNone; } }

        public void Register(ILogger logger)
        {
            loggers.Add(logger);
        }

        public void Start()
        {
            // Each loop caches the count at entry, so a logger registered during a pass is first
            // called on the next pass.
            for (int i = 0, cnt = loggers.Count; i < cnt; ++i)
            {
                loggers[i].Start();
            }
        }

        public void Shutdown()
        {
            for (int i = 0, cnt = loggers.Count; i < cnt; ++i)
            {
                loggers[i].Shutdown();
            }
        }

        /// <summary>
        /// Every logger sees the assertion, and the flag is returned as given so callers can test
        /// it inline, e.g. if (!Assert(x != null, "x")) return.
        /// </summary>
        public bool Assert(bool flag, string logMsg = "")
        {
            for (int i = 0, cnt = loggers.Count; i < cnt; ++i)
            {
                loggers[i].Assert(flag, logMsg);
            }
            return flag;
        }

        public void LogMsg(string msg)
        {
            for (int i = 0, cnt = loggers.Count; i < cnt; ++i)
            {
                loggers[i].LogMsg(msg);
            }
        }

        public void LogWarning(string warning)
        {
            for (int i = 0, cnt = loggers.Count; i < cnt; ++i)
            {
                loggers[i].LogWarning(warning);
            }
        }

        public void LogError(string error)
        {
            for (int i = 0, cnt = loggers.Count; i < cnt; ++i)
            {
                loggers[i].LogError(error);
            }
        }

        public void LogException(Exception ex)
        {
            for (int i = 0, cnt = loggers.Count; i < cnt; ++i)
            {
                loggers[i].LogException(ex);
            }
        }

        /// <summary>
        /// Default argument values apply to calls made on this container; each logger receives
        /// whatever value arrives here.
        /// </summary>
        public void SetLogMedia(int media = 7)
        {
            for (int i = 0, cnt = loggers.Count; i < cnt; ++i)
            {
                loggers[i].SetLogMedia(media);
            }
        }

        public void SetLogLevel(int level = 15)
        {
            for (int i = 0, cnt = loggers.Count; i < cnt; ++i)
            {
                loggers[i].SetLogLevel(level);
            }
        }

        public void SetLogContent(int content = 3)
        {
            for (int i = 0, cnt = loggers.Count; i < cnt; ++i)
            {
                loggers[i].SetLogContent(content);
            }
        }

        public void SendLogFile()
        {
            for (int i = 0, cnt = loggers.Count; i < cnt; ++i)
            {
                loggers[i].SendLogFile();
            }
        }

        public void SetDumpLastTimeNow()
        {
            for (int i = 0, cnt = loggers.Count; i < cnt; ++i)
            {
                loggers[i].SetDumpLastTimeNow();
            }
        }

        public void DumpLastTimeInterval(string msg)
        {
            for (int i = 0, cnt = loggers.Count; i < cnt; ++i)
            {
                loggers[i].DumpLastTimeInterval(msg);
            }
        }
    }
}
