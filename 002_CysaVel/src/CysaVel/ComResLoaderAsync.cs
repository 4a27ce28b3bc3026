/*
 * Starts a prefab load through the shared prefab loader, keeps what comes back in resu and then
 * calls sysCB. Callers should read the result with GetLoadResult only once that callback has
 * fired.
 */
using System;

namespace CysaVel
{
    /// <summary>
    /// Non-blocking load of a prefab: the result and callback come when the prefab loader answers.
    /// </summary>
    public class ComResLoaderAsync : LoaderBase
    {
        object resu = null;

        public ComResLoaderAsync()
            : base(ELoaderType.eLoadComResAsync, ELoaderPrior.ePrior2)
        {
        }

        public override void StartLoad()
        {
            // An empty name fails at once through OnLoadFin(null), so sysCB still fires, and such
            // a load logs both a warning and an error.
            if (String.IsNullOrEmpty(resName))
            {
                LogFact.Inst().LogWarning("error! resName is empty in ComResLoaderAsync ");
                OnLoadFin(null);
                return;
            }
            AssetLoaderManager.Instance.prefabLoader.LoadAsync(resName, OnLoadFin);
        }

        void OnLoadFin(UnityEngine.Object asset)
        {
            if (asset == null)
                UnityEngine.Debug.LogError(UnityEngine.Time.realtimeSinceStartup + " \t Load Failed:" + resName);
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
