/*
 * Scene event with no data fields, tagged SEvt_UI_TooggleLeftTriangleBtn, so receivers distinguish
 * it only by that type tag.
 */
using System;

namespace CysaVel
{
    /*---------------------------------
     * 隐藏切换技能下方状态栏按钮 
     * -------------------------------*/
    public class SEvt_UI_TooggleLeftTriangleBtn : SceneEvent
    {
        public SEvt_UI_TooggleLeftTriangleBtn()
            : base(Type.SEvt_UI_TooggleLeftTriangleBtn)
        {

        }
    }
}
