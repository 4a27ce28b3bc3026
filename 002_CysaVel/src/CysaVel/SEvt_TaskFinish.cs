/*
 * Scene event tagged SEvt_TaskFinish whose only payload is one taskId.
 */
namespace CysaVel
{
    public class SEvt_TaskFinish : SceneEvent
    {
        public int taskId;
        public SEvt_TaskFinish()
            : base(Type.SEvt_TaskFinish)
        {

        }
    }
}
