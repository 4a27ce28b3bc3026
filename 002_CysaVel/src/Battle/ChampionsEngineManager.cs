/*
 * Implements the battle-type hooks for a champions battle. RoomInit makes the current attacker's
 * main hero the main hero. RoomReady enters every initial player on both sides into battle and
 * readies each one's main hero. Kill detection always returns false, so this mode kills no hero
 * through it; the death, timeout and check-data hooks do nothing, and GetCheckBattleData returns
 * null.
 */
using System.Collections.Generic;
using UnityEngine;
using Battle.Engine;
using CysaVel.PB;

namespace Battle
{
    public class ChampionsEngineManager : BattleTypeInterface
    {
        public EngineManager manager { get { return SceneManager.Instance.m_battleEngine; } }

        public void RoomInit()
        {
            InitChampionsMainHero();
        }

        public void InitChampionsMainHero()
        {
            manager.roomData.SetMainHero(manager.roomData.currentAttacker.mainHero);
        }

        public void ClearRoom()
        {

        }

        public void RoomReady()
        {
            foreach (EnginePlayer pl in manager.roomData.init_attackers)
            {
                // The result of PlayerEnterBattle is ignored, so the main hero is readied either
                // way. Attackers go before defenders.
                manager.roomData.PlayerEnterBattle(pl);
                pl.mainHero.heroInterface.Ready();
            }
            foreach (EnginePlayer pl in manager.roomData.init_defenders)
            {
                manager.roomData.PlayerEnterBattle(pl);
                pl.mainHero.heroInterface.Ready();
            }
        }

        public void DetectBattleState()
        {
            
        }

        public void HeroDead(EngineHero dead)
        {
            //nothing
        }

        /// <summary>
        /// 战斗模块 判断英雄死亡逻辑
        /// </summary>
        public bool DetectHeroBeKill(EngineHero hero, EngineExportOnceData onceData)
        {
            return false;
        }

        public void DetectHeroSafe(EngineHero hero)
        {
            //nothing
        }

        public void FightTimeOver()
        {
            //nothing
        }

        public List<EngineHero> GetValidHerosByTargetType(EngineHero source , TargetType targetType, List<EngineHero> exclusiveHeros)
        {
            List<EngineHero> targets = new List<EngineHero>();
            // A null exclusion list is replaced by a new local one, so FRIEND_NOT_SELF always has
            // a list to add to. A list that is passed in is changed in place.
            if (exclusiveHeros == null)
            {
                exclusiveHeros = new List<EngineHero>();
            }

            int camp = 0;
            switch (targetType)
            {
                case TargetType.NONE:
                    return targets;
                case TargetType.ALL:
                    // ALL passes 16 as the camp value. ENERMY and FRIEND use the source's own
                    // masks.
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
                    exclusiveHeros.Add(source);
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
            // Revival only calls Ready through heroInterface, as RoomReady does.
            engineHero.heroInterface.Ready();     
        }
    }
}
