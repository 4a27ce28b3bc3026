/*
 * Wraps a single optional bool at field number 1 for protobuf-net serialization.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetItemForTask")]
    public class SCGetItemForTask : global::ProtoBuf.IExtensible
    {
        public SCGetItemForTask() { }
        private bool _success;
        /// <summary>
        /// A bool is written as a one-byte varint, but false is the default and is omitted. A false
        /// result and a missing field therefore read back the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool success
        {
            get { return _success; }
            set { _success = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
