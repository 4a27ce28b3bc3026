/*
 * Defines the protobuf-net message contracts that carry one group of features between two
 * endpoints. Each class is a plain data holder whose members are bound to fixed field numbers, so
 * the bytes on the wire depend on those numbers and not on the C# names. Most classes come in
 * pairs whose names differ only by a CS or SC prefix, and several share element types such as
 * ChampionsZhenRongHeroInfo, OneFightInfo and ChampionsGambleSimpleInfo. Scalar members whose
 * value equals their declared default are left out of the output, and list members can only be
 * filled in place. Each class keeps fields it does not recognise in its own extension object, so
 * they survive a read-then-write round trip.
 */
namespace CysaVel.PB
{
  /// <summary>
  /// Message with seven fields numbered 1 to 7. The contract name is given as a literal, so
  /// renaming the C# class leaves the schema name unchanged, while changing any ProtoMember number
  /// changes the wire layout.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCRequestChampionsZhenRong")]
  public class SCRequestChampionsZhenRong : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net builds an instance through this empty constructor and then assigns members as
    /// their field numbers arrive. Any field absent from the input keeps its CLR default: null for
    /// references, 0 for numbers, false for bools.
    /// </summary>
    public SCRequestChampionsZhenRong() {}
    
    /// <summary>
    /// Nested message held by reference. DefaultValue(null) plus IsRequired = false means a null
    /// player is simply not written, and a reader that finds no field 1 leaves it null, so callers
    /// must check for null before use.
    /// </summary>
    private PlayerSimpleInfo _player;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public PlayerSimpleInfo player
    {
      get { return _player; }
      set { _player = value; }
    }

    /// <summary>
    /// The list is readonly and the property has no setter, so deserialization appends into this
    /// same instance. Each element goes out as its own length-delimited record under key (2
    /// &lt;&lt; 3) | 2 = 18, so three heroes produce three records with key 18. An empty list
    /// writes nothing, and merging into an object that already holds items adds to them rather than
    /// replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ChampionsZhenRongHeroInfo> _jiFenZhenRongHeros = new global::System.Collections.Generic.List<ChampionsZhenRongHeroInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"jiFenZhenRongHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChampionsZhenRongHeroInfo> jiFenZhenRongHeros
    {
      get { return _jiFenZhenRongHeros; }
    }

    private int _step;
    /// <summary>
    /// TwosComplement writes the int as a plain varint under key (3 &lt;&lt; 3) | 0 = 24. For
    /// example, a step of 5 encodes as bytes 0x18 0x05. A negative value is sign-extended to 64
    /// bits and takes ten value bytes, and a value of 0 matches the DefaultValue and is omitted, so
    /// 0 and absent read back the same.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int step
    {
      get { return _step; }
      set { _step = value; }
    }

    /// <summary>
    /// Field numbers are scoped to each message, so this tag 4 is independent of tag 4 on
    /// SCRequestChampionsResult even though the two members share a name. Only the number travels
    /// on the wire; the Name string does not.
    /// </summary>
    private int _iVoctoryTimes;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iVoctoryTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int iVoctoryTimes
    {
      get { return _iVoctoryTimes; }
      set { _iVoctoryTimes = value; }
    }

    /// <summary>
    /// The order of the two attributes differs from its neighbours but has no effect, since C#
    /// attributes are unordered and protobuf-net reads both.
    /// </summary>
    private int _iFailedTimes;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"iFailedTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int iFailedTimes
    {
      get { return _iFailedTimes; }
      set { _iFailedTimes = value; }
    }

    /// <summary>
    /// A bool is sent as a one-byte varint, 0 or 1. Because its default is false, only true values
    /// are actually written.
    /// </summary>
    private bool _isOnLine;
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isOnLine", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isOnLine
    {
      get { return _isOnLine; }
      set { _isOnLine = value; }
    }

    /// <summary>
    /// A 64-bit member under key (7 &lt;&lt; 3) | 0 = 56. Values above the int range are kept
    /// intact, since the reader fills a long field.
    /// </summary>
    private long _noChangeTime;
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"noChangeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long noChangeTime
    {
      get { return _noChangeTime; }
      set { _noChangeTime = value; }
    }
    /// <summary>
    /// Holds wire fields this class does not declare. It stays null until protobuf-net asks for it
    /// with createIfMissing set, so messages without unknown data allocate nothing extra.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, reachable only through an IExtensible reference. It
    /// passes the field by ref so the library can lazily create and store the extension in this
    /// instance; with createIfMissing false and nothing stored, the library returns null instead of
    /// creating one.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Message with a single repeated field of ChampionHeroInfo. This is a different element type
  /// from the ChampionsZhenRongHeroInfo lists in the neighbouring SC messages, so items cannot be
  /// moved between them without conversion.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSSaveChampionsZhenRong")]
  public class CSSaveChampionsZhenRong : global::ProtoBuf.IExtensible
  {
    public CSSaveChampionsZhenRong() {}
    
    /// <summary>
    /// Filled in place like every list in this namespace; the sender adds items to zhenRongHeros
    /// before serializing, and an empty list produces a zero-length message unless extension data
    /// is present.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ChampionHeroInfo> _zhenRongHeros = new global::System.Collections.Generic.List<ChampionHeroInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"zhenRongHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChampionHeroInfo> zhenRongHeros
    {
      get { return _zhenRongHeros; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries the same ChampionsZhenRongHeroInfo list as SCRequestChampionsZhenRong, but under field
  /// 1 instead of field 2. The two messages are therefore not wire-compatible even where their
  /// contents overlap.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCSaveChampionsZhenRong")]
  public class SCSaveChampionsZhenRong : global::ProtoBuf.IExtensible
  {
    public SCSaveChampionsZhenRong() {}
    
    private readonly global::System.Collections.Generic.List<ChampionsZhenRongHeroInfo> _jiFenZhenRongHeros = new global::System.Collections.Generic.List<ChampionsZhenRongHeroInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"jiFenZhenRongHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChampionsZhenRongHeroInfo> jiFenZhenRongHeros
    {
      get { return _jiFenZhenRongHeros; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Single long identifier under field 1. Since 0 equals the declared default it is never written,
  /// so a receiver cannot tell a zero id from a missing one.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSRequestChampionsResult")]
  public class CSRequestChampionsResult : global::ProtoBuf.IExtensible
  {
    public CSRequestChampionsResult() {}
    
    private long _oneFightUid;
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"oneFightUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long oneFightUid
    {
      get { return _oneFightUid; }
      set { _oneFightUid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Response-shaped message with six optional fields; every scalar here defaults to 0 or false and
  /// is omitted at that value.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCRequestChampionsResult")]
  public class SCRequestChampionsResult : global::ProtoBuf.IExtensible
  {
    public SCRequestChampionsResult() {}
    
    /// <summary>
    /// Holds one OneFightInfo, not a list. It defaults to null and is omitted when null, so readers
    /// should expect null whenever field 1 was not sent.
    /// </summary>
    private OneFightInfo _saiChengInfos;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"saiChengInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public OneFightInfo saiChengInfos
    {
      get { return _saiChengInfos; }
      set { _saiChengInfos = value; }
    }

    /// <summary>
    /// False is the default and is never written; only a true flag adds bytes to the message.
    /// </summary>
    private bool _isOut;
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isOut", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isOut
    {
      get { return _isOut; }
      set { _isOut = value; }
    }

    /// <summary>
    /// Plain varint int; a rank of 0 is indistinguishable from an absent field after reading.
    /// </summary>
    private int _iRank;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int iRank
    {
      get { return _iRank; }
      set { _iRank = value; }
    }

    private int _iVoctoryTimes;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iVoctoryTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int iVoctoryTimes
    {
      get { return _iVoctoryTimes; }
      set { _iVoctoryTimes = value; }
    }

    private int _iFailedTimes;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"iFailedTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int iFailedTimes
    {
      get { return _iFailedTimes; }
      set { _iFailedTimes = value; }
    }

    /// <summary>
    /// Same encoding rules as the other ints. A value of 300, for example, takes two varint bytes,
    /// 0xAC 0x02, after the key byte 0x30.
    /// </summary>
    private int _iIntegral;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"iIntegral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int iIntegral
    {
      get { return _iIntegral; }
      set { _iIntegral = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request carrying one int under field 1. Any int, including negatives, round-trips, and 0 is
  /// left out of the output.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSOpenChampionsBox")]
  public class CSOpenChampionsBox : global::ProtoBuf.IExtensible
  {
    public CSOpenChampionsBox() {}
    
    private int _fightType;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fightType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fightType
    {
      get { return _fightType; }
      set { _fightType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Repeated SingleObject items under field 1, appended into the readonly list on read; their
  /// order on the wire is preserved in the list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCOpenChampionsBox")]
  public class SCOpenChampionsBox : global::ProtoBuf.IExtensible
  {
    public SCOpenChampionsBox() {}
    
    private readonly global::System.Collections.Generic.List<SingleObject> _rewards = new global::System.Collections.Generic.List<SingleObject>();
    [global::ProtoBuf.ProtoMember(1, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SingleObject> rewards
    {
      get { return _rewards; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries the same single long field layout as CSRequestChampionsResult, so the bytes of one
  /// would also parse as the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSChampionsPlayback")]
  public class CSChampionsPlayback : global::ProtoBuf.IExtensible
  {
    public CSChampionsPlayback() {}
    
    private long _oneFightUid;
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"oneFightUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long oneFightUid
    {
      get { return _oneFightUid; }
      set { _oneFightUid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The widest message here, with nine fields mixing scalars, nested ServerVector3 and
  /// ChampionsPlaybackPlayerInfo messages, and a repeated ChampionsPlaybackInfo list. Every member
  /// is optional, so any subset may arrive.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCChampionsPlayback")]
  public class SCChampionsPlayback : global::ProtoBuf.IExtensible
  {
    public SCChampionsPlayback() {}
    
    private int _sceneId;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sceneId
    {
      get { return _sceneId; }
      set { _sceneId = value; }
    }

    /// <summary>
    /// Declared long and sent as a two's-complement varint, so fractional coordinates cannot travel
    /// in this field; only whole numbers round-trip.
    /// </summary>
    private long _normalCameraPositionZ;
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"normalCameraPositionZ", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long normalCameraPositionZ
    {
      get { return _normalCameraPositionZ; }
      set { _normalCameraPositionZ = value; }
    }

    /// <summary>
    /// Nested ServerVector3 message, written length-delimited under key (3 &lt;&lt; 3) | 2 = 26. It
    /// is null unless the sender set it.
    /// </summary>
    private ServerVector3 _cameraPos;
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cameraPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ServerVector3 cameraPos
    {
      get { return _cameraPos; }
      set { _cameraPos = value; }
    }

    /// <summary>
    /// Same type and null default as cameraPos, under field 4; the two are told apart only by field
    /// number.
    /// </summary>
    private ServerVector3 _cameraAngle;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cameraAngle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public ServerVector3 cameraAngle
    {
      get { return _cameraAngle; }
      set { _cameraAngle = value; }
    }

    /// <summary>
    /// Both player infos use one type and differ only by field number (5 and 6), so swapping the
    /// numbers would swap the two sides for any peer.
    /// </summary>
    private ChampionsPlaybackPlayerInfo _atkPlayerInfo;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"atkPlayerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public ChampionsPlaybackPlayerInfo atkPlayerInfo
    {
      get { return _atkPlayerInfo; }
      set { _atkPlayerInfo = value; }
    }

    private ChampionsPlaybackPlayerInfo _defPlayerInfo;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"defPlayerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public ChampionsPlaybackPlayerInfo defPlayerInfo
    {
      get { return _defPlayerInfo; }
      set { _defPlayerInfo = value; }
    }

    /// <summary>
    /// Elements arrive in the sender's order and are appended in that order, and no count is sent
    /// separately; the list length is however many field-7 records were read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ChampionsPlaybackInfo> _playbackInfos = new global::System.Collections.Generic.List<ChampionsPlaybackInfo>();
    [global::ProtoBuf.ProtoMember(7, Name=@"playbackInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChampionsPlaybackInfo> playbackInfos
    {
      get { return _playbackInfos; }
    }

    /// <summary>
    /// Long id under field 8; 0 is omitted like every default here.
    /// </summary>
    private long _playerId;
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }

    /// <summary>
    /// Int under field 9 with the usual zero-omission rule.
    /// </summary>
    private int _battleTime;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"battleTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int battleTime
    {
      get { return _battleTime; }
      set { _battleTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has no declared fields, so without extension data it serializes to zero bytes and its presence
  /// alone is the content.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetChampionsGamble")]
  public class CSGetChampionsGamble : global::ProtoBuf.IExtensible
  {
    public CSGetChampionsGamble() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Combines a flag, a ChampionsGamblePlayerInfo list and three scalars under fields 1 to 5.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetChampionsGamble")]
  public class SCGetChampionsGamble : global::ProtoBuf.IExtensible
  {
    public SCGetChampionsGamble() {}
    
    private bool _isGamble;
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isGamble", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isGamble
    {
      get { return _isGamble; }
      set { _isGamble = value; }
    }

    private readonly global::System.Collections.Generic.List<ChampionsGamblePlayerInfo> _gamblePlayerInfo = new global::System.Collections.Generic.List<ChampionsGamblePlayerInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"gamblePlayerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChampionsGamblePlayerInfo> gamblePlayerInfo
    {
      get { return _gamblePlayerInfo; }
    }

    /// <summary>
    /// Two separate int counters under fields 3 and 4; each is omitted at 0.
    /// </summary>
    private int _norMoneyCount;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"norMoneyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int norMoneyCount
    {
      get { return _norMoneyCount; }
      set { _norMoneyCount = value; }
    }

    private int _supecialMoneyCount;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"supecialMoneyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int supecialMoneyCount
    {
      get { return _supecialMoneyCount; }
      set { _supecialMoneyCount = value; }
    }

    /// <summary>
    /// Long id under field 5 of this message; note the distinct playerid member in
    /// CSChampionsGambleDone uses field 1 instead.
    /// </summary>
    private long _gamblePlayerid;
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gamblePlayerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long gamblePlayerid
    {
      get { return _gamblePlayerid; }
      set { _gamblePlayerid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two scalars: a long id and an int. Although named like a flag, isNormal is an int, so any
  /// integer value, not just 0 or 1, survives the round trip.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSChampionsGambleDone")]
  public class CSChampionsGambleDone : global::ProtoBuf.IExtensible
  {
    public CSChampionsGambleDone() {}
    
    private long _playerid;
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long playerid
    {
      get { return _playerid; }
      set { _playerid = value; }
    }

    /// <summary>
    /// Encoded as a varint int; a value of 1 writes key 0x10 followed by 0x01, while 0 writes
    /// nothing.
    /// </summary>
    private int _isNormal;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isNormal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isNormal
    {
      get { return _isNormal; }
      set { _isNormal = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reuses the ChampionsGambleSimpleInfo list type also found in SCRefrehsChampionsGamble, but at
  /// field 2 here versus field 1 there.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCChampionsGambleDone")]
  public class SCChampionsGambleDone : global::ProtoBuf.IExtensible
  {
    public SCChampionsGambleDone() {}
    
    private bool _isGamble;
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isGamble", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isGamble
    {
      get { return _isGamble; }
      set { _isGamble = value; }
    }

    private readonly global::System.Collections.Generic.List<ChampionsGambleSimpleInfo> _gamblesimpleInfo = new global::System.Collections.Generic.List<ChampionsGambleSimpleInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"gamblesimpleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChampionsGambleSimpleInfo> gamblesimpleInfo
    {
      get { return _gamblesimpleInfo; }
    }

    /// <summary>
    /// Long id under field 3 here, while the same member name sits at field 5 in
    /// SCGetChampionsGamble.
    /// </summary>
    private long _gamblePlayerid;
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gamblePlayerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long gamblePlayerid
    {
      get { return _gamblePlayerid; }
      set { _gamblePlayerid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Empty message whose contract name literal matches the class name exactly as spelled; the
  /// schema name comes from that string, so a peer must use the identical spelling.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSRefrehsChampionsGamble")]
  public class CSRefrehsChampionsGamble : global::ProtoBuf.IExtensible
  {
    public CSRefrehsChampionsGamble() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single repeated ChampionsGambleSimpleInfo field; an empty list yields an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCRefrehsChampionsGamble")]
  public class SCRefrehsChampionsGamble : global::ProtoBuf.IExtensible
  {
    public SCRefrehsChampionsGamble() {}
    
    private readonly global::System.Collections.Generic.List<ChampionsGambleSimpleInfo> _gamblesimpleInfo = new global::System.Collections.Generic.List<ChampionsGambleSimpleInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"gamblesimpleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChampionsGambleSimpleInfo> gamblesimpleInfo
    {
      get { return _gamblesimpleInfo; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Int selector under field 1; 0 is the default and is not written, so a peer reading it gets 0
  /// either way.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetChampionRankInfo")]
  public class CSGetChampionRankInfo : global::ProtoBuf.IExtensible
  {
    public CSGetChampionRankInfo() {}
    
    private int _countryType;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"countryType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int countryType
    {
      get { return _countryType; }
      set { _countryType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// List of PlayerRankItem plus an int; the list carries no count field and its size is whatever
  /// number of records arrive.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetChampionRankInfo")]
  public class SCGetChampionRankInfo : global::ProtoBuf.IExtensible
  {
    public SCGetChampionRankInfo() {}
    
    private readonly global::System.Collections.Generic.List<PlayerRankItem> _rankInfo = new global::System.Collections.Generic.List<PlayerRankItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"rankInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PlayerRankItem> rankInfo
    {
      get { return _rankInfo; }
    }

    /// <summary>
    /// Independent of the list above; nothing in this class ties myRank to an index in rankInfo.
    /// </summary>
    private int _myRank;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"myRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int myRank
    {
      get { return _myRank; }
      set { _myRank = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Another field-less request, serialized as zero bytes apart from any extension data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetChampionHuiGuInfo")]
  public class CSGetChampionHuiGuInfo : global::ProtoBuf.IExtensible
  {
    public CSGetChampionHuiGuInfo() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Repeated OneFightInfo records, the same type that SCRequestChampionsResult holds singly in
  /// saiChengInfos, followed by four int totals under fields 2 to 5.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetChampionHuiGuInfo")]
  public class SCGetChampionHuiGuInfo : global::ProtoBuf.IExtensible
  {
    public SCGetChampionHuiGuInfo() {}
    
    private readonly global::System.Collections.Generic.List<OneFightInfo> _records = new global::System.Collections.Generic.List<OneFightInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"records", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OneFightInfo> records
    {
      get { return _records; }
    }

    private int _myRank;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"myRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int myRank
    {
      get { return _myRank; }
      set { _myRank = value; }
    }

    /// <summary>
    /// Each of these int counters is omitted when 0 and read back as 0 when absent.
    /// </summary>
    private int _myPoints;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"myPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int myPoints
    {
      get { return _myPoints; }
      set { _myPoints = value; }
    }

    private int _myWins;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"myWins", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int myWins
    {
      get { return _myWins; }
      set { _myWins = value; }
    }

    /// <summary>
    /// Attribute order differs from its siblings with no effect on encoding.
    /// </summary>
    private int _myLoses;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"myLoses", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int myLoses
    {
      get { return _myLoses; }
      set { _myLoses = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Field-less request; its whole payload is the message itself.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetChampionRewardInfo")]
  public class CSGetChampionRewardInfo : global::ProtoBuf.IExtensible
  {
    public CSGetChampionRewardInfo() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Repeated ChampionReward list under field 1, filled in place on read.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetChampionRewardInfo")]
  public class SCGetChampionRewardInfo : global::ProtoBuf.IExtensible
  {
    public SCGetChampionRewardInfo() {}
    
    private readonly global::System.Collections.Generic.List<ChampionReward> _rewards = new global::System.Collections.Generic.List<ChampionReward>();
    [global::ProtoBuf.ProtoMember(1, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChampionReward> rewards
    {
      get { return _rewards; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Empty message, handled exactly like the other field-less requests.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetOnHookMessage")]
  public class CSGetOnHookMessage : global::ProtoBuf.IExtensible
  {
    public CSGetOnHookMessage() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    /// <summary>
    /// Two ints followed by two repeated message lists under fields 1 to 4.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetOnHookMessage")]
  public class SCGetOnHookMessage : global::ProtoBuf.IExtensible
  {
    public SCGetOnHookMessage() {}
    
    /// <summary>
    /// Plain int under field 1; nothing in this class enforces any relation between currentGold and
    /// limitGold.
    /// </summary>
    private int _currentGold;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"currentGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int currentGold
    {
      get { return _currentGold; }
      set { _currentGold = value; }
    }

    private int _limitGold;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"limitGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int limitGold
    {
      get { return _limitGold; }
      set { _limitGold = value; }
    }

    /// <summary>
    /// Repeated SelectedItem records under key (3 &lt;&lt; 3) | 2 = 26, appended in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SelectedItem> _itemsShow = new global::System.Collections.Generic.List<SelectedItem>();
    [global::ProtoBuf.ProtoMember(3, Name=@"itemsShow", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SelectedItem> itemsShow
    {
      get { return _itemsShow; }
    }

    /// <summary>
    /// Repeated RewardRecord records under field 4; like the other lists it has no setter, so
    /// callers clear or add to it rather than replace it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RewardRecord> _rewardsLog = new global::System.Collections.Generic.List<RewardRecord>();
    [global::ProtoBuf.ProtoMember(4, Name=@"rewardsLog", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RewardRecord> rewardsLog
    {
      get { return _rewardsLog; }
    }

    /// <summary>
    /// Same lazy unknown-field storage as in every other class here.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
