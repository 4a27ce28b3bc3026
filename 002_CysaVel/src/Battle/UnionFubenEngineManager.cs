/*
 * Battle-type handler that the engine calls through BattleTypeInterface. RoomInit chooses the
 * local player's main hero. RoomReady resolves each path position id in copyData to a point in the
 * scene point table and appends the points, in order, to pveOrderPathPoints. Target selection
 * turns a TargetType into a camp value and passes it, with an exclusion list, to the engine's hero
 * query. Engine state is reached only through the manager property, so the current battle engine
 * and its room data must be ready before these calls.
 */
using Battle.Engine;
using CysaVel;
using UnityEngine;
using System.Collections.Generic;

namespace Battle
{
    public class UnionFubenEngineManager : BattleTypeInterface
    {
        public UnionFubenEngineManager() { }

        /// <summary>
        /// Looked up from SceneManager.Instance on every access, never cached.
        /// </summary>
        public Battle.Engine.EngineManager manager
        {
            get { return SceneManager.Instance.m_battleEngine; }
        }

        /// <summary>
        /// Sets the main hero from the first initial attacker whose playerID equals NetManager's
        /// playerID. If none matches, the main hero is left unset.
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
        /// <summary>
        /// Keeps the order of path_position_id, so each point's index in pveOrderPathPoints matches
        /// its id's position in the copy data.
        /// </summary>
        private void OnReadyMMO()
        {
            foreach (int position_id in manager.roomData.copyData.path_position_id)
            {
                // The lookup needs both the scene's resource id and the position id.
                DictScenePointManager.Model info = DictScenePointManager.Instance.GetModel(manager.roomData.senceData.sence_res_id, position_id);
                manager.roomData.pveOrderPathPoints.Add(new Vector3(info.positionx, info.PositionY, info.positionz));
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
            // Calls an empty method, so nothing happens on a hero death.
            OnMMOCharactorDead(dead);
        }

        void OnMMOCharactorDead(EngineHero dead)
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
        /// Converts the target type into a camp value for GetValidHerosByCamp. Only NONE and SELF
        /// return early. A type that none of the cases list queries with campType 0.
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
                // Adds the source to the caller's exclusiveHeros list when it is absent, so the
                // list stays changed after the call.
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
        /// Heroes are matched by guid against the engine's main player hero. The match gets
        /// ReadyAndActiveAIWithComponents, and any other hero gets plain Ready.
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
