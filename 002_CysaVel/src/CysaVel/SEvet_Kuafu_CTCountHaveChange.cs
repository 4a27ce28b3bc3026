/*
 * Scene event that carries only its own event type and no other data.
 */
namespace CysaVel
{
    /// <summary>
    /// 跨服冠军赛场景切换次数发生了变化
    /// </summary>
    public class SEvet_Kuafu_CTCountHaveChange : SceneEvent
    {
        public SEvet_Kuafu_CTCountHaveChange() : 
            base(SceneEvent.Type.SEvet_Kuafu_CTCountHaveChange)
        {
        }
    }

}
