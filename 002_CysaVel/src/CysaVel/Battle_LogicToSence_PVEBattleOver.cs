
/*
 * Scene event tagged Battle_LogicToSence_PVEBattleOver that carries the outcome: a win flag, a
 * result state and a star count.
 */
namespace CysaVel
{
    public class Battle_LogicToSence_PVEBattleOver : SceneEvent
    {
        public Battle_LogicToSence_PVEBattleOver() : base(Type.Battle_LogicToSence_PVEBattleOver) { }

        public bool attackWin = false;
        public int resultState;
        public int star = 0;
    }
}
