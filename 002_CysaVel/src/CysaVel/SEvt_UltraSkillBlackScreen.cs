/*
 * Scene event tagged SEvt_UltraSKillBlackScreen that carries a skill id, a two-value state code
 * and a float skillTime; all default to zero.
 */
using System;

namespace CysaVel
{
    /*-----------------------
     * 控制黑屏显示/关闭
     * --------------------*/
    public class SEvt_UltraSkillBlackScreen : SceneEvent
    {
        public int skillId;
        public int state; // 0: 黑屏   1: 关闭黑屏特效
        public float skillTime;
        public SEvt_UltraSkillBlackScreen()
            : base(Type.SEvt_UltraSKillBlackScreen)
        {

        }
    }
}
