/*
 * Declares protobuf-net contracts for the outcome of one cast stamped with a server time.
 * BattleOneCastData holds a guid, skill and release ids, an optional effect position and forward
 * vector, a buff guid, a cooldown change and an optional LocalAttributeData. LocalAttributeData
 * collects that cast's value changes in ten get-only lists, including HpExportData entries for hp
 * changes and DeadExportData entries for deaths. ServerVector3 carries three fixed-size floats.
 * Nested messages are null until assigned, while lists are never null, so readers null-check the
 * former and simply iterate the latter.
 */
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    /// <summary>
    /// 技能数据
    /// </summary>
    [System.Serializable, ProtoContract(Name = @"BattleOneCastData")]
    public class BattleOneCastData : IExtensible
    {
        /// <summary>
        /// Identifiers default to 0 and are omitted when 0, as in the other contracts in this
        /// namespace.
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
        /// Both vectors are optional nested messages, under tags 4 and 5. Either may be null after
        /// reading, independently of the other.
        /// </summary>
        private ServerVector3 _effectPos = null;
        [ProtoMember(4, IsRequired = false, Name = @"effectPos", DataFormat = DataFormat.Default), DefaultValue(null)]
        public ServerVector3 effectPos
        {
            get { return _effectPos; }
            set { _effectPos = value; }
        }

        private ServerVector3 _effectForward = null;
        [ProtoMember(5, IsRequired = false, Name = @"effectForward", DataFormat = DataFormat.Default), DefaultValue(null)]
        public ServerVector3 effectForward
        {
            get { return _effectForward; }
            set { _effectForward = value; }
        }

        /// <summary>
        /// A buff guid of 0 is not written, so 0 is indistinguishable from no buff on the receiving
        /// side.
        /// </summary>
        private long _buffGuid;
        [ProtoMember(6, IsRequired = false, Name = @"buffGuid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
        public long buffGuid
        {
            get { return _buffGuid; }
            set { _buffGuid = value; }
        }

        /// <summary>
        /// Zero is the default and is not written, so it reads back the same as a missing change.
        /// </summary>
        private double _coolDownChange;
        [ProtoMember(7, IsRequired = false, Name = @"coolDownChange", DataFormat = DataFormat.TwosComplement), DefaultValue(default(double))]
        public double coolDownChange
        {
            get { return _coolDownChange; }
            set { _coolDownChange = value; }
        }

        /// <summary>
        /// When this is null, none of the attribute lists is sent. A set but empty instance still
        /// writes tag 8 with an empty body, so receivers can see the difference between null and
        /// empty.
        /// </summary>
        private LocalAttributeData _attributeDataExports = null;
        [ProtoMember(8, IsRequired = false, Name = @"attributeDataExports", DataFormat = DataFormat.Default), DefaultValue(null)]
        public LocalAttributeData attributeDataExports
        {
            get { return _attributeDataExports; }
            set { _attributeDataExports = value; }
        }

        /// <summary>
        /// Zero is omitted, so a missing server time reads back as 0.
        /// </summary>
        private long _serverTime;
        [ProtoMember(9, IsRequired = false, Name = @"serverTime", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
        public long serverTime
        {
            get { return _serverTime; }
            set { _serverTime = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Each component is a FixedSize float and takes four bytes after its tag whatever its value,
    /// but a component equal to the default 0 is not written at all. For example, the vector (0, 0,
    /// 0) serialises to an empty message body, and (1, 0, 0) writes only vecX.
    /// </summary>
    [System.Serializable, ProtoContract(Name = @"ServerVector3")]
    public class ServerVector3 : IExtensible
    {
        private float _vecX;
        [ProtoMember(1, IsRequired = false, Name = @"vecX", DataFormat = DataFormat.FixedSize), DefaultValue(default(float))]
        public float vecX
        {
            get { return _vecX; }
            set { _vecX = value; }
        }

        private float _vecY;
        [ProtoMember(2, IsRequired = false, Name = @"vecY", DataFormat = DataFormat.FixedSize), DefaultValue(default(float))]
        public float vecY
        {
            get { return _vecY; }
            set { _vecY = value; }
        }

        private float _vecZ;
        [ProtoMember(3, IsRequired = false, Name = @"vecZ", DataFormat = DataFormat.FixedSize), DefaultValue(default(float))]
        public float vecZ
        {
            get { return _vecZ; }
            set { _vecZ = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    ///  数值变更数据
    /// </summary>
	[System.Serializable, ProtoContract(Name = @"LocalAttributeData")]
	public class LocalAttributeData : IExtensible
	{
        /// <summary>
        /// Every list here is get-only and created with the instance. Deserialising or merging into
        /// an existing instance therefore appends to it, and a reused instance must have its lists
        /// cleared first or old entries remain alongside new ones.
        /// </summary>
        private readonly System.Collections.Generic.List<HpExportData> _hpDatas = new System.Collections.Generic.List<HpExportData>();
        [ProtoMember(1, Name=@"hpDatas", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<HpExportData> hpDatas
        {
            get { return _hpDatas; }
        }

        private readonly System.Collections.Generic.List<MpExportData> _mpDatas = new System.Collections.Generic.List<MpExportData>();
        [ProtoMember(2, Name = @"mpDatas", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<MpExportData> mpDatas
        {
            get { return _mpDatas; }
        }

        private readonly System.Collections.Generic.List<AngerExportData> _angerDatas = new System.Collections.Generic.List<AngerExportData>();
        [ProtoMember(3, Name = @"angerDatas", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<AngerExportData> angerDatas
        {
            get { return _angerDatas; }
        }

        /// <summary>
        /// FloatBreakData entries travel under tag 4; this contract only groups them and does not
        /// interpret them.
        /// </summary>
        private readonly System.Collections.Generic.List<FloatBreakData> _floatBreakDatas = new System.Collections.Generic.List<FloatBreakData>();
        [ProtoMember(4, Name = @"floatBreakDatas", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<FloatBreakData> floatBreakDatas
        {
            get { return _floatBreakDatas; }
        }

        /// <summary>
        /// Load and unload buff factors share the BuffFacorData type and differ only by tag, 5 for
        /// load and 6 for unload. Swapping the tags would swap their meaning for existing data.
        /// </summary>
        private readonly System.Collections.Generic.List<BuffFacorData> _loadBuffFacors = new System.Collections.Generic.List<BuffFacorData>();
        [ProtoMember(5, Name = @"loadBuffFacors", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<BuffFacorData> loadBuffFacors
        {
            get { return _loadBuffFacors; }
        }

        private readonly System.Collections.Generic.List<BuffFacorData> _unBuffFacors = new System.Collections.Generic.List<BuffFacorData>();
        [ProtoMember(6, Name = @"unBuffFacors", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<BuffFacorData> unBuffFacors
        {
            get { return _unBuffFacors; }
        }

        /// <summary>
        /// Added buffs are sent as full BuffData records under tag 7, while removed ones are sent
        /// only as long ids under tag 8.
        /// </summary>
        private readonly System.Collections.Generic.List<BuffData> _loadBuffDatas = new System.Collections.Generic.List<BuffData>();
        [ProtoMember(7, Name = @"loadBuffDatas", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<BuffData> loadBuffDatas
        {
            get { return _loadBuffDatas; }
        }

        /// <summary>
        /// Not packed, so each removed id is its own tag 8 entry, and a negative id costs ten bytes
        /// in TwosComplement form.
        /// </summary>
        private readonly System.Collections.Generic.List<long> _unBuffDataIds = new System.Collections.Generic.List<long>();
        [ProtoMember(8, Name = @"unBuffDataIds", DataFormat = DataFormat.TwosComplement)]
        public System.Collections.Generic.List<long> unBuffDataIds
        {
            get { return _unBuffDataIds; }
        }

        /// <summary>
        /// Holds MoveEventData entries under tag 9.
        /// </summary>
        private readonly System.Collections.Generic.List<MoveEventData> _mvbds = new System.Collections.Generic.List<MoveEventData>();
        [ProtoMember(9, Name = @"mvbds", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<MoveEventData> mvbds
        {
            get { return _mvbds; }
        }

        /// <summary>
        /// A separate list of deaths from CheckBattleOnceData.deads. The two lists share the
        /// DeadExportData type, but this code does not link them.
        /// </summary>
        private readonly System.Collections.Generic.List<DeadExportData> _deads = new System.Collections.Generic.List<DeadExportData>();
        [ProtoMember(10, Name = @"deads", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<DeadExportData> deads
        {
            get { return _deads; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

	/// <summary>
	/// Records one death: the guid that died, the guid of its source and a fakeDead flag. Both
	/// guids default to 0 and are omitted when 0.
	/// </summary>
	[System.Serializable, ProtoContract(Name = @"DeadExportData")]
	public class DeadExportData : IExtensible
	{
		private long _deadGUID;
		[ProtoMember(1, IsRequired = false, Name=@"deadGUID", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long deadGUID
		{
			get { return _deadGUID; }
			set { _deadGUID = value; }
		}
		private long _sourceGUID;
		[ProtoMember(2, IsRequired = false, Name=@"sourceGUID", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long sourceGUID
		{
			get { return _sourceGUID; }
			set { _sourceGUID = value; }
		}
		/// <summary>
		/// false is the default and is not written, so only a true flag adds bytes to the message.
		/// </summary>
		private bool _fakeDead;
		[ProtoMember(3, IsRequired = false, Name=@"fakeDead", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool fakeDead
		{
			get { return _fakeDead; }
			set { _fakeDead = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
    
    /// <summary>
    /// 数值数据
    /// </summary>
	[System.Serializable, ProtoContract(Name = @"HpExportData")]
	public class HpExportData : IExtensible
	{
		/// <summary>
		/// A signed change written as a TwosComplement varint. A zero delta is omitted, small
		/// positive deltas take one or two bytes, and any negative delta takes ten bytes because it
		/// is sign-extended to 64 bits.
		/// </summary>
		private int _hpDelta;
		[ProtoMember(1, IsRequired = false, Name=@"hpDelta", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int hpDelta
		{
			get { return _hpDelta; }
			set { _hpDelta = value; }
		}
		private long _targetGUID;
		[ProtoMember(2, IsRequired = false, Name=@"targetGUID", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long targetGUID
		{
			get { return _targetGUID; }
			set { _targetGUID = value; }
		}
		/// <summary>
		/// Enum under tag 3. InfSpecialType.None is the declared default and is not written.
		/// </summary>
		private InfSpecialType _infType;
		[ProtoMember(3, IsRequired = false, Name=@"infType", DataFormat = DataFormat.TwosComplement), DefaultValue(InfSpecialType.None)]
		public InfSpecialType infType
		{
			get { return _infType; }
			set { _infType = value; }
		}
		private long _sourceGUID;
		[ProtoMember(4, IsRequired = false, Name=@"sourceGUID", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long sourceGUID
		{
			get { return _sourceGUID; }
			set { _sourceGUID = value; }
		}
		/// <summary>
		/// Sits beside hpDelta in the same record as an independent int. It defaults to 0 and is
		/// omitted when 0, so its absence does not mean hpDelta is absent.
		/// </summary>
		private int _spareHp;
		[ProtoMember(5, IsRequired = false, Name=@"spareHp", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int spareHp
		{
			get { return _spareHp; }
			set { _spareHp = value; }
		}
		/// <summary>
		/// Keeps unknown tags for round-tripping, like the other contracts here.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    

}
