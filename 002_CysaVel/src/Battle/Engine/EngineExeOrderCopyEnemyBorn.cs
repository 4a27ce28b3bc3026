/*
 * Spawns one of the room's initial defenders, chosen by a 1-based order argument. Invalid input
 * only logs a warning, and every path returns true so the step moves on.
 */
namespace Battle.Engine {
    using UnityEngine;
    using System;
    using CysaVel;

    public class EngineExeOrderCopyEnemyBorn : EngineExeAction {
        //父：order:出生点顺序

        protected override bool OnActionStart(BaseTrigger trigger)
        {
            string order = vals["order"];
            if (string.IsNullOrEmpty(order)) {
                LogFact.Inst().LogWarning("error! invalid param order=null or empty in ExeOrderCopyEnemyBorn");
                return true;
            }
            int i = 0;
            if (!int.TryParse(order, out i)) {
                LogFact.Inst().LogWarning("error! invalid param order=" + order + "in ExeOrderCopyEnemyBorn");
                return true;
            }
            // The order must lie between 1 and the defender count. For example, with 3 defenders,
            // "3" spawns init_defenders[2], while "0" or "4" only warn.
            if (i < 1 || SceneManager.Instance.m_battleEngine.roomData.init_defenders.Count < i) {
                LogFact.Inst().LogWarning("error! invalid param order=" + order + ", it's out of range, in ExeOrderCopyEnemyBorn");
                return true;
            }
            SceneManager.Instance.m_battleEngine.roomData.FubenOrderBorn(
              SceneManager.Instance.m_battleEngine.roomData.init_defenders[i - 1]);
            return true;
        }
    }
}
