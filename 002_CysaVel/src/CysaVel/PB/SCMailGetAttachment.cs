/*
 * Serializes an optional bool at field number 1 and a repeated list of SingleObject submessages at
 * field number 2 with protobuf-net. The two members are independent, so a message can carry
 * entries in the list whether the flag is true or false.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCMailGetAttachment")]
    public class SCMailGetAttachment : global::ProtoBuf.IExtensible
    {
        public SCMailGetAttachment() {}
        /// <summary>
        /// False is the default and is not written, so a missing flag and an explicit false decode
        /// identically.
        /// </summary>
        private bool _success;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool success
        {
            get { return _success; }
            set { _success = value; }
        }
        /// <summary>
        /// This is a readonly, getter-only list that decoding appends to, one element per tag-2
        /// occurrence, in order. Each SingleObject is a length-delimited submessage, and an empty
        /// list adds no bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SingleObject> _attachments = new global::System.Collections.Generic.List<SingleObject>();
        [global::ProtoBuf.ProtoMember(2, Name = @"attachments", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SingleObject> attachments
        {
            get { return _attachments; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
