/*
 * Scene event with no data fields, tagged SEvt_UI_HomePageSevenDay; receivers must read the new
 * state from elsewhere.
 */
using System;

namespace CysaVel
{
    /*-------------------------------------
     * 七日活动按钮状态设置，触发状态变化后使用
     * -----------------------------------*/
    public class SEvt_UI_HomePageSevenDay : SceneEvent
    {
        public SEvt_UI_HomePageSevenDay()
            : base(Type.SEvt_UI_HomePageSevenDay)
        {

        }

    }
}
