/*
 * Defines protobuf-net message classes that are either requests, whose names start with CS, or
 * replies, whose names start with SC, around Hongbao data. Each class is only a set of properties
 * with backing fields, and each property carries a ProtoMember tag that fixes its place on the
 * wire. The classes contain no logic and need no call order: a caller fills the properties and
 * passes the object to the protobuf-net serializer, or reads them back after deserializing.
 * Replies nest HongbaoInfo and SelectedItem as sub-messages. Every class keeps an IExtension
 * store, so fields it does not declare survive being read and then written again.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB
{
    /// <summary>
    /// Declares twelve wire fields with tags 1 to 12 and no gaps: ten scalar ints and two repeated
    /// fields. A new field needs tag 13 or higher, because reusing an existing number would make
    /// older readers decode it as the old field.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SCGetHongbaoList")]
    public class SCGetHongbaoList : IExtensible
    {
      
      /// <summary>
      /// The Value in each ProtoEnum, not the order of the members, is what goes on the wire.
      /// Renaming a member leaves the format unchanged, but renumbering one does not. The values
      /// run from 0 to 15 without gaps, and unlike the enums in the lottery messages this one has a
      /// zero member. No property of this class is typed with this enum, and hongbaoLimits holds
      /// plain ints.
      /// </summary>
      [ProtoContract(Name=@"HongbaoLimitType")]
      public enum HongbaoLimitType
      {
            
        [ProtoEnum(Name=@"UNION_COIN_NUM_MIN", Value=0)]
        UNION_COIN_NUM_MIN = 0,
            
        [ProtoEnum(Name=@"UNION_COIN_NUM_MAX", Value=1)]
        UNION_COIN_NUM_MAX = 1,
            
        [ProtoEnum(Name=@"UNION_COIN_COST_MIN", Value=2)]
        UNION_COIN_COST_MIN = 2,
            
        [ProtoEnum(Name=@"UNION_COIN_COST_MAX", Value=3)]
        UNION_COIN_COST_MAX = 3,
            
        [ProtoEnum(Name=@"UNION_RUBY_NUM_MIN", Value=4)]
        UNION_RUBY_NUM_MIN = 4,
            
        [ProtoEnum(Name=@"UNION_RUBY_NUM_MAX", Value=5)]
        UNION_RUBY_NUM_MAX = 5,
            
        [ProtoEnum(Name=@"UNION_RUBY_COST_MIN", Value=6)]
        UNION_RUBY_COST_MIN = 6,
            
        [ProtoEnum(Name=@"UNION_RUBY_COST_MAX", Value=7)]
        UNION_RUBY_COST_MAX = 7,
            
        [ProtoEnum(Name=@"COUNTRY_COIN_NUM_MIN", Value=8)]
        COUNTRY_COIN_NUM_MIN = 8,
            
        [ProtoEnum(Name=@"COUNTRY_COIN_NUM_MAX", Value=9)]
        COUNTRY_COIN_NUM_MAX = 9,
            
        [ProtoEnum(Name=@"COUNTRY_COIN_COST_MIN", Value=10)]
        COUNTRY_COIN_COST_MIN = 10,
            
        [ProtoEnum(Name=@"COUNTRY_COIN_COST_MAX", Value=11)]
        COUNTRY_COIN_COST_MAX = 11,
            
        [ProtoEnum(Name=@"COUNTRY_RUBY_NUM_MIN", Value=12)]
        COUNTRY_RUBY_NUM_MIN = 12,
            
        [ProtoEnum(Name=@"COUNTRY_RUBY_NUM_MAX", Value=13)]
        COUNTRY_RUBY_NUM_MAX = 13,
            
        [ProtoEnum(Name=@"COUNTRY_RUBY_COST_MIN", Value=14)]
        COUNTRY_RUBY_COST_MIN = 14,
            
        [ProtoEnum(Name=@"COUNTRY_RUBY_COST_MAX", Value=15)]
        COUNTRY_RUBY_COST_MAX = 15
      }
      
        /// <summary>
        /// IsRequired false together with DefaultValue 0 makes protobuf-net skip this field when it
        /// is 0. A reader that finds no such field keeps the initializer's 0, so "sent as 0" and
        /// "not sent" cannot be told apart. Every scalar int field in this file follows the same
        /// rule.
        /// </summary>
        private int _mySendNum = default(int);
        /// <summary>
        /// TwosComplement writes a plain varint. A value of 5 takes one byte and 300 takes two, but
        /// a negative int is sign-extended to 64 bits and always costs ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mySendNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mySendNum
        {
            get { return _mySendNum; }
            set { _mySendNum = value; }
        }
        private int _mySendCoinNum = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mySendCoinNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mySendCoinNum
        {
            get { return _mySendCoinNum; }
            set { _mySendCoinNum = value; }
        }
        private int _mySendRubyNum = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mySendRubyNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mySendRubyNum
        {
            get { return _mySendRubyNum; }
            set { _mySendRubyNum = value; }
        }
        private int _myGrabNum = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"myGrabNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int myGrabNum
        {
            get { return _myGrabNum; }
            set { _myGrabNum = value; }
        }
        private int _myGrabCoinNum = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"myGrabCoinNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int myGrabCoinNum
        {
            get { return _myGrabCoinNum; }
            set { _myGrabCoinNum = value; }
        }
        private int _myGrabRubyNum = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"myGrabRubyNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int myGrabRubyNum
        {
            get { return _myGrabRubyNum; }
            set { _myGrabRubyNum = value; }
        }
        private int _myLeftSendTimes = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"myLeftSendTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int myLeftSendTimes
        {
            get { return _myLeftSendTimes; }
            set { _myLeftSendTimes = value; }
        }
        /// <summary>
        /// The list is created once and exposed without a setter. protobuf-net adds decoded
        /// elements to this existing list, so merging into an instance that already holds items
        /// appends to them instead of replacing them. There is no IsPacked, so each element is
        /// written as its own tag-8 varint. An empty list writes nothing, so an empty list and an
        /// absent field look the same.
        /// </summary>
        private readonly List<int> _hongbaoLimits = new List<int>();
        [global::ProtoBuf.ProtoMember(8, Name=@"hongbaoLimits", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> hongbaoLimits
        {
            get { return _hongbaoLimits; }
        }

        /// <summary>
        /// Each HongbaoInfo is written under tag 9 as a length-delimited nested message, and the
        /// elements keep the order in which they were written. As with hongbaoLimits, deserializing
        /// into a reused instance appends.
        /// </summary>
        private readonly List<HongbaoInfo> _hongbaoList = new List<HongbaoInfo>();
        [global::ProtoBuf.ProtoMember(9, Name=@"hongbaoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<HongbaoInfo> hongbaoList
        {
            get { return _hongbaoList; }
        }
      
        /// <summary>
        /// Tags 10 to 12 come after the two repeated fields. The tag numbers, not the order of the
        /// properties in the source, decide how the message is read, so moving these declarations
        /// has no effect on the format.
        /// </summary>
        private int _coinHongbaoScale = default(int);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"coinHongbaoScale", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int coinHongbaoScale
        {
            get { return _coinHongbaoScale; }
            set { _coinHongbaoScale = value; }
        }
        private int _rubyHongbaoScale = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"rubyHongbaoScale", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rubyHongbaoScale
        {
            get { return _rubyHongbaoScale; }
            set { _rubyHongbaoScale = value; }
        }
        private int _myLeftSendRubyTimes = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"myLeftSendRubyTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int myLeftSendRubyTimes
        {
            get { return _myLeftSendRubyTimes; }
            set { _myLeftSendRubyTimes = value; }
        }
        /// <summary>
        /// Holds fields read from the wire whose tags this class does not declare, so they are
        /// written out again on reserialization. Extensible.GetExtensionObject creates this store
        /// only when createIfMissing is true; otherwise it returns whatever is stored, which may be
        /// null.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Carries one long at tag 1. Because 0 equals the DefaultValue, a hongbaoId of 0 produces an
    /// empty payload.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CSGrabHongbao")]
    public class CSGrabHongbao : IExtensible
    {
      
        /// <summary>
        /// A long with TwosComplement is a 64-bit varint. An id of 1 takes one byte, while any
        /// negative id takes ten.
        /// </summary>
        private long _hongbaoId = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hongbaoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long hongbaoId
        {
            get { return _hongbaoId; }
            set { _hongbaoId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Its only field is a nested SelectedItem under tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SCGrabHongbao")]
    public class SCGrabHongbao : IExtensible
    {
      
        /// <summary>
        /// Starts as null, and a null reward is not written. On read the property stays null unless
        /// tag 1 is present, so code that uses it has to handle null.
        /// </summary>
        private SelectedItem _reward = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SelectedItem reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Has the same layout as CSGrabHongbao: one long at tag 1. For the same id both classes
    /// serialize to identical bytes, and only the CLR type chosen for reading tells them apart.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CSGetHongbaoInfo")]
    public class CSGetHongbaoInfo : IExtensible
    {
      
        private long _hongbaoId = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hongbaoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long hongbaoId
        {
            get { return _hongbaoId; }
            set { _hongbaoId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [Serializable, ProtoContract(Name=@"SCGetHongbaoInfo")]
    public class SCGetHongbaoInfo : IExtensible
    {
      
        /// <summary>
        /// Null by default and omitted when null. A reply without tag 1 deserializes with
        /// hongbaoInfo still null.
        /// </summary>
        private HongbaoInfo _hongbaoInfo = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hongbaoInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public HongbaoInfo hongbaoInfo
        {
            get { return _hongbaoInfo; }
            set { _hongbaoInfo = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Carries five optional fields with tags 1 to 5. The channel and type fields are raw ints
    /// rather than enums, so any value is passed through without checking.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CSSendHongbao")]
    public class CSSendHongbao : IExtensible
    {
      
        private int _hongbaoNum = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hongbaoNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hongbaoNum
        {
            get { return _hongbaoNum; }
            set { _hongbaoNum = value; }
        }
        private int _hongbaoCost = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hongbaoCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hongbaoCost
        {
            get { return _hongbaoCost; }
            set { _hongbaoCost = value; }
        }
        /// <summary>
        /// Starts as the empty string. DefaultValue("") makes protobuf-net skip it when it is
        /// empty, so empty text costs no bytes and reads back as "" rather than null.
        /// </summary>
        private string _content = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
        /// <summary>
        /// When channel is 0 it is omitted like the other int fields, so a receiver sees 0 both
        /// when it was sent as 0 and when it was never set.
        /// </summary>
        private int _channel = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int channel
        {
            get { return _channel; }
            set { _channel = value; }
        }
        private int _type = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Declares no fields, so an instance with no captured extension data serializes to zero bytes.
    /// Any fields that arrive when it is read are kept only in the extension store.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SCSendHongbao")]
    public class SCSendHongbao : IExtensible
    {
      
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
