/*
 * Scene event tagged SEvt_UI_Page_Close that carries the affected UIPage reference.
 */
using System;
using CysaVel.UI;

namespace CysaVel
{
    public class SEvt_UI_Page_Close : SceneEvent
    {
        public UIPage page;

        public SEvt_UI_Page_Close()
            : base(Type.SEvt_UI_Page_Close)
        {
        }
    }
}
