using System.Collections.Generic;

namespace Battle.Engine
{
    /// <summary>
    /// One atomic behaviour of a hero, run by a HeroBehaviourCollection: Check says whether it may
    /// start, OnStart begins it, OrderUpdate runs each tick until it sets WillFinish, and OnFinish
    /// ends it. The base Check never passes, so an unknown behaviour name never runs.
    /// </summary>
    public class HeroBehaviour
    {
        public EngineHero owner;
        public DictCommoneBehaviour.Model modelData;
        public Dictionary<string, string> beParams = new Dictionary<string, string>();
        public bool Active { get; set; }
        public bool WillFinish { get; set; }
        public bool IsFinished { get; protected set; }
        public virtual bool Interruptable { get; protected set; } = true;

        /// <summary>
        /// A dynamic behaviour is added at run time, runs once and takes dynamicPriority.
        /// </summary>
        public bool IsDynamicBehaviour { get; set; }
        public int dynamicPriority;

        public int Priority
        {
            get { return IsDynamicBehaviour || modelData == null ? dynamicPriority : modelData.priority; }
        }

        /// <summary>
        /// data is null for a behaviour made in code; it then has no parameters.
        /// </summary>
        public virtual void Init(EngineHero hero, DictCommoneBehaviour.Model data)
        {
            owner = hero;
            modelData = data;
            if (data != null)
                beParams = CommonUtil.GetDynamicParams(data.beParams);
        }

        public virtual void Ready()
        {
        }

        public virtual bool Check()
        {
            return false;
        }

        public virtual void OnStart()
        {
            Active = true;
            WillFinish = false;
            IsFinished = false;
        }

        public virtual void OrderUpdate()
        {
        }

        public virtual void OnFinish()
        {
            Active = false;
            WillFinish = false;
            IsFinished = true;
        }
    }
}
