/*
 * Message classes for protobuf-net: each class is a contract whose properties carry fixed
 * ProtoMember tag numbers. Serializing an instance writes only the fields whose values differ from
 * their DefaultValue, and deserializing fills a fresh instance from those tags. Classes come in
 * CS-prefixed and SC-prefixed pairs that share a name suffix, and several share field names and
 * member types such as PlayerFightingObj. The types hold no logic and share no state. Every class
 * also keeps a private extension store so that tags it does not declare survive a read-then-write
 * round trip.
 */
namespace CysaVel.PB
{
  /// <summary>
  /// Carries the two PlayerFightingObj records, a string seed, a long randomSeed and a checkBattle
  /// flag under tags 1 to 5. The wire name in ProtoContract is what a peer matches on, so renaming
  /// the C# class is harmless but changing Name or any tag number breaks compatibility.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCArenaAttack")]
  public class SCArenaAttack : global::ProtoBuf.IExtensible
  {
    public SCArenaAttack() {}
    
    /// <summary>
    /// Each field initializer equals the DefaultValueAttribute on its property. A value equal to
    /// that default is not written, so a reader keeps whatever the initializer set; if the two ever
    /// disagreed, an unset field would come back as the initializer while the sender meant the
    /// attribute value.
    /// </summary>
    private string _seed = string.Empty;
    private CysaVel.PB.PlayerFightingObj _attackedPlayerInfo = null;
    private CysaVel.PB.PlayerFightingObj _attackPlayerInfo = null;
    private long _randomSeed = default(long);
    private bool _checkBattle = default(bool);
    /// <summary>
    /// Tag 1 is the attacked side and tag 2 the attacking side, which is the reverse of the field
    /// declaration order. Only the tag numbers fix the wire layout; the declaration order of fields
    /// and properties has no effect on it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"attackedPlayerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public CysaVel.PB.PlayerFightingObj attackedPlayerInfo
    {
      get { return _attackedPlayerInfo; }
      set { _attackedPlayerInfo = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attackPlayerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public CysaVel.PB.PlayerFightingObj attackPlayerInfo
    {
      get { return _attackPlayerInfo; }
      set { _attackPlayerInfo = value; }
    }
    /// <summary>
    /// An empty seed equals the "" default and is left off the wire. The receiver then reads the
    /// string.Empty initializer, so a sender cannot tell the receiver apart an empty seed from a
    /// seed that was never set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"seed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string seed
    {
      get { return _seed; }
      set { _seed = value; }
    }
    /// <summary>
    /// TwosComplement writes the long as a plain varint with no zigzag step. 5 takes one byte, but
    /// -1 takes ten bytes because the sign bits fill the full 64-bit width. Switching to ZigZag
    /// would change the bytes and break peers that still read plain varints.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"randomSeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long randomSeed
    {
      get { return _randomSeed; }
      set { _randomSeed = value; }
    }
    /// <summary>
    /// false equals the default, so only true is put on the wire. A receiver can never tell an
    /// explicit false from an absent field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"checkBattle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool checkBattle
    {
      get { return _checkBattle; }
      set { _checkBattle = value; }
    }
    /// <summary>
    /// Created lazily and holds data for tags this class does not declare, so a newer peer's extra
    /// fields are not lost when this type re-serializes a message it read.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Passes the field by ref so that protobuf-net can create and store the extension object on
    /// first use when createIfMissing is true. With false, an absent store stays absent.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds an int result, a string seed, a long randomSeed and an ArenaBattleCheckData. Its tag
  /// numbers differ from SCArenaAttack for the same names: here randomSeed is tag 3 and seed is tag
  /// 2. Values must therefore be copied between the two classes by property, never by reusing raw
  /// bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSArenaResult")]
  public class CSArenaResult : global::ProtoBuf.IExtensible
  {
    public CSArenaResult() {}
    
    private string _seed = string.Empty;
    private int _result = default(int);
    private long _randomSeed = default(long);
    /// <summary>
    /// Null is the default, and a null nested message is not written at all, so a reader sees
    /// checkData as null when the sender left it out.
    /// </summary>
    private CysaVel.PB.ArenaBattleCheckData _checkData = null;
    /// <summary>
    /// Varint with no zigzag: result 0 is omitted, 1 costs a one-byte key (1&lt;&lt;3 = 0x08) plus
    /// one value byte, and a negative int is sign-extended to 64 bits and takes ten value bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"seed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string seed
    {
      get { return _seed; }
      set { _seed = value; }
    }
    /// <summary>
    /// Uses the same long and TwosComplement format as randomSeed in SCArenaAttack but sits under
    /// tag 3 instead of 4. Code that moves the seed from one message to the other must assign the
    /// property.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"randomSeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long randomSeed
    {
      get { return _randomSeed; }
      set { _randomSeed = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"checkData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public CysaVel.PB.ArenaBattleCheckData checkData
    {
      get { return _checkData; }
      set { _checkData = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Six fields under tags 1 to 6: a report object, then five ints. Because every int default is 0,
  /// a message whose ranks, point gain and result are all 0 is encoded as at most the nested
  /// report.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCArenaResult")]
  public class SCArenaResult : global::ProtoBuf.IExtensible
  {
    public SCArenaResult() {}
    
    /// <summary>
    /// Null default, so this report is only present on the wire when the sender assigned it.
    /// </summary>
    private CysaVel.PB.InstPlayerArenReport _playerArenReport = null;
    private int _historyTopRank = default(int);
    private int _beforeRank = default(int);
    private int _afterRank = default(int);
    private int _gainPoint = default(int);
    private int _result = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerArenReport", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public CysaVel.PB.InstPlayerArenReport playerArenReport
    {
      get { return _playerArenReport; }
      set { _playerArenReport = value; }
    }
    /// <summary>
    /// A historyTopRank of 0 is indistinguishable from an unsent one, since 0 equals the default
    /// and is never written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"historyTopRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int historyTopRank
    {
      get { return _historyTopRank; }
      set { _historyTopRank = value; }
    }
    /// <summary>
    /// beforeRank and afterRank are separate tags, 3 and 4. Nothing in this class ties them to
    /// gainPoint or checks that the three agree.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"beforeRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int beforeRank
    {
      get { return _beforeRank; }
      set { _beforeRank = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"afterRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int afterRank
    {
      get { return _afterRank; }
      set { _afterRank = value; }
    }
    /// <summary>
    /// gainPoint is a plain int varint. A negative gain such as -5 encodes as ten value bytes,
    /// while +5 encodes as one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gainPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int gainPoint
    {
      get { return _gainPoint; }
      set { _gainPoint = value; }
    }
    /// <summary>
    /// Tag 6 here, whereas CSArenaResult keeps its result under tag 1. The shared property name
    /// does not mean a shared tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a single long playerId under tag 1. A playerId of 0 is not written, so the message
  /// encodes to zero bytes unless extension data is attached.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSLookArenaPlayerInfo")]
  public class CSLookArenaPlayerInfo : global::ProtoBuf.IExtensible
  {
    public CSLookArenaPlayerInfo() {}
    
    private long _playerId = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs one optional PlayerArenaSimpleInfo (tag 1) with a repeated list of HeroInfo (tag 2).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCLookArenaPlayerInfo")]
  public class SCLookArenaPlayerInfo : global::ProtoBuf.IExtensible
  {
    public SCLookArenaPlayerInfo() {}
    /// <summary>
    /// The list field is readonly and the property has no setter, so protobuf-net adds decoded
    /// items into this existing list. Merging a second payload into the same instance appends to it
    /// rather than replacing it. The list is never null, and an empty list writes nothing.
    /// </summary>
    private readonly System.Collections.Generic.List<CysaVel.PB.HeroInfo> _hero = new System.Collections.Generic.List<CysaVel.PB.HeroInfo>();
    /// <summary>
    /// The list is not marked packed, so each HeroInfo is written as its own tag-2 length-delimited
    /// entry, in list order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<CysaVel.PB.HeroInfo> hero
    {
      get { return _hero; }
    }
  
    private CysaVel.PB.PlayerArenaSimpleInfo _playerInfo = null;
    /// <summary>
    /// Declared after the tag-2 list but numbered 1. protobuf-net orders and matches members by
    /// tag, so moving this block has no effect on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public CysaVel.PB.PlayerArenaSimpleInfo playerInfo
    {
      get { return _playerInfo; }
      set { _playerInfo = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a single int heroId under tag 1. A heroId of 0 equals the default and is not sent, so
  /// an id of 0 cannot be told apart from no id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSChangeCaptainHeroId")]
  public class CSChangeCaptainHeroId : global::ProtoBuf.IExtensible
  {
    public CSChangeCaptainHeroId() {}
    
    private int _heroId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Returns the heroId again under tag 1, alongside a PlayerFightingObj under tag 2 and a haveKey
  /// flag under tag 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChangeCaptainHeroId")]
  public class SCChangeCaptainHeroId : global::ProtoBuf.IExtensible
  {
    public SCChangeCaptainHeroId() {}
    
    private int _heroId = default(int);
    private CysaVel.PB.PlayerFightingObj _newHeroInfo = null;
    /// <summary>
    /// Like other bool fields here, only true is written; the reader's false comes from the
    /// initializer when the tag is absent.
    /// </summary>
    private bool _haveKey = default(bool);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    /// <summary>
    /// Null by default. When the sender leaves it unset, a reader gets null and must not assume a
    /// PlayerFightingObj is present.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"newHeroInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public CysaVel.PB.PlayerFightingObj newHeroInfo
    {
      get { return _newHeroInfo; }
      set { _newHeroInfo = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"haveKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool haveKey
    {
      get { return _haveKey; }
      set { _haveKey = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one int goodid under tag 1, as a plain varint that is omitted when it is 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSUseHpRecoverItem")]
  public class CSUseHpRecoverItem : global::ProtoBuf.IExtensible
  {
    public CSUseHpRecoverItem() {}
    
    private int _goodid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goodid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int goodid
    {
      get { return _goodid; }
      set { _goodid = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares no fields, so it serializes to zero bytes unless its extension store holds data. Its
  /// meaning is carried by its contract name alone.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCUseHpRecoverItem")]
  public class SCUseHpRecoverItem : global::ProtoBuf.IExtensible
  {
    public SCUseHpRecoverItem() {}
    
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// battleId is the only member yet sits at tag 4, not 1. A peer must use tag 4 for this field;
  /// with 4&lt;&lt;3 = 32 the key byte is 0x20.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSArenaRecordPlay")]
  public class CSArenaRecordPlay : global::ProtoBuf.IExtensible
  {
    public CSArenaRecordPlay() {}
    
    private long _battleId = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"battleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long battleId
    {
      get { return _battleId; }
      set { _battleId = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds the same four fields under the same tags 1 to 4 as SCArenaAttack, but has no checkBattle
  /// tag 5. A tag-5 value sent to this type is kept in the extension store rather than dropped.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCArenaRecordPlay")]
  public class SCArenaRecordPlay : global::ProtoBuf.IExtensible
  {
    public SCArenaRecordPlay() {}
    
    private string _seed = string.Empty;
    private CysaVel.PB.PlayerFightingObj _attackedPlayerInfo = null;
    private CysaVel.PB.PlayerFightingObj _attackPlayerInfo = null;
    private long _randomSeed = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"attackedPlayerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public CysaVel.PB.PlayerFightingObj attackedPlayerInfo
    {
      get { return _attackedPlayerInfo; }
      set { _attackedPlayerInfo = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attackPlayerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public CysaVel.PB.PlayerFightingObj attackPlayerInfo
    {
      get { return _attackPlayerInfo; }
      set { _attackPlayerInfo = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"seed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string seed
    {
      get { return _seed; }
      set { _seed = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"randomSeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long randomSeed
    {
      get { return _randomSeed; }
      set { _randomSeed = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #region 1.2.选关
  /// <summary>
  /// Declares no members and serializes to zero bytes unless it carries extension data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBreakThroughGetState")]
  public class CSBreakThroughGetState : global::ProtoBuf.IExtensible
  {
    public CSBreakThroughGetState() {}
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  

  /// <summary>
  /// The largest contract here: ints and a long under tags 1 to 10 and 15 to 17, with four repeated
  /// lists under tags 11 to 14.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBreakThroughGetState")]
  public class SCBreakThroughGetState : global::ProtoBuf.IExtensible
  {
    public SCBreakThroughGetState() {}
    /// <summary>
    /// Like all the lists here, this readonly get-only list is filled by appending. A reused
    /// instance keeps old entries unless the caller clears the list before deserializing into it.
    /// </summary>
    private readonly System.Collections.Generic.List<CysaVel.PB.BattleHero> _team = new System.Collections.Generic.List<CysaVel.PB.BattleHero>();
    [global::ProtoBuf.ProtoMember(11, Name=@"team", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<CysaVel.PB.BattleHero> team
    {
      get { return _team; }
    }
  
    /// <summary>
    /// curHeroProp (tag 12) and maxHeroProp (tag 13) are two independent repeated fields. Nothing
    /// here keeps their lengths equal or pairs their entries with team.
    /// </summary>
    private readonly System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp> _curHeroProp = new System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp>();
    [global::ProtoBuf.ProtoMember(12, Name=@"curHeroProp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp> curHeroProp
    {
      get { return _curHeroProp; }
    }
  
    private readonly System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp> _maxHeroProp = new System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp>();
    [global::ProtoBuf.ProtoMember(13, Name=@"maxHeroProp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp> maxHeroProp
    {
      get { return _maxHeroProp; }
    }
  
    /// <summary>
    /// Not packed, so each AttrValue is written as its own tag-14 entry.
    /// </summary>
    private readonly System.Collections.Generic.List<CysaVel.PB.AttrValue> _ownBuffs = new System.Collections.Generic.List<CysaVel.PB.AttrValue>();
    [global::ProtoBuf.ProtoMember(14, Name=@"ownBuffs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<CysaVel.PB.AttrValue> ownBuffs
    {
      get { return _ownBuffs; }
    }
  
    /// <summary>
    /// Tags 1 to 15 need a one-byte key, for example tag 1 as a varint gives (1&lt;&lt;3)|0 = 0x08.
    /// Tags from 16 upward need two key bytes.
    /// </summary>
    private int _maxLevel = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"maxLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int maxLevel
    {
      get { return _maxLevel; }
      set { _maxLevel = value; }
    }
    private int _dayBreakCount = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dayBreakCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int dayBreakCount
    {
      get { return _dayBreakCount; }
      set { _dayBreakCount = value; }
    }
    private int _maxDayBreakCount = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"maxDayBreakCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int maxDayBreakCount
    {
      get { return _maxDayBreakCount; }
      set { _maxDayBreakCount = value; }
    }
    private int _state = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    private int _curLevel = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"curLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int curLevel
    {
      get { return _curLevel; }
      set { _curLevel = value; }
    }
    /// <summary>
    /// The only long among the counters here; dayPoint at tag 7 is an int. Both use plain varints,
    /// so a value above int.MaxValue only fits in historyPoint.
    /// </summary>
    private long _historyPoint = default(long);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"historyPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long historyPoint
    {
      get { return _historyPoint; }
      set { _historyPoint = value; }
    }
    private int _dayPoint = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"dayPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int dayPoint
    {
      get { return _dayPoint; }
      set { _dayPoint = value; }
    }
    private int _curStar = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"curStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int curStar
    {
      get { return _curStar; }
      set { _curStar = value; }
    }
    private int _canSwapLevel = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"canSwapLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int canSwapLevel
    {
      get { return _canSwapLevel; }
      set { _canSwapLevel = value; }
    }
    private int _historyTopLevel = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"historyTopLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int historyTopLevel
    {
      get { return _historyTopLevel; }
      set { _historyTopLevel = value; }
    }
    /// <summary>
    /// Tag 15, placed after the list tags 11 to 14. It is the last tag whose key still fits in one
    /// byte: 15&lt;&lt;3 = 120.
    /// </summary>
    private int _sweepState = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"sweepState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int sweepState
    {
      get { return _sweepState; }
      set { _sweepState = value; }
    }
    /// <summary>
    /// Tag 16 needs a two-byte key because (16&lt;&lt;3)|0 = 128 does not fit in seven bits. As
    /// with other bools, only true is written.
    /// </summary>
    private bool _isCanGetPointReward = default(bool);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"isCanGetPointReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool isCanGetPointReward
    {
      get { return _isCanGetPointReward; }
      set { _isCanGetPointReward = value; }
    }
    /// <summary>
    /// Tag 17, also with a two-byte key. An int of 0 is omitted, so a yesterdayLevel of 0 reads the
    /// same as an absent one.
    /// </summary>
    private int _yesterdayLevel = default(int);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"yesterdayLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int yesterdayLevel
    {
      get { return _yesterdayLevel; }
      set { _yesterdayLevel = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

  #region 1.3.选敌人
  /// <summary>
  /// Declares no members, so with an empty extension store it encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBreakThroughGetPlayerEnemyLevel")]
  public class CSBreakThroughGetPlayerEnemyLevel : global::ProtoBuf.IExtensible
  {
    public CSBreakThroughGetPlayerEnemyLevel() {}
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  

  /// <summary>
  /// Mixes two lists under tags 1 and 2, an int and a long under tags 3 and 4, and two more lists
  /// under tags 12 and 13. Tags 5 to 11 are unused in this class.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBreakThroughGetPlayerEnemyLevel")]
  public class SCBreakThroughGetPlayerEnemyLevel : global::ProtoBuf.IExtensible
  {
    public SCBreakThroughGetPlayerEnemyLevel() {}
    /// <summary>
    /// Repeated PlayerSimpleInfo entries, appended into this readonly list on read. An empty list
    /// sends nothing, and the reader then sees an empty, non-null list.
    /// </summary>
    private readonly System.Collections.Generic.List<CysaVel.PB.PlayerSimpleInfo> _playerEnemys = new System.Collections.Generic.List<CysaVel.PB.PlayerSimpleInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"playerEnemys", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<CysaVel.PB.PlayerSimpleInfo> playerEnemys
    {
      get { return _playerEnemys; }
    }

    private readonly System.Collections.Generic.List<CysaVel.PB.BreakThroughPointStarInfo> _pointStarInfo = new System.Collections.Generic.List<CysaVel.PB.BreakThroughPointStarInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"pointStarInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<CysaVel.PB.BreakThroughPointStarInfo> pointStarInfo
    {
      get { return _pointStarInfo; }
    }

    private int _star = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int star
    {
      get { return _star; }
      set { _star = value; }
    }
    /// <summary>
    /// A long as a plain varint. A selectId of 0 is not written, so 0 cannot mark an explicit
    /// selection.
    /// </summary>
    private long _selectId = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"selectId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long selectId
    {
      get { return _selectId; }
      set { _selectId = value; }
    }

    /// <summary>
    /// enemyCurHeroProp and enemyMaxHeroProp reuse tags 12 and 13, the same numbers that
    /// SCBreakThroughGetState gives to curHeroProp and maxHeroProp. That causes no clash, because
    /// tags are scoped to each contract.
    /// </summary>
    private readonly System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp> _enemyCurHeroProp = new System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp>();
    [global::ProtoBuf.ProtoMember(12, Name=@"enemyCurHeroProp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp> enemyCurHeroProp
    {
      get { return _enemyCurHeroProp; }
    }

    private readonly System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp> _enemyMaxHeroProp = new System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp>();
    [global::ProtoBuf.ProtoMember(13, Name=@"enemyMaxHeroProp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp> enemyMaxHeroProp
    {
      get { return _enemyMaxHeroProp; }
    }

    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

  #region 1.4.选副本
  /// <summary>
  /// Declares no members and serializes to zero bytes unless its extension store holds data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBreakThroughGetMonsterLevel")]
  public class CSBreakThroughGetMonsterLevel : global::ProtoBuf.IExtensible
  {
    public CSBreakThroughGetMonsterLevel() {}
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  

  /// <summary>
  /// Besides the lists under tags 2 and 3, it carries copyId, star and resultLevel under tags 1, 4
  /// and 5.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBreakThroughGetMonsterLevel")]
  public class SCBreakThroughGetMonsterLevel : global::ProtoBuf.IExtensible
  {
    public SCBreakThroughGetMonsterLevel() {}
    private readonly System.Collections.Generic.List<CysaVel.PB.BreakThroughPointStarInfo> _pointStarInfo = new System.Collections.Generic.List<CysaVel.PB.BreakThroughPointStarInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"pointStarInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<CysaVel.PB.BreakThroughPointStarInfo> pointStarInfo
    {
      get { return _pointStarInfo; }
    }
  
    /// <summary>
    /// Repeated int with no IsPacked, so each entry is written with its own tag-3 key. For example,
    /// [2, 5] encodes as 0x18 0x02 0x18 0x05.
    /// </summary>
    private readonly System.Collections.Generic.List<int> _copyTimeLevel = new System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"copyTimeLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public System.Collections.Generic.List<int> copyTimeLevel
    {
      get { return _copyTimeLevel; }
    }
  
    /// <summary>
    /// Declared after the lists but numbered 1. A copyId of 0 is omitted from the output.
    /// </summary>
    private int _copyId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"copyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int copyId
    {
      get { return _copyId; }
      set { _copyId = value; }
    }
    private int _star = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int star
    {
      get { return _star; }
      set { _star = value; }
    }
    private int _resultLevel = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"resultLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int resultLevel
    {
      get { return _resultLevel; }
      set { _resultLevel = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

  /// <summary>
  /// Declares no members, so it encodes to zero bytes unless extension data is present.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBreakThroughGetBuffLevel")]
  public class CSBreakThroughGetBuffLevel : global::ProtoBuf.IExtensible
  {
    public CSBreakThroughGetBuffLevel() {}
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  

  /// <summary>
  /// Carries two repeated fields, an int list under tag 1 and a bool list under tag 2, and nothing
  /// else.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBreakThroughGetBuffLevel")]
  public class SCBreakThroughGetBuffLevel : global::ProtoBuf.IExtensible
  {
    public SCBreakThroughGetBuffLevel() {}
    /// <summary>
    /// Each buff id is its own tag-1 varint entry, written in list order. Duplicate ids are written
    /// as they are, because a List keeps duplicates.
    /// </summary>
    private readonly System.Collections.Generic.List<int> _canBuyBuffIds = new System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"canBuyBuffIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public System.Collections.Generic.List<int> canBuyBuffIds
    {
      get { return _canBuyBuffIds; }
    }
  
    /// <summary>
    /// A separate repeated field from canBuyBuffIds. Nothing in this class keeps the two lengths
    /// equal or links entries by index. Unpacked, each bool takes a one-byte key (2&lt;&lt;3 =
    /// 0x10) plus one value byte, and false entries are still written, since list items are not
    /// skipped by default.
    /// </summary>
    private readonly System.Collections.Generic.List<bool> _haveBuyStates = new System.Collections.Generic.List<bool>();
    [global::ProtoBuf.ProtoMember(2, Name=@"haveBuyStates", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<bool> haveBuyStates
    {
      get { return _haveBuyStates; }
    }

    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
