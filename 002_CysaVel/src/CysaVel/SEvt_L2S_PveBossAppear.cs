/*
 * Scene event with no data fields, tagged SEvt_L2S_PveBossAppear, so receivers distinguish it only
 * by its type tag.
 */
using System;

namespace CysaVel
{
    /*-------------------------
     * boss出现，播放boss视频
     * ------------------------*/
    public class SEvt_L2S_PveBossAppear : SceneEvent
    {
        public SEvt_L2S_PveBossAppear()
            : base(Type.SEvt_L2S_PveBossAppear)
        {

        }
    }
}
