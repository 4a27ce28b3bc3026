/*
 * Scene event tagged SEvet_TeamFuben_Other_Player_Leave whose only payload is the leaving
 * playerId.
 */
using System;

namespace CysaVel
{
    public class SceneEvent_TeamFuben_Other_Player_Leave : SceneEvent
    {
        public long playerId;

        public SceneEvent_TeamFuben_Other_Player_Leave()
            : base(SceneEvent.Type.SEvet_TeamFuben_Other_Player_Leave)
        {

        }
    }
}
