/*
 * Scene event tagged SceneEvent_GrowToLogic_RideCustomChange whose only payload is one customId
 * integer.
 */
namespace CysaVel
{
    /**
     * 客户端场景骑宠面板请求定制面板进度
     * */
    public class SceneEvent_GrowToLogic_RideCustomChange : SceneEvent
    {
        public int customId;
        public SceneEvent_GrowToLogic_RideCustomChange()
            : base(Type.SceneEvent_GrowToLogic_RideCustomChange)
        {

        }
    }

}
