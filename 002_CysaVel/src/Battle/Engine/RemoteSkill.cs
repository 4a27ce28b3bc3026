/*
 * Holds the data of a remote skill's casts in pooled RemoteDataExporter objects and decides when
 * each one is flushed and handed back to the manager's pool. AddBattleOnceCastData stores data
 * with releaseId 0 or less in one skill-level exporter and any other data in a dictionary keyed by
 * releaseId. Later the entry is flushed and unspawned by a matching cast, by the protection-time
 * callback, by the end or interruption of the skill, or by Clear0. Each path that unspawns an
 * exporter also removes it from its field or dictionary, so the same exporter is not flushed
 * twice.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel.PB;

namespace Battle.Engine
{
    /// <summary>
    /// 远程技能
    /// </summary>
    public class RemoteSkill : EngienSkill
    {
        /// <summary>
        /// Exporter for cast data whose releaseId is 0 or less; null when none is pending.
        /// </summary>
        protected RemoteDataExporter remoteSkillOnceData;
        /// <summary>
        /// Exporters for cast data with a positive releaseId; the key is compared with a cast's
        /// modelData.id in RemoteReleaseExport.
        /// </summary>
        protected Dictionary<int, RemoteDataExporter> remoteReleaseOnceData = new Dictionary<int, RemoteDataExporter>();
        public RemoteSkill()
            : base()
        {

        }
        public override void BeginSkill(EngineHero beginTarget, double startTime = 0)
        {
            // A skill-level exporter left over from an earlier run is flushed with YieldDataExport
            // only after the base class has begun the new skill.
            base.BeginSkill(beginTarget,startTime);
            if (remoteSkillOnceData != null)
            {
                remoteSkillOnceData.YieldDataExport();
                manager.poolUtil.UnSpwan(ref remoteSkillOnceData);
                remoteSkillOnceData = null;
            }
        }
        
        protected override void Cast0(SkillCast skillRelease)
        {
            RemoteReleaseExport(skillRelease);
        }
        protected void RemoteReleaseExport(SkillCast skillRelease)
        {
            // Looks up the cast's modelData.id; if nothing is stored under it, nothing is
            // exported.
            if (remoteReleaseOnceData.ContainsKey(skillRelease.modelData.id))
            {
                RemoteDataExporter rde = remoteReleaseOnceData[skillRelease.modelData.id];
                rde.YieldDataExport();
                remoteReleaseOnceData.Remove(skillRelease.modelData.id);
                manager.poolUtil.UnSpwan(ref rde);
            }
        }

        protected override void EndSkill()
        {
            // Pending data is flushed with RemaindDataExport before the base class ends or
            // interrupts the skill.
            ExportRemaindData();
            base.EndSkill();
        }

        public override void Interrupt(bool accord)
        {
            ExportRemaindData();
            base.Interrupt(accord);
        }
        protected override void Clear0()
        {
            if (remoteSkillOnceData != null)
            {
                remoteSkillOnceData.Clear();
                manager.poolUtil.UnSpwan(ref remoteSkillOnceData);
                remoteSkillOnceData = null;
            }
            foreach (var item in remoteReleaseOnceData.Values)
            {
                // The value is copied into a local because a foreach iteration variable cannot be
                // passed by ref; the dictionary is emptied only after the loop, so it is never
                // changed while being iterated.
                RemoteDataExporter rde = item;
                rde.Clear();
                manager.poolUtil.UnSpwan(ref rde);
            }
            remoteReleaseOnceData.Clear();
            base.Clear0();
        }
        private void ExportRemaindData()
        {
            if (remoteSkillOnceData != null)
            {
                remoteSkillOnceData.RemaindDataExport();
                manager.poolUtil.UnSpwan(ref remoteSkillOnceData);
            }
            // Set to null whether or not an exporter was pending.
            remoteSkillOnceData = null;
            foreach (var item in remoteReleaseOnceData.Values)
            {
                RemoteDataExporter rde = item;
                rde.RemaindDataExport();
                manager.poolUtil.UnSpwan(ref rde);
            }
            remoteReleaseOnceData.Clear();
        }
        public override void AddBattleOnceCastData(CysaVel.PB.BattleOneCastData data)
        {
            base.AddBattleOnceCastData(data);
            if(data.releaseId>0)
            {
                // New data for a releaseId that is still pending first flushes the old exporter
                // with OldDataExport, then the new exporter replaces it.
                if(remoteReleaseOnceData.ContainsKey(data.releaseId))
                {
                    RemoteDataExporter rde = remoteReleaseOnceData[data.releaseId];
                    rde.OldDataExport();
                    manager.poolUtil.UnSpwan(ref rde);
                }
                remoteReleaseOnceData[data.releaseId] = manager.poolUtil.Spwan<RemoteDataExporter>();
                // ProtectedHandler is handed to each exporter so it can report back to this skill.
                remoteReleaseOnceData[data.releaseId].Init(data, SceneManager.Instance.time, ProtectedHandler);
            }
            else
            {
                if (remoteSkillOnceData != null) { remoteSkillOnceData.OldDataExport(); manager.poolUtil.UnSpwan(ref remoteSkillOnceData); }
                remoteSkillOnceData = manager.poolUtil.Spwan<RemoteDataExporter>();
                remoteSkillOnceData.Init(data, SceneManager.Instance.time, ProtectedHandler);
            }
        }
        
        /// <summary>
        /// Flushes with ProtectedTimeDataExport the entry stored for rde's releaseId, or the
        /// skill-level exporter when releaseId is 0 or less. It does nothing if that entry was
        /// already removed.
        /// </summary>
        private void ProtectedHandler(RemoteDataExporter rde)
        {
            if(rde.releaseId>0)
            {
                if(remoteReleaseOnceData.ContainsKey(rde.releaseId))
                {
                    RemoteDataExporter rdeOld = remoteReleaseOnceData[rde.releaseId];
                    rdeOld.ProtectedTimeDataExport();
                    remoteReleaseOnceData.Remove(rde.releaseId);
                    manager.poolUtil.UnSpwan(ref rdeOld);
                }
            }
            else
            {
                if (remoteSkillOnceData != null)
                {
                    remoteSkillOnceData.ProtectedTimeDataExport();
                    manager.poolUtil.UnSpwan(ref remoteSkillOnceData);
                    remoteSkillOnceData = null;
                }
            }
        }
    }
}
