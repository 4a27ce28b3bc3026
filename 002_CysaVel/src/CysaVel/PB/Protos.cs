#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CysaVel.PB
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MpExportData")]
    public partial class MpExportData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// mpDelta uses TwosComplement, which is a plain varint with no zigzag step. The value 5
        /// takes one byte after the tag, but -5 is sign-extended to 64 bits and takes ten bytes.
        /// Zero equals the DefaultValue and is not written, so a reader cannot tell an explicit
        /// zero from a field that was never set.
        /// </summary>
        private int _mpDelta;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mpDelta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mpDelta
        {
            get { return _mpDelta; }
            set { _mpDelta = value; }
        }
        /// <summary>
        /// A long at tag 2, encoded by the same varint rule. A GUID of 0 is omitted on the wire and
        /// reads back exactly as if it had been left unset.
        /// </summary>
        private long _targetGUID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"targetGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long targetGUID
        {
            get { return _targetGUID; }
            set { _targetGUID = value; }
        }
        /// <summary>
        /// The initializer and the DefaultValue are both InfSpecialType.None. None is skipped on
        /// write, and an absent tag leaves the initializer in place. The two must therefore stay
        /// equal, or an unset value would change across a round trip. The enum travels as its
        /// underlying integer, so renumbering InfSpecialType members changes what existing bytes
        /// decode to.
        /// </summary>
        private InfSpecialType _infType = CysaVel.PB.InfSpecialType.None;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"infType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(CysaVel.PB.InfSpecialType.None)]
        public InfSpecialType infType
        {
            get { return _infType; }
            set { _infType = value; }
        }
        /// <summary>
        /// Holds fields whose tags this class does not declare. protobuf-net fills it while reading
        /// and writes it back out, so a message passed through unchanged keeps fields that a peer
        /// with a larger contract added. GetExtensionObject creates the buffer only when
        /// createIfMissing is true, so messages that never carried unknown data leave it null.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AngerExportData")]
    public partial class AngerExportData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Same layout as MpExportData without the enum: angerDelta at tag 1 and targetGUID at tag
        /// 2. Both are varints, where a negative value costs ten bytes and zero is not sent.
        /// </summary>
        private int _angerDelta;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"angerDelta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int angerDelta
        {
            get { return _angerDelta; }
            set { _angerDelta = value; }
        }
        private long _targetGUID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"targetGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long targetGUID
        {
            get { return _targetGUID; }
            set { _targetGUID = value; }
        }
        /// <summary>
        /// Each class keeps its own unknown-field buffer, because the buffer belongs to one
        /// instance and is re-emitted only with that instance.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FloatBreakData")]
    public partial class FloatBreakData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Here sourceGUID is tag 1 and targetGUID is tag 2, while MoveEventData uses the reverse
        /// order. Tags are per message, so code copied between the two must keep each message's own
        /// numbering.
        /// </summary>
        private long _sourceGUID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sourceGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long sourceGUID
        {
            get { return _sourceGUID; }
            set { _sourceGUID = value; }
        }
        private long _targetGUID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"targetGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long targetGUID
        {
            get { return _targetGUID; }
            set { _targetGUID = value; }
        }
        /// <summary>
        /// SpeState.NONE is both the initializer and the default. NONE is never written, and it is
        /// what a reader sees when tag 3 is missing.
        /// </summary>
        private SpeState _speState = SpeState.NONE;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"speState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(SpeState.NONE)]
        public SpeState speState
        {
            get { return _speState; }
            set { _speState = value; }
        }
        /// <summary>
        /// FixedSize writes the float as four little-endian bytes after the tag, whatever its
        /// magnitude. So 0.5f and 1000f each cost five bytes, while 0f matches the default and is
        /// skipped.
        /// </summary>
        private float _duration;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"duration", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float duration
        {
            get { return _duration; }
            set { _duration = value; }
        }
        /// <summary>
        /// Encoded like duration. Any non-zero value, negative ones included, is written, and only
        /// a value equal to the 0f default is dropped.
        /// </summary>
        private float _height;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"height", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float height
        {
            get { return _height; }
            set { _height = value; }
        }
        /// <summary>
        /// Starts as string.Empty to match the "" default, so an empty name is not sent and an
        /// absent one reads back as empty rather than null. protobuf-net also skips a null string
        /// on write, so a null assigned here arrives at the reader as an empty string.
        /// </summary>
        private string _hitAniRes = string.Empty;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"hitAniRes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string hitAniRes
        {
            get { return _hitAniRes; }
            set { _hitAniRes = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MoveEventData")]
    public partial class MoveEventData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// targetGUID is tag 1 and sourceGUID is tag 2 in this message. Both are plain varints, and
        /// a zero id is omitted.
        /// </summary>
        private long _targetGUID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"targetGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long targetGUID
        {
            get { return _targetGUID; }
            set { _targetGUID = value; }
        }
        private long _sourceGUID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"sourceGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long sourceGUID
        {
            get { return _sourceGUID; }
            set { _sourceGUID = value; }
        }
        /// <summary>
        /// A float in four fixed bytes. Here it is a float, while BuffData.duration is a varint
        /// long, so values moved between them need an explicit conversion.
        /// </summary>
        private float _duration;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"duration", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float duration
        {
            get { return _duration; }
            set { _duration = value; }
        }
        /// <summary>
        /// A nested ServerVector3, written length-prefixed under tag 4. It starts null, a null
        /// value is not written, and a reader gets null when tag 4 was absent, so consumers must
        /// check it before reading its members.
        /// </summary>
        private ServerVector3 _dir = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"dir", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ServerVector3 dir
        {
            get { return _dir; }
            set { _dir = value; }
        }
        /// <summary>
        /// A fixed four-byte float. A speed of 0f is not sent and reads back as 0f.
        /// </summary>
        private float _speed;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float speed
        {
            get { return _speed; }
            set { _speed = value; }
        }
        /// <summary>
        /// Independent of dir: either, both or neither may be present. Each is null whenever its
        /// own tag is missing, so setting one says nothing about the other.
        /// </summary>
        private ServerVector3 _targetPos = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"targetPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ServerVector3 targetPos
        {
            get { return _targetPos; }
            set { _targetPos = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuffFacorData")]
    public partial class BuffFacorData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// factorId and buffId are varint ints at tags 1 and 4, with targetGUID at tag 2. A zero in
        /// any of them is omitted and reads back as zero.
        /// </summary>
        private int _factorId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"factorId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int factorId
        {
            get { return _factorId; }
            set { _factorId = value; }
        }
        private long _targetGUID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"targetGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long targetGUID
        {
            get { return _targetGUID; }
            set { _targetGUID = value; }
        }
        /// <summary>
        /// A fixed four-byte float at tag 3. It is the only non-integer field in this message, and
        /// a val of 0f is not written.
        /// </summary>
        private float _val;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"val", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float val
        {
            get { return _val; }
            set { _val = value; }
        }
        private int _buffId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"buffId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int buffId
        {
            get { return _buffId; }
            set { _buffId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuffData")]
    public partial class BuffData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// uid, sourceUid and targetUid are longs at tags 1, 3 and 4, and bufferId is an int at tag
        /// 2. All are plain varints, so an id with its top bit set takes the full ten bytes, and an
        /// id of 0 is not sent.
        /// </summary>
        private long _uid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        private int _bufferId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"bufferId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int bufferId
        {
            get { return _bufferId; }
            set { _bufferId = value; }
        }
        private long _sourceUid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"sourceUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long sourceUid
        {
            get { return _sourceUid; }
            set { _sourceUid = value; }
        }
        private long _targetUid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"targetUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long targetUid
        {
            get { return _targetUid; }
            set { _targetUid = value; }
        }
        /// <summary>
        /// Unlike the float durations of FloatBreakData and MoveEventData, this one is a varint
        /// long. Assigning a float such as 2.5 would need a cast, and the cast truncates it to 2.
        /// </summary>
        private long _duration;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long duration
        {
            get { return _duration; }
            set { _duration = value; }
        }
        /// <summary>
        /// An int at tag 6. A layer count of 0 matches the default, so it is not written and reads
        /// back as 0.
        /// </summary>
        private int _bufferLayerNum;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"bufferLayerNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int bufferLayerNum
        {
            get { return _bufferLayerNum; }
            set { _bufferLayerNum = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LotteryBaseData")]
    public partial class LotteryBaseData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The paired gold counters are separate fields, and nothing here keeps goldUsedFreeCounts
        /// at or below goldTotalFreeCounts. A difference that a caller computes, such as 3 total
        /// minus 1 used giving 2, relies on the sender keeping the pair consistent.
        /// </summary>
        private int _goldTotalFreeCounts;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"goldTotalFreeCounts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int goldTotalFreeCounts
        {
            get { return _goldTotalFreeCounts; }
            set { _goldTotalFreeCounts = value; }
        }
        private int _goldUsedFreeCounts;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"goldUsedFreeCounts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int goldUsedFreeCounts
        {
            get { return _goldUsedFreeCounts; }
            set { _goldUsedFreeCounts = value; }
        }
        /// <summary>
        /// A varint int at tag 3, held with no relation enforced to the two fields above it.
        /// </summary>
        private int _goldLeftMustCounts;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"goldLeftMustCounts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int goldLeftMustCounts
        {
            get { return _goldLeftMustCounts; }
            set { _goldLeftMustCounts = value; }
        }
        /// <summary>
        /// A varint long at tag 4, with no unit implied by the encoding. A zero is omitted, so a
        /// record whose time was never set reads 0 here.
        /// </summary>
        private long _lastGoldChouKaTime;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"lastGoldChouKaTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long lastGoldChouKaTime
        {
            get { return _lastGoldChouKaTime; }
            set { _lastGoldChouKaTime = value; }
        }
        /// <summary>
        /// rubyLeftMustCounts and lastRubyChouKaTime at tags 5 and 6 follow the same encoding as
        /// the gold pair at tags 3 and 4. The ruby side has no total or used free-count fields.
        /// </summary>
        private int _rubyLeftMustCounts;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"rubyLeftMustCounts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rubyLeftMustCounts
        {
            get { return _rubyLeftMustCounts; }
            set { _rubyLeftMustCounts = value; }
        }
        private long _lastRubyChouKaTime;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"lastRubyChouKaTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long lastRubyChouKaTime
        {
            get { return _lastRubyChouKaTime; }
            set { _lastRubyChouKaTime = value; }
        }
        /// <summary>
        /// The two goods ids are ints at tags 7 and 8, with ruby before gold, which is the reverse
        /// of the order in the fields above. The tag, not the declaration order, decides what a
        /// reader matches.
        /// </summary>
        private int _rubyBuyGoodsId;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"rubyBuyGoodsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rubyBuyGoodsId
        {
            get { return _rubyBuyGoodsId; }
            set { _rubyBuyGoodsId = value; }
        }
        private int _goldBuyGoodsId;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"goldBuyGoodsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int goldBuyGoodsId
        {
            get { return _goldBuyGoodsId; }
            set { _goldBuyGoodsId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DeviceInfo")]
    public partial class DeviceInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The string fields at tags 1, 2, 3, 6 and 9 all start as "" and share the "" default. An
        /// empty string is not written, and an absent or null value comes back as "" after a round
        /// trip.
        /// </summary>
        private string _deviceIdentifier = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"deviceIdentifier", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string deviceIdentifier
        {
            get { return _deviceIdentifier; }
            set { _deviceIdentifier = value; }
        }
        private string _deviceModel = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"deviceModel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string deviceModel
        {
            get { return _deviceModel; }
            set { _deviceModel = value; }
        }
        private string _deviceName = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"deviceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string deviceName
        {
            get { return _deviceName; }
            set { _deviceName = value; }
        }
        /// <summary>
        /// processorCount and processorFrequency are varint ints at tags 4 and 5. Zero is omitted,
        /// so a reader cannot tell an unknown value from a reported zero.
        /// </summary>
        private int _processorCount;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"processorCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int processorCount
        {
            get { return _processorCount; }
            set { _processorCount = value; }
        }
        private int _processorFrequency;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"processorFrequency", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int processorFrequency
        {
            get { return _processorFrequency; }
            set { _processorFrequency = value; }
        }
        private string _operatingSystem = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"operatingSystem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string operatingSystem
        {
            get { return _operatingSystem; }
            set { _operatingSystem = value; }
        }
        /// <summary>
        /// An int, so the value must fit in the int range, up to 2147483647. The setter stores
        /// whatever it is given without clamping.
        /// </summary>
        private int _systemMemorySize;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"systemMemorySize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int systemMemorySize
        {
            get { return _systemMemorySize; }
            set { _systemMemorySize = value; }
        }
        /// <summary>
        /// Stored as a plain int rather than an enum, so any integer round-trips unchanged and the
        /// receiver decides what each number means. The capitalised name is the one written into
        /// the contract.
        /// </summary>
        private int _GraphicsDeviceType;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"GraphicsDeviceType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int GraphicsDeviceType
        {
            get { return _GraphicsDeviceType; }
            set { _GraphicsDeviceType = value; }
        }
        /// <summary>
        /// The last declared field, at tag 9. Like the other strings in this class, it defaults to
        /// "" and is not sent when empty.
        /// </summary>
        private string _uniqueId = "";
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"uniqueId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string uniqueId
        {
            get { return _uniqueId; }
            set { _uniqueId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayMethodBaseInfo")]
    public partial class PlayMethodBaseInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Nested as usedata by most of the PlayMethod records below. leftUseCount and
        /// totleUseCount are independent fields, and nothing here derives one from the other or
        /// keeps left at or below the total.
        /// </summary>
        private int _leftUseCount;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"leftUseCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int leftUseCount
        {
            get { return _leftUseCount; }
            set { _leftUseCount = value; }
        }
        private int _totleUseCount;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"totleUseCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int totleUseCount
        {
            get { return _totleUseCount; }
            set { _totleUseCount = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayMethodArenaInfo")]
    public partial class PlayMethodArenaInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The nested PlayMethodBaseInfo starts null and is not written while null. When tag 1 is
        /// absent the reader gets null, so even reading the use counts needs a null check.
        /// </summary>
        private PlayMethodBaseInfo _usedata = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"usedata", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PlayMethodBaseInfo usedata
        {
            get { return _usedata; }
            set { _usedata = value; }
        }
        /// <summary>
        /// Bools are written as varint 0 or 1. false matches the default and is skipped, so only
        /// true flags appear on the wire, and a missing flag reads as false.
        /// </summary>
        private bool _isCanBuy = false;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"isCanBuy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(false)]
        public bool isCanBuy
        {
            get { return _isCanBuy; }
            set { _isCanBuy = value; }
        }
        /// <summary>
        /// A varint bool at tag 3, encoded and defaulted like isCanBuy.
        /// </summary>
        private bool _isCanGetDayPointReward = false;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"isCanGetDayPointReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(false)]
        public bool isCanGetDayPointReward
        {
            get { return _isCanGetDayPointReward; }
            set { _isCanGetDayPointReward = value; }
        }
        /// <summary>
        /// A varint bool at tag 4. Each flag is independent, so any combination of the three can be
        /// set.
        /// </summary>
        private bool _isCanGetTopReward = false;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"isCanGetTopReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(false)]
        public bool isCanGetTopReward
        {
            get { return _isCanGetTopReward; }
            set { _isCanGetTopReward = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayMethodConvoyInfo")]
    public partial class PlayMethodConvoyInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Same nested usedata at tag 1 as the arena record, also null when absent.
        /// </summary>
        private PlayMethodBaseInfo _usedata = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"usedata", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PlayMethodBaseInfo usedata
        {
            get { return _usedata; }
            set { _usedata = value; }
        }
        /// <summary>
        /// A varint long at tag 2. A value of 0 is not written and reads back as 0.
        /// </summary>
        private long _kingSkillTime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"kingSkillTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long kingSkillTime
        {
            get { return _kingSkillTime; }
            set { _kingSkillTime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayMethodBloodBattle")]
    public partial class PlayMethodBloodBattle : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// usedata at tag 1 is null unless a sender set it.
        /// </summary>
        private PlayMethodBaseInfo _usedata = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"usedata", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PlayMethodBaseInfo usedata
        {
            get { return _usedata; }
            set { _usedata = value; }
        }
        /// <summary>
        /// A varint long at tag 2. As with kingSkillTime, zero is omitted on the wire.
        /// </summary>
        private long _cdTime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cdTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long cdTime
        {
            get { return _cdTime; }
            set { _cdTime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayMethodDestroyEnemyInfo")]
    public partial class PlayMethodDestroyEnemyInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Carries only the shared usedata, so a message whose usedata is null encodes with no
        /// fields at all.
        /// </summary>
        private PlayMethodBaseInfo _usedata = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"usedata", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PlayMethodBaseInfo usedata
        {
            get { return _usedata; }
            set { _usedata = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayMethodOutskirtsBossInfo")]
    public partial class PlayMethodOutskirtsBossInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A repeated field at tag 3. Each TimePeroid is written as its own length-prefixed entry
        /// under the same tag, in list order. The list is readonly and created up front, so it is
        /// never null. protobuf-net adds decoded items to this existing list, so deserializing into
        /// an object that already holds entries appends to them rather than replacing them. An
        /// empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TimePeroid> _doubleRewardTime = new global::System.Collections.Generic.List<TimePeroid>();
        [global::ProtoBuf.ProtoMember(3, Name = @"doubleRewardTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TimePeroid> doubleRewardTime
        {
            get { return _doubleRewardTime; }
        }

        /// <summary>
        /// Besides the list, this unknown-field buffer is the only other member of this class, and
        /// it is read and written as in the other classes.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayMethodBREAKTHROUGHInfo")]
    public partial class PlayMethodBREAKTHROUGHInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// default(bool) is false, so this field behaves like the false-defaulted flags elsewhere:
        /// it is written only when true.
        /// </summary>
        private bool _isBattle = default(bool);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"isBattle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isBattle
        {
            get { return _isBattle; }
            set { _isBattle = value; }
        }
        /// <summary>
        /// A varint bool at tag 2, independent of isBattle. It is omitted when false.
        /// </summary>
        private bool _isCanGetPointReward = default(bool);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"isCanGetPointReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isCanGetPointReward
        {
            get { return _isCanGetPointReward; }
            set { _isCanGetPointReward = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayMethodTeamCopyInfo")]
    public partial class PlayMethodTeamCopyInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The same usedata and isCanBuy pair, at the same tags 1 and 2 as PlayMethodArenaInfo, but
        /// without the two reward flags.
        /// </summary>
        private PlayMethodBaseInfo _usedata = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"usedata", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PlayMethodBaseInfo usedata
        {
            get { return _usedata; }
            set { _usedata = value; }
        }
        /// <summary>
        /// isCanBuy is a varint bool that is sent only when true. A missing tag 2 reads as false.
        /// </summary>
        private bool _isCanBuy = false;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"isCanBuy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(false)]
        public bool isCanBuy
        {
            get { return _isCanBuy; }
            set { _isCanBuy = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayMethodCirculationTaskInfo")]
    public partial class PlayMethodCirculationTaskInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds only usedata at tag 1. It is null when absent, so callers check it before reading
        /// leftUseCount or totleUseCount.
        /// </summary>
        private PlayMethodBaseInfo _usedata = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"usedata", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PlayMethodBaseInfo usedata
        {
            get { return _usedata; }
            set { _usedata = value; }
        }
        /// <summary>
        /// The unknown-field buffer here works the same way as in every other class in this
        /// namespace.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
