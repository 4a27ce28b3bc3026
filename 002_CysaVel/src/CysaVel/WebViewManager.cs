/*
 * Static bridge to one Java plugin object on Android. Every public method calls Init, which
 * creates the AndroidJavaObject on first use and reuses it afterwards, then invokes a Java method
 * by its stored name. When the object is null, the call is skipped and the method returns an empty
 * string, 0 or nothing.
 */
using UnityEngine;

namespace CysaVel
{
	public class WebViewManager
	{
	    /// <summary>
	    /// Shared by all methods. It is created once and never released here.
	    /// </summary>
	    private static AndroidJavaObject galvorixPluginObj;
		private static string packageName = "com.galvorix.plugin";
		private static string classGalvorixPlugin = "GalvorixPlugin";

		private static string restartName = "Restart";    
		private static string openWebviewName = "OpenWebview";    
		private static string closeWebviewName = "CloseWebview";  
		private static string getMemoryInfo = "GetMemoryInfo";
		private static string getMemoryByteInfoByType = "GetMemoryByteInfoByType";
		private static string getTotalMemoryforKB = "GetTotalMemoryforKB";

		/// <summary>
		/// The class name is used only when no object exists yet. After the first call, any other
		/// name passed in is ignored.
		/// </summary>
		private static void Init(string className)
		{
			string fullName = packageName + "." + className;
            if (galvorixPluginObj == null)
            {
                galvorixPluginObj = new AndroidJavaObject(fullName);
            }
		}

        public static void Restart(string args)
        {
            Init(classGalvorixPlugin);
            if (galvorixPluginObj != null)
            {
                galvorixPluginObj.Call(restartName, args);
            }
        }

		public static void OpenWebview(string url,
		                   int top, int left, int bottom, int right, int flag)
		{
			Init(classGalvorixPlugin);
			// Packs the arguments into one semicolon-separated string in the order url, top, left,
			// bottom, right, flag. For example, "u;10;0;20;0;1".
			string restArgs = url + ";" +
				top + ";" + left + ";" + bottom + ";" + right + ";" + flag;
			if (galvorixPluginObj != null)
			{
				galvorixPluginObj.Call(openWebviewName, restArgs);
			}
		}

		public static void CloseWebview(string args)
		{
			Init(classGalvorixPlugin);
			if (galvorixPluginObj != null)
			{
				galvorixPluginObj.Call(closeWebviewName, args);
			}
		}
	
		public static string GetMemoryInfo(string args)
		{
			string memoryInfo = string.Empty;
			Init(classGalvorixPlugin);
			if (galvorixPluginObj != null)
			{
				// Call<string> returns the Java method's string result. Before the object exists,
				// the method returns an empty string.
				memoryInfo = galvorixPluginObj.Call<string>  (getMemoryInfo, args);
			}

			return memoryInfo;		
		}

	    public static long GetMemoryByteInfoByType(string args)
	    {
	        long byteInfo = 0;
	        Init(classGalvorixPlugin);
	        if (galvorixPluginObj != null)
	        {
                // Returns 0 when the object is null, so callers cannot tell a missing plugin from
                // a real zero.
                byteInfo = galvorixPluginObj.Call<long>(getMemoryByteInfoByType, args);
	        }

	        return byteInfo;
	    }

        public static long GetTotalMemoryforKB(string args)
        {
            long kbInfo = 0;
            Init(classGalvorixPlugin);
            if (galvorixPluginObj != null)
            {
                kbInfo = galvorixPluginObj.Call<long>  (getTotalMemoryforKB, args);
            }

            return kbInfo;
        }
	}
}
