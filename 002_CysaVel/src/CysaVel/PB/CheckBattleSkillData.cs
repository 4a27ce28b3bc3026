/*
 * Declares the protobuf-net contract CheckBattleSkillData, which describes one skill cast: a guid,
 * the skill id, start and seed times, a locked enemy guid, an optional ScenePosition and a queue
 * time. Every scalar defaults to 0 and is omitted from the stream when it equals 0, so a receiver
 * cannot tell zero from absent. The nested position stays null unless it is set.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    /// <summary>
    /// 技能数据
    /// </summary>
    [Serializable, ProtoContract(Name = @"CheckBattleSkillData")]
    public class CheckBattleSkillData : IExtensible
    {
        private long _guid;
        [ProtoMember(1, IsRequired = false, Name = @"guid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
        public long guid
        {
            get { return _guid; }
            set { _guid = value; }
        }

        private int _skillId;
        [ProtoMember(2, IsRequired = false, Name = @"skillId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int skillId
        {
            get { return _skillId; }
            set { _skillId = value; }
        }

        /// <summary>
        /// The times are plain longs. This contract does not fix their unit or epoch; it only
        /// carries the numbers.
        /// </summary>
        private long _skillStartTime;
        [ProtoMember(3, IsRequired = false, Name = @"skillStartTime", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
        public long skillStartTime
        {
            get { return _skillStartTime; }
            set { _skillStartTime = value; }
        }

        private long _seedTime;
        [ProtoMember(4, IsRequired = false, Name = @"seedTime", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
        public long seedTime
        {
            get { return _seedTime; }
            set { _seedTime = value; }
        }

        /// <summary>
        /// 0 is the default, so a cast with no locked enemy and one locked onto guid 0 serialise
        /// identically.
        /// </summary>
        private long _lockEnemyGuid;
        [ProtoMember(5, IsRequired = false, Name = @"lockEnemyGuid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
        public long lockEnemyGuid
        {
            get { return _lockEnemyGuid; }
            set { _lockEnemyGuid = value; }
        }

        /// <summary>
        /// Optional nested message under tag 6. Null is not written, and a stream without tag 6
        /// leaves this null.
        /// </summary>
        private ScenePosition _scenePosition = null;
        [ProtoMember(6, IsRequired = false, Name = @"scenePosition", DataFormat = DataFormat.Default), DefaultValue(null)]
        public ScenePosition scenePosition
        {
            get { return _scenePosition; }
            set { _scenePosition = value; }
        }

        /// <summary>
        /// Same tag-7 queue time as a scalar field: a value of 0 is not sent.
        /// </summary>
        private long _queueTime;
        [ProtoMember(7, IsRequired = false, Name = @"queueTime", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
        public long queueTime
        {
            get { return _queueTime; }
            set { _queueTime = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
