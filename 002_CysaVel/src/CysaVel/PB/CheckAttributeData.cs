/*
 * Declares protobuf-net message contracts for the result of one finished skill.
 * CheckBattleExportData wraps a single CheckBattleOnceData together with a queue time.
 * CheckBattleOnceData carries the skill identifiers plus lists of numeric exports, deaths, added
 * buffs, removed buff ids and summoned units. CheckExportValue records one value change from a
 * source guid to a target guid, and GuidMappedId pairs a guid with an int id. Each field is
 * identified on the wire by its ProtoMember tag, not by its name or declaration order, and scalars
 * equal to their DefaultValue are left off the wire.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    /// <summary>
    /// 技能数据
    /// </summary>
    [Serializable, ProtoContract(Name = @"CheckBattleExportData")]
    public class CheckBattleExportData : IExtensible
    {
        /// <summary>
        /// Stays null when the sender omits tag 1, so readers must check it before use. A null
        /// value writes nothing.
        /// </summary>
        private CheckBattleOnceData _onceData = null;
        [ProtoMember(1, IsRequired = false, Name = @"onceData", DataFormat = DataFormat.Default), DefaultValue(null)]
        public CheckBattleOnceData onceData
        {
            get { return _onceData; }
            set { _onceData = value; }
        }

        /// <summary>
        /// The declared default is 0, so a queue time of 0 is not written and an absent field also
        /// reads back as 0. A real zero cannot be told apart from a missing value.
        /// </summary>
        private long _queueTime;
        [ProtoMember(2, IsRequired = false, Name = @"queueTime", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
        public long queueTime
        {
            get { return _queueTime; }
            set { _queueTime = value; }
        }

        /// <summary>
        /// Holds any fields whose tags this class does not declare. Extensible.GetExtensionObject
        /// creates it lazily when createIfMissing is true, so unknown data read in can be written
        /// back out instead of being dropped.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 一次技能完结的数据
    /// </summary>
    [Serializable, ProtoContract(Name = @"CheckBattleOnceData")]
    public class CheckBattleOnceData : IExtensible
    {
        /// <summary>
        /// Each scalar here has IsRequired false and a zero default, so zero values are omitted on
        /// write. A receiver sees 0 for both a zero and an absent field.
        /// </summary>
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

        private int _releaseId;
        [ProtoMember(3, IsRequired = false, Name = @"releaseId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int releaseId
        {
            get { return _releaseId; }
            set { _releaseId = value; }
        }

        /// <summary>
        /// Collection members are get-only and created with the instance, so they are never null.
        /// Deserialisation appends each incoming element to the existing list, and callers fill
        /// them with Add rather than assigning a new list. An empty list writes nothing.
        /// </summary>
        private readonly List<CheckExportValue> _exportValue = new List<CheckExportValue>();
        [ProtoMember(5, Name = @"exportValue", DataFormat = DataFormat.Default)]
        public List<CheckExportValue> exportValue
        {
            get { return _exportValue; }
        }

        private readonly List<DeadExportData> _deads = new List<DeadExportData>();
        [ProtoMember(6, Name = @"deads", DataFormat = DataFormat.Default)]
        public List<DeadExportData> deads
        {
            get { return _deads; }
        }

        private readonly List<BuffData> _loadBuffDatas = new List<BuffData>();
        [ProtoMember(7, Name = @"loadBuffDatas", DataFormat = DataFormat.Default)]
        public List<BuffData> loadBuffDatas
        {
            get { return _loadBuffDatas; }
        }

        /// <summary>
        /// Without packing, each id is written as its own tag 8 entry in TwosComplement varint
        /// form, so every negative id costs ten bytes.
        /// </summary>
        private readonly List<long> _unBuffDataIds = new List<long>();
        [ProtoMember(8, Name = @"unBuffDataIds", DataFormat = DataFormat.TwosComplement)]
        public List<long> unBuffDataIds
        {
            get { return _unBuffDataIds; }
        }

        /// <summary>
        /// Declared after the list members but carries tag 4. The tag, not the source order, fixes
        /// its place in the message, so moving this block changes nothing on the wire, while
        /// renumbering it would break existing data.
        /// </summary>
        private long _buffGuid;
        [ProtoMember(4, IsRequired = false, Name = @"buffGuid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
        public long buffGuid
        {
            get { return _buffGuid; }
            set { _buffGuid = value; }
        }

        /// <summary>
        /// Summoned units are sent as GuidMappedId guid/id pairs, kept in the order they were added
        /// or read.
        /// </summary>
        private readonly List<GuidMappedId> _summonHeros = new List<GuidMappedId>();
        [ProtoMember(9, Name = @"summonHeros", DataFormat = DataFormat.Default)]
        public List<GuidMappedId> summonHeros
        {
            get { return _summonHeros; }
        }

        /// <summary>
        /// A value of 0 is the default and is not written, so an unchanged cooldown adds no bytes.
        /// </summary>
        private double _coolDownChange;
        [ProtoMember(10, IsRequired = false, Name = @"coolDownChange", DataFormat = DataFormat.TwosComplement), DefaultValue(default(double))]
        public double coolDownChange
        {
            get { return _coolDownChange; }
            set { _coolDownChange = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One value record linking a source guid to a target guid with an int type code, a double
    /// value and a height. The meaning of exportValueType is not defined here; it is only carried
    /// as an int.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CheckExportValue")]
    public class CheckExportValue : IExtensible
    {
        private int _exportValueType;
        [ProtoMember(1, IsRequired = false, Name = @"exportValueType", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int exportValueType
        {
            get { return _exportValueType; }
            set { _exportValueType = value; }
        }
        private double _value;
        [ProtoMember(2, IsRequired = false, Name = @"value", DataFormat = DataFormat.TwosComplement), DefaultValue(default(double))]
        public double value
        {
            get { return _value; }
            set { _value = value; }
        }
        private long _sourceGuid;
        [ProtoMember(3, IsRequired = false, Name = @"sourceGuid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
        public long sourceGuid
        {
            get { return _sourceGuid; }
            set { _sourceGuid = value; }
        }
        private long _targetGuid;
        [ProtoMember(4, IsRequired = false, Name = @"targetGuid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
        public long targetGuid
        {
            get { return _targetGuid; }
            set { _targetGuid = value; }
        }
        /// <summary>
        /// Enum stored under tag 5. A value equal to InfSpecialType.None is omitted on write.
        /// </summary>
        private InfSpecialType _damageType;
        [ProtoMember(5, IsRequired = false, Name = @"damageType", DataFormat = DataFormat.TwosComplement), DefaultValue(InfSpecialType.None)]
        public InfSpecialType damageType
        {
            get { return _damageType; }
            set { _damageType = value; }
        }
        private double _height;
        [ProtoMember(6, IsRequired = false, Name = @"height", DataFormat = DataFormat.TwosComplement), DefaultValue(default(double))]
        public double height
        {
            get { return _height; }
            set { _height = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Pairs a guid with an int id. Both default to 0, so a pair of zeros serialises to an empty
    /// message body.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GuidMappedId")]
    public class GuidMappedId : IExtensible
    {
        private long _guid;
        [ProtoMember(1, IsRequired = false, Name = @"guid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
        public long guid
        {
            get { return _guid; }
            set { _guid = value; }
        }
        private int _id;
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
