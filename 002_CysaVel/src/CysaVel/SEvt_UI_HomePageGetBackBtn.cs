/*
 * Scene event with no data fields, tagged SEvt_UI_HomePageGetBackBtn, so receivers distinguish it
 * only by that type tag.
 */
using System;

namespace CysaVel
{
    /*---------------------------------
     * 放开三角形按钮，回到初始状态
     * -------------------------------*/
    public class SEvt_UI_HomePageGetBackBtn : SceneEvent
    {
        public SEvt_UI_HomePageGetBackBtn()
            : base(Type.SEvt_UI_HomePageGetBackBtn)
        {

        }

    }
}
