/*
 * Plain-object performance component: Start registers with the manager and applies its current
 * level at once, and Destroy unregisters.
 */
using UnityEngine;

namespace CysaVel
{
    public class PerfCompBase : IPerfComp
    {
        public virtual void Start()
        {
            PerfMgrFact.Inst().RegisterComp(this);

            SetPerfLv(PerfMgrFact.Inst().GetPerfLv());
        }

        public virtual void Destroy()
        {
            PerfMgrFact.Inst().UnRegisterComp(this);
        }

        public virtual void SetPerfLv(EPerfLv lv)
        {

        }
    }
}
