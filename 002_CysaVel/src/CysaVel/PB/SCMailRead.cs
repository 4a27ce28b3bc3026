/*
 * Holds one optional bool at field number 1 for protobuf-net, plus an extension store for
 * undeclared fields.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCMailRead")]
    public class SCMailRead : global::ProtoBuf.IExtensible
    {
        public SCMailRead() { }
        private bool _success;
        /// <summary>
        /// Only true is written, as a single varint byte after the tag. False matches the default
        /// and is omitted, so it reads the same as a missing field.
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
