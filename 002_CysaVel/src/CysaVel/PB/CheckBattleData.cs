/*
 * Declares protobuf-net contracts that identify fighters. BattleHeroData names a hero by guid,
 * hero id and player id, and EnemyHeroData names an enemy by guid and enemy id. Either can carry
 * an optional FinishedHeroData snapshot of hp, mp, anger and a death flag. The snapshot is a
 * nested message that stays null unless it is assigned, so a record without it is still valid on
 * the wire. Tag numbers, not member names, define each layout, so changing a tag makes existing
 * data read into the wrong member.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    /// <summary>
    /// 玩家英雄基本信息
    /// </summary>

    [Serializable, ProtoContract(Name = @"BattleHeroData")]
    public class BattleHeroData : IExtensible
    {
        /// <summary>
        /// Scalar identifiers default to 0 and are skipped on write when 0, so a zero guid or id
        /// and a missing one read back the same.
        /// </summary>
        private long _guid;
        [ProtoMember(1, IsRequired = false, Name=@"guid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
        public long guid
        {
            get { return _guid; }
            set { _guid = value; }
        }
        private int _heroID;
        [ProtoMember(2, IsRequired = false, Name = @"heroID", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int heroID
        {
            get { return _heroID; }
            set { _heroID = value; }
        }
        private long _playerId;
        [ProtoMember(3, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        /// <summary>
        /// Optional snapshot under tag 4. Null is not written, and an absent tag leaves this null
        /// after reading.
        /// </summary>
        private FinishedHeroData _finishedHeroData = null;
        [ProtoMember(4, IsRequired = false, Name = @"finishedHeroData", DataFormat = DataFormat.Default), DefaultValue(null)]
        public FinishedHeroData finishedHeroData
        {
            get { return _finishedHeroData; }
            set { _finishedHeroData = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 敌人基本信息
    /// </summary>
    [System.Serializable, ProtoContract(Name = @"EnemyHeroData")]
    public class EnemyHeroData : IExtensible
    {
        /// <summary>
        /// Enemies have no player id, so the same fields are numbered 1 to 3 here. Tags are scoped
        /// per message, so the snapshot at tag 3 here does not clash with tag 4 in BattleHeroData.
        /// </summary>
        private long _guid;
        [ProtoMember(1, IsRequired = false, Name = @"guid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
        public long guid
        {
            get { return _guid; }
            set { _guid = value; }
        }
        private int _enemyId;
        [ProtoMember(2, IsRequired = false, Name = @"enemyId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int enemyId
        {
            get { return _enemyId; }
            set { _enemyId = value; }
        }
        /// <summary>
        /// Same FinishedHeroData type as the hero record. Readers must null-check it just the same.
        /// </summary>
        private FinishedHeroData _finishedHeroData = null;
        [ProtoMember(3, IsRequired = false, Name = @"finishedHeroData", DataFormat = DataFormat.Default), DefaultValue(null)]
        public FinishedHeroData finishedHeroData
        {
            get { return _finishedHeroData; }
            set { _finishedHeroData = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 英雄完成态数据
    /// </summary>
    [System.Serializable, ProtoContract(Name = @"FinishedHeroData")]
    public class FinishedHeroData : IExtensible
    {
        /// <summary>
        /// hp, mp and anger are signed ints with default 0, so a fighter at exactly 0 hp sends no
        /// hp field at all. A negative value is written as a ten-byte TwosComplement varint.
        /// </summary>
        private int _hp;
        [ProtoMember(1, IsRequired = false, Name = @"hp", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        private int _mp;
        [ProtoMember(2, IsRequired = false, Name = @"mp", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int mp
        {
            get { return _mp; }
            set { _mp = value; }
        }
        private int _anger;
        [ProtoMember(3, IsRequired = false, Name = @"anger", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int anger
        {
            get { return _anger; }
            set { _anger = value; }
        }
        /// <summary>
        /// The death state is carried separately from hp, so hp 0 does not imply isDead. false is
        /// the default and is not written.
        /// </summary>
        private bool _isDead;
        [ProtoMember(4, IsRequired = false, Name = @"isDead", DataFormat = DataFormat.Default), DefaultValue(false)]
        public bool isDead
        {
            get { return _isDead; }
            set { _isDead = value; }
        }

        /// <summary>
        /// Stores unknown tags so that they survive a read followed by a write.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    
}
