/*
 * Scene event tagged SEvt_UI_Page_CoverPage_Open that carries two UIPage references, page and
 * coverPage, both null until the sender sets them.
 */
using System;
using CysaVel.UI;

namespace CysaVel
{
    /*------------------------------
     * 界面被覆盖关闭事件
     * ----------------------------*/
    public class SEvt_UI_CoverPage_Open : SceneEvent
    {
        public UIPage page;
        public UIPage coverPage;

        public SEvt_UI_CoverPage_Open()
            : base(Type.SEvt_UI_Page_CoverPage_Open)
        {

        }
    }
}
