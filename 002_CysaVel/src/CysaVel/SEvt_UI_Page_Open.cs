/*
 * Scene event tagged SEvt_UI_Page_Open that identifies the page by its string pageName rather than
 * by a UIPage reference.
 */
using System;

namespace CysaVel
{
    /*------------------------------
     * 界面打开关闭事件
     * ----------------------------*/
    public class SEvt_UI_Page_Open : SceneEvent
    {
        public string pageName;
        public SEvt_UI_Page_Open()
            : base(Type.SEvt_UI_Page_Open)
        {

        }
    }
}
