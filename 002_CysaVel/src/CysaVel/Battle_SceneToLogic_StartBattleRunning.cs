/*
 * Scene event with no data fields, tagged Battle_SceneToLogic_StartBattleRunning, so only the type
 * tag carries meaning.
 */
namespace CysaVel
{
    /// <summary>
    /// 客户端通知服务器战斗开始
    /// </summary>
    public class Battle_SceneToLogic_StartBattleRunning : SceneEvent
    {
        public Battle_SceneToLogic_StartBattleRunning()
            : base(Type.Battle_SceneToLogic_StartBattleRunning)
        {

        }
    }
}
