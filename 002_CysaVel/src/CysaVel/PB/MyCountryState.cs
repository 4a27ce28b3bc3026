/*
 * Defines protobuf-net message contracts for a country's political state and for a country-war
 * scene, which are turned into bytes and back by protobuf-net's serializer, not by any code here.
 * MyCountryState carries a state enum plus optional sub-messages. Beside it sit standalone
 * messages for buff timers, candidate entries, history log lines, the war scene and the weapons
 * and flags placed in it. Each class stores fields that protobuf-net reads and writes by tag
 * number. Because no member is required, a field equal to its DefaultValue is left off the wire,
 * and on reading it keeps its field initializer. Each class also keeps an extension slot so that
 * tags it does not declare survive a read-then-write round trip.
 */
namespace CysaVel.PB {
  /// <summary>
  /// Groups a state selector with one optional sub-message per state. Nothing in the class links
  /// stateType to which sub-message is set, so a message may carry several, or none, whatever
  /// stateType says. Readers should check for null rather than infer presence from the enum.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MyCountryState")]
  public class MyCountryState : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net's default is to run this constructor before assigning the tags found on the
    /// wire. That is why the field initializers below decide the value of every absent field.
    /// </summary>
    public MyCountryState() {}
    
    /// <summary>
    /// The enum has no member equal to 0, so default(CountryStateType) would be a value with no
    /// name. The initializer NON makes a fresh or empty-decoded message read as NON, not as an
    /// undeclared 0.
    /// </summary>
    private MyCountryState.CountryStateType _stateType = MyCountryState.CountryStateType.NON;
    /// <summary>
    /// The wire carries the enum's number as a varint under key (1 &lt;&lt; 3) | 0 = 0x08. GOVERNED
    /// is written as 0x08 0x02. NON equals the DefaultValue, so it is not written at all, and the
    /// receiver falls back to the initializer.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"stateType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(MyCountryState.CountryStateType.NON)]
    public MyCountryState.CountryStateType stateType
    {
      get { return _stateType; }
      set { _stateType = value; }
    }
    /// <summary>
    /// Sub-message members start null and a null is not written. After decoding, a member is
    /// non-null only if its tag was present in the bytes. Such a member is written as a
    /// length-prefixed embedded message with key (2 &lt;&lt; 3) | 2 = 0x12.
    /// </summary>
    private MyCountryState.GovernedStateInfo _governedState = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"governedState", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(MyCountryState.GovernedStateInfo))]
    public MyCountryState.GovernedStateInfo governedState
    {
      get { return _governedState; }
      set { _governedState = value; }
    }
    private MyCountryState.SigningStateInfo _signingState = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"signingState", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(MyCountryState.SigningStateInfo))]
    public MyCountryState.SigningStateInfo signingState
    {
      get { return _signingState; }
      set { _signingState = value; }
    }
    private MyCountryState.VotingStateInfo _votingState = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"votingState", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(MyCountryState.VotingStateInfo))]
    public MyCountryState.VotingStateInfo votingState
    {
      get { return _votingState; }
      set { _votingState = value; }
    }
    /// <summary>
    /// Unlike tags 2, 3, 4 and 7, this member and the next one use top-level types rather than
    /// types nested in MyCountryState. On the wire only the tag number matters, so where the type
    /// is declared has no effect on the bytes.
    /// </summary>
    private HuangEnHaoDangInfo _huangEnHaoDangInfo = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"huangEnHaoDangInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(HuangEnHaoDangInfo))]
    public HuangEnHaoDangInfo huangEnHaoDangInfo
    {
      get { return _huangEnHaoDangInfo; }
      set { _huangEnHaoDangInfo = value; }
    }
    private BeiZhanTunLiangInfo _beiZhanTunLiangInfo = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"beiZhanTunLiangInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(BeiZhanTunLiangInfo))]
    public BeiZhanTunLiangInfo beiZhanTunLiangInfo
    {
      get { return _beiZhanTunLiangInfo; }
      set { _beiZhanTunLiangInfo = value; }
    }
    /// <summary>
    /// Tag 7 comes after the two top-level members at tags 5 and 6. New members need an unused tag
    /// above 7, because reusing a number would make older bytes decode into the wrong member.
    /// </summary>
    private MyCountryState.ParticipantStateInfo _participantState = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"participantState", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(MyCountryState.ParticipantStateInfo))]
    public MyCountryState.ParticipantStateInfo participantState
    {
      get { return _participantState; }
      set { _participantState = value; }
    }
    /// <summary>
    /// Holds fields read from the wire whose tags this class does not declare, so that
    /// re-serializing writes them back out. GetExtensionObject creates the store only when
    /// createIfMissing is true, and it is implemented explicitly, so it is reachable only through
    /// the IExtensible interface.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
    /// <summary>
    /// Governed-state payload: a country number, an end time, five player slots and two strings.
    /// Each slot and string is independent; nothing here requires any of them to be filled.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GovernedStateInfo")]
    public class GovernedStateInfo : global::ProtoBuf.IExtensible
    {
      public GovernedStateInfo() {}
      
      private int _country = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int country
      {
        get { return _country; }
        set { _country = value; }
      }
      /// <summary>
      /// TwosComplement writes a plain varint, so a positive value is short but any negative value
      /// takes 10 bytes. A zero is omitted and reads back as 0, so a zero end time cannot be told
      /// apart from an absent one. The unit of the time is not fixed by this code.
      /// </summary>
      private long _stateEndTime = default(long);
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stateEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(long))]
      public long stateEndTime
      {
        get { return _stateEndTime; }
        set { _stateEndTime = value; }
      }
      /// <summary>
      /// Each PlayerSimpleInfo slot is null unless its own tag was present. Code reading the slots
      /// at tags 3 to 7 has to null-check each one separately.
      /// </summary>
      private PlayerSimpleInfo _king = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"king", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(PlayerSimpleInfo))]
      public PlayerSimpleInfo king
      {
        get { return _king; }
        set { _king = value; }
      }
      private PlayerSimpleInfo _taishi = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"taishi", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(PlayerSimpleInfo))]
      public PlayerSimpleInfo taishi
      {
        get { return _taishi; }
        set { _taishi = value; }
      }
      private PlayerSimpleInfo _taifu = null;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"taifu", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(PlayerSimpleInfo))]
      public PlayerSimpleInfo taifu
      {
        get { return _taifu; }
        set { _taifu = value; }
      }
      private PlayerSimpleInfo _taibao = null;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"taibao", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(PlayerSimpleInfo))]
      public PlayerSimpleInfo taibao
      {
        get { return _taibao; }
        set { _taibao = value; }
      }
      private PlayerSimpleInfo _taiwei = null;
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"taiwei", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(PlayerSimpleInfo))]
      public PlayerSimpleInfo taiwei
      {
        get { return _taiwei; }
        set { _taiwei = value; }
      }
      /// <summary>
      /// Strings start as the empty string, and "" matches the DefaultValue, so an empty string is
      /// not written and decodes back as "", not null. A non-empty value is written as UTF-8 with a
      /// length prefix under key (8 &lt;&lt; 3) | 2 = 0x42.
      /// </summary>
      private string _huangbang = "";
      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"huangbang", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue("")]
      public string huangbang
      {
        get { return _huangbang; }
        set { _huangbang = value; }
      }
      private string _guanbang = "";
      [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"guanbang", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue("")]
      public string guanbang
      {
        get { return _guanbang; }
        set { _guanbang = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Signing-state payload. It has the same tag 1 and tag 2 layout as the other state payloads
    /// but is its own contract, so a change to one payload does not carry over to the others.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SigningStateInfo")]
    public class SigningStateInfo : global::ProtoBuf.IExtensible
    {
      public SigningStateInfo() {}
      
      private int _country = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int country
      {
        get { return _country; }
        set { _country = value; }
      }
      private long _stateEndTime = default(long);
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stateEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(long))]
      public long stateEndTime
      {
        get { return _stateEndTime; }
        set { _stateEndTime = value; }
      }
      /// <summary>
      /// A false flag equals its default and is omitted. A true flag is written as key (3 &lt;&lt;
      /// 3) | 0 = 0x18 followed by 0x01.
      /// </summary>
      private bool _isSigned = default(bool);
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isSigned", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(bool))]
      public bool isSigned
      {
        get { return _isSigned; }
        set { _isSigned = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Voting-state payload: a country, an end time and one flag at tag 3, mirroring
    /// SigningStateInfo with voted in place of isSigned.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"VotingStateInfo")]
    public class VotingStateInfo : global::ProtoBuf.IExtensible
    {
      public VotingStateInfo() {}
      
      private int _country = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int country
      {
        get { return _country; }
        set { _country = value; }
      }
      private long _stateEndTime = default(long);
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stateEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(long))]
      public long stateEndTime
      {
        get { return _stateEndTime; }
        set { _stateEndTime = value; }
      }
      private bool _voted = default(bool);
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"voted", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(bool))]
      public bool voted
      {
        get { return _voted; }
        set { _voted = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Per-participant view that combines whether signing and voting happened with whether each is
    /// allowed. The four flags at tags 3 to 6 are stored independently, so any mix, such as signed
    /// true with canSign false, decodes as given.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ParticipantStateInfo")]
    public class ParticipantStateInfo : global::ProtoBuf.IExtensible
    {
      public ParticipantStateInfo() {}
      
      private int _country = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int country
      {
        get { return _country; }
        set { _country = value; }
      }
      private long _stateEndTime = default(long);
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stateEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(long))]
      public long stateEndTime
      {
        get { return _stateEndTime; }
        set { _stateEndTime = value; }
      }
      /// <summary>
      /// Each of these flags is written only when true. An encoded participant with only signed set
      /// and country 2 is the four bytes 0x08 0x02 0x18 0x01.
      /// </summary>
      private bool _signed = default(bool);
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"signed", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(bool))]
      public bool signed
      {
        get { return _signed; }
        set { _signed = value; }
      }
      private bool _voted = default(bool);
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"voted", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(bool))]
      public bool voted
      {
        get { return _voted; }
        set { _voted = value; }
      }
      private bool _canSign = default(bool);
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"canSign", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(bool))]
      public bool canSign
      {
        get { return _canSign; }
        set { _canSign = value; }
      }
      private bool _canVote = default(bool);
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"canVote", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(bool))]
      public bool canVote
      {
        get { return _canVote; }
        set { _canVote = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
        /// <summary>
        /// Each ProtoEnum Value matches the C# value, and that number is what goes on the wire.
        /// Renaming a member leaves the bytes unchanged, but renumbering one changes how existing
        /// data decodes.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"CountryStateType")]
    public enum CountryStateType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"NON", Value=1)]
      NON = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GOVERNED", Value=2)]
      GOVERNED = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SIGNING", Value=3)]
      SIGNING = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"VOTING", Value=4)]
      VOTING = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PARTICIPANT", Value=5)]
      PARTICIPANT = 5
    }
  }
  
  /// <summary>
  /// Pairs an end time with an open flag. Both default to zero or false and are then omitted, so an
  /// all-default instance encodes to zero bytes, though the member pointing to it still writes its
  /// key and a length of 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HuangEnHaoDangInfo")]
  public class HuangEnHaoDangInfo : global::ProtoBuf.IExtensible
  {
    public HuangEnHaoDangInfo() {}
    
    private long _huangenBuffEndTime = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"huangenBuffEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long huangenBuffEndTime
    {
      get { return _huangenBuffEndTime; }
      set { _huangenBuffEndTime = value; }
    }
    private bool _isOpenHuangEnHaoDang = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isOpenHuangEnHaoDang", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isOpenHuangEnHaoDang
    {
      get { return _isOpenHuangEnHaoDang; }
      set { _isOpenHuangEnHaoDang = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same shape as HuangEnHaoDangInfo: a long end time at tag 1 and a bool flag at tag 2. It is a
  /// separate contract with its own field names.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BeiZhanTunLiangInfo")]
  public class BeiZhanTunLiangInfo : global::ProtoBuf.IExtensible
  {
    public BeiZhanTunLiangInfo() {}
    
    private long _tunliangBuffEndTime = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tunliangBuffEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long tunliangBuffEndTime
    {
      get { return _tunliangBuffEndTime; }
      set { _tunliangBuffEndTime = value; }
    }
    private bool _isOpenBeiZhanTunLiang = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isOpenBeiZhanTunLiang", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isOpenBeiZhanTunLiang
    {
      get { return _isOpenBeiZhanTunLiang; }
      set { _isOpenBeiZhanTunLiang = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One candidate entry: a player, a vote count and a rank. A voteNum or rank of 0 is not written
  /// and reads back as 0, so an unset rank and a rank of 0 look the same to the receiver.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"KingCadidateInfo")]
  public class KingCadidateInfo : global::ProtoBuf.IExtensible
  {
    public KingCadidateInfo() {}
    
    private PlayerSimpleInfo _playerInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PlayerSimpleInfo))]
    public PlayerSimpleInfo playerInfo
    {
      get { return _playerInfo; }
      set { _playerInfo = value; }
    }
    private int _voteNum = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"voteNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int voteNum
    {
      get { return _voteNum; }
      set { _voteNum = value; }
    }
    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One history log line: an integer kind, a time and two strings. How doType selects the meaning
  /// of param2 is not set by this class; it only carries the values.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LogCountryHistory")]
  public class LogCountryHistory : global::ProtoBuf.IExtensible
  {
    public LogCountryHistory() {}
    
    private int _doType = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"doType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int doType
    {
      get { return _doType; }
      set { _doType = value; }
    }
    private long _time = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long time
    {
      get { return _time; }
      set { _time = value; }
    }
    private string _nickname = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nickname
    {
      get { return _nickname; }
      set { _nickname = value; }
    }
    private string _param2 = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"param2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string param2
    {
      get { return _param2; }
      set { _param2 = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Snapshot of a war scene. It holds five repeated lists at tags 1 to 4 and tag 10, scalar timing
  /// and identity fields, and one optional skill sub-message at tag 13. Tags are not grouped by
  /// kind, so the list at tag 10 sits between scalars.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CountryWarSceneInfo")]
  public class CountryWarSceneInfo : global::ProtoBuf.IExtensible
  {
    public CountryWarSceneInfo() {}
    
    /// <summary>
    /// The list fields are readonly and have no setter, so protobuf-net decodes repeated entries by
    /// adding them to the existing list. Deserializing into an instance that already has entries
    /// therefore appends rather than replaces. An empty list writes nothing and decodes as an empty
    /// list, never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ScenePlayer> _players = new global::System.Collections.Generic.List<ScenePlayer>();
    [global::ProtoBuf.ProtoMember(1, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ScenePlayer> players
    {
      get { return _players; }
    }
  
    /// <summary>
    /// Robots use the same element type as players. Only which list an entry sits in, tag 1 or tag
    /// 2, tells them apart on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ScenePlayer> _robots = new global::System.Collections.Generic.List<ScenePlayer>();
    [global::ProtoBuf.ProtoMember(2, Name=@"robots", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ScenePlayer> robots
    {
      get { return _robots; }
    }
  
    private readonly global::System.Collections.Generic.List<SceneWarWeapon> _weapons = new global::System.Collections.Generic.List<SceneWarWeapon>();
    [global::ProtoBuf.ProtoMember(3, Name=@"weapons", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SceneWarWeapon> weapons
    {
      get { return _weapons; }
    }
  
    private readonly global::System.Collections.Generic.List<SceneWarFlag> _flags = new global::System.Collections.Generic.List<SceneWarFlag>();
    [global::ProtoBuf.ProtoMember(4, Name=@"flags", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SceneWarFlag> flags
    {
      get { return _flags; }
    }
  
    /// <summary>
    /// sceneType, seed, serverTime, offCountry and startTime are independent scalars. Each is
    /// omitted when zero, so a receiver cannot tell a zero seed from a missing one.
    /// </summary>
    private int _sceneType = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sceneType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sceneType
    {
      get { return _sceneType; }
      set { _sceneType = value; }
    }
    private long _seed = default(long);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"seed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long seed
    {
      get { return _seed; }
      set { _seed = value; }
    }
    private long _serverTime = default(long);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"serverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long serverTime
    {
      get { return _serverTime; }
      set { _serverTime = value; }
    }
    private int _offCountry = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"offCountry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int offCountry
    {
      get { return _offCountry; }
      set { _offCountry = value; }
    }
    private long _startTime = default(long);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long startTime
    {
      get { return _startTime; }
      set { _startTime = value; }
    }
    /// <summary>
    /// A third player list with its own element type, SceneOtherPlayer. Like the lists above it is
    /// append-only during decoding, and its entries are written one per tag-10 field.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SceneOtherPlayer> _otherPlayers = new global::System.Collections.Generic.List<SceneOtherPlayer>();
    [global::ProtoBuf.ProtoMember(10, Name=@"otherPlayers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SceneOtherPlayer> otherPlayers
    {
      get { return _otherPlayers; }
    }
  
    /// <summary>
    /// endTime and startTime are both longs written as varints, so a negative value costs 10 bytes.
    /// The class does not check that endTime is after startTime.
    /// </summary>
    private long _endTime = default(long);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long endTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }
    private int _bornPosId = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"bornPosId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bornPosId
    {
      get { return _bornPosId; }
      set { _bornPosId = value; }
    }
    /// <summary>
    /// Tag 13 gives key (13 &lt;&lt; 3) | 2 = 0x6A. Every tag in this file is at most 15, so every
    /// key fits in one byte, and a new tag of 16 or more would need a two-byte key.
    /// </summary>
    private GuanYuanSkillInfo _guanYuanSkillInfo = null;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"guanYuanSkillInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(GuanYuanSkillInfo))]
    public GuanYuanSkillInfo guanYuanSkillInfo
    {
      get { return _guanYuanSkillInfo; }
      set { _guanYuanSkillInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One weapon placed in the scene, identified by guid. It has a position, an owning country, a
  /// seed, remaining HP, a type id, use and repair timing, and a broken flag.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SceneWarWeapon")]
  public class SceneWarWeapon : global::ProtoBuf.IExtensible
  {
    public SceneWarWeapon() {}
    
    private long _guid = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long guid
    {
      get { return _guid; }
      set { _guid = value; }
    }
    /// <summary>
    /// pos is null unless tag 2 was present, so code placing the weapon has to handle a missing
    /// position.
    /// </summary>
    private ScenePosition _pos = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ScenePosition))]
    public ScenePosition pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    private int _country = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int country
    {
      get { return _country; }
      set { _country = value; }
    }
    private long _seed = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"seed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long seed
    {
      get { return _seed; }
      set { _seed = value; }
    }
    /// <summary>
    /// FixedSize writes the float as four little-endian bytes under key (5 &lt;&lt; 3) | 5 = 0x2D,
    /// so a non-zero value always takes 5 bytes. A value of exactly 0.0 matches the default and is
    /// omitted, so it cannot be told apart from an absent value.
    /// </summary>
    private float _spareHP = default(float);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"spareHP", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float spareHP
    {
      get { return _spareHP; }
      set { _spareHP = value; }
    }
    private int _weaponId = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"weaponId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int weaponId
    {
      get { return _weaponId; }
      set { _weaponId = value; }
    }
    /// <summary>
    /// lastUseTime is a long but fixTime is an int. Assigning a long-sized quantity to fixTime
    /// would need a narrowing cast that can overflow.
    /// </summary>
    private long _lastUseTime = default(long);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"lastUseTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long lastUseTime
    {
      get { return _lastUseTime; }
      set { _lastUseTime = value; }
    }
    private int _fixTime = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"fixTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fixTime
    {
      get { return _fixTime; }
      set { _fixTime = value; }
    }
    /// <summary>
    /// isBroken is stored as given and is not derived from spareHP. A weapon can decode as broken
    /// with HP left, or unbroken at zero.
    /// </summary>
    private bool _isBroken = default(bool);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"isBroken", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isBroken
    {
      get { return _isBroken; }
      set { _isBroken = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One flag placed in the scene. Tags 1 to 5 have the same names, types and wire formats as
  /// SceneWarWeapon, but this is a separate contract, and tags 6 to 8 differ from the weapon's.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SceneWarFlag")]
  public class SceneWarFlag : global::ProtoBuf.IExtensible
  {
    public SceneWarFlag() {}
    
    private long _guid = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long guid
    {
      get { return _guid; }
      set { _guid = value; }
    }
    private ScenePosition _pos = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ScenePosition))]
    public ScenePosition pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    private int _country = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int country
    {
      get { return _country; }
      set { _country = value; }
    }
    private long _seed = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"seed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long seed
    {
      get { return _seed; }
      set { _seed = value; }
    }
    private float _spareHP = default(float);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"spareHP", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float spareHP
    {
      get { return _spareHP; }
      set { _spareHP = value; }
    }
    private int _flagId = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"flagId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int flagId
    {
      get { return _flagId; }
      set { _flagId = value; }
    }
    /// <summary>
    /// heroId is an int varint under key 0x38. maxHp at tag 8 is a fixed 32-bit float under key (8
    /// &lt;&lt; 3) | 5 = 0x45. Neither this class nor SceneWarWeapon checks spareHP against maxHp.
    /// </summary>
    private int _heroId = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private float _maxHp = default(float);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"maxHp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float maxHp
    {
      get { return _maxHp; }
      set { _maxHp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
