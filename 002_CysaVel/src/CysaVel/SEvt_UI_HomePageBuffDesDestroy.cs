/*
 * Scene event with no data fields, tagged SEvt_UI_HomePageBuffDesDestroy, so receivers distinguish
 * it only by that type tag.
 */
using System;

namespace CysaVel
{
    /*-------------------------------
     * buff描述界面销毁时关闭buff
     * -----------------------------*/
    public class SEvt_UI_HomePageBuffDesDestroy : SceneEvent
    {
        public SEvt_UI_HomePageBuffDesDestroy()
            : base(Type.SEvt_UI_HomePageBuffDesDestroy)
        {

        }
    }
}
