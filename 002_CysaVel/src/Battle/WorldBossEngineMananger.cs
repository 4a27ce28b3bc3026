/*
 * Battle-type handler that the engine drives through BattleTypeInterface. RoomInit picks the local
 * player's main hero. RoomReady opens a single obstacle, the one whose id comes from
 * WorldBossManager: at once when no wait is pending, otherwise through a timer set to
 * WorldBossManager's wait time. ClearRoom cancels that timer if it has not fired yet. The timer id
 * field is shared by RoomReady, the timer callback and ClearRoom. Target selection maps a
 * TargetType to a camp value for the engine's hero query.
 */
using Battle.Engine;
using CysaVel;
using System.Collections.Generic;

namespace Battle
{
    public class WorldBossEngineMananger : BattleTypeInterface
    {
        public WorldBossEngineMananger() { }

        /// <summary>
        /// Starts at the default 0, meaning no timer. Values above 0 are live timer ids that
        /// ClearRoom removes, and CloseObstacle resets the field to 0.
        /// </summary>
        private int timerid;
        /// <summary>
        /// Read from SceneManager.Instance on every access.
        /// </summary>
        public Battle.Engine.EngineManager manager
        {
            get { return SceneManager.Instance.m_battleEngine; }
        }

        /// <summary>
        /// Uses the first initial attacker whose playerID equals NetManager's playerID. Without a
        /// match, no main hero is set.
        /// </summary>
        public void InitMMOMainHero()
        {
            foreach (EnginePlayer p in manager.roomData.init_attackers)
            {
                if (p.playerID == NetManager.Instance.playerID)
                {
                    manager.roomData.SetMainHero(p.mainHero);
                    break;
                }
            }
        }

        private void OnReadyMMO()
        {
            // While a wait is pending, the obstacle opens only when the timer fires, and a timer
            // that has already started is not replaced. With no wait, CloseObstacle runs at once
            // with an empty string, which it ignores.
            if (WorldBossManager.Instance.IsWaitBattle)
            {
                if (timerid <= 0)
                {
                    // WaitTime is converted with an int cast before it goes to the timer.
                    timerid = TimerFactory.GetInstance().CreateAndStart((int)WorldBossManager.Instance.WaitTime, CloseObstacle, false, false, true);
                }
            }
            else
                CloseObstacle(string.Empty);
        }

        /// <summary>
        /// Resets timerid first, so a later ClearRoom does not try to remove a timer that has
        /// already fired. It then opens only the obstacle whose id comes from
        /// WorldBossManager.ObjGUIID, and does nothing if roomData has no such obstacle.
        /// </summary>
        private void CloseObstacle(string str)
        {
            timerid =0;
            EngineObstacle obst = manager.roomData.GetObstacle(WorldBossManager.Instance.ObjGUIID);
            if (obst != null)
                obst.Open();
        }


        /// <summary>
        /// Removes the pending timer so CloseObstacle cannot fire after the room is cleared.
        /// Resetting to 0 lets a later RoomReady start a fresh timer.
        /// </summary>
        public void ClearRoom()
        {
            if (timerid > 0)
            {
                TimerFactory.GetInstance().Remove(timerid);
                timerid = 0;
            }
        }

        public void RoomInit()
        {
            InitMMOMainHero();
        }

        public void RoomReady()
        {
            OnReadyMMO();
        }

        public void DetectBattleState()
        {

        }

        /// <summary>
        /// Empty, so a hero death has no effect for this battle type.
        /// </summary>
        public void HeroDead(EngineHero dead)
        {
        }

        /// <summary>
        /// Always false for this battle type.
        /// </summary>
        public bool DetectHeroBeKill(EngineHero hero, EngineExportOnceData onceData)
        {

            return false;
        }


        public void DetectHeroSafe(EngineHero hero)
        {

        }

        public void FightTimeOver()
        {
        }

        /// <summary>
        /// NONE returns an empty list and SELF returns only the source, whether or not it is
        /// excluded. The other listed types set campType before the engine query, and an unlisted
        /// type reaches the query with campType 0.
        /// </summary>
        public List<EngineHero> GetValidHerosByTargetType(EngineHero source, TargetType targetType, List<EngineHero> exclusiveHeros)
        {
            List<EngineHero> result = new List<EngineHero>();
            int campType = 0;
            switch (targetType)
            {
                case TargetType.NONE:
                    return result;

                case TargetType.ALL:
                    campType = 16;
                    break;

                case TargetType.ENERMY:
                    campType = source.enemyTypes;
                    break;

                case TargetType.FRIEND:
                    campType = source.friendTypes;
                    break;
                // Adds the source to the caller's exclusiveHeros list, which the caller then sees
                // changed; the IndexOf check prevents a duplicate entry.
                case TargetType.FRIEND_NOT_SELF:
                    campType = source.friendTypes;
                    if (exclusiveHeros.IndexOf(source) == -1)
                        exclusiveHeros.Add(source);
                    break;
                case TargetType.SELF:
                    result.Add(source);
                    return result;
            }
            return manager.GetValidHerosByCamp(campType, exclusiveHeros);
        }

        public void ExportEngineCheckData(EngineExportOnceData onceData)
        {

        }

        public void ExportEngineCheckSkillData(EngienSkill es)
        {


        }

        public object GetCheckBattleData()
        {
            return null;
        }

        /// <summary>
        /// The hero whose guid matches the engine's main player hero is readied with its AI and
        /// components activated, and every other hero is only readied.
        /// </summary>
        public void ReBron(EngineHero engineHero)
        {
            if (engineHero.guid == manager.mainPlayerHero.guid)
            {
                engineHero.ReadyAndActiveAIWithComponents();
            }
            else
            {
                engineHero.Ready();
            }


        }
    }


}
