/*
 * Holds a hero in place: it can start whenever it is not already running, and on start it only
 * sends an End move event.
 */
using UnityEngine;

namespace Battle.Engine
{
    // 站立不动
    public class HB_Idle : HeroBehaviour
    {
        public override bool Check()
        {
            if (Active)
                return false;
            return true;
        }

        public override void OnStart()
        {
            base.OnStart();
            owner.ExportMoveData(Vector3.zero, CysaVel.SceneEvent_Battle_LogicToScene_Move.State.End);
        }
    }
}
