namespace Battle.Engine {
    using UnityEngine;

    public class EngineExeMainFollow : EngineExeAction {

        protected override bool OnActionStart(BaseTrigger trigger)
        {
            // The copy_enemy_id lookup may give null, and it is passed to SetPathTarget as it is.
            var hero = SceneManager.Instance.GetPVEEnmeyByCopyEnemyId(int.Parse(vals["copy_enemy_id"]));
            SceneManager.Instance.m_battleEngine.SetPathTarget(hero);
            return true;
        }
    }
}
