/*
 * Implements the battle-type hooks for a treasure battle. RoomInit sets as main hero the main hero
 * of the first initial attacker whose playerID matches the local NetManager player. RoomReady
 * starts a 3000 timer whose callback opens every obstacle, with timerid stopping a second timer
 * while one is pending. Target queries send ALL and ENERMY to the engine with a camp of -1. The
 * results then drop any player hero whose player cannot be attacked. Revival activates AI only for
 * the local main hero.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel;
using Battle.Engine;

namespace Battle
{
    public class DragonTreasureEngineManager : BattleTypeInterface
    {
        public EngineManager manager { get { return SceneManager.Instance.m_battleEngine; } }
        /// <summary>
        /// -1 means no timer is pending. The guard treats any value of zero or below as none, and
        /// CloseObstacle resets it to -1.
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
        /// timerid is cleared before the obstacles are opened, so a later RoomReady can start
        /// another timer.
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
                // ALL and ENERMY share one case and pass -1, so both ask the engine for the same
                // set.
                case TargetType.ENERMY:
                    camp = -1;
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

            // Removes every hero whose objType is PLAYER and whose player has isCanBeAttack false;
            // other object types stay whatever their flag. The i-- after RemoveAt rechecks the
            // slot the next element shifted into. For example, with [A, B, C] where A and B are
            // protected, A is removed at 0, i returns to 0, B is then removed, and C is checked.
            for (int i = 0; i < targets.Count; i++)
            {
                if (!targets[i].player.isCanBeAttack && targets[i].objType == ObjType.PLAYER)
                {
                    targets.RemoveAt(i);
                    i--;
                }
            }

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
            // The local main hero is matched by guid and gets AI activation; any other revived
            // hero is only readied.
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
