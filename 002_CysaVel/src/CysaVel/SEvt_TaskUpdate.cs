/*
 * Scene event tagged SEvt_TaskUpdate that carries a list of PB TaskInfo records; the list is null
 * until the sender assigns one.
 */
using System;
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel
{
    public class SEvt_TaskUpdate : SceneEvent
    {
        public List<TaskInfo> tasks;
        public SEvt_TaskUpdate()
            : base(Type.SEvt_TaskUpdate)
        {

        }
    }
}
