/*
 * Singleton that forwards log entries to registered callbacks. Its handlers for Unity log messages
 * and unhandled exceptions convert them to ELogLevel values and pass them on, with message and
 * stack trace, to the registered callbacks. Shutdown removes all callbacks.
 */
using UnityEngine;
using System;

namespace CysaVel
{
    public class LogEvtDispatch
    {
        static LogEvtDispatch inst = null;
        LogEvtDispatch(){}
        /// <summary>
        /// Start runs once, on the call that creates the instance.
        /// </summary>
        public static LogEvtDispatch Inst()
        {
            if (inst == null)
            {
                inst = new LogEvtDispatch();
                inst.Start();
            }
            return inst;
        }

        public delegate void TLogEvtCB(string msg, string stackTrace, ELogLevel lv);
        TLogEvtCB logCb = null;
        UnhandledExceptionEventHandler exptHdlr;

        public void Start()
        {
        }

        public void Shutdown()
        {
            logCb = null;
        }

        /// <summary>
        /// Callbacks are combined with +=, so a callback registered twice runs twice for each
        /// entry.
        /// </summary>
        public void RegisterLogCB(TLogEvtCB cb)
        {
            logCb += cb;
        }

        void OnUnityLogCb(string msg, string stackTrace, LogType type)
        {
            DispatchLog(msg, stackTrace, GetLogLevel(type));
        }

        /// <summary>
        /// Null args or a null exception object are dropped. The exception's Source, not its
        /// Message, is sent as the message text, at eException level.
        /// </summary>
        void OnUnresolvedException(System.Object sender, UnhandledExceptionEventArgs args)
        {
            if (args == null || args.ExceptionObject == null)
                return;
            if (args.ExceptionObject.GetType() != typeof(Exception))
                return;
            Exception e = (Exception)args.ExceptionObject;
            DispatchLog(e.Source, e.StackTrace, ELogLevel.eException); 
        }

        void DispatchLog(string msg, string stackTrace, ELogLevel type)
        {
            if (logCb != null)
            {
                logCb(msg, stackTrace, type);
            }
        }

        /// <summary>
        /// Error and Assert both map to eError; any type not listed keeps the starting value eAll.
        /// </summary>
        ELogLevel GetLogLevel(LogType type)
        {
            ELogLevel level = ELogLevel.eAll;
            switch (type)
            {
                case LogType.Error:
                case LogType.Assert:
                    {
                        level = ELogLevel.eError;
                    }
                    break;
                case LogType.Exception:
                    {
                        level = ELogLevel.eException;
                    }
                    break;
                case LogType.Log:
                    {
                        level = ELogLevel.eMessage;
                    }
                    break;
                case LogType.Warning:
                    {
                        level = ELogLevel.eWarning;
                    }
                    break;
            }
            return level;
        }
    }

}
