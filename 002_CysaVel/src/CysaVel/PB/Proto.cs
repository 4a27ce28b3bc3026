/*
 * Defines protobuf-net message contracts in pairs whose names share a suffix and differ by the CS
 * and SC prefixes, covering TianTi battles and results, team-change purchases, worship of players,
 * and several Kuafu queries. Each class is a plain property bag. protobuf-net reads and writes
 * members by their ProtoMember tag number, not by property name or declaration order, so the tags
 * form the wire contract that the peer must match. Optional scalars are left off the wire when
 * they equal their DefaultValue, so a reader cannot tell an absent field from a zero, empty or
 * null one. Every class implements IExtensible, so fields with undeclared tags survive a
 * read-and-write round trip.
 */
namespace CysaVel.PB {
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTianTiAttack")]
  public partial class CSTianTiAttack : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Backing fields start at their CLR default (0, false, null) unless an initializer sets them.
    /// protobuf-net assigns only the fields whose tags appear in the input, so any field missing
    /// from a message keeps the value it starts with here.
    /// </summary>
    private long _otherPlayerId;
    private int _myRank;
    private int _enmRank;
    private Kuafutype _tiantiType;
    /// <summary>
    /// Initialized to "" to match the DefaultValue on version. A message that omits tag 3 therefore
    /// reads back as an empty string rather than null, and an empty string is not written at all.
    /// </summary>
    private string _version = "";
    /// <summary>
    /// Holds fields whose tags this class does not declare. It stays null until protobuf-net asks
    /// for it with createIfMissing true while reading such a field, so a message made only of known
    /// fields allocates nothing here.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// protobuf-net needs a parameterless constructor to create the instance before filling its
    /// members from the stream.
    /// </summary>
    public CSTianTiAttack() {}

    #region  IExtensible Impl
    /// <summary>
    /// Implemented explicitly, so the extension store is reachable only through IExtensible.
    /// Extensible.GetExtensionObject creates the store in place through the ref argument when asked
    /// to, and otherwise returns whatever is there, which may be null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion

    /// <summary>
    /// Readonly and exposed without a setter, so protobuf-net adds each decoded element to this
    /// same list and the property is never null. An empty list writes nothing. Merging a stream
    /// into an instance that already has entries appends to them rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BattleHero> _myTeam = new global::System.Collections.Generic.List<BattleHero>();
    /// <summary>
    /// Repeated message field. Each BattleHero is written as its own length-delimited entry under
    /// tag 1, in list order, and is read back in that same order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name="myTeam", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BattleHero> myTeam
    {
      get { return _myTeam; }
    }
  
    /// <summary>
    /// TwosComplement writes a plain varint. A value of 0 is skipped because of the default, 1
    /// takes one byte, and any negative id takes ten bytes because it is sign-extended to 64 bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="otherPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long otherPlayerId
    {
      get { return _otherPlayerId; }
      set { _otherPlayerId = value; }
    }
  
    /// <summary>
    /// version is tag 3 although its backing field is declared after the two rank fields. The tag,
    /// not the field order, decides the wire layout: protobuf-net emits members in tag order, 1
    /// through 6.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string version
    {
      get { return _version; }
      set { _version = value; }
    }
  
    /// <summary>
    /// Worked case of the default rule: a myRank of 0 is not written, while 300 becomes a two-byte
    /// varint. A reader that sees no tag 4 leaves the field at 0.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="myRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int myRank
    {
      get { return _myRank; }
      set { _myRank = value; }
    }
  
    /// <summary>
    /// Same encoding as myRank, but under tag 5. A negative rank would cost ten bytes on the wire.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="enmRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int enmRank
    {
      get { return _enmRank; }
      set { _enmRank = value; }
    }
  
    /// <summary>
    /// The enum is written as its underlying integer varint and skipped when it equals
    /// Kuafutype.DEFAULT. When tag 6 is absent, the backing field keeps the enum's zero value.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute(Kuafutype.DEFAULT)]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="tiantiType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Kuafutype tiantiType
    {
      get { return _tiantiType; }
      set { _tiantiType = value; }
    }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTianTiAttack")]
  public partial class SCTianTiAttack : global::ProtoBuf.IExtensible
  {
    private string _seed = "";
    /// <summary>
    /// Both nested player messages start null and are created only when their tag arrives or a
    /// caller assigns them. Code reading attackedPlayerInfo or attackPlayerInfo has to handle null.
    /// </summary>
    private PlayerFightingObj _attackedPlayerInfo = null;
    private PlayerFightingObj _attackPlayerInfo = null;
    /// <summary>
    /// This message carries both a string seed (tag 3) and a numeric randomSeed (tag 4). They are
    /// separate fields, and nothing in this class derives one from the other.
    /// </summary>
    private long _randomSeed;
    /// <summary>
    /// false is the default, so only true ever reaches the wire. An absent tag 5 reads as false.
    /// </summary>
    private bool _checkBattle;
    private long _PARId;
    private global::ProtoBuf.IExtension extensionObject;
    
    public SCTianTiAttack() {}

    #region  IExtensible Impl
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion

    /// <summary>
    /// Nested message under tag 1, written length-delimited. If the tag appears more than once in
    /// the input, protobuf-net merges the later copy into the object it already built rather than
    /// replacing it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="attackedPlayerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public PlayerFightingObj attackedPlayerInfo
    {
      get { return _attackedPlayerInfo; }
      set { _attackedPlayerInfo = value; }
    }
  
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="attackPlayerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PlayerFightingObj attackPlayerInfo
    {
      get { return _attackPlayerInfo; }
      set { _attackPlayerInfo = value; }
    }
  
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="seed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string seed
    {
      get { return _seed; }
      set { _seed = value; }
    }
  
    /// <summary>
    /// A randomSeed of 0 is omitted like any other default. A receiver therefore gets 0 both when
    /// the sender set 0 and when it never set the field.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="randomSeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long randomSeed
    {
      get { return _randomSeed; }
      set { _randomSeed = value; }
    }
  
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="checkBattle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool checkBattle
    {
      get { return _checkBattle; }
      set { _checkBattle = value; }
    }
  
    /// <summary>
    /// PARId uses the same long varint encoding as randomSeed, and 0 is omitted.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="PARId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long PARId
    {
      get { return _PARId; }
      set { _PARId = value; }
    }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTianTiResult")]
  public partial class CSTianTiResult : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// result is a plain int defaulting to 0, so a result of 0 arrives as an absent tag 1 and is
    /// read back as 0.
    /// </summary>
    private int _result;
    private string _seed = "";
    private long _randomSeed;
    /// <summary>
    /// checkData is a nested ArenaBattleCheckData message. It stays null unless it is set before
    /// sending or its tag 4 is present in the input.
    /// </summary>
    private ArenaBattleCheckData _checkData = null;
    private Kuafutype _tiantiType;
    private long _PARId;
    private global::ProtoBuf.IExtension extensionObject;
    
    public CSTianTiResult() {}

    #region  IExtensible Impl
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion

    /// <summary>
    /// Tag numbers are scoped to each message. result is tag 1 here but tag 5 in SCTianTiResult,
    /// and those numbers bear no relation to each other on the wire.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
  
    /// <summary>
    /// seed and randomSeed are tags 2 and 3 here, but tags 3 and 4 in SCTianTiAttack. Values can be
    /// copied between the two classes through their properties, but not by reusing encoded bytes.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="seed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string seed
    {
      get { return _seed; }
      set { _seed = value; }
    }
  
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="randomSeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long randomSeed
    {
      get { return _randomSeed; }
      set { _randomSeed = value; }
    }
  
    /// <summary>
    /// checkData is skipped on write while null. The DefaultValue(null) only records that default
    /// for the serializer.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="checkData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ArenaBattleCheckData checkData
    {
      get { return _checkData; }
      set { _checkData = value; }
    }
  
    /// <summary>
    /// tiantiType is tag 5 in this class but tag 6 in CSTianTiAttack. Each contract keeps its own
    /// numbering.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute(Kuafutype.DEFAULT)]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="tiantiType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Kuafutype tiantiType
    {
      get { return _tiantiType; }
      set { _tiantiType = value; }
    }
  
    /// <summary>
    /// PARId is tag 6 here, as in SCTianTiAttack. A value of 0 is not sent.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="PARId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long PARId
    {
      get { return _PARId; }
      set { _PARId = value; }
    }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTianTiResult")]
  public partial class SCTianTiResult : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The nested InstPlayerArenReport message starts null and is filled only when tag 1 is
    /// present.
    /// </summary>
    private InstPlayerArenReport _playerArenReport = null;
    /// <summary>
    /// The three rank counters are int varints that are omitted when 0. For example, beforeRank 12
    /// and afterRank 9 each encode as a one-byte value after a one-byte key.
    /// </summary>
    private int _historyTopRank;
    private int _beforeRank;
    private int _afterRank;
    private int _result;
    private global::ProtoBuf.IExtension extensionObject;
    
    public SCTianTiResult() {}

    #region  IExtensible Impl
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion

    /// <summary>
    /// Nested message field. A reader must check it for null, because an absent tag 1 leaves the
    /// backing field untouched.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="playerArenReport", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public InstPlayerArenReport playerArenReport
    {
      get { return _playerArenReport; }
      set { _playerArenReport = value; }
    }
  
    /// <summary>
    /// historyTopRank is tag 2 and is independent of beforeRank and afterRank. This class does not
    /// check any relation between the three values.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="historyTopRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int historyTopRank
    {
      get { return _historyTopRank; }
      set { _historyTopRank = value; }
    }
  
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="beforeRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int beforeRank
    {
      get { return _beforeRank; }
      set { _beforeRank = value; }
    }
  
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="afterRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int afterRank
    {
      get { return _afterRank; }
      set { _afterRank = value; }
    }
  
    /// <summary>
    /// result comes last here, at tag 5, whereas CSTianTiResult puts it first. Mapping between the
    /// two classes has to go by name, not by position.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBuyChangeTeam")]
  public partial class CSBuyChangeTeam : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This is the only data member. When tiantiType equals Kuafutype.DEFAULT and no unknown fields
    /// were kept, the whole message serializes to zero bytes.
    /// </summary>
    private Kuafutype _tiantiType;
    private global::ProtoBuf.IExtension extensionObject;

    public CSBuyChangeTeam() {}

    #region  IExtensible Impl
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion

    /// <summary>
    /// The tag 1 enum is written as an integer varint, so adding new Kuafutype members does not
    /// change the encoding of existing ones.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="tiantiType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(Kuafutype.DEFAULT)]
    public Kuafutype tiantiType
    {
      get { return _tiantiType; }
      set { _tiantiType = value; }
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBuyChangeTeam")]
  public partial class SCBuyChangeTeam : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Two independent counters. For example, a buyChangeTeamCount of 2 with a leftChangeTeamCount
    /// of 0 writes only tag 1, and the reader gets 0 for tag 2 because that tag is absent.
    /// </summary>
    private int _buyChangeTeamCount;
    private int _leftChangeTeamCount;
    private global::ProtoBuf.IExtension extensionObject;

    public SCBuyChangeTeam() {}

    #region  IExtensible Impl
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion

    /// <summary>
    /// A negative count would be sign-extended to ten bytes by TwosComplement. Non-negative values
    /// below 128 fit in a single byte.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="buyChangeTeamCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buyChangeTeamCount
    {
      get { return _buyChangeTeamCount; }
      set { _buyChangeTeamCount = value; }
    }

    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="leftChangeTeamCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int leftChangeTeamCount
    {
      get { return _leftChangeTeamCount; }
      set { _leftChangeTeamCount = value; }
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTiantiWorshipPlayer")]
  public partial class CSTiantiWorshipPlayer : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// playerId is the long at tag 1 and tiantiType is the enum at tag 2. Both are omitted when
    /// they hold their defaults.
    /// </summary>
    private long _playerId;
    private Kuafutype _tiantiType;
    private global::ProtoBuf.IExtension extensionObject;

    public CSTiantiWorshipPlayer() {}

    #region  IExtensible Impl
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion

    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }

    [global::System.ComponentModel.DefaultValueAttribute(Kuafutype.DEFAULT)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="tiantiType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Kuafutype tiantiType
    {
      get { return _tiantiType; }
      set { _tiantiType = value; }
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTiantiWorshipPlayer")]
  public partial class SCTiantiWorshipPlayer : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// leftWordshipCount and the list name wordShipedPlayers are used as spelled. Their wire names
    /// come from the Name in each attribute, not from the C# identifiers.
    /// </summary>
    private int _leftWordshipCount;
    private int _getCoin;
    private global::ProtoBuf.IExtension extensionObject;

    public SCTiantiWorshipPlayer() {}

    #region  IExtensible Impl
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion

    /// <summary>
    /// Readonly list of long ids, always non-null. It is declared without IsPacked, so each id gets
    /// its own tag 1 key: three ids produce three separate key and value pairs.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _wordShipedPlayers = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(1, Name="wordShipedPlayers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> wordShipedPlayers
    {
      get { return _wordShipedPlayers; }
    }

    /// <summary>
    /// leftWordshipCount at 0 is not written, so a zero count reaches the reader only by the
    /// absence of tag 2.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="leftWordshipCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int leftWordshipCount
    {
      get { return _leftWordshipCount; }
      set { _leftWordshipCount = value; }
    }

    /// <summary>
    /// getCoin is tag 3. It is an int, so values beyond the int range cannot be carried here.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="getCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int getCoin
    {
      get { return _getCoin; }
      set { _getCoin = value; }
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGetKuafuActivityInfo")]
  public partial class CSGetKuafuActivityInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Has no data members, so its serialized form is empty unless unknown fields were captured
    /// from an earlier read.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    public CSGetKuafuActivityInfo() {}

    #region  IExtensible Impl
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGetKuafuActivityInfo")]
  public partial class SCGetKuafuActivityInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// kuafuInfo starts null and is set only by assignment or by reading tag 1.
    /// </summary>
    private KuafuActivityInfo _kuafuInfo = null;
    private global::ProtoBuf.IExtension extensionObject;

    public SCGetKuafuActivityInfo() {}

    #region  IExtensible Impl
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion

    [global::System.ComponentModel.DefaultValueAttribute(null)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="kuafuInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public KuafuActivityInfo kuafuInfo
    {
      get { return _kuafuInfo; }
      set { _kuafuInfo = value; }
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGetKuafuPromotionList")]
  public partial class CSGetKuafuPromotionList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Three int selectors at tags 1 to 3. Each defaults to 0 and is omitted when 0, so a request
    /// with all three at 0 carries no bytes.
    /// </summary>
    private int _stageType;
    private int _serverIndex;
    private int _activityIndex;
    private global::ProtoBuf.IExtension extensionObject;

    public CSGetKuafuPromotionList() {}

    #region  IExtensible Impl
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion

    /// <summary>
    /// stageType, serverIndex and activityIndex are written as plain varints. This class does not
    /// restrict their ranges.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="stageType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int stageType
    {
      get { return _stageType; }
      set { _stageType = value; }
    }

    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="serverIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int serverIndex
    {
      get { return _serverIndex; }
      set { _serverIndex = value; }
    }

    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="activityIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int activityIndex
    {
      get { return _activityIndex; }
      set { _activityIndex = value; }
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGetKuafuPromotionList")]
  public partial class SCGetKuafuPromotionList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly list of PlayerSimpleInfo messages under tag 1. Each element is length-delimited,
    /// and list order is kept on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PlayerSimpleInfo> _playerList = new global::System.Collections.Generic.List<PlayerSimpleInfo>();
    [global::ProtoBuf.ProtoMember(1, Name="playerList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PlayerSimpleInfo> playerList
    {
      get { return _playerList; }
    }
  
    /// <summary>
    /// The int list at tag 2 is not packed, so each entry is written with its own key. It is never
    /// null, and it is empty when tag 2 is absent.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _tabList = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name="tabList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> tabList
    {
      get { return _tabList; }
    }
  
    /// <summary>
    /// Declared after the members here rather than before them. Where a field sits in the class has
    /// no effect on serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    public SCGetKuafuPromotionList() {}

    #region  IExtensible Impl
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGetKuafuPreviousInfoList")]
  public partial class CSGetKuafuPreviousInfoList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Has no data members, so it serializes only preserved unknown fields, if any.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    public CSGetKuafuPreviousInfoList() {}

    #region  IExtensible Impl
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGetKuafuPreviousInfoList")]
  public partial class SCGetKuafuPreviousInfoList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly list of KuafuPreviousInfo messages. Reading into an instance that already has
    /// entries appends to them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<KuafuPreviousInfo> _previousList = new global::System.Collections.Generic.List<KuafuPreviousInfo>();
    [global::ProtoBuf.ProtoMember(1, Name="previousList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<KuafuPreviousInfo> previousList
    {
      get { return _previousList; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;

    public SCGetKuafuPreviousInfoList() {}

    #region  IExtensible Impl
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGetKuafuPreviousAgainstInfo")]
  public partial class CSGetKuafuPreviousAgainstInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// kuafuId is an int at tag 1. A kuafuId of 0 is omitted and reads back as 0.
    /// </summary>
    private int _kuafuId;
    private global::ProtoBuf.IExtension extensionObject;

    public CSGetKuafuPreviousAgainstInfo() {}

    #region  IExtensible Impl
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion

    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="kuafuId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int kuafuId
    {
      get { return _kuafuId; }
      set { _kuafuId = value; }
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGetKuafuPreviousAgainstInfo")]
  public partial class SCGetKuafuPreviousAgainstInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// groupList is a readonly repeated field under tag 1, and it is never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<KuafuAgainstGroupInfo> _groupList = new global::System.Collections.Generic.List<KuafuAgainstGroupInfo>();
    [global::ProtoBuf.ProtoMember(1, Name="groupList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<KuafuAgainstGroupInfo> groupList
    {
      get { return _groupList; }
    }
  
    /// <summary>
    /// championInfo is a nested message at tag 2. It stays null unless that tag is present or a
    /// value is assigned.
    /// </summary>
    private PlayerSimpleInfo _championInfo = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="championInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public PlayerSimpleInfo championInfo
    {
      get { return _championInfo; }
      set { _championInfo = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;

    public SCGetKuafuPreviousAgainstInfo() {}

    #region  IExtensible Impl
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGetKuafuAgainstRecordList")]
  public partial class CSGetKuafuAgainstRecordList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// groupId is an int at tag 1, with 0 left off the wire.
    /// </summary>
    private int _groupId;
    private global::ProtoBuf.IExtension extensionObject;

    public CSGetKuafuAgainstRecordList() {}

    #region  IExtensible Impl
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion

    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="groupId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int groupId
    {
      get { return _groupId; }
      set { _groupId = value; }
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGetKuafuAgainstRecordList")]
  public partial class SCGetKuafuAgainstRecordList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// recordList holds KuafuAgainstRecordInfo messages under tag 1, in order. It is empty, not
    /// null, when none arrive.
    /// </summary>
    private readonly global::System.Collections.Generic.List<KuafuAgainstRecordInfo> _recordList = new global::System.Collections.Generic.List<KuafuAgainstRecordInfo>();
    [global::ProtoBuf.ProtoMember(1, Name="recordList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<KuafuAgainstRecordInfo> recordList
    {
      get { return _recordList; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;

    public SCGetKuafuAgainstRecordList() {}

    #region  IExtensible Impl
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGetKuafuActivityTime")]
  public partial class CSGetKuafuActivityTime : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Has no data members, so it is normally empty on the wire.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    public CSGetKuafuActivityTime() {}

    #region  IExtensible Impl
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGetKuafuActivityTime")]
  public partial class SCGetKuafuActivityTime : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Four long time values at tags 1 to 4. Their units are not defined in this class, and it does
    /// not check that an end value is at or after its start.
    /// </summary>
    private long _regionStartTime;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="regionStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long regionStartTime
    {
      get { return _regionStartTime; }
      set { _regionStartTime = value; }
    }

    /// <summary>
    /// A regionEndTime of 0 is omitted, so a receiver cannot tell an unset end time from 0.
    /// </summary>
    private long _regionEndTime;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="regionEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long regionEndTime
    {
      get { return _regionEndTime; }
      set { _regionEndTime = value; }
    }

    /// <summary>
    /// globalStartTime and globalEndTime use the same long varint encoding as the region pair.
    /// </summary>
    private long _globalStartTime;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="globalStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long globalStartTime
    {
      get { return _globalStartTime; }
      set { _globalStartTime = value; }
    }

    private long _globalEndTime;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="globalEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long globalEndTime
    {
      get { return _globalEndTime; }
      set { _globalEndTime = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;

    public SCGetKuafuActivityTime() {}

    #region  IExtensible Impl
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGetKuafuPlayerDetailInfo")]
  public partial class CSGetKuafuPlayerDetailInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// playerId is a long at tag 1 and serverId an int at tag 2. Either is omitted when 0.
    /// </summary>
    private long _playerId;
    private int _serverId;
    private global::ProtoBuf.IExtension extensionObject;

    public CSGetKuafuPlayerDetailInfo() {}

    #region  IExtensible Impl
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion

    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }

    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="serverId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int serverId
    {
      get { return _serverId; }
      set { _serverId = value; }
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGetKuafuPlayerDetailInfo")]
  public partial class SCGetKuafuPlayerDetailInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Has no initializer, yet it starts null like the other message fields. A reader must check it
    /// for null.
    /// </summary>
    private PlayerDetailInfo _playerDetailInfo;
    private global::ProtoBuf.IExtension extensionObject;

    public SCGetKuafuPlayerDetailInfo() {}

    #region  IExtensible Impl
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion

    [global::System.ComponentModel.DefaultValueAttribute(null)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="playerDetailInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PlayerDetailInfo playerDetailInfo
    {
      get { return _playerDetailInfo; }
      set { _playerDetailInfo = value; }
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSKuafuGlobalBattleInfo")]
  public partial class CSKuafuGlobalBattleInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Has no data members. Its encoded form contains only whatever unknown fields the extension
    /// store kept.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    public CSKuafuGlobalBattleInfo() {}

    #region  IExtensible Impl
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }
}
