/*
 * Periodically unloads unused assets and runs garbage collection, except in single-player scenes.
 * OrderUpdate checks at most once every CHECK_INTERVAL seconds and waits at least UNLOAD_INTERVAL
 * seconds after the last unload. It skips while the main player is battling, unless the battle is
 * a country battle. Outside country battles it also requires that no hostile player is within
 * ENEMY_RANGE and that ViewSkillManager reports more than DESTROYED_SKILL_COUNT expired skills.
 */
using UnityEngine;

namespace CysaVel
{
    public class ViewUnloadManager
    {
        public ViewUnloadManager()
        {
            // Field initializers run before this body, so CHECK_INTERVAL is 5 here. Starting the
            // check clock one interval ahead makes the first check wait two intervals; for
            // example, an instance created at time 100 first checks at 110.
            lastCheckTime = SceneManager.Instance.time + CHECK_INTERVAL;
            lastUnloadTime = SceneManager.Instance.time;

            float timeInterval = BaseSetDataManager.Instance.ResUnloadCheckInterval;
            // The configured interval is raised to at least 60 seconds: 30 becomes 60, while 120
            // stays 120.
            if (timeInterval < 60.0f)
            {
                timeInterval = 60.0f;
            }
            UNLOAD_INTERVAL = timeInterval;

        }

        public void OrderUpdate()
        {
            if (SceneManager.Instance.sceneType == SceneType.SINGLE)
                return;

            if (SceneManager.Instance.time - lastCheckTime < CHECK_INTERVAL)
                return;

            // The check time is updated before the remaining gates, so a refused attempt still
            // waits a full interval before the next one.
            lastCheckTime = SceneManager.Instance.time;

            if (SceneManager.Instance.IsMainPlayerInBattling
                && SceneManager.Instance.battleType != DictBattleTypeEnum.CountryBattle)
                return;

            if (SceneManager.Instance.time - lastUnloadTime < UNLOAD_INTERVAL)
                return;

            Battle.ViewManager view = SceneManager.Instance.m_battleView;

            if (SceneManager.Instance.battleType != DictBattleTypeEnum.CountryBattle)
            {
                Battle.ViewActor mainPlayerCtrl = view.PlayerObjCtrl;
                foreach (var item in view.Players)
                {
                    Battle.ViewActor ctrl = item.Value;
                    if (ctrl == mainPlayerCtrl)
                    {
                        continue;
                    }
                    // Players with no camp or with the main player's camp are ignored. Any other
                    // player within ENEMY_RANGE of the main player postpones the unload.
                    if (ctrl.instHeroData.logicCampType == Battle.Engine.CampType.NONE || ctrl.instHeroData.logicCampType == mainPlayerCtrl.instHeroData.logicCampType)
                    {
                        continue;
                    }
                    if (Vector3.Magnitude(ctrl.LocalPosition - mainPlayerCtrl.LocalPosition) < ENEMY_RANGE)
                    {
                        return;
                    }
                }

                // More than 20 distinct expired skills are needed; exactly 20 does not trigger an
                // unload.
                if (view.m_ViewSkillManager.GetDestroyedSkillCout() <= DESTROYED_SKILL_COUNT)
                {
                    return;
                }
            }

            // A successful unload resets the expired-skill count and the unload clock. Country
            // battles reach this point without the range and count conditions.
            view.m_ViewSkillManager.ClearDestroyedSkill();
            AssetLoad.ResourceManager.Instance.UnloadUnusedAndGC(false);
            lastUnloadTime = SceneManager.Instance.time;
        }

        public float CHECK_INTERVAL = 5.0f;
        public float UNLOAD_INTERVAL = 60.0f;
        public int DESTROYED_SKILL_COUNT = 20;
        public float ENEMY_RANGE = 8f;

        private float lastCheckTime = 0.0f;
        private float lastUnloadTime = 0.0f;

        public void Release()
        {

        }
    }
}
