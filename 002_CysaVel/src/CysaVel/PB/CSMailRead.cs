/*
 * Holds one optional long at field number 1 for protobuf-net, plus a store for any unrecognized
 * fields.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSMailRead")]
    public class CSMailRead : global::ProtoBuf.IExtensible
    {
        public CSMailRead() { }
        private long _mailId;
        /// <summary>
        /// The value is written as a varint, and the zero default is skipped, so an id of 0 cannot
        /// be told apart from one that was never set. Changing the number 1 would break
        /// compatibility with existing peers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mailId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long mailId
        {
            get { return _mailId; }
            set { _mailId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
