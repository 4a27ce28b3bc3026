using UnityEngine;
using System.Runtime.InteropServices;

public class YCPlugin
{
#if UNITY_IPHONE
    [DllImport("__Internal")]
    static extern string YCGetIDFA();
    [DllImport("__Internal")]
    static extern string YCGetIDFV();

    [DllImport("__Internal")]
    static extern bool YCIsSupportIpv4(string ipv4);

    [DllImport("__Internal")]
    static extern string YCGetIpv6(string ipv4);
    
    [DllImport("__Internal")]
    static extern void AddSkipBackupAttributeToItemAtURL(string path);
#endif

    public static string GetExternalDomain()
    {
        return null;
    }

    public static string GetExternalIp()
    {
        return null;
    }

    public static double GetAvailableMemory()
    {
        return 0;
    }

    public static double GetUsedMemory()
    {
        return 0;
    }

    /// <summary>
    /// ios 获取设备IDFA
    /// </summary>
    /// <returns></returns>
    public static string GetIDFA()
    {
#if UNITY_IPHONE
        return YCGetIDFA();
#else
        return null;
#endif
    }

    /// <summary>
    ///  ios 获取设备idfv for vendor
    /// </summary>
    /// <returns></returns>
    public static string GetIDFV()
    {
#if UNITY_IPHONE
        return YCGetIDFV();
#else
        return null;
#endif
    }

    public static bool IsSupportIpv4(string ipv4)
    {
        return true;
    }

    public static string GetIpv6(string ipv4)
    {
        return ipv4;
    }
    /// <summary>
    /// IOS 设置数据不备份
    /// </summary>
    /// <param name="path"></param>
    public static void IOSBackUP(string path)
    {
        Debug.Log("YCPlugin IOSBackUP");
#if UNITY_IPHONE
        AddSkipBackupAttributeToItemAtURL(path);
#endif
    }
}
