/*
 * Counts how many ResourceReference holders use each asset and unloads assets whose count has
 * reached zero. Retain and Release change the static referenceMap. LateUpdate on the single
 * manager object then calls Resources.UnloadAsset for each zero entry and drops that entry. For
 * example, two holders sharing a material give it a count of 2, and it is unloaded in the first
 * LateUpdate after both are destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

//拿到资源包围盒的引用管理器
//这个引用管理器的引用数如果为0的话
//会释放掉自己内部引用的资源
//这就要求引用了相同资源的包围盒,
//只有引用该资源的包围盒自身全部被释放的话,
//自己的引用技术清零,那资源就会被释放
public class ResourceReferenceManager : MonoBehaviour 
{
	private static ResourceReferenceManager instance = null;
	private List<Object> assetsNeedToUnload = new List<Object>();

	//资源包围盒的引用技术管理器
//	   可以通过更换场景而,释放一些不需要的资源,怎么释放一些不需要的资源
	public static Dictionary<Object, int> referenceMap = new Dictionary<Object, int>();
	
//   可以通过单例模式访问内置管理器
	public static ResourceReferenceManager Instance 
	{
		get 
		{
			if (instance == null) 
			{
				instance = (new GameObject("ResourceReferenceManager")).AddComponent<ResourceReferenceManager>();
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}


	/// <summary>
	/// Zero-count keys are gathered into assetsNeedToUnload first and removed afterwards, because
	/// removing from a Dictionary while enumerating it throws.
	/// </summary>
	void LateUpdate () 
	{				
		// find
		assetsNeedToUnload.Clear();
//		遍历这个引用技术管理器
//      检查这个引用技术管理器储存的资源引用技术
		foreach (KeyValuePair<Object, int> pair in referenceMap) 
		{
			if (pair.Value == 0) 
			{
		//		如果资源的引用技术为0的话需要保存这个资源
				assetsNeedToUnload.Add(pair.Key);
			}	
		}
	//	 unload
	//   这样就能释放引用技术为0的资源
		for (int i = 0; i < assetsNeedToUnload.Count; i++) 
		{
			Resources.UnloadAsset(assetsNeedToUnload[i]);
			referenceMap.Remove(assetsNeedToUnload[i]);
		}
		assetsNeedToUnload.Clear();		
	}
		
	void OnDestroy () 
	{
		referenceMap.Clear();
	}
	
	public static void Retain(Object asset)
	{
		//执行保持的操作
		if (!referenceMap.ContainsKey(asset)) 
		{
			referenceMap.Add(asset, 0);
		}

//    告知管理器这个资源,
//    内部标识的这个资源还有多少个包围盒正在引用
		referenceMap[asset]++;
	}
	
//    释放资源
	public static void Release(Object asset)
	{
		if (referenceMap.ContainsKey(asset)) 
		{
			referenceMap[asset]--;			
		}
	}	
}
