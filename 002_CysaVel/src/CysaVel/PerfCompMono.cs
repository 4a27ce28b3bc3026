/*
 * MonoBehaviour performance component: Awake registers with the manager and applies its current
 * level at once, and OnDestroy unregisters.
 */
using UnityEngine;

namespace CysaVel
{
    public class PerfCompMono : MonoBehaviour, IPerfComp
    {
        public virtual void Awake()
        {
            PerfMgrFact.Inst().RegisterComp(this);

            SetPerfLv(PerfMgrFact.Inst().GetPerfLv());
        }

        public virtual void OnDestroy()
        {
            PerfMgrFact.Inst().UnRegisterComp(this);
        }

        public virtual void SetPerfLv(EPerfLv lv)
        {

        }
    }
}
