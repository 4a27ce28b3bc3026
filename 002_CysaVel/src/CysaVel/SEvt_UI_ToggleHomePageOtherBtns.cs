/*
 * Scene event tagged SEvt_UI_ToggleHomePageOtherBtns that carries one flag, isOtherBtnShowing,
 * which is false unless the sender sets it.
 */
using System;

namespace CysaVel
{
    /*---------------------------------
     * 收起/展开主界面其他按钮
     * -------------------------------*/
    public class SEvt_UI_ToggleHomePageOtherBtns : SceneEvent
    {
        public bool isOtherBtnShowing;
        public SEvt_UI_ToggleHomePageOtherBtns()
            : base(Type.SEvt_UI_ToggleHomePageOtherBtns)
        {

        }

    }
}
