/*
 * Runs one group of hero behaviours. Init builds the behaviours and the exchange condition from
 * config rows, Check lets the manager ask whether the group may start, and OrderUpdate picks and
 * drives one current behaviour at a time. Behaviours stay sorted by priority, highest first, and
 * selection runs only every checkInterval seconds or whenever none is running. If no behaviour is
 * running after a check, WillFinish is raised so the owner can end the group; OnFinish then stops
 * the running behaviour and drops every dynamic one.
 */
using CysaVel;
using UnityEngine;
using System.Collections.Generic;


namespace Battle.Engine
{
    ///以行为为单位的高层抽象 
    public class HeroBehaviourCollection
    {
        public const double checkInterval = 0.2f;
        protected List<HeroBehaviour> behaviours = new List<HeroBehaviour>();
        protected HBCollectionExchangeCondition checkCondition;
        protected double checkTimer;
        protected HeroBehaviour currentBehaviour;

        public DictCommoneBehaviourCollection.Model modelData;
        public EngineHero owner;
        public bool Active { get; set; }
        public bool WillFinish { get; set; }

        public bool Interruptable
        {
            // A group with no running behaviour can always be interrupted.
            get { return currentBehaviour == null || currentBehaviour.Interruptable; }
        }

        public int Priority
        {
            get { return modelData.priority; }
        }

        public void Init(EngineHero hero, int dbcID)
        {
            owner = hero;
            DictCommoneBehaviourCollection.Model dbc = DictDataManager.Instance.dictCommoneBehaviourCollection.GetModel(dbcID);
            modelData = dbc;

            foreach (int id in dbc.commonBehaviourIDs)
            {
                DictCommoneBehaviour.Model cbm = DictDataManager.Instance.dictCommoneBehaviour.GetModel(id);
                HeroBehaviour hb = HeroBehaviourFactory.GetBehaviour(cbm.behaviorName);
                hb.Init(hero, cbm);
                AddSortBehaviour(hb);
            }
            DictCommoneBehaviourCollectionCondition.Model dbcc = DictDataManager.Instance.dictCommoneBehaviourCollectionCondition.GetModel(dbc.exchangeConditionID);
            checkCondition = HeroCollectionConditionFactory.GetBehaviourCollection(dbcc.exchangeBehaviorCollectionName);
            checkCondition.Init(dbcc);
        }

        /// <summary>
        /// Keeps the list in descending priority and puts a new entry after existing ones of equal
        /// priority: [5,3] plus a 4 gives [5,4,3], and [5,3] plus another 3 gives [5,3,3] with the
        /// new one last.
        /// </summary>
        protected void AddSortBehaviour(HeroBehaviour behaviour)
        {
            for (int i = 0; i < behaviours.Count; i++)
            {
                if (behaviour.Priority > behaviours[i].Priority)
                {
                    behaviours.Insert(i, behaviour);
                    return;
                }
            }
            behaviours.Add(behaviour);
        }

        /// <summary>
        /// Returns a behaviour to switch to, or null. Nothing is picked while the current one
        /// refuses interruption. Otherwise the list is scanned from the highest priority, skipping
        /// the current behaviour and stopping at the first entry below its priority, and the first
        /// one whose Check passes is returned.
        /// </summary>
        public HeroBehaviour CheckBehavior()
        {
            if (currentBehaviour != null && !currentBehaviour.Interruptable) return null;


            HeroBehaviour target = null;
            foreach (HeroBehaviour behaviour in behaviours)
            {
                if (currentBehaviour == behaviour) continue;
                if (currentBehaviour != null && behaviour.Priority < currentBehaviour.Priority) break;
                if (behaviour.Check())
                {
                    target = behaviour; ;
                    break;
                }
            }
            if (target != null)
            {
                if (currentBehaviour != null)
                {
                    if (target.Priority >= currentBehaviour.Priority)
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

        /// <summary>
        /// Hides the condition's display while the group runs; Check turns it back on while the
        /// group is idle.
        /// </summary>
        public void OnStart()
        {
            Active = true;
            WillFinish = false;
            if (modelData.Show != 0)
            {
                checkCondition.ShowCheckCondition(owner, false);
            }
        }

        public virtual bool Check()
        {
            // A running group never reports itself as startable again.
            if (Active) { return false; }

            if (modelData.Show!=0)
            {
                checkCondition.ShowCheckCondition(owner, true);  
            }
            return checkCondition.CheckCondition(owner);
        }

        public void OnFinish()
        {
            if (currentBehaviour != null) { FinishCurrentBehaviour(); }
            // Dynamic behaviours last only until the group ends.
            ClearDynamicHeroBehaviours();

            Active = false;
            WillFinish = false;
            //发送停止运动的消息
            owner.ExportMoveData(UnityEngine.Vector3.zero, SceneEvent_Battle_LogicToScene_Move.State.End);
        }

        /// 1 Select best behaviour
        /// 2 Refresh current behaviour
        /// 3 Refresh behaviour Collection
        public void OrderUpdate()
        {
            // An idle group selects on every tick, but a running behaviour is challenged only once
            // more than 0.2 seconds have built up; at 0.1 s per tick that happens on the third
            // tick, since 0.3 > 0.2.
            checkTimer += owner.manager.deltaTime;
            HeroBehaviour target = null;
            if (checkTimer > checkInterval || currentBehaviour == null)
            {
                checkTimer = 0;
                target = CheckBehavior();
            }
            if (target != null)
            {
                // Ends the old behaviour before the new one starts, unless it already reports
                // IsFinished.
                if (currentBehaviour != null && !currentBehaviour.IsFinished) { FinishCurrentBehaviour(); }
                currentBehaviour = target;
                currentBehaviour.OnStart();
            }
            if (currentBehaviour != null)
            {
                // This is checked before the update as well, so a behaviour that is already
                // flagged ends without another update. After that, currentBehaviour is null and
                // the next tick forces a new selection.
                if (currentBehaviour.WillFinish)
                {
                    FinishCurrentBehaviour();
                }
                else
                {
                    currentBehaviour.OrderUpdate();
                    if (currentBehaviour.WillFinish)
                    {
                        FinishCurrentBehaviour();
                    }
                }
            }
            else
            {
                // No behaviour qualified, so the group asks its manager to end it.
                WillFinish = true;
            }
        }

        protected void FinishCurrentBehaviour()
        {
            if (currentBehaviour != null)
            {
                currentBehaviour.OnFinish();
                // Dynamic behaviours are removed after a single run.
                if (currentBehaviour.IsDynamicBehaviour)
                {
                    RemoveDynamicHeroBehaviour(currentBehaviour);
                }
                currentBehaviour = null;
            }
        }

        /// <summary>
        /// Adds a behaviour at runtime and marks it dynamic. Its dynamicPriority is set to the
        /// Priority at the head of the list, which is the highest, or to 0 when the list is empty.
        /// </summary>
        public void AddDynamicHeroBehaviour(HeroBehaviour hb)
        {
            if (behaviours.Count > 0)
            {
                hb.dynamicPriority = behaviours[0].Priority;
            }
            else
            {
                hb.dynamicPriority = 0;
            }
            hb.IsDynamicBehaviour = true;
            AddSortBehaviour(hb);
        }

        protected void RemoveDynamicHeroBehaviour(HeroBehaviour hb)
        {
            if (behaviours != null && behaviours.Count > 0)
            {
                behaviours.Remove(hb);
            }
        }

        protected void ClearDynamicHeroBehaviours()
        {
            // Walks backwards so that RemoveAt does not skip the element after each removal.
            for (int i = behaviours.Count - 1; i >= 0; i--)
            {
                if (behaviours[i].IsDynamicBehaviour)
                {
                    behaviours.RemoveAt(i);
                }
            }
        }

        public void OnDrawGizmos()
        {

        }
    }
}
