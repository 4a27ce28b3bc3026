/*
 * Scene event with no data fields, tagged SEvt_NpcCameraFeatureEnd_PlayEpisode, so receivers
 * distinguish it only by that type tag.
 */
using System;

namespace CysaVel
{
    /*-------------------------
     * npc出现摄像机特技结束，播放对话动画
     * ------------------------*/
    public class SceneEvt_NpcCameraFeatureEnd_PlayEpisode : SceneEvent
    {
        public SceneEvt_NpcCameraFeatureEnd_PlayEpisode()
            : base(Type.SEvt_NpcCameraFeatureEnd_PlayEpisode)
        {

        }
    }
}
