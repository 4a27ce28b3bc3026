/*
 * Scene event tagged Battle_ServerToClient_MmoSkillExport that carries one BattleOneCastData
 * record from the PB namespace in m_data.
 */
using CysaVel.PB;

//SceneToLogic
namespace CysaVel
{
    /// 飘字
    public class Battle_ServerToClient_MmoSkillExport : SceneEvent
    {
        public BattleOneCastData m_data;

        public Battle_ServerToClient_MmoSkillExport()
            : base(Type.Battle_ServerToClient_MmoSkillExport)
        {
        }
    }
}
