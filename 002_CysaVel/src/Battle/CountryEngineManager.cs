/*
 * Implements the battle-type hooks for a multiplayer country battle. RoomInit sets as main hero
 * the main hero of the first initial attacker whose playerID matches the local NetManager player.
 * RoomReady starts a 3000 timer whose callback opens every obstacle in the room; timerid stops a
 * second timer from starting while one is pending. On revival, the local main hero gets its AI
 * activated and other heroes are only readied. The remaining hooks are empty or return false or
 * null.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel;
using Battle.Engine;

namespace Battle
{
    public class CountryEngineManager : BattleTypeInterface
    {
        public EngineManager manager { get { return SceneManager.Instance.m_battleEngine; } }
        /// <summary>
        /// -1 means no timer is pending. Because the guard tests for a value of zero or below, an
        /// id of 0 also counts as none.
        /// </summary>
        private int timerid = -1;

        public void InitMMOMainHero()
        {
            foreach (EnginePlayer pl in manager.roomData.init_attackers)
            {
                // If no attacker matches the local player, no main hero is set here.
                if (pl.playerID == NetManager.Instance.playerID)
                {
                    manager.roomData.SetMainHero(pl.mainHero);
                    break;
                }            
            }
        }

        private void OnReadyMMO()
        {
            if (timerid <= 0)
            {
                timerid = TimerFactory.GetInstance().CreateAndStart(3000, CloseObstacle, false, false, true);
            }
        }

        /// <summary>
        /// timerid is cleared first, so a later RoomReady can start a new timer. Then every
        /// obstacle is opened.
        /// </summary>
        private void CloseObstacle(string str)
        {
            timerid = -1;
            foreach (EngineObstacle pl in manager.roomData.obstacles)
            {
                pl.Open();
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

        public void HeroDead(EngineHero dead)
        {
           
        }
        
        /// <summary>
        /// 战斗模块 判断英雄死亡逻辑
        /// </summary>
        public bool DetectHeroBeKill(EngineHero hero, EngineExportOnceData onceData)
        {
            // This mode never kills a hero through this check.
            return false;
        }
        
        public void DetectHeroSafe(EngineHero hero)
        {
            
        }

        public void FightTimeOver()
        {
          
        }

        public List<EngineHero> GetValidHerosByTargetType(EngineHero source, TargetType targetType, List<EngineHero> exclusiveHeros)
        {
            List<EngineHero> targets = new List<EngineHero>();
            int camp = 0;
            switch (targetType)
            {
                case TargetType.NONE:
                    return targets;
                case TargetType.ALL:
                    camp = 16;
                    break;
                case TargetType.ENERMY:
                    camp = source.enemyTypes;
                    break;
                case TargetType.FRIEND:
                    camp = source.friendTypes;
                    break;
                case TargetType.FRIEND_NOT_SELF:
                    camp = source.friendTypes;
                    // The null guard applies only to FRIEND_NOT_SELF. The source is added at most
                    // once.
                    if (exclusiveHeros == null)
                    {
                        exclusiveHeros = new List<EngineHero>();
                    }
                    if (exclusiveHeros.IndexOf(source) == -1)
                    {
                        exclusiveHeros.Add(source);
                    }
                    break;
                case TargetType.SELF:
                    targets.Add(source);
                    return targets;
            }
            targets = manager.GetValidHerosByCamp(camp, exclusiveHeros);
            return targets;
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

        public void ReBron(EngineHero engineHero)
        {
            // The local main hero is recognized by guid, not by reference.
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
