/*
 * Wraps a Java plugin object: init creates it once and calls its init, while setListener and
 * setAlias forward to it with no null check, so init must run first. parse turns a JSON result
 * string into a dictionary through SuperSDKJson.JsonToDictionary.
 */
using System.Collections.Generic;

using UnityEngine;

namespace supersdkUnity
{
		public class SuperSDKJPUSH
		{
				private static AndroidJavaObject jpushObj = null;


				public static Dictionary<string, string> dict = new Dictionary<string, string> ();

				public static void init (bool debug)
				{ 
						if (jpushObj == null) {
								jpushObj = new AndroidJavaObject ("com.supersdk.plugin.jpush.JPush");
						}
						jpushObj.Call ("init", debug);
				}

				public static void setListener (string unityObj, string callback)
				{
						jpushObj.Call ("setListener", unityObj, callback);
				}

				public static void setAlias (string alias)
				{
						jpushObj.Call ("setAlias", alias);
				}

				public static Dictionary<string, string> parse (string result)
				{
						return SuperSDKJson.JsonToDictionary (result);
				}
		}
}
