using System.Collections.Generic;

namespace CysaVel
{
    /// <summary>
    /// Runs the loads queued by AddRes one after another when StartLoad is called, scenes first
    /// (lower prior first, queue order within a prior). Each load's user callback gets its name and
    /// result; loadDoneCB runs once the queue is empty. A StartLoad while loading adds its loads and
    /// callback to the running batch.
    /// </summary>
    public class ResLoadMgr : IResLoadMgr
    {
        List<LoaderBase> queue = new List<LoaderBase>();
        List<Void_Void> doneCBs = new List<Void_Void>();
        bool loading = false;

        public void Start()
        {
        }

        public void ShutDown()
        {
            queue.Clear();
            doneCBs.Clear();
            loading = false;
        }

        public void AddRes(ELoaderType type, string res, Void_Str_Obj userCB = null, string bundleName = "")
        {
            LoaderBase loader = CreateLoader(type);
            if (loader == null)
            {
                LogFact.Inst().Assert(false, "error! unknown loader type " + type + " for " + res);
                return;
            }
            loader.resName = res;
            loader.userCB = userCB;
            loader.bundleName = bundleName;
            queue.Add(loader);
        }

        public void StartLoad(Void_Void loadDoneCB = null)
        {
            if (loadDoneCB != null)
                doneCBs.Add(loadDoneCB);
            if (loading)
                return;
            loading = true;
            LoadNext();
        }

        LoaderBase CreateLoader(ELoaderType type)
        {
            switch (type)
            {
                case ELoaderType.eLoadScene: return new SceneLoader();
                case ELoaderType.eLoadSceneAdd: return new SceneAddLoader();
                case ELoaderType.eLoadComResAsync: return new ComResLoaderAsync();
                case ELoaderType.eLoadComResSync: return new ComResLoaderSync();
            }
            return null;
        }

        void LoadNext()
        {
            if (queue.Count == 0)
            {
                loading = false;
                List<Void_Void> cbs = doneCBs;
                doneCBs = new List<Void_Void>();
                for (int i = 0; i < cbs.Count; i++)
                    cbs[i]();
                return;
            }
            int next = 0;
            for (int i = 1; i < queue.Count; i++)
            {
                if (queue[i].prior < queue[next].prior)
                    next = i;
            }
            LoaderBase loader = queue[next];
            queue.RemoveAt(next);
            loader.sysCB = OnLoaderDone;
            loader.StartLoad();
        }

        void OnLoaderDone(LoaderBase loader)
        {
            loader.sysCB = null;
            if (loader.userCB != null)
                loader.userCB(loader.resName, loader.GetLoadResult());
            LoadNext();
        }
    }
}
