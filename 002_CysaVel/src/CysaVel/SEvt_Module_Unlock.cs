/*
 * Scene event tagged SEvt_Module_Unlock that carries one DictModuleEnum value in module.
 */
using System;

namespace CysaVel
{
    public class SEvt_Module_Unlock : SceneEvent
    {
        public DictModuleEnum module;

        public SEvt_Module_Unlock()
            : base(Type.SEvt_Module_Unlock)
        {

        }
    }
}
