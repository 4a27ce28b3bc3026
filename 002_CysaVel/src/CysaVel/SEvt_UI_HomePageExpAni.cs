/*
 * Scene event tagged SEvt_UI_HomePageExpAni; it has no value field, so only the type tag is
 * delivered.
 */
using System;

namespace CysaVel
{
    /*----------------------------
     * 获得经验动画 设置数值
     * --------------------------*/
    public class SEvt_UI_HomePageExpAni : SceneEvent
    {
        public SEvt_UI_HomePageExpAni()
            : base(Type.SEvt_UI_HomePageExpAni)
        {

        }

    }
}
