/*
 * Scene event tagged SEvt_Task_Btn_Click whose only payload is the taskId.
 */
using System;

namespace CysaVel
{
    public class SEvt_Task_Btn_Click : SceneEvent
    {
        public int taskId;

        public SEvt_Task_Btn_Click()
            : base(Type.SEvt_Task_Btn_Click)
        {

        }
    }
}
