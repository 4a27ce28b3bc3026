/*
 * Scene event tagged SceneEvent_GrowToLogic_HeroAttribute that carries the heroid whose attributes
 * are being asked for.
 */
using CysaVel.PB;
using System;

namespace CysaVel
{
    /**
     * 请求培养界面顶部属性
     **/
    public class SceneEvent_GrowToLogic_HeroAttribute : SceneEvent
    {
        public int heroid;
        public SceneEvent_GrowToLogic_HeroAttribute():base(Type.SceneEvent_GrowToLogic_HeroAttribute) 
        {

        }
    }

}
