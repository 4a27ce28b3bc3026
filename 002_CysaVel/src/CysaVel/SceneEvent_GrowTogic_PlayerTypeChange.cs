/*
 * Scene event tagged SceneEvent_GrowTogic_PlayerTypeChange that carries the old and new player
 * types as strings, both null until set.
 */
using CysaVel.PB;
using CysaVel;

namespace CysaVel
{
    /**
     * 用户类型改变
     * */
    public class SceneEvent_GrowTogic_PlayerTypeChange : SceneEvent
    {
        public string oldPlayerType;
        public string newPlayerType;
        public SceneEvent_GrowTogic_PlayerTypeChange()
            : base(Type.SceneEvent_GrowTogic_PlayerTypeChange)
        { }
    }
}
