/*
 * Scene event of type SEvt_LS_RoleBorn carrying copy_enemy_id for its listeners.
 */
using UnityEngine;
using CysaVel;

namespace Battle
{
    public class SEvt_LS_RoleBorn : SceneEvent
    {
        public int copy_enemy_id;

        public SEvt_LS_RoleBorn()
            : base(SceneEvent.Type.SEvt_LS_RoleBorn)
        {

        }
    }
}
