/*
 * Scene event tagged SceneEvent_GrowTogic_GuildNameChange that carries the old and new guild
 * names, both null until set.
 */
using CysaVel.PB;

namespace CysaVel
{
    /**
     * 公会名称改变
     * */
    public class SceneEvent_GrowTogic_GuildNameChange : SceneEvent
    {
        public string oldGuildName;
        public string newGuildName;
        public SceneEvent_GrowTogic_GuildNameChange()
            : base(Type.SceneEvent_GrowTogic_GuildNameChange)
        { }
    }
}
