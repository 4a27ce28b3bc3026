/*
 * Wraps a single optional int at field number 1 for protobuf-net serialization, and keeps
 * undeclared fields in an extension store.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetItemForTask")]
    public class CSGetItemForTask : global::ProtoBuf.IExtensible
    {
        public CSGetItemForTask() { }
        private int _itemId;
        /// <summary>
        /// The value is varint-encoded, so small positive values take one or two bytes. A value of
        /// 0 equals the declared default and is omitted, so a reader cannot tell it apart from an
        /// absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
