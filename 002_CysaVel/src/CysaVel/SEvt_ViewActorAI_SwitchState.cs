/*
 * Scene event tagged SEvt_ViewActorAI_SwitchState that identifies the actor by its long guid; it
 * carries no target state.
 */
using System;
using UnityEngine;

namespace CysaVel
{
    /*-------------------------
     * 角色AI切换状态
     * ------------------------*/
    public class SEvt_ViewActorAI_SwitchState : SceneEvent
    {
        public long guid;

        public SEvt_ViewActorAI_SwitchState()
            : base(Type.SEvt_ViewActorAI_SwitchState)
        {

        }
    }
}
