/*
 * Small helpers for asset loading: one trims a bundle path down to its asset name, and two holder
 * classes pair a Unity object or asset bundle with an integer count.
 */
using System;
using System.Security.Cryptography;
using LitJson;

namespace AssetLoad{
	public class CommonMethod
	{
		/// <summary>
		/// 从ab名字截取资源名字，ab名字格式XX/XX/XX/XX.ab
		/// </summary>
		/// <param name="abName"></param>
		/// <returns></returns>
		public static string GetAssetNameFromAssetBundleName(string abName){
			// LastIndexOf gives -1 when there is no slash, so the whole name comes back;
			// "ui/main/login.ab" gives "login.ab".
			string assetName = abName.Substring(abName.LastIndexOf("/") + 1);
			return assetName;
		}
	}

	/// <summary>
	/// Instance记数器
	/// </summary>
	public class InstCounter
	{
		public int count;
		public UnityEngine.Object inst;
		public InstCounter( UnityEngine.Object inst, int count)
		{
			this.inst = inst;
			this.count = count;
		}
	}
	public class BundleCounter{
		public int count;
		public UnityEngine.AssetBundle asset;
		public string assetName;
		public BundleCounter(UnityEngine.AssetBundle asset,int count,string assetName)
		{
			this.count = count;
			this.asset = asset;
			this.assetName = assetName;
		}
	}
}
