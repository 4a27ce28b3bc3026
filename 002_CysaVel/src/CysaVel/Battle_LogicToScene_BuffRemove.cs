/*
 * Scene event tagged Battle_LogicToScene_BuffRemove whose only payload is the long buffId.
 */
namespace CysaVel
{
    public class Battle_LogicToScene_BuffRemove : SceneEvent
    {
        public long buffId;
        public Battle_LogicToScene_BuffRemove()
            : base(Type.Battle_LogicToScene_BuffRemove)
        {
        }
    }
}
