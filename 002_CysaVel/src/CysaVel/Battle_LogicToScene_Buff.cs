/*
 * Scene event with no data fields, tagged Battle_LogicToScene_Buff at construction.
 */
namespace CysaVel
{
    public class Battle_LogicToScene_Buff : SceneEvent
    {
        public Battle_LogicToScene_Buff()
            : base(Type.Battle_LogicToScene_Buff)
        {
        }
    }
}
