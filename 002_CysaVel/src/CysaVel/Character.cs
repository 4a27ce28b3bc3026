/*
 * Two scene events that carry lists of character guids, one tagged SEvt_CharactorApper and one
 * SEvt_CharactorDisappear; each list is created empty when its event is constructed.
 */
using System;
using System.Collections.Generic;

namespace CysaVel
{
    public class SEvt_CharactorApper : SceneEvent
    {
        public List<long> guid = new List<long>();

        public SEvt_CharactorApper()
            : base(Type.SEvt_CharactorApper)
        {

        }
    }

    public class SEvt_CharactorDisAppear : SceneEvent
    {
        public List<long> guid = new List<long>();

        public SEvt_CharactorDisAppear()
            : base(Type.SEvt_CharactorDisappear)
        {
        }
    }
}
