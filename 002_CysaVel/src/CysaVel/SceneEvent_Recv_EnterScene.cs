/*
 * Scene event with no data fields, tagged SEvet_Recv_EnterScene.
 */
using System;
using CysaVel.PB;

namespace CysaVel
{
    public class SceneEvent_Recv_EnterScene : SceneEvent
    {
        public SceneEvent_Recv_EnterScene() : base(SceneEvent.Type.SEvet_Recv_EnterScene)
        {
            
        }
    }
}
