/*
 * Scene event with no data fields, tagged Battle_SceneToLogic_ExchangeTeam, so receivers tell it
 * apart only by that tag.
 */
namespace CysaVel
{
    /*--------------------------------
     * 角色交换快速请求
     * ------------------------------*/
    public class Battle_SceneToLogic_ExchangeTeam : SceneEvent
    {

        public Battle_SceneToLogic_ExchangeTeam()
            : base(Type.Battle_SceneToLogic_ExchangeTeam)
        {

        }
    }
}
