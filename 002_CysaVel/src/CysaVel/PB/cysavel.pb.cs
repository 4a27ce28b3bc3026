/*
 * Declares thirteen protobuf-net message classes that hold plain data and no logic: each public
 * property is a numbered protobuf field, and that number, not the property name or its place in
 * the class, identifies the value on the wire. Data flows one way through them: the serializer
 * creates an instance with its empty constructor, then fills properties from the stream, or reads
 * them back out when writing. Several messages nest others: PlayerSimpleInfo inside
 * ApplyPlayersInfo, ChampionsPlayerInfo and OneFightInfo, a list of CangJingGeDes inside
 * CangJingGeInfo, and SelectedItem and PlayerRankItem inside UnionGambleInfo. Every class also
 * keeps an extension object, so fields it does not declare survive a read and re-write.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace CysaVel.PB{
    /// <remarks>Le type [ApplyPlayersInfo]</remarks>
    [global::System.Serializable, ProtoContract(Name = @"ApplyPlayersInfo")]
    public class ApplyPlayersInfo : IExtensible
    {
        /// <summary>
        /// The serializer needs this public parameterless constructor to create an instance before
        /// it fills properties from the stream. Every field then starts at its initializer, and
        /// each initializer equals its DefaultValue, so an absent field and a field holding its
        /// default read back the same.
        /// </summary>
        public ApplyPlayersInfo() {}
        
        /// <summary>
        /// Nested message held by reference. It stays null when the stream has no field 1, so
        /// readers must check it before use. When set, it is written as a length-delimited
        /// submessage under key byte 0x0A (field 1 shifted left three bits, plus wire type 2).
        /// </summary>
        private PlayerSimpleInfo _playerInfo = null;
        /// <summary>
        /// IsRequired false together with DefaultValue lets the serializer leave the field out
        /// whenever it equals that default. A required member would be written every time.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PlayerSimpleInfo playerInfo
        {
            get { return _playerInfo; }
            set { _playerInfo = value; }
        }
        /// <summary>
        /// TwosComplement writes the long as a plain varint. A value of 0 equals the DefaultValue
        /// and is skipped. A value of 300 takes two bytes (0xAC 0x02). Any negative value takes ten
        /// bytes, because its sign bits fill the whole 64-bit range.
        /// </summary>
        private long _applyTime = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"applyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long applyTime
        {
            get { return _applyTime; }
            set { _applyTime = value; }
        }
        /// <summary>
        /// Holds fields read from the stream whose numbers this class does not declare, so they are
        /// written back on re-serialization instead of being lost. It stays null until the
        /// serializer asks with createIfMissing set to true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// The explicit interface implementation keeps this hook off the public surface. Passing
        /// the field by ref lets the library helper allocate storage into this instance only when
        /// it is first needed.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <remarks>Le type [JuYiTingLogInfo]</remarks>
    [global::System.Serializable, ProtoContract(Name = @"JuYiTingLogInfo")]
    public class JuYiTingLogInfo : IExtensible
    {
        public JuYiTingLogInfo() {}
        
        /// <summary>
        /// Strings start as string.Empty to match DefaultValue(""). An empty Time is therefore not
        /// written, and a stream without field 1 reads back as an empty string rather than null. A
        /// non-empty string is sent as a length-prefixed UTF-8 field.
        /// </summary>
        private string _Time = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Time
        {
            get { return _Time; }
            set { _Time = value; }
        }
        /// <summary>
        /// An int under TwosComplement is sign-extended to 64 bits before varint encoding. So -1
        /// costs ten bytes, 1 costs one byte, and 0 is not written at all.
        /// </summary>
        private int _type = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Repeated field exposed without a setter. The serializer adds decoded entries to this
        /// existing list, so reading into a reused instance appends to what the list already holds
        /// rather than replacing it. Each string becomes its own field 3 entry. An empty list
        /// writes nothing and reads back empty, never null.
        /// </summary>
        private readonly List<string> _param = new List<string>();
        /// <summary>
        /// There is no DefaultValue or IsRequired here, because a repeated field has no single
        /// default; absence just means zero entries.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> param
        {
            get { return _param; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <remarks>Le type [UnionDonateInfo]</remarks>
    [global::System.Serializable, ProtoContract(Name = @"UnionDonateInfo")]
    public class UnionDonateInfo : IExtensible
    {
        /// <summary>
        /// Seven int fields numbered 1 to 7, all defaulting to 0. Nothing here ties currentExp to
        /// maxExp or todayExp to todayMaxExp. Any bound between these paired values must be kept by
        /// whatever code fills the message.
        /// </summary>
        public UnionDonateInfo() {}
        
        private int _unionLevel = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unionLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int unionLevel
        {
            get { return _unionLevel; }
            set { _unionLevel = value; }
        }
        private int _currentExp = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"currentExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int currentExp
        {
            get { return _currentExp; }
            set { _currentExp = value; }
        }
        private int _maxExp = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"maxExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int maxExp
        {
            get { return _maxExp; }
            set { _maxExp = value; }
        }
        private int _todayExp = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"todayExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int todayExp
        {
            get { return _todayExp; }
            set { _todayExp = value; }
        }
        private int _todayMaxExp = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"todayMaxExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int todayMaxExp
        {
            get { return _todayMaxExp; }
            set { _todayMaxExp = value; }
        }
        /// <summary>
        /// donateNum and donateMaxNum are separate fields with no check between them. A message
        /// that carries neither reads back as 0 and 0.
        /// </summary>
        private int _donateNum = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"donateNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int donateNum
        {
            get { return _donateNum; }
            set { _donateNum = value; }
        }
        private int _donateMaxNum = default(int);
        /// <summary>
        /// Key for field 7 as a varint is (7 &lt;&lt; 3) | 0 = 56, the single byte 0x38. With a
        /// value of 5, the whole field is two bytes: 0x38 0x05.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"donateMaxNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int donateMaxNum
        {
            get { return _donateMaxNum; }
            set { _donateMaxNum = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <remarks>Le type [CangJingGeInfo]</remarks>
    [global::System.Serializable, ProtoContract(Name = @"CangJingGeInfo")]
    public class CangJingGeInfo : IExtensible
    {
        /// <summary>
        /// Mixes scalar fields with a repeated nested message at field 5. Each value lands in its
        /// own property, so the class does not depend on the order in which fields arrive.
        /// </summary>
        public CangJingGeInfo() {}
        
        /// <summary>
        /// A bool travels as a one-byte varint, 0 or 1. False equals the DefaultValue and is
        /// omitted, so an absent field and an explicit false both read back as false.
        /// </summary>
        private bool _isUnlock = default(bool);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isUnlock", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(false)]
        public bool isUnlock
        {
            get { return _isUnlock; }
            set { _isUnlock = value; }
        }
        private string _unlockDesc = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unlockDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string unlockDesc
        {
            get { return _unlockDesc; }
            set { _unlockDesc = value; }
        }
        private string _levelUpDesc = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"levelUpDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string levelUpDesc
        {
            get { return _levelUpDesc; }
            set { _levelUpDesc = value; }
        }
        private int _itemId = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        /// <summary>
        /// Each CangJingGeDes is written as a separate length-delimited field 5 entry, with key
        /// byte 0x2A (5 &lt;&lt; 3 | 2). On read, each entry creates a new CangJingGeDes and
        /// appends it, so list order follows stream order. As with every list here, reading into a
        /// reused instance adds to the entries already present.
        /// </summary>
        private readonly List<CangJingGeDes> _itemDesc = new List<CangJingGeDes>();
        [global::ProtoBuf.ProtoMember(5, Name=@"itemDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CangJingGeDes> itemDesc
        {
            get { return _itemDesc; }
        }
        private int _itemLevel = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"itemLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int itemLevel
        {
            get { return _itemLevel; }
            set { _itemLevel = value; }
        }
        /// <summary>
        /// currentExp and maxExp are carried as given. Nothing here stops currentExp from exceeding
        /// maxExp or from going negative.
        /// </summary>
        private int _currentExp = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"currentExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int currentExp
        {
            get { return _currentExp; }
            set { _currentExp = value; }
        }
        private int _maxExp = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"maxExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int maxExp
        {
            get { return _maxExp; }
            set { _maxExp = value; }
        }
        /// <summary>
        /// Field 9 as a length-delimited string has key byte 0x4A (9 &lt;&lt; 3 | 2). The numbers 1
        /// to 9 are each used once in this class, so a new field needs a number from 10 upward.
        /// </summary>
        private string _itemTitle = string.Empty;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"itemTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string itemTitle
        {
            get { return _itemTitle; }
            set { _itemTitle = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <remarks>Le type [CangJingGeDes]</remarks>
    [global::System.Serializable, ProtoContract(Name = @"CangJingGeDes")]
    public class CangJingGeDes : IExtensible
    {
        /// <summary>
        /// Small nested message that appears within this file only as an element of
        /// CangJingGeInfo.itemDesc. It carries one string and two ints, which default to empty and
        /// 0.
        /// </summary>
        public CangJingGeDes() {}
        
        private string _desc = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }
        private int _curNum = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"curNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int curNum
        {
            get { return _curNum; }
            set { _curNum = value; }
        }
        /// <summary>
        /// curNum and nextNum are independent. A stream that carries neither field yields 0 for
        /// both, the same as explicit zeros.
        /// </summary>
        private int _nextNum = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nextNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nextNum
        {
            get { return _nextNum; }
            set { _nextNum = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <remarks>Le type [UnionGambleInfo]</remarks>
    [global::System.Serializable, ProtoContract(Name = @"UnionGambleInfo")]
    public class UnionGambleInfo : IExtensible
    {
        /// <summary>
        /// Combines six int counters, a list of nested SelectedItem entries, a list of plain ints
        /// and one nested PlayerRankItem. Every part is optional on the wire, and a missing part
        /// reads as 0, an empty list or null.
        /// </summary>
        public UnionGambleInfo() {}
        
        private int _gambleState = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gambleState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gambleState
        {
            get { return _gambleState; }
            set { _gambleState = value; }
        }
        /// <summary>
        /// leftPlayCount and allPlayCount are separate fields. Nothing here keeps the left count at
        /// or below the total, and a message that carries neither shows 0 of 0.
        /// </summary>
        private int _leftPlayCount = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leftPlayCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int leftPlayCount
        {
            get { return _leftPlayCount; }
            set { _leftPlayCount = value; }
        }
        private int _allPlayCount = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"allPlayCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int allPlayCount
        {
            get { return _allPlayCount; }
            set { _allPlayCount = value; }
        }
        /// <summary>
        /// The free-replay pair follows the same pattern as the play pair: two unchecked counters
        /// that each default to 0.
        /// </summary>
        private int _leftFreeReplayCount = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"leftFreeReplayCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int leftFreeReplayCount
        {
            get { return _leftFreeReplayCount; }
            set { _leftFreeReplayCount = value; }
        }
        private int _allFreeReplayCount = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"allFreeReplayCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int allFreeReplayCount
        {
            get { return _allFreeReplayCount; }
            set { _allFreeReplayCount = value; }
        }
        private int _moneyReplayCost = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"moneyReplayCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int moneyReplayCost
        {
            get { return _moneyReplayCost; }
            set { _moneyReplayCost = value; }
        }
        /// <summary>
        /// Each SelectedItem is appended as a new length-delimited field 7 entry. Deserializing
        /// into a reused instance adds to any rewards already in the list.
        /// </summary>
        private readonly List<SelectedItem> _curRewardList = new List<SelectedItem>();
        [global::ProtoBuf.ProtoMember(7, Name=@"curRewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SelectedItem> curRewardList
        {
            get { return _curRewardList; }
        }
        /// <summary>
        /// This List&lt;int&gt; uses TwosComplement and has no IsPacked flag, so each element is
        /// written with its own key and varint. The entries 1, 2, 3 therefore take six bytes (0x40
        /// 0x01 0x40 0x02 0x40 0x03) rather than one packed block.
        /// </summary>
        private readonly List<int> _gambleResultList = new List<int>();
        [global::ProtoBuf.ProtoMember(8, Name=@"gambleResultList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> gambleResultList
        {
            get { return _gambleResultList; }
        }
        /// <summary>
        /// Nested ranking entry that stays null unless field 9 arrives, so code showing it must
        /// handle null.
        /// </summary>
        private PlayerRankItem _dailyBest = null;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"dailyBest", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PlayerRankItem dailyBest
        {
            get { return _dailyBest; }
            set { _dailyBest = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <remarks>Le type [TeamPlayerPos]</remarks>
    [global::System.Serializable, ProtoContract(Name = @"TeamPlayerPos")]
    public class TeamPlayerPos : IExtensible
    {
        /// <summary>
        /// Pairs a 64-bit player id with a nested ScenePosition. A zero id equals the default and
        /// is skipped on the wire, so a reader cannot tell a zero id from an absent one.
        /// </summary>
        public TeamPlayerPos() {}
        
        private long _playerId = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        /// <summary>
        /// curPos is null until field 2 is read or assigned. When set, it is written as a
        /// length-delimited submessage.
        /// </summary>
        private ScenePosition _curPos = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"curPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ScenePosition curPos
        {
            get { return _curPos; }
            set { _curPos = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <remarks>Le type [DonateInfo]</remarks>
    [global::System.Serializable, ProtoContract(Name = @"DonateInfo")]
    public class DonateInfo : IExtensible
    {
        /// <summary>
        /// Fields 6 to 8 and 9 to 11 form two parallel groups with the same suffixes (Exp,
        /// UnionCoin, Cost) under gold and ruby prefixes. Field numbers are fixed per property, so
        /// a new field takes an unused number such as 12; reusing a number would make readers and
        /// writers misread each other's data.
        /// </summary>
        public DonateInfo() {}
        
        private int _badgeId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"badgeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int badgeId
        {
            get { return _badgeId; }
            set { _badgeId = value; }
        }
        private string _itemName = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string itemName
        {
            get { return _itemName; }
            set { _itemName = value; }
        }
        private int _level = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// curExp and nextExp are carried as given, with no check or derived value between them.
        /// </summary>
        private int _curExp = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"curExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int curExp
        {
            get { return _curExp; }
            set { _curExp = value; }
        }
        private int _nextExp = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nextExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nextExp
        {
            get { return _nextExp; }
            set { _nextExp = value; }
        }
        private int _goldExp = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"goldExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int goldExp
        {
            get { return _goldExp; }
            set { _goldExp = value; }
        }
        private int _goldUnionCoin = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"goldUnionCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int goldUnionCoin
        {
            get { return _goldUnionCoin; }
            set { _goldUnionCoin = value; }
        }
        private int _goldCost = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"goldCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int goldCost
        {
            get { return _goldCost; }
            set { _goldCost = value; }
        }
        private int _rubyExp = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"rubyExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rubyExp
        {
            get { return _rubyExp; }
            set { _rubyExp = value; }
        }
        private int _rubyUnionCoin = default(int);
        /// <summary>
        /// Field 10 as a varint has key byte 0x50 (10 &lt;&lt; 3). Numbers 1 to 15 fit in a
        /// one-byte key; from 16 upward, the key takes two bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"rubyUnionCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rubyUnionCoin
        {
            get { return _rubyUnionCoin; }
            set { _rubyUnionCoin = value; }
        }
        private int _rubyCost = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"rubyCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rubyCost
        {
            get { return _rubyCost; }
            set { _rubyCost = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <remarks>Le type [XinJueInfo]</remarks>
    [global::System.Serializable, ProtoContract(Name = @"XinJueInfo")]
    public class XinJueInfo : IExtensible
    {
        /// <summary>
        /// Only the field number is written in binary form. The Name in ProtoMember matters only
        /// where a schema or a text form is produced, so renaming a property leaves the encoded
        /// bytes unchanged.
        /// </summary>
        public XinJueInfo() {}
        
        private int _xueJueId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"xueJueId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int xueJueId
        {
            get { return _xueJueId; }
            set { _xueJueId = value; }
        }
        private int _starLv = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"starLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int starLv
        {
            get { return _starLv; }
            set { _starLv = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <remarks>Le type [GuanYuanSkillInfo]</remarks>
    [global::System.Serializable, ProtoContract(Name = @"GuanYuanSkillInfo")]
    public class GuanYuanSkillInfo : IExtensible
    {
        /// <summary>
        /// Mixes five int fields with one long at field 5. The class does no time or cost
        /// arithmetic; nextCanUseTime and skillCDTime are stored exactly as set.
        /// </summary>
        public GuanYuanSkillInfo() {}
        
        private int _guanYuanSkillId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guanYuanSkillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int guanYuanSkillId
        {
            get { return _guanYuanSkillId; }
            set { _guanYuanSkillId = value; }
        }
        private int _usedTimes = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"usedTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int usedTimes
        {
            get { return _usedTimes; }
            set { _usedTimes = value; }
        }
        /// <summary>
        /// usedTimes and maxTimes are independent counters. Nothing here keeps usedTimes at or
        /// below maxTimes.
        /// </summary>
        private int _maxTimes = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"maxTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int maxTimes
        {
            get { return _maxTimes; }
            set { _maxTimes = value; }
        }
        private int _nextUseConsumeRuby = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nextUseConsumeRuby", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nextUseConsumeRuby
        {
            get { return _nextUseConsumeRuby; }
            set { _nextUseConsumeRuby = value; }
        }
        private long _nextCanUseTime = default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nextCanUseTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long nextCanUseTime
        {
            get { return _nextCanUseTime; }
            set { _nextCanUseTime = value; }
        }
        private int _skillCDTime = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"skillCDTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int skillCDTime
        {
            get { return _skillCDTime; }
            set { _skillCDTime = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <remarks>Le type [ChampionsFightTypeInfo]</remarks>
    [global::System.Serializable, ProtoContract(Name = @"ChampionsFightTypeInfo")]
    public class ChampionsFightTypeInfo : IExtensible
    {
        /// <summary>
        /// Wraps one int named fightType. OneFightInfo has a field of the same name typed as the
        /// ChampionsFightType enum. Both are encoded as a varint of the integer value, but this
        /// class stores any int without enum checking.
        /// </summary>
        public ChampionsFightTypeInfo() {}
        
        private int _fightType = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fightType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int fightType
        {
            get { return _fightType; }
            set { _fightType = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <remarks>Le type [ChampionsPlayerInfo]</remarks>
    [global::System.Serializable, ProtoContract(Name = @"ChampionsPlayerInfo")]
    public class ChampionsPlayerInfo : IExtensible
    {
        /// <summary>
        /// Pairs a nested PlayerSimpleInfo, which stays null if absent, with an int rank that reads
        /// as 0 when not sent.
        /// </summary>
        public ChampionsPlayerInfo() {}
        
        private PlayerSimpleInfo _simpleInfo = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"simpleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PlayerSimpleInfo simpleInfo
        {
            get { return _simpleInfo; }
            set { _simpleInfo = value; }
        }
        private int _championsRank = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"championsRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int championsRank
        {
            get { return _championsRank; }
            set { _championsRank = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <remarks>Le type [OneFightInfo]</remarks>
    [global::System.Serializable, ProtoContract(Name = @"OneFightInfo")]
    public class OneFightInfo : IExtensible
    {
        /// <summary>
        /// Declares ten fields numbered 1 to 10, but isEnemyWin carries number 8 and sits between
        /// fields 5 and 6. The number, not the position in the class, decides the key on the wire.
        /// Moving a declaration changes nothing, while renumbering one breaks compatibility with
        /// existing encoded data.
        /// </summary>
        public OneFightInfo() {}
        
        private long _oneFightUid = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"oneFightUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long oneFightUid
        {
            get { return _oneFightUid; }
            set { _oneFightUid = value; }
        }
        /// <summary>
        /// The field starts at default(ChampionsFightType), the enum's zero value, while
        /// DefaultValue names ChampionsFightType.NoStart. A value equal to the DefaultValue is not
        /// written, and a reader that finds no field 2 keeps the initializer. So these two must
        /// name the same value for an unwritten field to come back unchanged.
        /// </summary>
        private ChampionsFightType _fightType = default(ChampionsFightType);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fightType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(ChampionsFightType.NoStart)]
        public ChampionsFightType fightType
        {
            get { return _fightType; }
            set { _fightType = value; }
        }
        /// <summary>
        /// selfPlayerInfo and enemyPlayerInfo are separate nested messages, and either may be null
        /// after reading. Assigning one PlayerSimpleInfo object to both writes its contents twice,
        /// and a reader then gets two distinct objects.
        /// </summary>
        private PlayerSimpleInfo _selfPlayerInfo = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"selfPlayerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PlayerSimpleInfo selfPlayerInfo
        {
            get { return _selfPlayerInfo; }
            set { _selfPlayerInfo = value; }
        }
        private PlayerSimpleInfo _enemyPlayerInfo = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"enemyPlayerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PlayerSimpleInfo enemyPlayerInfo
        {
            get { return _enemyPlayerInfo; }
            set { _enemyPlayerInfo = value; }
        }
        /// <summary>
        /// isSelfWin and isEnemyWin are two independent flags rather than one outcome field. An
        /// absent pair reads as both false, and nothing here stops both from being true.
        /// </summary>
        private bool _isSelfWin = default(bool);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"isSelfWin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isSelfWin
        {
            get { return _isSelfWin; }
            set { _isSelfWin = value; }
        }
        private bool _isEnemyWin = default(bool);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"isEnemyWin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isEnemyWin
        {
            get { return _isEnemyWin; }
            set { _isEnemyWin = value; }
        }
        private bool _isOpenBox = default(bool);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isOpenBox", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isOpenBox
        {
            get { return _isOpenBox; }
            set { _isOpenBox = value; }
        }
        /// <summary>
        /// FightTime is a nested message that stays null unless field 7 arrives, so callers must
        /// check it before reading its members.
        /// </summary>
        private FightTime _fightTime = null;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"fightTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public FightTime fightTime
        {
            get { return _fightTime; }
            set { _fightTime = value; }
        }
        /// <summary>
        /// When true, isOut costs two bytes (key 0x48 for field 9, then 0x01). When false, it costs
        /// nothing, because false matches the DefaultValue.
        /// </summary>
        private bool _isOut = default(bool);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"isOut", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isOut
        {
            get { return _isOut; }
            set { _isOut = value; }
        }
        /// <summary>
        /// isCurrGameEnd uses field 10, the highest number in this class. Written as true, it is
        /// the two bytes 0x50 0x01.
        /// </summary>
        private bool _isCurrGameEnd = default(bool);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"isCurrGameEnd", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isCurrGameEnd
        {
            get { return _isCurrGameEnd; }
            set { _isCurrGameEnd = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
