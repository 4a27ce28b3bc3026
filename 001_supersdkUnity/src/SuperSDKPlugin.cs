using UnityEngine;

namespace supersdkUnity
{
	/// <summary>
	/// Calls a function of one of the SDK's plug-ins (JPush, SuperSDKSplash, ...) through the same
	/// Android helper as SuperSDKUnity3D, with one text argument and no answer.
	/// </summary>
	public class SuperSDKPlugin
	{
		private static AndroidJavaObject androidJavaObject = new AndroidJavaObject("com.quavoria.supersdk.SuperSDKHelper");

		public static void callNoReturn(string pluginName, string funName)
		{
			callNoReturn(pluginName, funName, string.Empty);
		}

		public static void callNoReturn(string pluginName, string funName, string param)
		{
			if (androidJavaObject != null) {
				androidJavaObject.Call("callNoReturn", pluginName, funName, param);
			}
		}
	}
}
