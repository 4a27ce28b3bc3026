/*
 * Static helpers that read the current call stack: one returns the calling method's name, the
 * other a multi-line trace.
 */
using UnityEngine;
using System;
using System.Diagnostics;
using System.Reflection;

class GetCallStack
{
    /// <summary>
    /// GetMethodName(2) skips its own frame and this one, so this returns the name of the method
    /// that called WhatsMyName.
    /// </summary>
    [STAThread]
    static public string WhatsMyName()
    {
        return GetMethodName(2);
    }

    /// <summary>
    /// Returns an empty string when Unity's logger is disabled. StackTrace(1, true) skips this
    /// method and also reads file and line, which can be missing without debug symbols. Each frame
    /// becomes one line of the form Type : method, then a tab, then (at file: line).
    /// </summary>
    static public string CallingSequence()
    {
        string calls = string.Empty;
        if (UnityEngine.Debug.logger.logEnabled)
        {
            StackTrace st = new StackTrace(1, true);
            for (int i = 0; i < st.FrameCount; ++i)
            {
                StackFrame sf = st.GetFrame(i);
                MethodBase mb = sf.GetMethod();
                string objName = mb.DeclaringType.ToString();
                string fileName = sf.GetFileName();
                string funcName = mb.Name;
                int fileLine = sf.GetFileLineNumber();
                calls += objName + " : " + mb + "\t(at " + fileName + ": " + fileLine + ")\n";
            }
        }
        return calls;
    }

    static private void test()
    {
        WhatsMyName();
    }

    /// <summary>
    /// Index 0 is this method's own frame and 1 is its caller.
    /// </summary>
    static private string GetMethodName(int stack_index)
    {
        StackTrace st = new StackTrace();
        StackFrame sf = st.GetFrame(stack_index);
        MethodBase mb = sf.GetMethod();
        return mb.Name;
    }
}
