/*
 * Represents buffs on a hero that come from synced input, and reports each load and unload to the
 * exporter. Each RemoteBuff is Init then Ready: Ready exports the load and, for non-BUFF types,
 * schedules the unload after the duration; Clear exports the unload and cancels the timers. The
 * manager's constructor and SimpleUpdateData build buffs without readying them, while
 * AddRemoteBuff readies at once.
 */
using System.Collections.Generic;
using LitJson;
using CysaVel;
using Battle.Engine.InputData;

namespace Battle.Engine
{
    public class RemoteBuff : ILogicModel
    {
        public EngineHero source;
        public EngineHero target;
        public long guid;
        public int id;
        public int level;
        public double duration;
        public TimeEnentHandler durationTimeEvent;
        public TimeEnentHandler startTimeEvent;

        public RemoteBuff(EngineHero source, EngineHero target)
        {
            this.source = source;
            this.target = target;
        }

        /// <summary>
        /// Looked up by id on each access, so it is meaningful only after Init.
        /// </summary>
        public DictHeroSkillReleaseBuff.Model modelData
        {
            get
            {
                return DictDataManager.Instance.dictHeroSkillReleaseBuff.GetModel(id);
            }
        }

        public void Init(InputBuffData buffData)
        {
            this.guid = buffData.guid;
            this.id = buffData.buffID;
            // Level is fixed at 1; the input supplies none.
            this.level = 1;
            this.duration = buffData.duration;
        }

        public void Ready()
        {
            this.loadRemoteBuff();
            // BUFF-type entries get no expiry timer and stay until Clear or RemoveRemoteBuff.
            if (modelData.buffType == DictBuffTypeEnum.BUFF)
            {
            }
            else
            {
                // The handle is kept so Clear can cancel the pending unload.
                this.durationTimeEvent = this.source.manager.timeEventManager.CreateEvent(this.UnloadRemoteBuff, this.duration);
            }
        }

        private void loadRemoteBuff()
        {
            this.source.manager.exportDataUtil.ExportLoadRemoteBuff(this);
        }

        private void UnloadRemoteBuff()
        {
            this.source.manager.exportDataUtil.ExportUnloadRemoteBuff(this);
        }

        public void Clear()
        {
            this.source.manager.exportDataUtil.ExportUnloadRemoteBuff(this);
            this.source.manager.timeEventManager.Delete(this.startTimeEvent);
            this.source.manager.timeEventManager.Delete(this.durationTimeEvent);
            this.durationTimeEvent = null;
        }
        public void OrderUpdate()
        {
        }
    }

    /* 远程buff管理器 */
    public class RemoteBuffManager : ILogicModel
    {
        public EngineHero owner;
        public List<RemoteBuff> remoteBuffs = new List<RemoteBuff>();

        /// <summary>
        /// Source and target are both the hero; these buffs are not readied, so Ready must follow.
        /// </summary>
        public RemoteBuffManager(EngineHero hero, List<InputBuffData> remoteBuffDatas)
        {
            this.owner = hero;
            if (remoteBuffDatas == null)
            {
                return;
            }
            foreach(var inputData in remoteBuffDatas)
            {
                RemoteBuff remoteBuff = new RemoteBuff(hero, hero);
                remoteBuff.Init(inputData);
                remoteBuffs.Add(remoteBuff);
            }
        }

        public void Ready()
        {
            foreach (RemoteBuff remoteBuff in this.remoteBuffs)
            {
                remoteBuff.Ready();
            }
        }

        public void Clear()
        {
            foreach (RemoteBuff remoteBuff in this.remoteBuffs)
            {
                remoteBuff.Clear();
            }
            this.remoteBuffs.Clear();
        }
        public void OrderUpdate()
        {
        }
        internal RemoteBuff AddRemoteBuff(InputBuffData loadBuff, EngineHero source)
        {
            // Buffs added here have a separate source and are readied at once, starting the load
            // export and timer.
            var remoteBuff = new RemoteBuff(source, this.owner);
            remoteBuff.Init(loadBuff);
            this.remoteBuffs.Add(remoteBuff);
            remoteBuff.Ready();
            return remoteBuff;
        }
        internal void RemoveRemoteBuff(RemoteBuff unloadBuff)
        {
            unloadBuff.Clear();
            this.remoteBuffs.Remove(unloadBuff);
        }

        /// <summary>
        /// Replaces the whole set: Clear exports unloads and empties the list, then new buffs are
        /// built unreadied; a null list leaves it empty.
        /// </summary>
        internal void SimpleUpdateData(List<InputBuffData> remoteBuffDatas)
        {
            this.Clear();
            if (remoteBuffDatas == null)
            {
                return;
            }
            foreach (var inputData in remoteBuffDatas)
            {
                RemoteBuff remoteBuff = new RemoteBuff(this.owner, this.owner);
                remoteBuff.Init(inputData);
                this.remoteBuffs.Add(remoteBuff);
            }
        }
    }
}
