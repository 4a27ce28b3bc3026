/*
 * Scene event with no data fields, tagged SEvt_LS_PveStartBattle, so receivers distinguish it only
 * by its type tag.
 */
using System;

namespace CysaVel
{
    /*----------------------------------
     * PVE战斗开始
     * ---------------------------------*/
    public class SEvt_LS_PveStartBattle : SceneEvent
    {
        public SEvt_LS_PveStartBattle()
            : base(Type.SEvt_LS_PveStartBattle)
        {

        }
    }
}
