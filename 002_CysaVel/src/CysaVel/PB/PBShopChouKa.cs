/*
 * Defines four protobuf-net messages around shop ChouKa: two requests without fields,
 * CSShopChouKaShowInfo and CSShopChouKaQuery, and two replies, SCShopChouKaShowInfo and
 * SCShopChouKaQuery. SCShopChouKaShowInfo returns two separate repeated SingleObject lists, and
 * SCShopChouKaQuery returns long timestamps, int counts and a bool. Every scalar is optional and
 * defaults to zero or false, so such values are not written and an absent field reads back as
 * zero. Each class keeps an extension store, so undeclared fields survive a round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB
{
    /// <summary>
    /// Has no fields, so it serializes to zero bytes unless extension data has been captured.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CSShopChouKaShowInfo")]
    public class CSShopChouKaShowInfo : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Returns two SingleObject lists under different tags. The tag alone decides which list an
    /// incoming element lands in, so swapping tag 1 and tag 2 would silently swap the two lists.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SCShopChouKaShowInfo")]
    public class SCShopChouKaShowInfo : IExtensible
    {
      
        /// <summary>
        /// The list has no setter, and protobuf-net appends into it. Because an empty list writes
        /// nothing, a reader cannot tell an empty list from one that was never set.
        /// </summary>
        private readonly List<SingleObject> _outSingleObjectList = new List<SingleObject>();
        [global::ProtoBuf.ProtoMember(1, Name=@"outSingleObjectList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SingleObject> outSingleObjectList
        {
            get { return _outSingleObjectList; }
        }

        private readonly List<SingleObject> _innerSingleObjectList = new List<SingleObject>();
        [global::ProtoBuf.ProtoMember(2, Name=@"innerSingleObjectList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SingleObject> innerSingleObjectList
        {
            get { return _innerSingleObjectList; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Has no fields, like CSShopChouKaShowInfo, so for an empty request the two produce the same
    /// zero-byte payload.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CSShopChouKaQuery")]
    public class CSShopChouKaQuery : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Carries eight optional fields with tags 1 to 8: three longs, four ints and one bool. The
    /// class does not fix the unit of the long fields.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SCShopChouKaQuery")]
    public class SCShopChouKaQuery : IExtensible
    {
      
        /// <summary>
        /// A value of 0 is skipped because it equals DefaultValue, so a reader sees 0 both for a
        /// real zero and for a value never sent. Any code that treats 0 as "no time" relies on
        /// this.
        /// </summary>
        private long _shopLastChouKaTime = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shopLastChouKaTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long shopLastChouKaTime
        {
            get { return _shopLastChouKaTime; }
            set { _shopLastChouKaTime = value; }
        }
        private long _shopNextRefreshTime = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"shopNextRefreshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long shopNextRefreshTime
        {
            get { return _shopNextRefreshTime; }
            set { _shopNextRefreshTime = value; }
        }
        /// <summary>
        /// The onceNeedNum and tenNeedNum fields are independent ints. Nothing here derives one
        /// from the other or checks that tenNeedNum relates to onceNeedNum in any way.
        /// </summary>
        private int _onceNeedNum = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"onceNeedNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int onceNeedNum
        {
            get { return _onceNeedNum; }
            set { _onceNeedNum = value; }
        }
        private int _tenNeedNum = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"tenNeedNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int tenNeedNum
        {
            get { return _tenNeedNum; }
            set { _tenNeedNum = value; }
        }
        private int _leftMustCounts = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"leftMustCounts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int leftMustCounts
        {
            get { return _leftMustCounts; }
            set { _leftMustCounts = value; }
        }
        /// <summary>
        /// A bool with the Default format is a one-byte varint. Because false equals DefaultValue,
        /// only true is ever written, and a message without tag 6 reads back as false.
        /// </summary>
        private bool _isFree = default(bool);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isFree", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isFree
        {
            get { return _isFree; }
            set { _isFree = value; }
        }
        private long _needTimeFree = default(long);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"needTimeFree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long needTimeFree
        {
            get { return _needTimeFree; }
            set { _needTimeFree = value; }
        }
        /// <summary>
        /// Sent as a plain int varint, and omitted when it is 0 like the other scalars. A value of
        /// 0 therefore survives the trip only because the reader's initializer is also 0.
        /// </summary>
        private int _everydayHour = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"everydayHour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int everydayHour
        {
            get { return _everydayHour; }
            set { _everydayHour = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
