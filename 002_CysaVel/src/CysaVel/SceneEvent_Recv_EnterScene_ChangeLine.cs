/*
 * Scene event with no data fields, tagged SEvet_Recv_EnterScene_ChangeLine, so only its type tag
 * carries meaning.
 */
using System;
using CysaVel.PB;

namespace CysaVel
{
    public class SceneEvent_Recv_EnterScene_ChangeLine : SceneEvent
    {
        public SceneEvent_Recv_EnterScene_ChangeLine() :
            base(SceneEvent.Type.SEvet_Recv_EnterScene_ChangeLine)
        {
        }
    }
}
