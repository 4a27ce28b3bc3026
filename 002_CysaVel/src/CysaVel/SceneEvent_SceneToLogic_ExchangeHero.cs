/*
 * Scene event tagged Battle_SceneToLogic_ExchangeHero that carries a heroID, a PlayerFightingObj
 * record and the isHaveKey flag.
 */
using CysaVel.PB;

//SceneToLogic
namespace CysaVel
{
    /// <summary>
    /// 切换角色
    /// </summary>
    public class SceneEvent_SceneToLogic_ExchangeHero : SceneEvent
    {
        public int heroID;
        public PlayerFightingObj herodatas;
        public bool isHaveKey;//是否有热键

        public SceneEvent_SceneToLogic_ExchangeHero()
            : base(Type.Battle_SceneToLogic_ExchangeHero)
        {

        }
    }


}
