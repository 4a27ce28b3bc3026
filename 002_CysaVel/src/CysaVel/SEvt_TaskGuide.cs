/*
 * Paired scene events tagged SEvt_TaskGuide_Begin and SEvt_TaskGuide_End; neither carries any
 * payload beyond its type tag.
 */
using System;

namespace CysaVel
{
    public class SEvt_TaskGuide_Begin : SceneEvent
    {
        public SEvt_TaskGuide_Begin()
            : base(Type.SEvt_TaskGuide_Begin)
        {

        }
    }

    public class SEvt_TaskGuide_End : SceneEvent
    {
        public SEvt_TaskGuide_End()
            : base(Type.SEvt_TaskGuide_End)
        {

        }
    }
}
