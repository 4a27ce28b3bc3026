/*
 * Scene event tagged SceneEvent_GrowTogic_TransferStateChange that carries old and new transfer
 * flags, both false unless set.
 */
using CysaVel.PB;
using System;

namespace CysaVel
{
    /**
     * 传送状态改变
     * */
    public class SceneEvent_GrowTogic_TransferStateChange : SceneEvent
    {
        public bool oldIsTransfer;
        public bool newIsTransfer;
        public SceneEvent_GrowTogic_TransferStateChange()
            : base(Type.SceneEvent_GrowTogic_TransferStateChange)
        { }
    }
}
