/*
 * Scene event with no data fields, tagged SEvt_UI_HomePageDailySign; receivers must read the new
 * state from elsewhere.
 */
using System;

namespace CysaVel
{
    /*--------------------------------------
     * 每日签到按钮状态设置，触发状态变化后调用
     * ------------------------------------*/
    public class SEvt_UI_HomePageDailySign : SceneEvent
    {
        public SEvt_UI_HomePageDailySign()
            : base(Type.SEvt_UI_HomePageDailySign)
        {

        }

    }
}
