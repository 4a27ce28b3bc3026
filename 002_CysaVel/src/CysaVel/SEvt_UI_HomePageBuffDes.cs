/*
 * Scene event with no data fields, tagged SEvt_UI_HomePageBuffDes, so only the type tag carries
 * meaning.
 */
using System;

namespace CysaVel
{
    /*----------------------------
     * buff描述
     * ------------------------*/
    public class SEvt_UI_HomePageBuffDes : SceneEvent
    {
        public SEvt_UI_HomePageBuffDes()
            : base(Type.SEvt_UI_HomePageBuffDes)
        {

        }
    }
}
