/*
 * A synchronous loader: StartLoad blocks on the prefab loader for resName, registers the asset in
 * the object pool on success, stores the result and then calls sysCB. An empty name logs a warning
 * and finishes with a null result.
 */
using System;
using System.IO;
using Battle;

// 同步加载器
namespace CysaVel
{
	public class ComResLoaderSync : LoaderBase
	{
		object resu = null;
		bool useBundle = false;

        public ComResLoaderSync()
            : base(ELoaderType.eLoadComResSync, ELoaderPrior.ePrior2)
		{
		}


		public override void StartLoad()
		{
            if (String.IsNullOrEmpty(resName))
			{
				LogFact.Inst().LogWarning("error! resName is empty in ComResLoader ");
				OnLoadFin(null, null);
			}
			else
			{
                var obj = AssetLoaderManager.Instance.prefabLoader.LoadBlock(resName);
                OnLoadFin(resName, obj);
			}
		}		

		/// <summary>
		/// Drops the extension and keeps the folder; for example "Effects/Hit.prefab" gives
		/// "Effects/Hit".
		/// </summary>
		public override string GetResPath()
		{
			string assetFolder = Path.GetDirectoryName(resName);
			string resPath = assetFolder + "/" + Path.GetFileNameWithoutExtension(resName);
			return resPath;
		}

		/// <summary>
		/// A failed load is logged with the time since startup, but it still stores null and calls
		/// sysCB, so callers must check GetLoadResult.
		/// </summary>
		void OnLoadFin(string path, object asset)
		{
            if (asset != null)
            {
                GameObjectPoolManager.Instance.Regist(resName, 1);
            }
            else
            {
                UnityEngine.Debug.LogError(UnityEngine.Time.realtimeSinceStartup + " \t Load Failed:" + resName);
            }
			resu = asset;
			if (sysCB != null)
				sysCB(this);
			
		}

		public override object GetLoadResult()
		{
			return resu;
		}
	}
}
