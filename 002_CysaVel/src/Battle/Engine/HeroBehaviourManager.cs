/*
 * Schedules one hero's behaviour collections. Init builds them from config ids, sorted by priority
 * with the highest first, and OrderUpdate keeps at most one current collection, selecting again
 * every checkInterval seconds or whenever none is running. A separate dynamic collection, filled
 * through AddDynamicBehaviour, is tried before all configured ones. A switch always finishes the
 * old collection before starting the new one. A collection that raises WillFinish is ended and
 * cleared, so the next tick selects again.
 */
using System;
using UnityEngine;
using System.Collections.Generic;


namespace Battle.Engine
{
    public class HeroBehaviourManager : ILogicModel
    {
        public const double checkInterval = 0.2f;
        protected double checkTimer;
        public List<HeroBehaviourCollection> collections = new List<HeroBehaviourCollection>();
        public HeroBehaviourCollection dynamicCollection;
        public EngineHero owner;
        protected bool active;
        public HeroBehaviourCollection currentCollection;

        public HeroBehaviourManager(EngineHero hero)
        {
            owner = hero;
            dynamicCollection = new HeroBehaviourCollection();
        }

        public void StopBehaviour()
        {
            Clear();
        }

        public void Init(List<int> collectionIDs)
        {
            foreach (int id in collectionIDs)
            {
                HeroBehaviourCollection hbc = new HeroBehaviourCollection();
                hbc.Init(owner, id);
                AddSortCollections(hbc);
            }
        }

        /// <summary>
        /// Uses the same ordering rule as behaviours: descending priority, with ties placed after
        /// existing entries.
        /// </summary>
        public void AddSortCollections(HeroBehaviourCollection hbc)
        {
            for (int i = 0; i < collections.Count; i++)
            {
                if (hbc.Priority > collections[i].Priority)
                {
                    collections.Insert(i, hbc);
                    return;
                }
            }
            collections.Add(hbc);
        }

        public void Ready()
        {
        }

        /// <summary>
        /// Ends the current collection but keeps the configured list for later selection.
        /// </summary>
        public void Clear()
        {
            if (currentCollection != null) { currentCollection.OnFinish(); }
            currentCollection = null;
        }

        /// <summary>
        /// The dynamic collection wins whenever it has a behaviour to run, whatever the priorities.
        /// Otherwise the configured list is scanned from the highest priority, skipping the current
        /// collection and stopping below its priority, and the first one whose condition passes is
        /// returned.
        /// </summary>
        public HeroBehaviourCollection CheckCollection()
        {
            if (currentCollection != null && !currentCollection.Interruptable) { return null; }

            if (dynamicCollection.CheckBehavior() != null)
            {
                return dynamicCollection;
            }

            HeroBehaviourCollection target = null;
            foreach (HeroBehaviourCollection collection in collections)
            {
                if (currentCollection == collection) continue;
                if (currentCollection != null && collection.Priority < currentCollection.Priority) break;
                if (collection.Check())
                {
                    target = collection; break;
                }
            }
            if (target != null)
            {
                if (currentCollection != null)
                {
                    if (target.Priority >= currentCollection.Priority)
                    {
                        return target;
                    }
                }
                else
                {
                    return target;
                }
            }
            return null;
        }

        public void OrderUpdate()
        {
            // With no configured collections nothing runs, and that includes dynamic behaviours.
            if (collections.Count <= 0) { return; }
            checkTimer += owner.manager.deltaTime;
            HeroBehaviourCollection target = null;
            if (checkTimer > checkInterval || currentCollection == null)
            {
                checkTimer = 0;
                target = CheckCollection();
            }
            // The dynamic collection can be returned while it is already current; this guard keeps
            // it from being restarted.
            if (target != null && target != currentCollection)
            {
                if (currentCollection != null)
                {
                    currentCollection.OnFinish();
                    currentCollection = null;
                }
                currentCollection = target;
                currentCollection.OnStart();
            }
            if (currentCollection != null)
            {
                currentCollection.OrderUpdate();
                // Clearing here makes the next tick select again right away.
                if (currentCollection.WillFinish)
                {
                    currentCollection.OnFinish();
                    currentCollection = null;
                }
            }
        }

        public void OnDrawGizmos()
        {
            if (currentCollection != null)
            {
                currentCollection.OnDrawGizmos();
            }
        }

        public void AddDynamicBehaviour(HeroBehaviour hb)
        {
            dynamicCollection.AddDynamicHeroBehaviour(hb);
        }
    }
}
