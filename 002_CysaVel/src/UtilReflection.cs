/*
 * Applies string-valued settings to an object's public fields by reflection, either overwriting
 * them, adding to them or taking them away. Also defines E_Debug, a static set of switches for log
 * channels. The three RefrectionUtil methods share one shape: look up each key as a field name,
 * log unknown names, then parse the text by the field's type and write it back. Only int, float,
 * double and bool fields are handled, and any other field type is passed over without a message.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 反射工具
/// </summary>
public class RefrectionUtil
{
    //矫正参数
    static public void CorrectDictParam(object obj, Dictionary<string, string> correctParams)
    {
        // GetType gives the runtime type, so public fields declared on derived classes are found
        // too.
        Type type = obj.GetType();
        foreach (var Item in correctParams)
        {
            // The key must match the field name exactly, including case.
            FieldInfo field = type.GetField(Item.Key);
            //存储参数
            if (field == null)
            {
                // Unknown keys are logged only while Unity logging is enabled, and the loop
                // carries on with the next key.
                if (Debug.logger.logEnabled)
                {
                    CysaVel.LogFact.Inst().LogError("not support param:" + Item.Key);
                }
            }
            else if (field.FieldType.ToString() == "System.Int32")
            {
                // Parse throws on text that does not fit the type, which stops the loop with
                // earlier fields already written. Float and double parsing follow the current
                // culture.
                field.SetValue(obj, int.Parse(Item.Value));
            }
            else if (field.FieldType.ToString() == "System.Single")
            {
                field.SetValue(obj, float.Parse(Item.Value));
            }
            else if (field.FieldType.ToString() == "System.Double")
            {
                field.SetValue(obj, double.Parse(Item.Value));
            }
            else if (field.FieldType.ToString() == "System.Boolean")
            {
                field.SetValue(obj, bool.Parse(Item.Value));
            }
        }
    }


    /// <summary>
    /// 添加 框架功能
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="correctParams"></param>
    static public void AddDictParam(object obj, Dictionary<string, string> correctParams)
    {
        Type type = obj.GetType();
        foreach (var Item in correctParams)
        {
            FieldInfo field = type.GetField(Item.Key);
            //存储参数
            if (field == null)
            {
                if (Debug.logger.logEnabled)
                {
                    CysaVel.LogFact.Inst().LogError("not support param:" + Item.Key);
                }
            }
            else if (field.FieldType.ToString() == "System.Int32")
            {
                // The current value is read with GetValue and unboxed to the field's exact type
                // before the parsed value is added. For example, a field holding 5 with text "3"
                // becomes 8, and text "-2" would make it 3.
                field.SetValue(obj, int.Parse(Item.Value) + (int)field.GetValue(obj));
            }
            else if (field.FieldType.ToString() == "System.Single")
            {
                field.SetValue(obj, float.Parse(Item.Value) + (float)field.GetValue(obj));
            }
            else if (field.FieldType.ToString() == "System.Double")
            {
                field.SetValue(obj, double.Parse(Item.Value) + (double)field.GetValue(obj));
            }
            else if (field.FieldType.ToString() == "System.Boolean")
            {
                // For bools the text is ORed in, so "true" sets the field and "false" leaves it as
                // it was.
                field.SetValue(obj, bool.Parse(Item.Value) || (bool)field.GetValue(obj));
            }
        }

    }


    /// <summary>
    /// 添加 框架功能
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="correctParams"></param>
    static public void DesDictParam(object obj, Dictionary<string, string> correctParams)
    {
        Type type = obj.GetType();
        foreach (var Item in correctParams)
        {
            FieldInfo field = type.GetField(Item.Key);
            //存储参数
            if (field == null)
            {
                if (Debug.logger.logEnabled)
                {
                    CysaVel.LogFact.Inst().LogError("not support param:" + Item.Key);
                }
            }
            else if (field.FieldType.ToString() == "System.Int32")
            {
                // Subtracts the parsed value, so a field holding 5 with text "3" becomes 2.
                // Applying the same dictionary with AddDictParam and then this method therefore
                // restores int fields.
                field.SetValue(obj, -int.Parse(Item.Value) + (int)field.GetValue(obj));
            }
            else if (field.FieldType.ToString() == "System.Single")
            {
                field.SetValue(obj, -float.Parse(Item.Value) + (float)field.GetValue(obj));
            }
            else if (field.FieldType.ToString() == "System.Double")
            {
                field.SetValue(obj, -double.Parse(Item.Value) + (double)field.GetValue(obj));
            }
            else if (field.FieldType.ToString() == "System.Boolean")
            {
                // The field is cleared when the text is true and kept when it is false. A field
                // that was already true before AddDictParam with "true" ends up false here, so
                // bools are not restored the way numbers are.
                field.SetValue(obj, !bool.Parse(Item.Value) && (bool)field.GetValue(obj));
            }
        }
    }
}

/// <summary>
/// 日志系统
/// </summary>
public class E_Debug
{
    /// <summary>
    /// The public switches are read and written directly. The normal, pool and warning switches are
    /// private and are reached only through the properties below.
    /// </summary>
    public static bool m_showLog = false;

    static bool m_debugNormalEnable = false;
    static bool m_debugPoolEnable = false;
    static bool m_debugWarning = false;

    public static bool m_debugRecieveExport = false;
    public static bool m_debugExeUnit = false;                  //执行逻辑本地工具
    public static bool m_debugExeGuide = false;                   //执行逻辑本地工具
    public static bool m_debugSendNet = false;                   //发送网络数据
    public static bool m_debugRecieveNet = false;                 //接收网络数据
    public static bool m_debugRecieveNetLogic = false;                 //接收网络数据
    public static bool m_debugSendNetLogic = false;                 //接收网络数据
    public static bool m_debugError = false;                   //主要错误提示
    public static bool m_debugLittleError = false;                   //主要错误提示

    static System.Collections.Generic.List<object> cacheLogs = new System.Collections.Generic.List<object>();
    static System.IO.StreamWriter sw = null;
    private static string currentFilePath = string.Empty;
    private static string logDirPath = string.Empty;
    static Battle.Engine.TimeEnentHandler writeLogEvent = null;

    public static void Init(string _logDirPath)
    {
    }

    /// <summary>
    /// Abort and SetLogFiile both go through CloseLogFile, so closing behaviour lives in one place.
    /// </summary>
    public static void Abort()
    {
        CloseLogFile();
    }

    public static void SetLogFiile(string _filePath)
    {
        CloseLogFile();
    }

    public static void CloseLogFile()
    {
    }

    public static void WriteLog()
    {
    }

    public static bool NormalEnable
    {
        set
        {
            m_debugNormalEnable = value;
        }
        get
        {
            return m_debugNormalEnable;
        }
    }

    public static bool PoolEnable
    {
        set
        {
            m_debugPoolEnable = value;
        }
        get
        {
            return m_debugPoolEnable;
        }
    }

    public static bool WarningEnable
    {
        set
        {
            m_debugWarning = value;
        }
        get
        {
            return m_debugWarning;
        }
    }

    public static void Log(object message) { }

    private static void Log0(object message) { }

    public static void LogWarningSpe(object message) { }

    private static void LogWarningSpe0(object message) { }

    public static void LogRecieveLogicExport(object message) { }

    private static void LogRecieveLogicExport0(object message) { }

    public static void LogUnitExe(object message) { }

    private static void LogUnitExe0(object message) { }

    public static void LogGuideExe(object message) { }

    private static void LogGuideExe0(object message) { }

    public static void LogLittleError(object message) { }

    private static void LogLittleError0(object message) { }

    public static void LogSendNetWorkWarning(object message) { }

    private static void LogSendNetWorkWarning0(object message) { }

    public static void LogRecieveNetWorkWarning(object message) { }

    private static void LogRecieveNetWorkWarning0(object message) { }

    public static void LogRecieveNetWorkLogic(object message) { }

    private static void LogRecieveNetWorkLogic0(object message) { }

    public static void LogSendNetWorkLogic(object message) { }

    private static void LogSendNetWorkLogic0(object message) { }

    public static void LogPoolWarning(object message) { }

    private static void LogPoolWarning0(object message) { }

    public static void Error(object message) { }
}
