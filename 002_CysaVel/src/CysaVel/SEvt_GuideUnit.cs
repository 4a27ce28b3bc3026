/*
 * Paired scene events tagged SEvt_GuideUnit_Begin and SEvt_GuideUnit_End, each carrying the unitId
 * it refers to.
 */
using System;

namespace CysaVel
{
    public class SEvt_GuideUnit_Begin : SceneEvent
    {
        public int unitId;

        public SEvt_GuideUnit_Begin()
            : base(Type.SEvt_GuideUnit_Begin)
        {

        }
    }

    public class SEvt_GuideUnit_End : SceneEvent
    {
        public int unitId;

        public SEvt_GuideUnit_End()
            : base(Type.SEvt_GuideUnit_End)
        {

        }
    }
}
