/*
 * Scene event tagged SceneEvent_GrowTogic_GuildPostChange that carries the old and new guild post
 * values as integers.
 */
using CysaVel.PB;

namespace CysaVel
{
    /**
     *公会职位改变
     * */
    public class SceneEvent_GrowTogic_GuildPostChange : SceneEvent
    {
        public int oldGuildPost;
        public int newGuildPost;
        public SceneEvent_GrowTogic_GuildPostChange()
            : base(Type.SceneEvent_GrowTogic_GuildPostChange)
        { }

    }
}
