/*
 * Defines protobuf-net request and reply messages for ChouKa lottery draws. The CS requests carry
 * either nothing or a single enum. The SC replies return drawn SingleObject entries together with
 * a LotteryBaseData value. The one-time replies hold a single nullable SingleObject at tag 1, and
 * the ten-time replies hold a repeated SingleObject list at tag 1. Every draw reply puts
 * lotteryData at tag 2, but SCChouKaQuery puts it at tag 1. Each class keeps an extension store,
 * so undeclared fields survive a read-then-write round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB
{
    /// <summary>
    /// Has no fields, so it serializes to zero bytes unless extension data has been captured.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CSChouKaQuery")]
    public class CSChouKaQuery : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Carries lotteryData at tag 1, while the draw replies carry it at tag 2. A payload from this
    /// class read as a draw reply would therefore put the data into singleObject, or into the list,
    /// instead of into lotteryData.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SCChouKaQuery")]
    public class SCChouKaQuery : IExtensible
    {
      
        /// <summary>
        /// Null by default and not written when null. A reader that receives no tag 1 leaves it
        /// null.
        /// </summary>
        private LotteryBaseData _lotteryData = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lotteryData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public LotteryBaseData lotteryData
        {
            get { return _lotteryData; }
            set { _lotteryData = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The only field is the draw kind, sent as the enum's numeric value at tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CSGoldOneTime")]
    public class CSGoldOneTime : IExtensible
    {
      
        /// <summary>
        /// Initialized to GOLD, and DefaultValue is also GOLD. A GOLD request is therefore sent as
        /// zero bytes, and a reader that finds no tag 1 keeps GOLD. Only FREE, with value 2,
        /// actually appears on the wire. The enum has no zero member, so default(GoldChouKaType)
        /// would be 0, which matches no member; the initializer keeps an instance from starting at
        /// that value.
        /// </summary>
        private CSGoldOneTime.GoldChouKaType _chouKaType = CSGoldOneTime.GoldChouKaType.GOLD;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chouKaType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(CSGoldOneTime.GoldChouKaType.GOLD)]
        public CSGoldOneTime.GoldChouKaType chouKaType
        {
            get { return _chouKaType; }
            set { _chouKaType = value; }
        }
          
      /// <summary>
      /// Values start at 1, and the ProtoEnum Value is what is encoded. Renumbering GOLD or FREE
      /// would change what existing payloads mean.
      /// </summary>
      [ProtoContract(Name=@"GoldChouKaType")]
      public enum GoldChouKaType
      {
            
        [ProtoEnum(Name=@"GOLD", Value=1)]
        GOLD = 1,
            
        [ProtoEnum(Name=@"FREE", Value=2)]
        FREE = 2
      }
      
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Both fields are nested messages that default to null and are omitted when null. A reply may
    /// therefore carry a drawn object, lottery data, both or neither, and readers have to check
    /// each one for null.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SCGoldOneTime")]
    public class SCGoldOneTime : IExtensible
    {
      
        private SingleObject _singleObject = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"singleObject", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SingleObject singleObject
        {
            get { return _singleObject; }
            set { _singleObject = value; }
        }
      
        private LotteryBaseData _lotteryData = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lotteryData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public LotteryBaseData lotteryData
        {
            get { return _lotteryData; }
            set { _lotteryData = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Has no fields. The single GOLD/FREE choice that CSGoldOneTime carries has no counterpart
    /// here.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CSGoldTenTime")]
    public class CSGoldTenTime : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [Serializable, ProtoContract(Name=@"SCGoldTenTime")]
    public class SCGoldTenTime : IExtensible
    {
      
        /// <summary>
        /// Exposed without a setter. protobuf-net appends decoded SingleObject elements to this
        /// list in wire order. Nothing in this class limits how many entries the list holds, and an
        /// empty list writes nothing.
        /// </summary>
        private readonly List<SingleObject> _singleObjectList = new List<SingleObject>();
        [global::ProtoBuf.ProtoMember(1, Name=@"singleObjectList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SingleObject> singleObjectList
        {
            get { return _singleObjectList; }
        }

        private LotteryBaseData _lotteryData = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lotteryData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public LotteryBaseData lotteryData
        {
            get { return _lotteryData; }
            set { _lotteryData = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has the same shape as CSGoldOneTime, except that its own enum has three members.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CSRubyOneTime")]
    public class CSRubyOneTime : IExtensible
    {
      
        /// <summary>
        /// The field starts at RUBY, which is also its DefaultValue, so a RUBY request is empty on
        /// the wire. FREE sends 2 and HERO_ORDER sends 3.
        /// </summary>
        private CSRubyOneTime.RubyChouKaType _chouKaType = CSRubyOneTime.RubyChouKaType.RUBY;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chouKaType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(CSRubyOneTime.RubyChouKaType.RUBY)]
        public CSRubyOneTime.RubyChouKaType chouKaType
        {
            get { return _chouKaType; }
            set { _chouKaType = value; }
        }
          
      /// <summary>
      /// FREE has the same numeric value, 2, as GoldChouKaType.FREE, but the two enums are distinct
      /// CLR types. The class used for reading decides which enum the 2 becomes.
      /// </summary>
      [ProtoContract(Name=@"RubyChouKaType")]
      public enum RubyChouKaType
      {
            
        [ProtoEnum(Name=@"RUBY", Value=1)]
        RUBY = 1,
            
        [ProtoEnum(Name=@"FREE", Value=2)]
        FREE = 2,
            
        [ProtoEnum(Name=@"HERO_ORDER", Value=3)]
        HERO_ORDER = 3
      }
      
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Has the same layout as SCGoldOneTime: a SingleObject at tag 1 and lotteryData at tag 2. For
    /// equal contents the two produce identical bytes.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SCRubyOneTime")]
    public class SCRubyOneTime : IExtensible
    {
      
        private SingleObject _singleObject = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"singleObject", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SingleObject singleObject
        {
            get { return _singleObject; }
            set { _singleObject = value; }
        }
      
        private LotteryBaseData _lotteryData = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lotteryData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public LotteryBaseData lotteryData
        {
            get { return _lotteryData; }
            set { _lotteryData = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [Serializable, ProtoContract(Name=@"CSRubyTenTime")]
    public class CSRubyTenTime : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Matches SCGoldTenTime tag for tag, so its bytes can be decoded as either class. Only the
    /// type the caller picks decides which one results.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SCRubyTenTime")]
    public class SCRubyTenTime : IExtensible
    {
      
        /// <summary>
        /// Elements are appended in wire order as separate tag-1 nested messages. Reusing an
        /// instance for a second read keeps the earlier entries.
        /// </summary>
        private readonly List<SingleObject> _singleObjectList = new List<SingleObject>();
        [global::ProtoBuf.ProtoMember(1, Name=@"singleObjectList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SingleObject> singleObjectList
        {
            get { return _singleObjectList; }
        }

        private LotteryBaseData _lotteryData = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lotteryData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public LotteryBaseData lotteryData
        {
            get { return _lotteryData; }
            set { _lotteryData = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
