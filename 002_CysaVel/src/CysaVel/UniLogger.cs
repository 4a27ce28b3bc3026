using System;
using System.IO;
using UnityEngine;

namespace CysaVel
{
    /// <summary>
    /// The game's logger. Level, media and content are the bit masks of ELogLevel, ELogMedia and
    /// ELogContent: an entry is written only when its level bit is set; the console medium is
    /// Unity's log, the file medium Log/GameLog.txt under persistentDataPath; eCallStack adds the
    /// call stack to errors and exceptions. The screen medium has no view in this build.
    /// </summary>
    public class UniLogger : ILogger
    {
        int level = (int)ELogLevel.eAll;
        int media = (int)ELogMedia.eAll;
        int content = (int)ELogContent.eAll;
        StreamWriter file;
        string filePath;
        DateTime dumpMark = DateTime.Now;
        readonly object fileLock = new object();

        public bool canSendLogFile { get; set; }

        public ELogLevel logLevel { get { return (ELogLevel)level; } }

        public void Start()
        {
            lock (fileLock)
            {
                if (file != null)
                    return;
                string dir = Path.Combine(Application.persistentDataPath, "Log");
                Directory.CreateDirectory(dir);
                filePath = Path.Combine(dir, "GameLog.txt");
                file = new StreamWriter(filePath, true);
                file.AutoFlush = true;
            }
        }

        public void Shutdown()
        {
            lock (fileLock)
            {
                if (file != null)
                    file.Dispose();
                file = null;
            }
        }

        public bool Assert(bool flag, string logMsg = "")
        {
            if (!flag)
                Write(ELogLevel.eError, "Assert failed: " + logMsg);
            return flag;
        }

        public void LogMsg(string msg) { Write(ELogLevel.eMessage, msg); }

        public void LogWarning(string warning) { Write(ELogLevel.eWarning, warning); }

        public void LogError(string error) { Write(ELogLevel.eError, error); }

        public void LogException(Exception ex) { Write(ELogLevel.eException, ex == null ? "null exception" : ex.ToString()); }

        public void SetLogMedia(int media = 7) { this.media = media; }

        public void SetLogLevel(int level = 15) { this.level = level; }

        public void SetLogContent(int content = 3) { this.content = content; }

        /// <summary>
        /// There is no log server here: the file is only flushed, and only when sending is allowed.
        /// </summary>
        public void SendLogFile()
        {
            lock (fileLock)
            {
                if (canSendLogFile && file != null)
                    file.Flush();
            }
        }

        public void SetDumpLastTimeNow() { dumpMark = DateTime.Now; }

        public void DumpLastTimeInterval(string msg)
        {
            LogMsg(msg + " " + (long)(DateTime.Now - dumpMark).TotalMilliseconds + "ms");
        }

        void Write(ELogLevel lv, string msg)
        {
            if ((level & (int)lv) == 0)
                return;
            string text = (content & (int)ELogContent.eContent) != 0 ? msg : string.Empty;
            if ((content & (int)ELogContent.eCallStack) != 0 && lv >= ELogLevel.eError)
                text += "\n" + Environment.StackTrace;
            if ((media & (int)ELogMedia.eConsoleWindow) != 0)
            {
                if (lv == ELogLevel.eMessage) Debug.Log(text);
                else if (lv == ELogLevel.eWarning) Debug.LogWarning(text);
                else Debug.LogError(text);
            }
            if ((media & (int)ELogMedia.eLogFile) != 0)
            {
                lock (fileLock)
                {
                    if (file != null)
                        file.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " [" + lv + "] " + text);
                }
            }
        }
    }
}
