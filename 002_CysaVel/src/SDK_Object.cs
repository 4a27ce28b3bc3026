using UnityEngine;
using System.Collections.Generic;

#if UNITY_IOS

public class SDK_Object
{


    public static void Init(string className, string deviceName)
    {
    }

    public static void Login()
    {
    }

    public static void MomoAuditLogin()
    {
    }

    public static void Logout()
    {
    }

    public static void generateOrder(Dictionary<string, string> obj)
    {
    }

    public static void generateOrder()
    {
    }

    public static void goUserCenter()
    {

    }


    public static void AnotherFunc(int nIndex)
    {
        AnotherFunc(nIndex, string.Empty);
    }


    public static void AnotherFunc(int nIndex, string param)
    {
    }

    public static string GetIosVersion()
    {
        return "1.0.0.0.0";
    }

    public static int GetIosPlatformId()
    {
        return 0;
    }

    public static string GetIosServerHost()
    {
        return string.Empty;
    }

    public static string GetIosServerIP()
    {
        return string.Empty;
    }
}
#endif
