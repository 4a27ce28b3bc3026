/*
 * Holds one optional int at field number 1 for protobuf-net, and stores any undeclared fields.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetBuyPowerInfo")]
    public class SCGetBuyPowerInfo : global::ProtoBuf.IExtensible
    {
        public SCGetBuyPowerInfo() { }
        private int _buyTimes;
        /// <summary>
        /// The count is written as a varint only when it is non-zero. A received message without
        /// field 1 therefore reads as 0, the same as an explicit zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"buyTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int buyTimes
        {
            get { return _buyTimes; }
            set { _buyTimes = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
