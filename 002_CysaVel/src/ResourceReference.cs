/*
 * Keeps assets alive through reference counts for as long as the GameObject carrying this
 * component exists. Awake gathers the non-null persistAssets plus the materials, main textures and
 * meshes used by renderers anywhere under the object, and calls ResourceReferenceManager.Retain
 * once per entry. OnDestroy calls Release for the same list unless alwaysRetain is set, and the
 * manager unloads an asset once its count is back at zero.
 */
using UnityEngine;
using System.Collections.Generic;


//资源的包围盒,场景物体创建的资源会引用资源的包围盒
//通过寻找物体上面的引用组件,来查询它的资源包围盒
public class ResourceReference : MonoBehaviour 
{
	//总是保持引用的资源
	//如UI预设,UI字体等大家都在用的
	//如果拥有者自己被释放掉的话,那引用的东西就会被释放掉
	//persist是持久的意思
	public bool alwaysRetain = false;
	/// <summary>
	/// Assets listed by hand and retained in addition to those found under the object; null entries
	/// are skipped.
	/// </summary>
	public List<Object>	persistAssets = new List<Object>();
	private ResourceReferenceManager manager = null;
	
	
	//引用资源因为
	private List<Object> referenceAssets = new List<Object>();	
#region CacheList
	//cache
	static private List<Renderer> 	cacheRendererList 			= new List<Renderer>();
	static private List<MeshFilter> 	cacheMeshFilterList 		= new List<MeshFilter>();	
	static private List<SkinnedMeshRenderer> cacheSkinnedMeshRendererList = new List<SkinnedMeshRenderer>();
	/// <summary>
	/// Static buffers shared by every call to FindAssetsInChildren, reused to avoid allocating new
	/// lists each time.
	/// </summary>
	static private List<Object> cacheFoundedAssets = new List<Object>();
#endregion //CacheList
	
	/// <summary>
	/// Reading Instance creates the manager object if needed, and that object's LateUpdate performs
	/// the zero-count unloads. An asset present in both persistAssets and the children is added
	/// twice and retained twice, which matches the two releases in OnDestroy.
	/// </summary>
	void Awake () 
	{
		//拿到资源的包围盒管理器
		manager = ResourceReferenceManager.Instance;
		//查找自己的子物体的引用的资源
		List<Object> assetInChildren = FindAssetsInChildren();
		//创建引用者的资源包围盒
		//这个资源包围盒是这么创建的,
		referenceAssets = new List<Object>(persistAssets.Count + assetInChildren.Count);
		for (int i = 0; i < persistAssets.Count; i++) 
		{
			if (persistAssets[i] != null) 
			{
				referenceAssets.Add (persistAssets[i]);
			}
		}
		for (int j = 0; j < assetInChildren.Count; j++) 
		{
			if (assetInChildren[j] != null) 
			{
				referenceAssets.Add (assetInChildren[j]);
			}
		}
		for(int k = 0 ; k < referenceAssets.Count ; k++)
		{
			Object asset = referenceAssets[k];
			ResourceReferenceManager.Retain(asset);
		}
	}
	
   //销毁资源其实是在资源包围盒的引用技术计数
	void OnDestroy () 
	{
		// With alwaysRetain set, the counts taken in Awake are never given back, so the manager
		// never unloads those assets.
		if (!alwaysRetain) 
		{
			for (int i = 0; i < referenceAssets.Count; i++) 
			{
				Object asset = referenceAssets[i];
				ResourceReferenceManager.Release(asset);
			}		
		}
	}	

	//由于自己被创建的时候需要创建自己的包围盒
//    自己的包围盒有引用的资源
//	  通过寻找物体上面的树,把所有的资源都自动引用上去
	public List<Object> FindAssetsInChildren()
	{
		// The returned list is the static cache itself, so the next call overwrites it; Awake
		// copies the entries before that can happen.
		cacheFoundedAssets.Clear();
		
		cacheRendererList.Clear();
		cacheMeshFilterList.Clear();
		cacheSkinnedMeshRendererList.Clear();
		
		// The true argument includes inactive children. A SkinnedMeshRenderer is also a Renderer,
		// so its materials are seen twice and the Contains checks keep them from being added
		// twice.
		GetComponentsInChildren(true, cacheRendererList );
		GetComponentsInChildren(true, cacheMeshFilterList);
		GetComponentsInChildren(true,  cacheSkinnedMeshRendererList);
		
		foreach (Renderer renderer in cacheRendererList ) 
		{								
			foreach (Material materia in renderer.sharedMaterials) 
			{
				if (materia != null) 
				{
					if (!cacheFoundedAssets.Contains(materia))
					{
						cacheFoundedAssets.Add (materia);
					}
					// Only each material's mainTexture is collected; other texture slots are not
					// added.
					if (materia.mainTexture != null && !cacheFoundedAssets.Contains(materia.mainTexture)) 
					{
						cacheFoundedAssets.Add (materia.mainTexture);
					}	
				}
			}			
		}
		
		foreach ( MeshFilter filter in cacheMeshFilterList ) 
		{			
			if (filter.sharedMesh != null && !cacheFoundedAssets.Contains(filter.sharedMesh)) 
			{
				cacheFoundedAssets.Add(filter.sharedMesh);
			}
		}
		
		foreach ( SkinnedMeshRenderer skinRenderer in cacheSkinnedMeshRendererList ) 
		{			
			if (skinRenderer.sharedMesh != null && !cacheFoundedAssets.Contains(skinRenderer.sharedMesh) ) 
			{
				cacheFoundedAssets.Add(skinRenderer.sharedMesh);
			}

			foreach (Material materia in skinRenderer.sharedMaterials) 
			{
				if (materia != null) 
				{
					if (!cacheFoundedAssets.Contains(materia)) 
					{
						cacheFoundedAssets.Add (materia);
					}
					if (materia.mainTexture != null && !cacheFoundedAssets.Contains(materia.mainTexture)) 
					{
						cacheFoundedAssets.Add (materia.mainTexture);
					}
				}
			}	
		}

		return cacheFoundedAssets;		
	}
}
