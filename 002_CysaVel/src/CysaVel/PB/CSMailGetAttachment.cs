/*
 * Serializes a repeated list of longs at field number 1 with protobuf-net. Its wire shape is
 * identical to CSDeleteMail.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSMailGetAttachment")]
    public class CSMailGetAttachment : global::ProtoBuf.IExtensible
    {
        public CSMailGetAttachment() {}
        /// <summary>
        /// The list is never replaced; deserialization adds items to it. Each element is written
        /// unpacked with its own field-1 tag, and an empty list contributes no bytes. Duplicate
        /// values are kept as separate entries in order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<long> _mailId = new global::System.Collections.Generic.List<long>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mailId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<long> mailId
        {
            get { return _mailId; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
