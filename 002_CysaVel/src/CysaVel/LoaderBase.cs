namespace CysaVel
{
    /// <summary>
    /// One queued load of ResLoadMgr: StartLoad loads resName and calls sysCB with itself when done;
    /// GetLoadResult then gives what was loaded (null for scenes). Loaders run by ascending prior.
    /// </summary>
    public abstract class LoaderBase
    {
        public readonly ELoaderType type;
        public readonly ELoaderPrior prior;
        public string resName;
        public string bundleName;
        public Void_Str_Obj userCB;
        public Void_LoaderBase sysCB;

        protected LoaderBase(ELoaderType type, ELoaderPrior prior)
        {
            this.type = type;
            this.prior = prior;
        }

        public abstract void StartLoad();

        public virtual string GetResPath()
        {
            return resName;
        }

        public virtual object GetLoadResult()
        {
            return null;
        }
    }
}
