#region 模块信息
/*----------------------------------------------------------------
// 模块名：QieCuoEngineManager
// 创建日期：2014.11.19
// 模块描述：引擎类型-切磋引擎
//----------------------------------------------------------------*/
#endregion

using System.Collections.Generic;
using System;
using UnityEngine;
using Battle.Engine;
using CysaVel;

namespace Battle
{
    /// <summary>
    /// Handler for the sparring battle type. RoomInit picks the local player's main hero, and
    /// revival treats that hero differently from the others; the death, kill, safety and timeout
    /// hooks have empty bodies or fixed results.
    /// </summary>
    public class QieCuoEngineManager : BattleTypeInterface
    {

        /// <summary>
        /// Resolved through SceneManager on each access rather than cached.
        /// </summary>
        public EngineManager manager { get { return SceneManager.Instance.m_battleEngine; } }

        #region  初始化

        /// <summary>
        /// The first attacker whose playerID matches NetManager's supplies the main hero, and with
        /// no match none is set. Unlike the MMO handler, no safe-check mode is chosen.
        /// </summary>
        public void InitMMOMainHero()
        {
            foreach (EnginePlayer player in manager.roomData.init_attackers)
            {
                if (player.playerID == NetManager.Instance.playerID)
                {
                    manager.roomData.SetMainHero(player.mainHero);
                    break;
                }
            }
        }


        #endregion

        #region 场景表现

        private void OnReadyMMO()
        {

        }

        #endregion

        #region  mmo主角控制

        #endregion

        #region 怪物配置

        #endregion

        #region 接口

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
        /// Always false, so this handler never judges a hero killed.
        /// </summary>
        public bool DetectHeroBeKill(EngineHero hero,EngineExportOnceData onceData)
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
        /// NONE returns an empty list and SELF returns only source, without an engine query.
        /// FRIEND_NOT_SELF adds source to the caller's list only if it is absent, so that list must
        /// be non-null in that case.
        /// </summary>
        public List<EngineHero> GetValidHerosByTargetType(EngineHero source, TargetType targetType, 
            List<EngineHero> exclusiveHeros)
        {
            List<EngineHero> result = new List<EngineHero>();
            int campType = 0;
            switch (targetType)
            {
                case TargetType.NONE:
                    return result;
                case TargetType.ALL:
                    // ALL passes the fixed value 16 instead of a camp value read from source.
                    campType = 16;
                    break;
                case TargetType.ENERMY:
                    campType = source.enemyTypes;
                    break;
                case TargetType.FRIEND:
                    campType = source.friendTypes;
                    break;
                case TargetType.FRIEND_NOT_SELF:
                    campType = source.friendTypes;
                    if (exclusiveHeros.IndexOf(source) == -1)
                    {
                        exclusiveHeros.Add(source);
                    }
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
        /// The local main player hero revives with AI and components activated; other heroes are
        /// only readied.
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

        #endregion
    

    }
}
