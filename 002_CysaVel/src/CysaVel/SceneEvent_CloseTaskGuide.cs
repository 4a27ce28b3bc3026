/*
 * Scene event tagged SceneEvent_CloseTaskGuide whose only payload is the IsOpen flag.
 */
using System;

namespace CysaVel
{
    public class SceneEvent_CloseTaskGuide : SceneEvent
    {
        public bool IsOpen;

        public SceneEvent_CloseTaskGuide()
            : base(Type.SceneEvent_CloseTaskGuide)
        {

        }
    }
}
