/*
 * Battle-type handler that the engine drives through BattleTypeInterface. RoomInit picks the local
 * player's main hero. RoomReady starts a single timer, and its callback calls Open on every
 * obstacle in the room. Target selection turns a TargetType into a camp value for the engine's
 * hero query. Each call reaches the engine through the manager property, so SceneManager's battle
 * engine and its roomData must exist before RoomInit and RoomReady run.
 */
using Battle.Engine;
using CysaVel;
using System.Collections.Generic;

namespace Battle
{
    public class RexueEngineManager : BattleTypeInterface
    {
        public RexueEngineManager() { }

        /// <summary>
        /// -1 means no obstacle timer is pending. OnReadyMMO starts a timer only while the id is
        /// zero or below, and CloseObstacle sets it back to -1.
        /// </summary>
        private int timerid = -1;

        /// <summary>
        /// Not cached: each access reads SceneManager.Instance again, so the handler works on
        /// whichever battle engine is current at that moment.
        /// </summary>
        public Battle.Engine.EngineManager manager
        {
            get { return SceneManager.Instance.m_battleEngine; }
        }

        /// <summary>
        /// Takes the first initial attacker whose playerID equals the local NetManager playerID. If
        /// none match, SetMainHero is never called.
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
            // A RoomReady that arrives while a timer is still pending does not start a second one.
            if (timerid <= 0)
            {
                timerid = TimerFactory.GetInstance().CreateAndStart(3000, CloseObstacle, false, false, true);
            }
        }

        /// <summary>
        /// Calls Open on every obstacle in roomData, despite the name; the string argument is
        /// ignored.
        /// </summary>
        private void CloseObstacle(string str)
        {
            timerid = -1;
            foreach (EngineObstacle obs in manager.roomData.obstacles)
            {
                obs.Open();
            }
        }


        public void ClearRoom()
        {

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
        /// Forwards to an empty method, so a death has no effect for this battle type.
        /// </summary>
        public void HeroDead(EngineHero dead)
        {
            OnMMOCharactorDead(dead);
        }

        void OnMMOCharactorDead(EngineHero dead)
        {
        }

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
        /// Maps the target type to a camp value and asks the engine for the matching heroes,
        /// leaving out exclusiveHeros. A value outside the listed cases leaves campType at 0 and
        /// still reaches the query.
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

                // Adds the source to the caller's own exclusiveHeros list, so the caller sees that
                // change after the call; IndexOf keeps the source from being added twice.
                case TargetType.FRIEND_NOT_SELF:
                    campType = source.friendTypes;
                    if (exclusiveHeros.IndexOf(source) == -1)
                        exclusiveHeros.Add(source);
                    break;
                // Returns just the source without querying the engine, even if the source is in
                // exclusiveHeros.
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
        /// Compares guids with the engine's main player hero. That hero is readied with its AI and
        /// components activated, and any other hero is only readied.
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
