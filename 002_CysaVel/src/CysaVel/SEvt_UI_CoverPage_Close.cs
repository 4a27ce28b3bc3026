/*
 * Scene event tagged SEvt_UI_Page_CoverPage_Close that carries two UIPage references, page and
 * coverPage, both null until the sender sets them.
 */
using System;
using CysaVel.UI;

namespace CysaVel
{
    /*------------------------------
     * 界面被覆盖打开事件
     * ----------------------------*/
    public class SEvt_UI_CoverPage_Close : SceneEvent
    {
        public UIPage page;
        public UIPage coverPage;

        public SEvt_UI_CoverPage_Close()
            : base(Type.SEvt_UI_Page_CoverPage_Close)
        {
        }
    }
}
