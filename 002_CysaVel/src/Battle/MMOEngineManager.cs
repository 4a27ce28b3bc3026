#region 模块信息
/*----------------------------------------------------------------
// 模块名：MMOEngineManager
// 创建日期：2014.11.19
// 模块描述：引擎类型-MMO引擎
//----------------------------------------------------------------*/
#endregion

using System.Collections.Generic;
using UnityEngine;
using Battle.Engine;
using CysaVel;

namespace Battle
{
    /// <summary>
    /// Battle-type handler for MMO scenes. RoomInit picks the local player's main hero and the
    /// safe-check mode, and DetectHeroSafe later uses that mode; several other interface members
    /// have empty bodies here.
    /// </summary>
    public class MMOEngineManager : BattleTypeInterface
    {
        /// <summary>
        /// Chosen once in InitMMOMainHero and read by DetectHeroSafe to decide which safe check
        /// runs.
        /// </summary>
        public enum DetectHeroSafeENUM
        {
            TOWN,//城镇
            OUT_SKIRTS,//郊外
        }

        public DetectHeroSafeENUM detectType;

        /// <summary>
        /// Looked up through SceneManager on every access, so it reflects the current
        /// m_battleEngine rather than a cached reference.
        /// </summary>
        public EngineManager manager { get { return SceneManager.Instance.m_battleEngine; } }

        #region  初始化

        /// <summary>
        /// Scans the initial attackers for the one whose playerID equals NetManager's and makes its
        /// main hero the room's main hero. The first match wins, and with no match SetMainHero is
        /// not called.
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
            // A scene_type of exactly "ZHUCHENG" selects TOWN; any other value, including null,
            // selects OUT_SKIRTS.
            if (manager.roomData.senceData.scene_type == "ZHUCHENG")
            {
                detectType = DetectHeroSafeENUM.TOWN;
            }
            else
            {
                detectType = DetectHeroSafeENUM.OUT_SKIRTS;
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
            OnMMOCharactorDead(dead);
        }

        private void OnMMOCharactorDead(EngineHero dead)
        { 

        }

        /// <summary>
        /// Always false, so in this mode no hero is reported as killed by this check.
        /// </summary>
        public bool DetectHeroBeKill(EngineHero hero,EngineExportOnceData onceData)
        {
            return false;
        }

        /// <summary>
        /// Both branches act only on PLAYER heroes; other heroes are left untouched.
        /// </summary>
        public void DetectHeroSafe(EngineHero hero)
        {
            if (detectType == DetectHeroSafeENUM.TOWN)
            {
                OnTownDetectHeroSafe(hero);
            }
            else
            {
                OnOutSkirtsDetectHeroSafe(hero);
            }
        }

        /// <summary>
        /// A throttled check. safeDetectTimer accumulates deltaTime, and only when it exceeds 1 is
        /// it reset and the position compared. With a deltaTime of 0.3, the fourth call reaches
        /// 1.2, runs the check and discards the 0.2 excess.
        /// </summary>
        private void OnOutSkirtsDetectHeroSafe(EngineHero hero)
        {
            if (hero.objType == ObjType.PLAYER)
            {
              hero.safeDetectTimer += manager.deltaTime;
                if (hero.safeDetectTimer > 1)
                {
                    hero.safeDetectTimer = 0;
                    // DetectSafeState runs only when the SqrtDistanceNoY value between
                    // lastDetectSafePos and the current position is larger than the scene's
                    // configured threshold; smaller movement leaves the state as it is.
                    if (CommonUtil.SqrtDistanceNoY(hero.lastDetectSafePos, hero.LocalPosition) 
                        > SceneManager.Instance.sceneConfigData
                        .detectLocalPlayerMainHeroRangeSqrtSpace)
                    {
                        hero.DetectSafeState();
                    }
                }
            }
        }

        /// <summary>
        /// In town every player hero is marked safe at once, with no timer and no distance test.
        /// </summary>
        private void OnTownDetectHeroSafe(EngineHero hero)
        {
            if (hero.objType == ObjType.PLAYER)
            {
                hero.isEnterSafe = true;
            }
        }

        public void FightTimeOver()
        {
        }
        /// <summary>
        /// Maps the target type to a camp value and hands it to GetValidHerosByCamp. NONE and SELF
        /// return without querying the engine, and a null exclusion list is first replaced with an
        /// empty one.
        /// </summary>
        public List<EngineHero> GetValidHerosByTargetType(EngineHero source, TargetType targetType, 
            List<EngineHero> exclusiveHeros)
        {
            List<EngineHero> result = new List<EngineHero>();
            if (exclusiveHeros == null)
            {
                exclusiveHeros = new List<EngineHero>();
            }
            int campType = 0;
            switch (targetType)
            {
                case TargetType.NONE:
                    return result;
                case TargetType.ALL:
                    // ALL uses the fixed value 16 instead of a camp value taken from source.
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
                    // Adds source to the exclusion list so it is filtered out. When the caller
                    // supplied a list, that list is changed in place.
                    exclusiveHeros.Add(source);
                    break;
                case TargetType.SELF:
                    result.Add(source);
                    return result;
            }
            result = manager.GetValidHerosByCamp(campType, exclusiveHeros);
            return result;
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
        /// The local main player hero revives with AI and components activated; any other hero is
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
